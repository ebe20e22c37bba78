/*
 * Shows and flips the saved auto-advance setting. OnEnable paints the switch sprite from the
 * "config_showautonext" preference, and showAutoMode toggles that key between 0 and 1 and
 * repaints; showCategorQuestions.onAnswerClick reads the same key.
 */
using UnityEngine;



using UnityEngine.UI;

public class showAutonext : MonoBehaviour
{
    public GameObject SwitchPic;
  
    private void OnEnable()
    {
        // A key that was never set reads as 0, so the switch starts off.
        if (PlayerPrefs.GetInt("config_showautonext") == 1)
        {
            SwitchPic.GetComponent<Image>().sprite = Resources.Load<Sprite>("main/on");
        }else
        {
            SwitchPic.GetComponent<Image>().sprite = Resources.Load<Sprite>("main/off");
        }
    
    }
    public void showAutoMode()
    {

       
        if (PlayerPrefs.GetInt("config_showautonext") == 1)
        {
            PlayerPrefs.SetInt("config_showautonext", 0);
            SwitchPic.GetComponent<Image>().sprite = Resources.Load<Sprite>("main/off");
        }
        else
        {
            PlayerPrefs.SetInt("config_showautonext", 1);
            SwitchPic.GetComponent<Image>().sprite = Resources.Load<Sprite>("main/on");
        }
    }
}
