/*
 * Marks the side-menu entry for the current screen. On enable it turns off all five hover markers
 * on the menu's myswipe component, then turns on the one matching currentRub.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class hoverManager : MonoBehaviour {
    public GameObject menu;
    public string currentRub;


	void OnEnable() {
        menu.GetComponent<myswipe>().hover1.SetActive(false);
        menu.GetComponent<myswipe>().hover2.SetActive(false);
        menu.GetComponent<myswipe>().hover3.SetActive(false);
        menu.GetComponent<myswipe>().hover4.SetActive(false);
        menu.GetComponent<myswipe>().hover5.SetActive(false);

        // "bilets" maps to hover1, "exam" to hover2, "config" to hover3, "about" to hover4 and
        // "categor" to hover5. Matching is case-sensitive, and any other string leaves every
        // marker off.
        if (currentRub == "config")
        {
            menu.GetComponent<myswipe>().hover3.SetActive(true);
        }

        if (currentRub == "bilets")
        {
            menu.GetComponent<myswipe>().hover1.SetActive(true);
        }

        if (currentRub == "exam")
        {
            menu.GetComponent<myswipe>().hover2.SetActive(true);
        }


        if (currentRub == "about")
        {
            menu.GetComponent<myswipe>().hover4.SetActive(true);
        }


        if (currentRub == "categor")
        {
            menu.GetComponent<myswipe>().hover5.SetActive(true);
        }

    }


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
