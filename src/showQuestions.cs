/*
 * Shows one question of the current ticket from an XML resource, with a numbered paginator, answer
 * buttons, an optional image and a hint. Answers are saved in PlayerPrefs per ticket and question:
 * correctotvet holds 0 for unanswered, 2 for correct and 3 for wrong, and saveotvet holds the
 * chosen answer id. The ticket and question numbers live on the biletsmanager component of manager
 * and are read afresh on each use. Every answer or paginator click rebuilds the whole view through
 * showCurrentBilet. After question 20 control passes to sliderFinal.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.SceneManagement;

public class showQuestions : MonoBehaviour {

	public GameObject manager;
	public GameObject obj4Q;
	public GameObject otvetItem;
	public GameObject Qtext;
	public TextAsset asset;
	private XmlTextReader reader;
	private XmlTextReader readerQ;
	public GameObject ImageOBJ;
	public GameObject paginatorParent;
	public GameObject paginatorItem;
	public GameObject tipItem;
	public GameObject sliderFinal;
	public GameObject BiletsTitle;
	[Space(10)]
	public GameObject BGWhite;
	public GameObject BG2top;
	public bool ViewMode;

	/// <summary>
	/// Indexed by ticket (1 to 40) and question (1 to 20). Row and column 0 go unused, which is why
	/// the sizes are 41 and 21.
	/// </summary>
	public int[,] saveOtvet = new int[41, 21];
	private int rect_prov_1;
	public int correctAnswers;

	/// <summary>
	/// A ticket whose 20 questions all have a stored result (2 or 3) goes straight to the final
	/// slider, unless ViewMode asks to review it.
	/// </summary>
	void OnEnable()
	{
		int answered = 0;
			for(int question = 1; question <= 20; question++){
				if(PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+question) > 1){
					answered++;
				}
			}
		if(answered == 20 && ViewMode == false){
			sliderFinal.SetActive(true);
			// Deactivating this object runs OnDisable at once, and OnDisable clears ViewMode. So
			// ViewMode has to be set to true after this line, otherwise it would stay false. With
			// it set, the next enable shows the finished ticket instead of bouncing back to the
			// slider.
			gameObject.SetActive(false);
			ViewMode = true;
		}else{
			correctAnswers = 0;
			showCurrentBilet("N");
			BGWhite.SetActive(true);
			BG2top.SetActive(true);
		}
	}

	void OnDisable()
	{
		BGWhite.SetActive(false);
		BG2top.SetActive(false);
		// Clearing ViewMode here means a finished ticket bounces to the final slider again on its
		// next enable.
		ViewMode = false;
	}

	// Update is called once per frame
	void Update () {
		// Keyboard shortcuts record a correct (Q) or wrong (W) result for the current question,
		// passing the ticket number as the answer id.
		if (Input.GetKeyDown(KeyCode.Q)){
			print("Q");
			onAnswerClick(manager.GetComponent<biletsmanager>().currentBilet,"true");
		}
		if (Input.GetKeyDown(KeyCode.W)){
			onAnswerClick(manager.GetComponent<biletsmanager>().currentBilet,"false");
		}
	}

	/// <summary>
	/// Rebuilds the whole view for the current question. A SHOWTIP of "Y" shows the hint text even
	/// when the config_showtips setting is off.
	/// </summary>
	private void showCurrentBilet(string SHOWTIP)
	{
		int counter = 0;
		foreach (Transform child in obj4Q.transform) {
			counter++;
			// Keeps the first child of obj4Q and removes every other answer and hint item from the
			// previous render.
			if(counter != 1){
				GameObject.Destroy(child.gameObject);
			}
		}
		foreach (Transform child in paginatorParent.transform) {
			GameObject.Destroy(child.gameObject);
		}
		//НУМЕРАЦИЯ СЕЛЕКТ
		XmlDocument doc = new XmlDocument();
		// The XML lives at Resources path bilet{N}imgs/bilet-{N}, with N the ticket number. Its
		// root is questions, and each child is one question.
		TextAsset asset = (TextAsset)Resources.Load ("bilet"+manager.GetComponent<biletsmanager>().currentBilet+"imgs/bilet-"+manager.GetComponent<biletsmanager>().currentBilet, typeof(TextAsset));
		doc.LoadXml(asset.text);
		int ix = 0;
		foreach (XmlNode node in doc["questions"].ChildNodes){
			ix++;
			GameObject ItemPaginator = Instantiate(paginatorItem);
			ItemPaginator.transform.SetParent(paginatorParent.transform, false);
			// Paginator numbers start at 1 and follow the order of the question nodes.
			ItemPaginator.transform.GetChild(1).GetComponent<Text>().text = ix.ToString(); //ЦИФРЫ
			if(ix == manager.GetComponent<biletsmanager>().currentQuestion){
				// Questions 6 to 15 scroll the paginator so the current item stays in view. For
				// example, with a screen 1000 pixels wide and question 10, x = -1027 + 554.8 =
				// -472.2. Questions below 6 pin it to the left edge, and questions above 15 pin it
				// to the far end.
				if(manager.GetComponent<biletsmanager>().currentQuestion > 5 && manager.GetComponent<biletsmanager>().currentQuestion < 16){
					Vector3 vector = paginatorParent.transform.position;
					vector.x = -(Screen.width * 0.1027f * manager.GetComponent<biletsmanager>().currentQuestion) + Screen.width * 0.5548f;
					paginatorParent.transform.position = vector;
				}
				if(manager.GetComponent<biletsmanager>().currentQuestion < 6){
					Vector3 vector = paginatorParent.transform.position;
					vector.x = Screen.width * 0.0277f;
					paginatorParent.transform.position = vector;
				}
				if(manager.GetComponent<biletsmanager>().currentQuestion > 15){
					Vector3 vector = paginatorParent.transform.position;
					vector.x = -(Screen.width * 1.0763f);
					paginatorParent.transform.position = vector;
				}

				BiletsTitle.GetComponent<Text>().text = "БИЛЕТ " + manager.GetComponent<biletsmanager>().currentBilet + ". ВОПРОС " + manager.GetComponent<biletsmanager>().currentQuestion + ".";
				Sprite newSprite = Resources.Load<Sprite>("Pagi/pagiCurrent");
				ItemPaginator.transform.GetChild(0).GetComponent<Image>().sprite = newSprite;
				ItemPaginator.transform.GetChild(1).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
				// The current item shows the "current" sprite unless it has a result, in which
				// case a blue-green sprite (correct) or blue-red sprite (wrong) replaces it.
				if(PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+ix) == 2){
					newSprite = Resources.Load<Sprite>("Pagi/pagiBlueGreen");
					ItemPaginator.transform.GetChild(0).GetComponent<Image>().sprite = newSprite;
				}
				if(PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+ix) == 3){
					newSprite = Resources.Load<Sprite>("Pagi/pagiBlueRed");
					ItemPaginator.transform.GetChild(0).GetComponent<Image>().sprite = newSprite;
				}
			}else{
				if(PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+ix) == 2){
					Sprite newSprite = Resources.Load<Sprite>("Pagi/pagiGreen");
					ItemPaginator.transform.GetChild(0).GetComponent<Image>().sprite = newSprite;
				}
				if(PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+ix) == 3){
					Sprite newSprite = Resources.Load<Sprite>("Pagi/pagiRed");
					ItemPaginator.transform.GetChild(0).GetComponent<Image>().sprite = newSprite;
				}
			}
			// ix is declared outside the loop, so a lambda that captured it would see its final
			// value for every button. The per-iteration copy keeps each button bound to its own
			// number.
			string id1 = ix.ToString();
			ItemPaginator.GetComponent<Button>().onClick.AddListener(() => { onButtonClick (id1); });

			// Only the current question gets its text, answers and hint built, while every
			// question gets a paginator item.
			if(ix == manager.GetComponent<biletsmanager>().currentQuestion){


				Qtext.GetComponent<Text>().text = node.Attributes["label"].Value;
				Canvas.ForceUpdateCanvases();
				rect_prov_1 = 1;
				

				foreach (XmlNode answers in node["answers"]){
					// The image is looked up once per answer under bilet{N}imgs/{question}. The
					// container is shortened to height 558 to make room for the image, and stays
					// at 845 when there is none.
					Sprite newImage = Resources.Load<Sprite>("bilet"+manager.GetComponent<biletsmanager>().currentBilet+"imgs/"+ix);

					if(newImage){
						ImageOBJ.SetActive(true);
						ImageOBJ.transform.GetChild(0).GetComponent<Image>().sprite = newImage;
						obj4Q.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(680, 558);			
					}else{
						ImageOBJ.SetActive(false);
						obj4Q.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(680, 845);
					}

					GameObject Item = Instantiate(otvetItem);
					// Setting parent this way keeps world transforms, so the local scale is reset
					// to 1 on the next lines.
					Item.transform.parent = obj4Q.transform;
					Item.transform.GetChild(1).GetComponent<Text>().text = answers.Attributes["text"].Value;
					Item.transform.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

					if(PlayerPrefs.GetInt("config_shownight") == 1){
						Item.transform.GetChild(1).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
						Item.transform.GetComponent<Image>().color = new Color32(0, 0, 0, 255);
					}else{
						Item.transform.GetChild(1).GetComponent<Text>().color = new Color32(0, 0, 0, 255);
						Item.transform.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
					}

					if(PlayerPrefs.GetInt("config_shownight") == 1){
						Sprite newSprite = Resources.Load<Sprite>("Graphics/li-night");
						Item.transform.GetChild(0).GetComponent<Image>().sprite = newSprite;
					}
					else{
						Sprite newSprite = Resources.Load<Sprite>("Graphics/li");
						Item.transform.GetChild(0).GetComponent<Image>().sprite = newSprite;
					}

					// The correct answer is only revealed, in green and with a "correct answer"
					// note, after the question has a result.
					if(answers.Attributes["correct"].Value == "true"){
						if(PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion) == 2 || PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion) == 3){
							if(PlayerPrefs.GetInt("config_shownight") == 1){
								Sprite newSprite = Resources.Load<Sprite>("Graphics/li-nightgreen");
								Item.transform.GetChild(0).GetComponent<Image>().sprite = newSprite;
								Item.transform.GetChild(1).GetComponent<Text>().text = answers.Attributes["text"].Value + " <color=#55c39e>(правильный ответ)</color>";
							}
							else{
								Sprite newSprite = Resources.Load<Sprite>("Graphics/ligreen");
								Item.transform.GetChild(0).GetComponent<Image>().sprite = newSprite;
								Item.transform.GetChild(1).GetComponent<Text>().text = answers.Attributes["text"].Value + " <color=#55c39e>(правильный ответ)</color>";
							}
						}
					}
					// The saved choice gets a "your answer" note only when it was wrong and the
					// question has a result. A correct saved choice is already marked by the block
					// above.
					if(PlayerPrefs.GetInt("saveotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion) == int.Parse(answers.Attributes["id"].Value)){
						if(answers.Attributes["correct"].Value != "true"){
							if(PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion) == 2 || PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion) == 3){
								Item.transform.GetChild(1).GetComponent<Text>().text = answers.Attributes["text"].Value + " <color=#c57e57>(ваш ответ)</color>";
							}
						}
					}

					// Unanswered questions always accept a click. Answered ones accept a new
					// answer only when config_hard is not 1, so hard mode locks the first answer.
					if(PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion) != 2 && PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion) != 3){
						Item.GetComponent<Button>().onClick.AddListener(() => { onAnswerClick(int.Parse(answers.Attributes["id"].Value),answers.Attributes["correct"].Value); });
					}else{
						if(PlayerPrefs.GetInt("config_hard") != 1){
						Item.GetComponent<Button>().onClick.AddListener(() => { onAnswerClick(int.Parse(answers.Attributes["id"].Value),answers.Attributes["correct"].Value); });
						}
					}
				}

				GameObject TipOBJ = Instantiate(tipItem);
				TipOBJ.transform.parent = obj4Q.transform;
				// The hint text comes from the text attribute of the question's hint element.
				TipOBJ.transform.GetChild(1).gameObject.GetComponent<Text>().text = node["hint"].Attributes["text"].Value;
				TipOBJ.transform.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

					if(PlayerPrefs.GetInt("config_shownight") == 1){
						TipOBJ.transform.GetChild(1).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
					}else{
						TipOBJ.transform.GetChild(1).gameObject.GetComponent<Text>().color = new Color32(0, 0, 0, 255);
					}

				// When the hint is hidden, its reveal button calls OBC_showTip, which rebuilds the
				// view with SHOWTIP "Y".
				if(PlayerPrefs.GetInt("config_showtips") == 1 || SHOWTIP == "Y"){
					TipOBJ.transform.GetChild(1).gameObject.SetActive(true);
					TipOBJ.transform.GetChild(0).gameObject.SetActive(false);
					Canvas.ForceUpdateCanvases();
				}else{
					TipOBJ.transform.GetChild(1).gameObject.SetActive(false);
					TipOBJ.transform.GetChild(0).gameObject.SetActive(true);
					TipOBJ.transform.GetChild(0).gameObject.GetComponent<Button>().onClick.AddListener(() => {OBC_showTip(TipOBJ); });
					Canvas.ForceUpdateCanvases();
				}
			}
			// Scrolls the answer list back to the top. It runs once per question node.
			obj4Q.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		}
	}

	/// <summary>
	/// Switches to the chosen paginator number and rebuilds the view, keeping the hint hidden
	/// unless the config_showtips setting is on.
	/// </summary>
	public void onButtonClick(string voprosID){
		print(voprosID);
		manager.GetComponent<biletsmanager>().currentQuestion = int.Parse(voprosID);
		showCurrentBilet("N");
	}

	/// <summary>
	/// Ignores its argument, because rebuilding the view with "Y" recreates the hint already shown.
	/// </summary>
	public void OBC_showTip(GameObject TipOBJlink){
		showCurrentBilet("Y");
	}

	/// <summary>
	/// Saves the chosen answer id and marks the question 2 for correct or 3 for wrong. prozentBilet
	/// grows when a question turns right and shrinks when a right one turns wrong.
	/// </summary>
	public void onAnswerClick(int id, string pravilnost)
	{
		// The choice is kept both in memory and in PlayerPrefs, so showCurrentBilet can mark it
		// after a rebuild.
		saveOtvet[manager.GetComponent<biletsmanager>().currentBilet,manager.GetComponent<biletsmanager>().currentQuestion] = id;
		PlayerPrefs.SetInt("saveotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion,id);
		if(pravilnost == "true"){
			// The count rises only on a change to correct. Wrong→correct adds 1, while
			// correct→correct leaves it as it is.
			if(PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion) != 2){
			PlayerPrefs.SetInt("prozentBilet_"+manager.GetComponent<biletsmanager>().currentBilet,PlayerPrefs.GetInt("prozentBilet_"+manager.GetComponent<biletsmanager>().currentBilet)+1);
			}
			PlayerPrefs.SetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion,2);
		}else{
			// Correct→wrong subtracts 1. Wrong→wrong and unanswered→wrong leave the count
			// unchanged.
			if(PlayerPrefs.GetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion) == 2){
			PlayerPrefs.SetInt("prozentBilet_"+manager.GetComponent<biletsmanager>().currentBilet,PlayerPrefs.GetInt("prozentBilet_"+manager.GetComponent<biletsmanager>().currentBilet)-1);
			}
			PlayerPrefs.SetInt("correctotvet_"+manager.GetComponent<biletsmanager>().currentBilet+"_"+manager.GetComponent<biletsmanager>().currentQuestion,3);
		}
		// Question 20 always ends at the final slider and never advances. Deactivating this object
		// runs OnDisable, which hides the backgrounds and clears ViewMode.
		if(manager.GetComponent<biletsmanager>().currentQuestion == 20){
			sliderFinal.SetActive(true);
			gameObject.SetActive(false);
		}else{
		// With config_showautonext on, the view moves to the next question. Otherwise it redraws
		// the same question to show the result.
		if(PlayerPrefs.GetInt("config_showautonext") == 1){
		manager.GetComponent<biletsmanager>().currentQuestion = manager.GetComponent<biletsmanager>().currentQuestion + 1;
		showCurrentBilet("N");			
		}else{
		showCurrentBilet("N");
		}	
		}

	}
}
