/*
 * Runs the per-category quiz screen. For the current category, sectionmanager supplies a list of
 * "ticket-question" entries (bPar), and biletsmanager holds the category, the 0-based currentIndex
 * and the 1-based currentQuestion, which must stay one apart. showCurrentBilet redraws everything
 * from those values: one paginator button per entry, coloured by its saved result, then the chosen
 * question with its answers and hint, taken from that ticket's XML. Paginator, hint and answer
 * clicks update the counters or PlayerPrefs and call showCurrentBilet again, and onAnswerClick
 * also chooses between the next question and the final slide.
 */
using UnityEngine;
using System;
using System.Xml;

using UnityEngine.UI;
public class showCategorQuestions : MonoBehaviour {


    public GameObject manager;
    public GameObject obj4Q;
    public GameObject otvetItem;
    public GameObject Qtext;
    public TextAsset asset;
    private XmlTextReader reader,readerQ;
    public GameObject ImageOBJ;

    public GameObject paginatorParent;
    public GameObject paginatorItem;
    public GameObject tipItem;
    public GameObject sliderFinal;
    public GameObject BiletsTitle;
    /// <summary>
    /// Set when OnEnable diverts to the final slide; while it is true, the next enable shows the
    /// questions for review instead.
    /// </summary>
    public bool ViewMode;
    public int correctAnswers;
    /// <summary>
    /// Indexed as [ticket, question] by onAnswerClick, so the ticket must be 0 to 40 and the
    /// question 0 to 20, or the write throws IndexOutOfRangeException.
    /// </summary>
    public int[,] saveOtvet = new int[41,21];
    [Space(10)]
    public GameObject BGWhite, BG2top;
    private int rect_prov_1;
    private void OnEnable()
    {
        
        // "correctotvet_" values above 1 mean answered (2 correct, 3 wrong); when all of the
        // topic's "ticket-question" entries are answered the final slide is shown instead, once,
        // guarded by ViewMode.
        int answered = 0;
        // An entry such as "3-12" means ticket 3, question 12; Replace turns it into the key
        // "correctotvet_3_12", which onAnswerClick writes.
        string[] entries = manager.GetComponent<sectionmanager>().sections[manager.GetComponent<biletsmanager>().currentCategory].bPar;
        for (int i = 1; i <= entries.Length; i++)
        {
            if (PlayerPrefs.GetInt("correctotvet_" + entries[i-1].Replace('-', '_')) > 1)
            {
                answered++;
            }
        }
        // An empty bPar counts as fully answered, since 0 equals 0.
        if (answered == entries.Length && !ViewMode)
        {

            sliderFinal.SetActive(true);
            gameObject.SetActive(false);
            // This is set after SetActive(false): deactivating runs OnDisable at once, and
            // OnDisable clears ViewMode. Setting it earlier would lose it, and the next enable
            // would jump to the final slide again.
            ViewMode = true;
        }
        else
        {
            correctAnswers = 0;
            showCurrentBilet("N");
            
            BGWhite.SetActive(true);
            BG2top.SetActive(true);
        }
    }
    /// <summary>
    /// Undoes what OnEnable's question branch switched on and clears ViewMode, so the all-answered
    /// check runs again on the next enable.
    /// </summary>
    private void OnDisable()
    {
        BGWhite.SetActive(false);
        BG2top.SetActive(false);
        ViewMode = false;
    }
    /// <summary>
    /// A SHOWTIP of "Y" forces the hint text open whatever "config_showtips" says; any other value
    /// leaves that choice to the setting.
    /// </summary>
    private void showCurrentBilet(string SHOWTIP)
    {

        int counter = 0;
        // counter is raised before the test, so the first child (counter 1) is kept and every
        // later child, meaning the previous answer rows and hint, is destroyed.
        foreach (Transform child in obj4Q.transform){
            counter++;
            if (counter == 0 || counter == 1)
            {

            }
            else
            {
                GameObject.Destroy(child.gameObject);
            }
        }
        foreach (Transform child in paginatorParent.transform) { 
            GameObject.Destroy(child.gameObject);
        }
        // split1 is the entry at currentIndex. For "3-12", the XML loads from "bilet3imgs/bilet-3"
        // and the question image from "bilet3imgs/12".
        string[] split1 = manager.GetComponent<sectionmanager>().sections[manager.GetComponent<biletsmanager>().currentCategory].bPar[manager.GetComponent<biletsmanager>().currentIndex].Split(new Char[] { '-' });
        string[] split;
        XmlDocument xmldoc = new XmlDocument();
        TextAsset textAsset = (TextAsset)Resources.Load("bilet" + split1[0] + "imgs/bilet-"+split1[0], typeof(TextAsset));
        xmldoc.LoadXml(textAsset.text);
        int paginatorNumber = 0;
        // j is the entry count. One paginator button is made per entry, and split holds that
        // entry's own ticket and question, which are used to pick its colour.
        for (int i = 1, j = manager.GetComponent<sectionmanager>().sections[manager.GetComponent<biletsmanager>().currentCategory].bPar.Length; i <= j; i++)
        {
            paginatorNumber++;
            split = manager.GetComponent<sectionmanager>().sections[manager.GetComponent<biletsmanager>().currentCategory].bPar[paginatorNumber-1].Split(new Char[] { '-' });
            GameObject _temppaginatorItem = Instantiate(paginatorItem);
            // SetParent with worldPositionStays false keeps the prefab's local scale, so no scale
            // reset is needed here, unlike the answer rows.
            _temppaginatorItem.transform.SetParent(paginatorParent.transform,false);
            _temppaginatorItem.transform.GetChild(1).GetComponent<Text>().text = paginatorNumber.ToString();

          
            // paginatorNumber is 1-based while bPar is 0-based, hence bPar[paginatorNumber-1].
            if(paginatorNumber == manager.GetComponent<biletsmanager>().currentQuestion)
            {
                // The strip is shifted so the current button stays in view, using three ranges of
                // currentQuestion. Every value falls in one of them, because a value above 5 that
                // fails this test is above j-5. Example, for width 1080 and question 8 of 20: x =
                // -(110.9 × 8) + 599.2 ≈ -288.
                if (manager.GetComponent<biletsmanager>().currentQuestion > 5 && manager.GetComponent<biletsmanager>().currentQuestion <= j - 5)
                {
                    Vector3 tempTpos = paginatorParent.transform.position;
                    tempTpos.x = -(Screen.width * 0.1027f * manager.GetComponent<biletsmanager>().currentQuestion) + Screen.width * 0.5548f;
                    paginatorParent.transform.position = tempTpos;
                    print("X1");
                }
                else if (manager.GetComponent<biletsmanager>().currentQuestion < 6)
                {
                    Vector3 tempTpos = paginatorParent.transform.position;
                    tempTpos.x = Screen.width * 0.0277f;
                    paginatorParent.transform.position = tempTpos;
                    print("X2");
                }else if (manager.GetComponent<biletsmanager>().currentQuestion > j-5)
                {
                    Vector3 tempTpos = paginatorParent.transform.position;
                    if (j > 9)
                    {
                        tempTpos.x = -(Screen.width * 0.10277778f * j) + Screen.width * 0.9790077f;
                    }
                    else
                    {
                        tempTpos.x = Screen.width * 0.0277f;
                    }
                    paginatorParent.transform.position = tempTpos;
                    print("X3");
                }
                // The title uses split1, the entry at currentIndex, while the highlight test uses
                // currentQuestion; the two agree only while currentIndex equals currentQuestion -
                // 1.
                BiletsTitle.GetComponent<Text>().text = "КАТЕГОРИЯ " + manager.GetComponent<biletsmanager>().currentCategory + ". БИЛЕТ " + split1[0] + ". ВОПРОС " + split1[1] + ".";
                _temppaginatorItem.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Pagi/pagiCurrent");
                _temppaginatorItem.transform.GetChild(1).GetComponent<Text>().color = new Color32(255,255,255,255);
                // Once the question has a result, the current button's plain highlight is swapped
                // for the blue-green or blue-red variant.
                if (PlayerPrefs.GetInt("correctotvet_" + split[0] + "_" + split[1]) == 2)
                {
                    _temppaginatorItem.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Pagi/pagiBlueGreen");

                }
                if (PlayerPrefs.GetInt("correctotvet_" + split[0] + "_" + split[1]) == 3)
                {
                    _temppaginatorItem.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Pagi/pagiBlueRed");
                }

            }
            else
            {
                if (PlayerPrefs.GetInt("correctotvet_" + split[0] + "_" + split[1]) == 2)
                {
                    _temppaginatorItem.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Pagi/pagiGreen");

                }
                if (PlayerPrefs.GetInt("correctotvet_" + split[0] + "_" + split[1]) == 3)
                {
                    _temppaginatorItem.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Pagi/pagiRed");
                }
            }
            // A fresh string is made on each iteration, so each paginator lambda keeps its own
            // 1-based number.
            string id = paginatorNumber.ToString();
            _temppaginatorItem.GetComponent<Button>().onClick.AddListener(() => { onButtonClick(id); });
        }
        int counter2 = 0;
        // Child nodes of the questions element are counted from 1, and the one whose position
        // equals the entry's question number is drawn, so the XML order must follow the question
        // numbers.
        foreach (XmlNode questions in xmldoc["questions"].ChildNodes)
        {
            counter2++;
            if (counter2 == int.Parse(split1[1]))
            {
                Qtext.GetComponent<Text>().text = questions.Attributes["label"].Value;
                Canvas.ForceUpdateCanvases();
                rect_prov_1 = 1;
                foreach (XmlNode answers in questions["answers"].ChildNodes)
                {
                    // The same image path is checked for every answer. If the sprite exists, the
                    // answer area shrinks to a height of 558 to make room for it; otherwise the
                    // area takes 845.
                    Sprite imgSprite = Resources.Load<Sprite>("bilet" + split1[0] + "imgs/" + split1[1]);

                    if (imgSprite)
                    {

                        ImageOBJ.SetActive(true);
                        ImageOBJ.transform.GetChild(0).GetComponent<Image>().sprite = imgSprite;
                        obj4Q.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(680, 558);
                    }
                    else
                    {
                        ImageOBJ.SetActive(false);
                        obj4Q.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(680, 845);
                    }

                    GameObject _temp = Instantiate(otvetItem);
                    _temp.transform.parent = obj4Q.transform;
                    _temp.transform.GetChild(1).GetComponent<Text>().text = answers.Attributes["text"].Value;
                    _temp.transform.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);

                    if (PlayerPrefs.GetInt("config_shownight") == 1)
                    {
                        _temp.transform.GetChild(1).GetComponent<Text>().color = new Color32(255,255,255,255);
                        _temp.transform.GetComponent<Image>().color = new Color32(0, 0, 0, 255);
                        
                    }
                    else
                    {
                        _temp.transform.GetChild(1).GetComponent<Text>().color = new Color32(0, 0, 0, 255);
                        _temp.transform.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    }
                    if (PlayerPrefs.GetInt("config_shownight") == 1)
                    {
                    
                        _temp.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Graphics/li-night");
                    }
                    else
                    {
                        _temp.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Graphics/li");
                    }
                    // The correct answer gets the green bullet and its label only after the
                    // question has a result (2 or 3), so it is not revealed before the user
                    // answers.
                    if (answers.Attributes["correct"].Value == "true")
                    {
                        if (PlayerPrefs.GetInt("correctotvet_" + split1[0] + "_" + split1[1]) == 2 || PlayerPrefs.GetInt("correctotvet_" + split1[0] + "_" + (split1[1])) == 3)
                        {
                            if (PlayerPrefs.GetInt("config_shownight") == 1)
                            {
                                _temp.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Graphics/li-nightgreen");
                                _temp.transform.GetChild(1).GetComponent<Text>().text = answers.Attributes["text"].Value + " <color=#55c39e>(правильный ответ)</color>";
                            

                            }
                            else
                            {
                                _temp.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Graphics/ligreen");
                                _temp.transform.GetChild(1).GetComponent<Text>().text = answers.Attributes["text"].Value + " <color=#55c39e>(правильный ответ)</color>";
                            }
                          
                        }
                    }
                    // The choice saved under "saveotvet_" is labelled as the user's answer only
                    // when it is wrong and a result exists; a correct choice already carries the
                    // correct-answer label.
                    if (PlayerPrefs.GetInt("saveotvet_" + split1[0] + "_" + (split1[1])) == int.Parse(answers.Attributes["id"].Value) && answers.Attributes["correct"].Value != "true")
                    {
                        if (PlayerPrefs.GetInt("correctotvet_" + split1[0] + "_" + (split1[1])) == 2 || PlayerPrefs.GetInt("correctotvet_" + split1[0] + "_" + (split1[1])) == 3)
                        {
                            _temp.transform.GetChild(1).GetComponent<Text>().text = answers.Attributes["text"].Value + " <color=#c57e57>(ваш ответ)</color>";
                        }
                        
                    }

                    // Unanswered questions always get a click handler. Answered ones stay
                    // clickable for re-answering unless "config_hard" is 1, which locks in the
                    // first result.
                    if (PlayerPrefs.GetInt("correctotvet_" + split1[0] + "_" + split1[1]) != 2 && PlayerPrefs.GetInt("correctotvet_" + split1[0] + "_" + split1[1]) != 3)
                    {
                        // answers is the foreach variable, captured fresh on each iteration, so
                        // each row reports its own id and correctness.
                        _temp.GetComponent<Button>().onClick.AddListener(() => { onAnswerClick(int.Parse(answers.Attributes["id"].Value), answers.Attributes["correct"].Value, int.Parse(split1[0]), int.Parse(split1[1])); });
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("config_hard") != 1)
                        {
                            _temp.GetComponent<Button>().onClick.AddListener(() => { onAnswerClick(int.Parse(answers.Attributes["id"].Value), answers.Attributes["correct"].Value, int.Parse(split1[0]), int.Parse(split1[1])); });
                        }
                    }
                    
                }

                
                GameObject TipOBJ = Instantiate(tipItem);
                TipOBJ.transform.parent = obj4Q.transform;
                TipOBJ.transform.GetChild(1).gameObject.GetComponent<Text>().text = questions["hint"].Attributes["text"].Value;
                TipOBJ.transform.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
                if(PlayerPrefs.GetInt("config_shownight") == 1)
                {
                    TipOBJ.transform.GetChild(1).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
                }
                else
                {
                    TipOBJ.transform.GetChild(1).gameObject.GetComponent<Text>().color = new Color32(0, 0, 0, 255);
                }
                // The hint text is shown outright when the setting is on or SHOWTIP is "Y";
                // otherwise only a button is shown, and it calls OBC_showTip.
                if(PlayerPrefs.GetInt("config_showtips") == 1 || SHOWTIP == "Y")
                {
                    TipOBJ.transform.GetChild(1).gameObject.SetActive(true);
                    TipOBJ.transform.GetChild(0).gameObject.SetActive(false);
                    Canvas.ForceUpdateCanvases();
                }
                else
                {
                    TipOBJ.transform.GetChild(1).gameObject.SetActive(false);
                    TipOBJ.transform.GetChild(0).gameObject.SetActive(true);
                    TipOBJ.transform.GetChild(0).gameObject.GetComponent<Button>().onClick.AddListener(() => { OBC_showTip(TipOBJ); });

                    Canvas.ForceUpdateCanvases();
                }
               


            }
            // This runs for every question node, moving the answer list back to its origin so each
            // redraw starts from the same position.
            obj4Q.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// A paginator click sets both counters from the 1-based number (currentIndex = number - 1) and
    /// redraws with the hint closed.
    /// </summary>
    public void onButtonClick(string voprosID)
    {
        print(voprosID);
        manager.GetComponent<biletsmanager>().currentQuestion = int.Parse(voprosID);
        manager.GetComponent<biletsmanager>().currentIndex = int.Parse(voprosID) - 1;
        showCurrentBilet("N");

    }
    /// <summary>
    /// Redraws the whole question with SHOWTIP "Y", so the hint text replaces its button.
    /// </summary>
    public void OBC_showTip(GameObject TipOBJlink)
    {
      
        showCurrentBilet("Y");
    }
    /// <summary>
    /// Records the choice and result. Answering again overwrites the state; "prozentBilet_"
    /// grows when a question turns right and shrinks when a right one turns wrong.
    /// </summary>
    public void onAnswerClick(int id, string pravilnost,int bilet,int question)
    {
        // The chosen id is kept both in memory and under "saveotvet_"; the saved key is what
        // showCurrentBilet reads to mark a wrong choice.
        saveOtvet[bilet,question] = id;
        PlayerPrefs.SetInt("saveotvet_" + bilet + "_" + question, id);
        if (pravilnost == "true")
        {
            // Example: a question saved as 3 and then answered correctly adds 1 to
            // "prozentBilet_". Answering it correctly again leaves the count unchanged, since its
            // state is already 2.
            if (PlayerPrefs.GetInt("correctotvet_" + bilet + "_" + question) != 2)
            {
                PlayerPrefs.SetInt("prozentBilet_" + bilet, PlayerPrefs.GetInt("prozentBilet_" + bilet) + 1);
            }
            PlayerPrefs.SetInt("correctotvet_" + bilet + "_" + question, 2);
        }
        else
        {
            if (PlayerPrefs.GetInt("correctotvet_" + bilet + "_" + question) == 2)
            {
                PlayerPrefs.SetInt("prozentBilet_" + bilet, PlayerPrefs.GetInt("prozentBilet_" + bilet) - 1);
            }
            PlayerPrefs.SetInt("correctotvet_" + bilet + "_" + question, 3);
        }
        
        // j is the number of entries in the current category. Answering the last one
        // (currentQuestion == j) ends on the final slide, even if earlier entries are still
        // unanswered.
        int j = manager.GetComponent<sectionmanager>().sections[manager.GetComponent<biletsmanager>().currentCategory].bPar.Length;
        print("LOOOOL"+j + " " + j);
        if (manager.GetComponent<biletsmanager>().currentQuestion == j)
        {
            sliderFinal.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            // With "config_showautonext" on, both counters advance together to the next entry;
            // otherwise the same question is redrawn so its result and the correct answer appear.
            if (PlayerPrefs.GetInt("config_showautonext") == 1)
            {
                manager.GetComponent<biletsmanager>().currentQuestion++;
                manager.GetComponent<biletsmanager>().currentIndex++;
                showCurrentBilet("N");
            }
            else
            {
                showCurrentBilet("N");
            }
        }
    }
}
