/*
 * Takes the player from a ticket's final window back to the ticket window, either to review the
 * answers or to start over. Both paths rewind biletsmanager to question 1. Restart also clears the
 * ticket's saved score and its saved-answer and correctness keys for questions 1-20 in
 * PlayerPrefs.
 */
using UnityEngine;

public class RestartBilet : MonoBehaviour {

    public GameObject manager;
    public GameObject windowFinal;
    public GameObject windowBilet;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ViewBiletFunk ()
    {
		manager.GetComponent<biletsmanager>().currentQuestion = 1;
		// The review flag is set on the showQuestions component, reached through allOff's type1q
		// reference.
		manager.GetComponent<allOff>().type1q.gameObject.GetComponent<showQuestions>().ViewMode = true;
        windowFinal.SetActive(false);
        windowBilet.SetActive(true);
    }

	public void RestartBiletFunk()
	{
		print("Restart Bilet");
		// Keys are built from biletsmanager.currentBilet. For ticket 3 this gives prozentBilet_3,
		// then saveotvet_3_1 to saveotvet_3_20 and correctotvet_3_1 to correctotvet_3_20.
		PlayerPrefs.SetInt("prozentBilet_"+manager.GetComponent<biletsmanager>().currentBilet, 0);

		for(int i=1; i<=20; i++)
		{
			PlayerPrefs.SetInt("saveotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+i, 0);
			PlayerPrefs.SetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+i, 0);
		}
		
		manager.GetComponent<biletsmanager>().currentQuestion = 1;
		windowFinal.SetActive(false);
		windowBilet.SetActive(true);
	}
}
