/*
 * On enable, scores the current category the same way as a ticket. Its questions come from the
 * section's bPar entries rather than a fixed 20. Each entry is split on '-' into a ticket number
 * and a question number, which form the stored key.
 */
using UnityEngine;
using UnityEngine.UI;

public class BiletsFinalStatsCategory : MonoBehaviour {
public GameObject manager;
public GameObject titleSdanTxt;
public GameObject titleNeSdanTxt;
	public GameObject numsTxt;
		public int truecolInt;
	void OnEnable () {
print("Final Slide Enable");
		truecolInt = 0;
		string[] split;
		int aSectionLength = manager.GetComponent<sectionmanager>().sections[manager.GetComponent<biletsmanager>().currentCategory].bPar.Length;
		for (var i = 1; i <= aSectionLength; i++)
		{
		// An entry such as "3-7" reads the key correctotvet_3_7.
		split  = manager.GetComponent<sectionmanager>().sections[manager.GetComponent<biletsmanager>().currentCategory].bPar[i-1].Split('-');		
			        		if (PlayerPrefs.GetInt("correctotvet_"+split[0]+"_"+split[1]) == 2)
						{
						truecolInt += 1;
						}
		}
		// An empty bPar list gives "0 ИЗ 0", which counts as passed.
		if (truecolInt == aSectionLength)
		{
			titleSdanTxt.SetActive(true);
			titleNeSdanTxt.SetActive(false);
				numsTxt.GetComponent<Text>().text = truecolInt+" ИЗ "+aSectionLength;
		}
		else
		{
			titleSdanTxt.SetActive(false);
			titleNeSdanTxt.SetActive(true);
			numsTxt.GetComponent<Text>().text = truecolInt+" ИЗ "+aSectionLength;
		}
	}
	void Update()
	{
	}
}
