/*
 * Moves the quiz to the next ticket, returning from the final window to the ticket window, and
 * opens a store page for rating.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class showNextBilet : MonoBehaviour {

	public GameObject manager;
	public GameObject windowFinal;
	public GameObject windowBilet;

	public void nextBilet(){
		// Tickets run from 1 to 40, so after ticket 40 the count wraps back to 1. Either way the
		// question resets to 1, so the ticket window opens on its first question.
		if(manager.GetComponent<biletsmanager>().currentBilet == 40){
			manager.GetComponent<biletsmanager>().currentBilet = 1;
			manager.GetComponent<biletsmanager>().currentQuestion = 1;
		}else{
			manager.GetComponent<biletsmanager>().currentBilet = manager.GetComponent<biletsmanager>().currentBilet + 1;
			manager.GetComponent<biletsmanager>().currentQuestion = 1;
		}
		windowFinal.SetActive(false);
		windowBilet.SetActive(true);
	}

	public void goToRating(){
		// Opens the hard-coded market URL through the platform's URL handler.
		Application.OpenURL("market://details?id=com.xxx.xxx");
		print("xxx.xxx");
	} 
}
