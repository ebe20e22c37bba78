/*
 * Runs a timed exam drawn at random from ticket XML resources. OnEnable resets the shared counters
 * on the manager object, draws a ticket and question pair for each slot and shows slot 1.
 * showCurrentBilet rebuilds the page strip and answer buttons for the current slot. Each button
 * calls onAnswerClick, which counts the answer, draws topic follow-up questions on a first or
 * second mistake, and then either moves on or calls examenEnd. Update runs the clock and key
 * shortcuts, and examenEnd shows the verdict and resets the counters.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.SceneManagement;
using UnityEngine.UI; //подключаем библиотеку для UI

public class examenrandom : MonoBehaviour
{

    /// <summary>
    /// Holds the biletsmanager, examenmanager and sectionmanager components. The current question,
    /// ticket, category and answer tallies that drive the exam all live there, not here.
    /// </summary>
    public GameObject manager;
    /// <summary>
    /// Container for the answer buttons. Its first child survives every redraw, and later children
    /// are destroyed.
    /// </summary>
    public GameObject obj4Q;
    public GameObject otvetItem;
    /// <summary>
    /// The question label. Its parent must carry a ContentSizeFitter, because updatecanvas toggles
    /// it.
    /// </summary>
    public GameObject Qtext;
    public TextAsset asset;
    XmlTextReader reader;
    XmlTextReader readerQ;
    public GameObject ImageOBJ;
    public GameObject paginatorParent;
    public GameObject paginatorItem;
    public GameObject TimerText;
    public GameObject BiletsTitle;

    /// <summary>
    /// Set by the first and second wrong answer. Together with b20plus they decide whether the page
    /// strip shows 20, 25 or 30 cells.
    /// </summary>
    public bool error1;
    public bool error2;
    public int error1categor;
    public int error2categor;
    /// <summary>
    /// Make sure each mistake's five follow-up questions are drawn only once per exam, so a later
    /// wrong answer cannot overwrite slots already filled.
    /// </summary>
    public bool error1prostavleno;
    public bool error2prostavleno;

    /// <summary>
    /// Forces a failed result whatever the mistake count. It is set by a wrong answer after
    /// question 20 or by the 20-minute limit.
    /// </summary>
    public bool finalError;
    /// <summary>
    /// Becomes true the first time showCurrentBilet runs with the current question above 20. It
    /// stays true until OnEnable clears it.
    /// </summary>
    public bool b20plus;
    public int artefact;

    /// <summary>
    /// A slot pair: bPar[0] is a ticket number and bPar[1] is a question's 1-based position inside
    /// that ticket's XML.
    /// </summary>
    [System.Serializable] public struct rowData
    {
        public int[] bPar;
    }
    /// <summary>
    /// Indexed from 1 by question number, so slot 0 is never used; slots 21-25 and 26-30 are
    /// overwritten with topic questions after the first and second mistake.
    /// </summary>
    public rowData[] exambilet = new rowData[26];
	public rowData[] exambilet_error1 = new rowData[6];
	public rowData[] exambilet_error2 = new rowData[6];


	[Space(20)]
	public GameObject examenFinal;
	public GameObject examenFinal_sdano;
	public GameObject examenFinal_nesdano;
	public GameObject numsTxt;
	public GameObject timerTxt;
	[Space(20)]
	public float examenTimer;
	/// <summary>
	/// The on-screen clock. Update adds frame time to secondsCount and rolls it into minuteCount at
	/// 60.
	/// </summary>
	public int minuteCount;
	public float secondsCount;
	[Space(20)]
	public int correctAnswers;
	[Space(10)]
	public GameObject BGWhite;
	public GameObject BG2top;
	[Space(10)]
	public float Timer;
	public int[] saveOtvetExamen = new int[21];



	void OnEnable() 
    {
        // Shared counters are reset before any question is drawn, because showCurrentBilet and
        // onAnswerClick read them at once.
        manager.GetComponent<biletsmanager>().currentBilet = 1;
        manager.GetComponent<biletsmanager>().currentQuestion = 1;
        manager.GetComponent<examenmanager>().examenTimer = 0;
        manager.GetComponent<examenmanager>().minuteCount = 0;
        manager.GetComponent<examenmanager>().correctAnswers = 0;
        manager.GetComponent<examenmanager>().incorrectAnswers = 0;
        manager.GetComponent<examenmanager>().currentQuestion = 1;
        minuteCount = 0;
        secondsCount = 0;
        correctAnswers = 0;

        for(int i=1; i<=25; i++)
        {
            // Integer Random.Range excludes its upper bound, so tickets fall in 1-39 and questions
            // in 1-19. Draws are independent, so two slots can get the same pair.
            exambilet[i].bPar[0] = Random.Range(1,40);
            exambilet[i].bPar[1] = Random.Range(1,20);
        }

		



        // These flags must be cleared here because examenEnd clears only error1 and error2.
        // finalError, b20plus and both prostavleno flags would otherwise carry into the next exam.
        error1 = false;
        error2 = false;
        finalError = false;
        b20plus = false;
		error1categor = 0;
		error2categor = 0;
		error1prostavleno = false;
        error2prostavleno = false;
		// Called after the flags are reset, because it reads error1, error2 and b20plus to size
		// the page strip.
		showCurrentBilet();
        BGWhite.SetActive(true);
        BG2top.SetActive(true);
    }
    void OnDisable()
    {
        // Hides the backgrounds that OnEnable showed. examenEnd deactivates this object, so this
        // runs at the end of every exam.
        BGWhite.SetActive(false);
        BG2top.SetActive(false);
    }



    void Update()
    {
        // While on the first question, the label layout is recomputed every frame.
        if(manager.GetComponent<examenmanager>().currentQuestion == 1)
        {
            updatecanvas();
        }

		if(Input.GetKeyDown(KeyCode.A))
		{
			// A forces a re-layout. Q and W answer the current question as right or wrong.
			updatecanvas();
		}

        if(Input.GetKeyDown(KeyCode.Q))
        {
            print("Q");
            // The id passed here is examenmanager.currentBilet, so a keyboard answer stores the
            // ticket number where a button would store the answer's id.
            onAnswerClick(manager.GetComponent<examenmanager>().currentBilet, "true", manager.GetComponent<examenmanager>().currentCategory);
        }

        if(Input.GetKeyDown(KeyCode.W))
        {
            onAnswerClick(manager.GetComponent<examenmanager>().currentBilet, "false", manager.GetComponent<examenmanager>().currentCategory);
        } 


		secondsCount += Time.deltaTime;
		// The overflow is dropped rather than carried: 59.98 plus a 0.05 frame gives 60.03, which
		// becomes minute +1 and seconds 0.
		if (secondsCount >= 60)
		{
			minuteCount += 1;
			secondsCount = 0;
		}
		manager.GetComponent<examenmanager>().examenTimer += Time.deltaTime;
		// Seconds are floored and not zero-padded. With minuteCount 3 and secondsCount 7.8 the
		// label reads "3 : 7".
		TimerText.GetComponent<Text>().text = minuteCount.ToString() + " : " + Mathf.FloorToInt(secondsCount); //текст на таймер


		// At 20 minutes the exam ends whatever question is open, and is not passed.
		if (minuteCount >= 20)
        { 
            // finalError is set before examenEnd so the verdict branch there reports a fail.
            finalError = true;
            examenEnd();
            minuteCount = 0; 
            secondsCount = 0; 
        }
	}


	/// <summary>
	/// Rebuilds the whole question view for the slot that examenmanager.currentQuestion points at,
	/// reading that slot's ticket and question pair from exambilet.
	/// </summary>
	void showCurrentBilet()
    {
        if(manager.GetComponent<examenmanager>().currentQuestion > 20)
            b20plus = true;
        

		//Дестройим старые
        int i = 0;
        // Keeps the first child and destroys the rest. Destroy takes effect at the end of the
        // frame, so the old buttons still exist while the new ones are added below.
        foreach (Transform child in obj4Q.transform)
        {
            i += 1;
            if (i == 1)
            {
                //ничего
            }
            else
            {
                Destroy(child.gameObject);
            }
        }
        foreach (Transform child in paginatorParent.transform)
        {
            // The page strip is always rebuilt from scratch.
            Destroy(child.gameObject);
        }


        Debug.Log("РАНДОМНЫЙ БИЛЕТ: " + exambilet[1].bPar[0]);
        BiletsTitle.GetComponent<Text>().text = "ЭКЗАМЕН. БИЛЕТ " + exambilet[manager.GetComponent<examenmanager>().currentQuestion].bPar[0] + ". ВОПРОС " + exambilet[manager.GetComponent<examenmanager>().currentQuestion].bPar[1] + ".";

        XmlDocument xmldoc = new XmlDocument();

        // The path comes from the ticket number: ticket 7 loads asset bilet-7 from folder
        // bilet7imgs. The XML needs a questions root whose children carry section and label
        // attributes and an answers element.
        TextAsset bilet = (TextAsset)Resources.Load("bilet" + exambilet[manager.GetComponent<examenmanager>().currentQuestion].bPar[0] + "imgs/bilet-" + exambilet[manager.GetComponent<examenmanager>().currentQuestion].bPar[0], typeof(TextAsset));
        xmldoc.LoadXml(bilet.text);




		// The cell count is 20 by default, 25 after one mistake once past question 20, and 30
		// after two mistakes once past question 20. For example, one mistake with currentQuestion
		// 21 draws 25 cells.
		int realCount = 0;
		int max = 20;
		if (!error1)
			max = 20;
		if (error1 && b20plus)
			max = 25;
		if (error1 && error2 && b20plus)
			max = 30;

		for (int pageIndex=1; pageIndex<=max; pageIndex++)
        {
            realCount += 1;
            GameObject go = Instantiate(paginatorItem);
            go.transform.SetParent(paginatorParent.transform, false);
            go.transform.GetChild(1).GetComponent<Text>().text = realCount.ToString();

            // Only the current cell moves the strip. Between 6 and 15 its x follows the current
            // question. With a screen width of 1000 and question 10, x = -1027 + 554.8 = -472.2.
            // Questions 1-5, 16-20, 21-25 and 26-30 each use a fixed offset instead.
            if (realCount == manager.GetComponent<examenmanager>().currentQuestion)
            {

                if (manager.GetComponent<examenmanager>().currentQuestion > 5 && manager.GetComponent<examenmanager>().currentQuestion <= 15)
                {                    
                    Vector3 pos = paginatorParent.transform.position;
                    pos.x = -(Screen.width * 0.1027f * manager.GetComponent<examenmanager>().currentQuestion) + Screen.width * 0.5548f;
                    paginatorParent.transform.position = pos;
                }
                else if (manager.GetComponent<examenmanager>().currentQuestion < 6)
                {
                    Vector3 pos = paginatorParent.transform.position;
                    pos.x = Screen.width * 0.0277f;
                    paginatorParent.transform.position = pos;
                }
                else if (manager.GetComponent<examenmanager>().currentQuestion > 15 && manager.GetComponent<examenmanager>().currentQuestion <= 20)
                {
                    Vector3 pos = paginatorParent.transform.position;
                    pos.x = -(Screen.width * 1.0763f);
                    paginatorParent.transform.position = pos;
            }
				else if (manager.GetComponent<examenmanager>().currentQuestion > 20 && manager.GetComponent<examenmanager>().currentQuestion <= 25)
				{
					Vector3 pos = paginatorParent.transform.position;
					pos.x = -(Screen.width*1.590452f);
					paginatorParent.transform.position = pos;
                print("X4");
				}

				else if (manager.GetComponent<examenmanager>().currentQuestion > 25 && manager.GetComponent<examenmanager>().currentQuestion <= 30)
				{
					Vector3 pos = paginatorParent.transform.position;
					pos.x = -(Screen.width * 2.1043408f);
					paginatorParent.transform.position = pos;
                print("X5");
				}

				//Красим целевой квадрат в белый
				Sprite SpriteOBJ1 = Resources.Load<Sprite>("Pagi/pagiCurrent");
                go.transform.GetChild(0).GetComponent<Image>().sprite = SpriteOBJ1;
                go.transform.GetChild(1).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            }
            else if(realCount < manager.GetComponent<examenmanager>().currentQuestion)
            {
                //Красим пройденный квадрат в голубой
                Sprite SpriteOBJ2 = Resources.Load<Sprite>("Pagi/pagiBlueLight");
                go.transform.GetChild(0).GetComponent<Image>().sprite = SpriteOBJ2;
            }
        }




        // count is the 1-based position of each question node and is matched against bPar[1]. If
        // bPar[1] is larger than the number of questions, no question or buttons are drawn.
        int count = 0;

        foreach (XmlNode question in xmldoc["questions"].ChildNodes)
        {   
            count++;

            Canvas.ForceUpdateCanvases ();
           
            Debug.Log("XXXX: " + exambilet[manager.GetComponent<examenmanager>().currentQuestion].bPar[1]);
            if (count == exambilet[manager.GetComponent<examenmanager>().currentQuestion].bPar[1])
            {
                // The drawn ticket, question and the XML section number are copied to
                // examenmanager. currentCategory is what the Q and W shortcuts pass on as the
                // category.
                manager.GetComponent<examenmanager>().currentBilet = exambilet[manager.GetComponent<examenmanager>().currentQuestion].bPar[0];
                manager.GetComponent<examenmanager>().currentVopros = exambilet[manager.GetComponent<examenmanager>().currentQuestion].bPar[1];
                manager.GetComponent<examenmanager>().currentCategory = int.Parse(question.Attributes["section"].Value);

                Qtext.GetComponent<Text>().text = question.Attributes["label"].Value; //Добавление 

				updatecanvas();

				foreach (XmlNode answers in question["answers"].ChildNodes)
                {


                    // The image is looked up by the question's position in the same ticket folder:
                    // ticket 7, question 5 loads bilet7imgs/5. If nothing is found, the image
                    // panel is hidden. A question with no answers leaves the image state
                    // unchanged.
                    Sprite SpriteOBJ1 = Resources.Load<Sprite>("bilet"+exambilet[manager.GetComponent<examenmanager>().currentQuestion].bPar[0]+"imgs/"+count); 
                    if (SpriteOBJ1)
                    {
                        ImageOBJ.SetActive(true);
                        ImageOBJ.transform.GetChild(0).GetComponent<Image>().sprite = SpriteOBJ1;
                    }
                    else
                    {
                        ImageOBJ.SetActive(false);
                    }

                    


                    GameObject OBJitem = Instantiate(otvetItem);
                    // Assigning transform.parent keeps the world scale, so the next line restores
                    // a unit local scale.
                    OBJitem.transform.parent = obj4Q.transform;
                    OBJitem.transform.GetChild(1).GetComponent<Text>().text = answers.Attributes["text"].Value;
                    OBJitem.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);


  
                    // PlayerPrefs config_shownight equal to 1 selects night colours, white text on
                    // black. Any other value selects black on white, and the bullet sprite below
                    // follows the same switch.
                    if (PlayerPrefs.GetInt("config_shownight") == 1)
                    {
                        OBJitem.transform.GetChild(1).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
                        OBJitem.transform.GetComponent<Image>().color = new Color32(0, 0, 0, 255);
                    }
                    else
                    {

                        OBJitem.transform.GetChild(1).GetComponent<Text>().color = new Color32(0, 0, 0, 255);
                        OBJitem.transform.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                    }


                    if (PlayerPrefs.GetInt("config_shownight") == 1)
                    {
                        Sprite SpriteOBJ2 = Resources.Load<Sprite>("Graphics/li-night");
                        OBJitem.transform.GetChild(0).GetComponent<Image>().sprite = SpriteOBJ2;
                    }
                    else
                    {
                        Sprite SpriteOBJ3 = Resources.Load<Sprite>("Graphics/li");
                        OBJitem.transform.GetChild(0).GetComponent<Image>().sprite = SpriteOBJ3;
                    }


                    // The lambda captures this iteration's answer and question nodes, so each
                    // button reports its own id, its correct attribute as a string, and its
                    // section.
                    OBJitem.GetComponent<Button>().onClick.AddListener(() => { onAnswerClick(int.Parse(answers.Attributes["id"].Value), answers.Attributes["correct"].Value, int.Parse(question.Attributes["section"].Value)); });

					Canvas.ForceUpdateCanvases ();
                }



                // Layout runs again after all buttons exist, so the label's parent fits the new
                // question text.
                updatecanvas();

            }
        }




    }

    public void onButtonClick(string voprosID) 
    {
        // int.Parse throws if the string is not a number. Jumping does not change any tally.
        manager.GetComponent<examenmanager>().currentQuestion = int.Parse(voprosID);
        showCurrentBilet();
    }

    public void OBC_showTip(GameObject TipOBJlink)
    {
        // Hides the tip object's first child and shows its second.
        TipOBJlink.transform.GetChild(0).gameObject.SetActive(false);
        TipOBJlink.transform.GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// pravilnost is compared to exactly "true" and "false"; any other string is counted as neither
    /// but still advances. category indexes sectionmanager.sections, even for correct answers,
    /// because of the print just below.
    /// </summary>
    public void onAnswerClick(int id, string pravilnost, int category)
    {

		print("categor: " + category);
		print("bilet: " + manager.GetComponent<sectionmanager>().sections[category].bPar[0]);
		print("correct: " + pravilnost);
        if (pravilnost == "true")
        {
            manager.GetComponent<examenmanager>().correctAnswers += 1;
		}
		if (pravilnost == "false")
        {
            manager.GetComponent<examenmanager>().incorrectAnswers += 1;

            // A wrong answer in the extra questions after 20 means a fail, whatever the total.
            if(manager.GetComponent<examenmanager>().currentQuestion > 20)
            {
                finalError = true;

            }

            // error2 is checked before error1 is set, so one wrong answer sets only error1 and the
            // next sets error2.
            if (error1 && !error2)
            {
                error2 = true;
            }
            if (!error1)
            {
                error1 = true;
            }

		}

         //формируем массив заданий на ошибку
         if (pravilnost == "false" && error1prostavleno == false)
        { 
            // On the first mistake, five entries of the form "ticket-question" are picked from
            // that topic's list and overwrite slots 21-25 drawn in OnEnable. "12-7", for example,
            // becomes ticket 12, question 7. Entries may repeat.
            error1prostavleno = true;
            error1categor = category;
            for (int i=1; i<=5; i++)
            {

                // Integer Random.Range excludes Length, so any index of the list can be chosen.
                string[] split = manager.GetComponent<sectionmanager>().sections [category].bPar[Random.Range(0,manager.GetComponent<sectionmanager>().sections [category].bPar.Length)].Split("-"[0]);
                print("split1: " + split[0] + "/" + split[1]);
                exambilet[i+20].bPar[0] = int.Parse(split[0]);
                exambilet[i+20].bPar[1] = int.Parse(split[1]);
            }
        }
        
        // The second mistake fills slots 26-30 from its own topic.
        if (pravilnost == "false" && error2 && error2prostavleno == false)
        { 
            // A third or later mistake fills no further slots, because both flags are already set.
            error2prostavleno = true;
            error2categor = category;
            for (int i=1; i<=5; i++)
            {
                string[] split = manager.GetComponent<sectionmanager>().sections [category].bPar[Random.Range(0,manager.GetComponent<sectionmanager>().sections [category].bPar.Length)].Split("-"[0]);
                exambilet[i+25].bPar[0] = int.Parse(split[0]);
                exambilet[i+25].bPar[1] = int.Parse(split[1]);
                Debug.Log("C");
            }
        }
        
        //формируем массив если ошибок нет
        if (!error1 && b20plus)
        { 
            for (int i=1; i<=5; i++)
            {
                exambilet_error1[i].bPar[0] = Random.Range(1,40);
                exambilet_error1[i].bPar[1] = Random.Range(1,20);
                Debug.Log("A");
            }
        }

        // The key uses biletsmanager.currentBilet, which OnEnable set to 1, and not the ticket
        // drawn for this slot.
        PlayerPrefs.SetInt("examen_" + manager.GetComponent<biletsmanager>().currentBilet + "_" + manager.GetComponent<examenmanager>().currentQuestion, id);



		// Progress branches at 20, 25 and 30. Any other question simply moves to the next slot and
		// redraws.
		if (manager.GetComponent<examenmanager>().currentQuestion == 20)
        {
            
            manager.GetComponent<examenmanager>().currentQuestion += 1;

            int realCount = 5;
			//Если была ошибка
			if (error1 && !error2)
            {

                for (int i=1; i<=5; i++)
                {
                    realCount += 1;
                    GameObject go = Instantiate(paginatorItem);
                    go.transform.SetParent(paginatorParent.transform, false);
                    go.transform.GetChild(1).GetComponent<Text>().text = realCount.ToString();
                }
                showCurrentBilet();

            }

            else if (!error1 && !error2)
            {
                examenEnd();
            }
            else if(manager.GetComponent<examenmanager>().incorrectAnswers > 3)
            {
                examenEnd();
            }
            else
            { //если 2 ошибки, то конец
                examenEnd();
            }
        }

        else if (manager.GetComponent<examenmanager>().currentQuestion == 25)
        {
            // After question 25, a single mistake ends the exam, and so does a wrong answer among
            // questions 21-25. Otherwise, with a second mistake and no finalError, the exam
            // continues to 26.
            manager.GetComponent<examenmanager>().currentQuestion += 1;
			int realCount = 10;

			if (error1)
			{
				for (int i = 1; i <= 15; i++)
				{
					realCount += 1;
					GameObject go = Instantiate(paginatorItem);
					go.transform.SetParent(paginatorParent.transform, false);
					go.transform.GetChild(1).GetComponent<Text>().text = realCount.ToString();
				}

				if (error1 && !error2)
				{
					examenEnd();
				}
				else if(finalError)
				{
					examenEnd();
				}
                else
                {
                    showCurrentBilet();
                }
			}
        }

        else if (manager.GetComponent<examenmanager>().currentQuestion == 30)
        {
			// Question 30 is the last possible slot, so the exam always ends here.
			manager.GetComponent<examenmanager>().currentQuestion += 1;
			examenEnd();

        }

        else
        {
			manager.GetComponent<examenmanager>().currentQuestion += 1;
			showCurrentBilet();
		}
    }

   

    public void examenEnd()
    {
        print("Examen FINISH");

        // Deactivating this object stops Update and runs OnDisable.
        examenFinal.SetActive(true);
        this.gameObject.SetActive(false);


        
        // No mistakes passes, more than two fails, and one or two pass only if none came after
        // question 20. Running out of time fails in any case.
        if(manager.GetComponent<examenmanager>().incorrectAnswers < 1 && !finalError)
        {
            //по умолчанию положительный
            examenFinal_nesdano.SetActive(false);
            examenFinal_sdano.SetActive(true);
        }else if(manager.GetComponent<examenmanager>().incorrectAnswers > 2)
        {
            //если больше 2х ошибок - отрицательный;
            examenFinal_sdano.SetActive(false);
            examenFinal_nesdano.SetActive(true);
        }else if(finalError == true)
        {
            //ошибка после 20го вопроса
            examenFinal_sdano.SetActive(false);
            examenFinal_nesdano.SetActive(true);
        }
        else
        {
            examenFinal_nesdano.SetActive(false);
            examenFinal_sdano.SetActive(true);
        }


        print("KK " + manager.GetComponent<examenmanager>().currentQuestion);

        // Question total is read from currentQuestion before it is reset below: up to 21 means 20
        // questions, up to 26 means 25, beyond means 30.
        if(manager.GetComponent<examenmanager>().currentQuestion <= 21)
        {
            numsTxt.GetComponent<Text>().text = manager.GetComponent<examenmanager>().correctAnswers + " ИЗ 20";
        }
        if (manager.GetComponent<examenmanager>().currentQuestion > 21 && manager.GetComponent<examenmanager>().currentQuestion <= 26)
        {
            numsTxt.GetComponent<Text>().text = manager.GetComponent<examenmanager>().correctAnswers + " ИЗ 25";
        }
        if (manager.GetComponent<examenmanager>().currentQuestion > 26)
        {
            numsTxt.GetComponent<Text>().text = manager.GetComponent<examenmanager>().correctAnswers + " ИЗ 30";
        }



        // Seconds are rounded here but floored in Update, so 59.6 s shows as 60 at the end.
        timerTxt.GetComponent<Text>().text = minuteCount + " : " + Mathf.RoundToInt(secondsCount);



        // Shared counters are reset so the next exam starts clean. The remaining flags are left
        // for OnEnable to clear.
        manager.GetComponent<biletsmanager>().currentBilet = 1;
        manager.GetComponent<biletsmanager>().currentQuestion = 1;
        manager.GetComponent<examenmanager>().examenTimer = 0;
        manager.GetComponent<examenmanager>().minuteCount = 0;
        manager.GetComponent<examenmanager>().correctAnswers = 0;
        manager.GetComponent<examenmanager>().incorrectAnswers = 0;
        manager.GetComponent<examenmanager>().currentQuestion = 1;
        minuteCount = 0;
        correctAnswers = 0;
        secondsCount = 0;
        error1 = false;
        error2 = false;

    }






    /// <summary>
    /// Switching the fitter to Unconstrained and back to PreferredSize, with forced canvas updates
    /// between, makes the label's parent recompute its height for new text in the same frame.
    /// </summary>
    public void updatecanvas()
    {
        Qtext.transform.parent.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.Unconstrained;
        Canvas.ForceUpdateCanvases ();
        Qtext.transform.parent.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
        Canvas.ForceUpdateCanvases ();
    }



}
