using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Hides the white and top backgrounds whenever the menu appears, since showQuestions turns them
/// on.
/// </summary>
public class showMenu : MonoBehaviour {
	public GameObject BGWhite;
	public GameObject BG2top;

	// Use this for initialization
	void Start () {
	}
	void OnEnable()
	{
		BGWhite.SetActive(false);
		BG2top.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
