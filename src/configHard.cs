/*
 * Shows and toggles the stored config_hard setting, swapping the switch image between the on and
 * off sprites loaded from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class configHard : MonoBehaviour {

    public GameObject SwitchPic;

	void OnEnable () {
// A key that was never set reads as 0, so the switch starts showing off.
if (PlayerPrefs.GetInt("config_hard") == 1)
{
    Sprite startSprite = Resources.Load<Sprite>("main/on");
	SwitchPic.GetComponent<UnityEngine.UI.Image>().sprite = startSprite;
}
else
{
  Sprite startSprite = Resources.Load<Sprite>("main/off");
  SwitchPic.GetComponent<Image>().sprite = startSprite;
}
	}

	/// <summary>
	/// Flips the setting rather than only turning it on: a stored 1 becomes 0, any other value
	/// becomes 1, and the sprite changes to match.
	/// </summary>
	public void configHardOn () {
		if (PlayerPrefs.GetInt("config_hard") == 1)
{
		PlayerPrefs.SetInt("config_hard",0);
    Sprite startSprite = Resources.Load<Sprite>("main/off");
	SwitchPic.GetComponent<UnityEngine.UI.Image>().sprite = startSprite;
}
else
{
		  PlayerPrefs.SetInt("config_hard",1);
  Sprite startSprite = Resources.Load<Sprite>("main/on");
  SwitchPic.GetComponent<Image>().sprite = startSprite;
}
	}

}
