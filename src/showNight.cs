/*
 * Toggles a night-mode flag kept in PlayerPrefs, keeps an on/off switch sprite in step with it,
 * and asks NightSkinManager to reapply the skin.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class showNight : MonoBehaviour {

	public GameObject SwitchPic;
	public GameObject SkinManager;

	void OnEnable()
	{
		// A missing key reads as 0, so the switch shows off until night mode has been turned on
		// once.
		if(PlayerPrefs.GetInt("config_shownight") == 1){
			Sprite newSprite = Resources.Load<Sprite>("main/on");
			SwitchPic.GetComponent<Image>().sprite = newSprite;
		}
		else{
			Sprite newSprite = Resources.Load<Sprite>("main/off");
			SwitchPic.GetComponent<Image>().sprite = newSprite;
		}
	}

	public void showNightMode(){
		if(PlayerPrefs.GetInt("config_shownight") == 1){
			PlayerPrefs.SetInt("config_shownight",0);
			Sprite newSprite = Resources.Load<Sprite>("main/off");
			SwitchPic.GetComponent<Image>().sprite = newSprite;
			print("TIPS OFF");
		}
		else{
			PlayerPrefs.SetInt("config_shownight",1);
			Sprite newSprite = Resources.Load<Sprite>("main/on");
			SwitchPic.GetComponent<Image>().sprite = newSprite;
			print("TIPS ON");
		}

		// Runs after the flag is saved, so setSkin sees the new value.
		SkinManager.GetComponent<NightSkinManager>().setSkin();
	}
}
