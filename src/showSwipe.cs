/*
 * Slides a menu into view. showLeftMenu sets a flag, and each Update then moves the menu right by
 * 50 units, capped at x 0, clearing the flag once it is there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class showSwipe : MonoBehaviour {


    public int animationflag;
    public GameObject menu;
        

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (animationflag == 1)
        {
            if (menu.transform.position.x < 0)
            {
                menu.transform.position = new Vector3(Mathf.Min(menu.transform.position.x + 50f, 0f), menu.transform.position.y, menu.transform.position.z);
            }
            else
            {
                animationflag = 0;
            }
        }
	}


    public void showLeftMenu()
    {
        animationflag = 1;
    }


}
