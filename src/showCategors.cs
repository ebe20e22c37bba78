/*
 * Rebuilds the category list from an XML asset whenever the panel is enabled. Existing rows are
 * destroyed, then one day or night row (chosen by "config_shownight") is made per "text" element,
 * with its label and a click handler. A click stores the category in the manager's biletsmanager,
 * resets the position to the first entry and switches to the category-question panel.
 */
using UnityEngine;

using System.IO;
using System.Xml;

using UnityEngine.UI;

public class showCategors : MonoBehaviour {

    public GameObject manager;
    public GameObject biletsItem;
    public GameObject biletsItemNight;
    public GameObject biletsParent;
    public GameObject biletsQuestions;

    public TextAsset asset;
    private XmlTextReader reader;
    public GameObject finalCategory;
    private void OnEnable()
    {
        foreach (Transform child in biletsParent.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        reader = new XmlTextReader(new StringReader(asset.text));
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element && reader.Name == "text")
            {
                string labelString = reader.GetAttribute("label");
                // id is declared per element, so each button's lambda captures its own category;
                // it must parse as an integer when the button is clicked.
                string id = reader.GetAttribute("id");

                if (PlayerPrefs.GetInt("config_shownight") == 1)
                {
                    GameObject _tempBiletNight = Instantiate(biletsItemNight);
                    _tempBiletNight.transform.parent = biletsParent.transform;
                    // Assigning transform.parent keeps the world scale, so the local scale is
                    // forced back to 1.
                    _tempBiletNight.transform.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    _tempBiletNight.transform.GetChild(1).GetComponent<Text>().text = labelString;
                    _tempBiletNight.GetComponent<Button>().onClick.AddListener(() => { onButtonClick(id); });
                }
                else
                {
                    GameObject _tempBilet = Instantiate(biletsItem);
                    _tempBilet.transform.parent = biletsParent.transform;
                    _tempBilet.transform.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    _tempBilet.transform.GetChild(1).GetComponent<Text>().text = labelString;
                    _tempBilet.GetComponent<Button>().onClick.AddListener(() => { onButtonClick(id); });
                }
            }
        }




    }
    public void onButtonClick(string categoryID)
    {
        manager.GetComponent<biletsmanager>().currentCategory = int.Parse(categoryID);
        // currentIndex (0-based) and currentQuestion (1-based) are kept one apart.
        // showCategorQuestions reads currentIndex for the shown entry and currentQuestion for the
        // highlighted button, so resetting only one of them would make the two disagree.
        manager.GetComponent<biletsmanager>().currentIndex = 0;
        manager.GetComponent<biletsmanager>().currentQuestion = 1;
        manager.GetComponent<allOff>().allslidesoff();
        // The counters are set before the panel is activated, so any OnEnable on it already sees
        // the new values.
        manager.GetComponent<allOff>().typeCategorQuestions.SetActive(true);



    }

}
