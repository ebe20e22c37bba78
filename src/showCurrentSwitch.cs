/*
 * Shows and flips the saved hint setting. OnEnable paints the switch from "config_showtips", and
 * showTips toggles the key between 0 and 1, repaints and logs the new state; showCategorQuestions
 * opens hints directly when the key is 1.
 */
using UnityEngine;


using UnityEngine.UI;

public class showCurrentSwitch : MonoBehaviour {

	public GameObject SwitchPic;
  
    private void OnEnable()
    {
        // An unset key reads as 0, so hints start hidden.
        if (PlayerPrefs.GetInt("config_showtips") == 1)
        {
            SwitchPic.GetComponent<Image>().sprite = Resources.Load<Sprite>("main/on");
        }else
        {
            SwitchPic.GetComponent<Image>().sprite = Resources.Load<Sprite>("main/off");
        }
    
    }
    public void showTips()
    {

        if (PlayerPrefs.GetInt("config_showtips") == 1)
        {
            PlayerPrefs.SetInt("config_showtips", 0);
            SwitchPic.GetComponent<Image>().sprite = Resources.Load<Sprite>("main/off");
            print("TIPS OFF");
        }
        else
        {
            PlayerPrefs.SetInt("config_showtips", 1);
            SwitchPic.GetComponent<Image>().sprite = Resources.Load<Sprite>("main/on");
            print("TIPS ON");
        }
    }
}
