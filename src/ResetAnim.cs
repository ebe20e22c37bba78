/*
 * Fills the second child's Scrollbar from 0 to 1 over about two seconds (half of deltaTime per
 * frame), then shows the menu, hides the config screen through allOff, and starts over from 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResetAnim : MonoBehaviour {

	public float timer = 0;
	public GameObject managers;

	// Use this for initialization
	void Start () {
	
	}

	void OnDisable () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {

		if (timer < 1) 
		{
			timer += Time.deltaTime * 0.5f;
			gameObject.transform.GetChild (1).GetComponent<Scrollbar> ().size = timer;
		}

		if (timer >= 1)  
		{
			timer = 0;
			managers.GetComponent<allOff> ().menu.SetActive (true);
			managers.GetComponent<allOff> ().config.SetActive (false);
		}

	 


	}
}
