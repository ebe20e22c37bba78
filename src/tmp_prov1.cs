using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds a tip reference, but its hooks and the J key check currently do nothing.
/// </summary>
public class tmp_prov1 : MonoBehaviour {

	public GameObject tip;

	void OnEnable()
	{

	}

	void OnDisable()
	{

	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.J)){
		}
	}
}
