/*
 * Rebuilds the ticket list from an XML asset each time the panel is enabled. Old rows are
 * destroyed, then one day or night row (chosen by "config_shownight") is made per "text" element,
 * showing its label plus a progress image and percentage that checkProzent derives from saved
 * answers. Clicking a row hands the ticket number to the manager's biletsmanager and opens the
 * question screen.
 */
using UnityEngine;

using System.IO;
using System.Xml;

using UnityEngine.UI;

public class showBilets : MonoBehaviour {

    public GameObject manager;
    public GameObject biletsItem;
    public GameObject biletsItemNight;
    public GameObject biletsParent;
    public GameObject biletsQuestions;

    public TextAsset asset;
    private XmlTextReader reader;
  
    private void OnEnable()
    {
        foreach (Transform child in biletsParent.transform){
            GameObject.Destroy(child.gameObject);
        }
        reader = new XmlTextReader(new StringReader(asset.text));
        while(reader.Read())
        {
            // Only the start tag counts: the end tag of a "text" element with content has the same
            // Name but no attributes.
            if (reader.NodeType == XmlNodeType.Element && reader.Name == "text")
            {
                string labelString = reader.GetAttribute("label");
                // id must parse as an integer, because int.Parse(id) below throws a
                // FormatException otherwise; it is declared inside the loop, so each button's
                // lambda keeps its own value.
                string id = reader.GetAttribute("id");

                if (PlayerPrefs.GetInt("config_shownight") == 1)
                {
                    GameObject _tempBiletNight = Instantiate(biletsItemNight);
                    _tempBiletNight.transform.parent = biletsParent.transform;
                 
                    // Assigning transform.parent keeps the world scale, so the local scale is
                    // forced back to 1 to fit the parent layout.
                    _tempBiletNight.transform.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);

                    _tempBiletNight.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("prozentnight/" + checkProzent(int.Parse(id)));
                    _tempBiletNight.transform.GetChild(1).GetComponent<Text>().text = labelString;
                    // checkProzent returns 0 to 20, so times 5 gives a percent: 14 correct shows
                    // "70 %" next to the sprite "prozentnight/14".
                    _tempBiletNight.transform.GetChild(2).GetComponent<Text>().text = checkProzent(int.Parse(id)) * 5 + " %";

                    _tempBiletNight.GetComponent<Button>().onClick.AddListener(() => { onButtonClick(id); });

                }
                else
                {
                    GameObject _tempBilet = Instantiate(biletsItem);
                    _tempBilet.transform.parent = biletsParent.transform;
                  
                    _tempBilet.transform.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);

                    _tempBilet.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("prozent/" + checkProzent(int.Parse(id)));
                    _tempBilet.transform.GetChild(1).GetComponent<Text>().text = labelString;
                    _tempBilet.transform.GetChild(2).GetComponent<Text>().text = checkProzent(int.Parse(id)) * 5 + " %";
                    _tempBilet.GetComponent<Button>().onClick.AddListener(() => { onButtonClick(id); });
                }
            }
        }




    }
    /// <summary>
    /// Counts questions 1 to 20 of ticket id whose "correctotvet_" state is 2; unanswered or wrong
    /// ones add nothing, so the result is in the range 0 to 20.
    /// </summary>
    public int checkProzent(int id)
    {
        int prozent = 0;

        for (int i = 1; i <= 20; i++)
        {
            if (PlayerPrefs.GetInt("correctotvet_" + id + "_" + i) == 2)
            {
                prozent++;
            }

        }

        return prozent;
    }
    public void onButtonClick(string biletID)
    {
        manager.GetComponent<biletsmanager>().currentBilet = int.Parse(biletID);
        // The question counter restarts at 1 before the question panel is activated, so a newly
        // picked ticket opens at its first question.
        manager.GetComponent<biletsmanager>().currentQuestion = 1;
        manager.GetComponent<allOff>().allslidesoff();
        manager.GetComponent<allOff>().type1q.SetActive(true);



    }
}
