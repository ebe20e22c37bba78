using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class fitutil : MonoBehaviour {

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
