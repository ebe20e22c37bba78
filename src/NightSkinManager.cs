using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Restyles the listed objects for the stored "config_shownight": at night backgrounds turn black
/// and texts white, by day the reverse, the colours showQuestions gives the answers.
/// </summary>
public class NightSkinManager : MonoBehaviour {

	public GameObject[] bgObjects;
	public GameObject[] txtObjects;

	public void setSkin () {
		Color32 fon = new Color32(255, 255, 255, 255);
		Color32 tekst = new Color32(0, 0, 0, 255);
		if (PlayerPrefs.GetInt("config_shownight") == 1)
		{
			fon = new Color32(0, 0, 0, 255);
			tekst = new Color32(255, 255, 255, 255);
		}
		foreach (GameObject bg in bgObjects)
		{
			bg.GetComponent<Image>().color = fon;
		}
		foreach (GameObject txt in txtObjects)
		{
			txt.GetComponent<Text>().color = tekst;
		}
	}
}
