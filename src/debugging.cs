using UnityEngine;

public class debugging : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
// Holding d prints the ticket-1 value every frame.
if(Input.GetKey("d")) {
		    print(("prozentBilet_1: "+PlayerPrefs.GetInt("prozentBilet_1")));
		}
	}
}
