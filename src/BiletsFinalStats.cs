/*
 * Each time the final slide is enabled, counts how many of the current ticket's 20 questions have
 * a stored answer state of 2. It then shows either the passed or the failed title, together with
 * the score.
 */
using UnityEngine;
using UnityEngine.UI;

public class BiletsFinalStats : MonoBehaviour {
public GameObject manager;
public GameObject titleSdanTxt;
public GameObject titleNeSdanTxt;
	public GameObject numsTxt;
		public int truecolInt;
	void OnEnable () {
print("Final Slide Enable");
		truecolInt = 0;
		for (var i = 1; i <= 20; i++)
		{
        		if (PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+i) == 2)
			{
				truecolInt += 1;
			}
		}
		// Only a full 20 counts as passed, so a score of 19 shows the failed title with "19 ИЗ
		// 20".
		if (truecolInt == 20)
		{
			titleSdanTxt.SetActive(true);
			titleNeSdanTxt.SetActive(false);
				numsTxt.GetComponent<Text>().text = truecolInt+" ИЗ 20";
		}
		else
		{
			titleSdanTxt.SetActive(false);
			titleNeSdanTxt.SetActive(true);
			numsTxt.GetComponent<Text>().text = truecolInt+" ИЗ 20";
		}
	}
	void Update()
	{
	}
}
