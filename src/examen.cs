/*
 * Runs a timed exam of 20 questions from one random ticket, which grows to 25 or 30 questions when
 * mistakes are made. OnEnable seeds the question slots and resets counters. showCurrentBilet loads
 * the slot's question from an XML resource and builds the answer buttons and a page strip. Each
 * answer goes to onAnswerClick, which tallies it, fills extra slots from the section of the missed
 * question, and either advances or calls examenEnd. The current slot and answer counts live on the
 * manager's examenmanager component, and ticket sections come from its sectionmanager.
 */
using UnityEngine;
using System.Xml;

using UnityEngine.UI;

public class examen : MonoBehaviour {

	public GameObject manager;
	public GameObject obj4Q;
	public GameObject otvetItem;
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
	/// error1 and error2 mark the first and second mistakes. The prostavleno flags keep each
	/// five-question extra block from being drawn twice, and finalError fails the exam whatever the
	/// counts are.
	/// </summary>
	public bool error1;
	public bool error2;
	public int error1categor;
	public int error2categor;
	public bool error1prostavleno;
	public bool error2prostavleno;
	public bool finalError;
	/// <summary>
	/// Set once a slot past 20 has been shown; it lets the page strip grow beyond 20 items.
	/// </summary>
	public bool b20plus;

	[System.Serializable]
	public struct rowData{
		public int[] bPar;
			//1 - Bilet 
			//2 - Question 
	}
	/// <summary>
	/// Indexed by exam question number starting at 1, so slot 0 is never filled. exambilet[i + 25]
	/// is written for i up to 5, so the array must hold index 30 at runtime.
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
	public int minuteCount;
	public float secondsCount;
	public int randomBilet;

	[Space(20)]
	public int correctAnswers;
	public int[] saveOtvetExamen = new int[21];

	[Space(10)]
	public GameObject BGWhite;
	public GameObject BG2top;

	[Space(10)]
public float Timer;






	/// <summary>
	/// Resets both the shared counters on the manager and this script's own, so each enable starts
	/// a fresh exam at slot 1.
	/// </summary>
	void OnEnable () {

		manager.GetComponent<biletsmanager> ().currentBilet = 1;
		manager.GetComponent<biletsmanager> ().currentQuestion = 1;
		manager.GetComponent<examenmanager> ().examenTimer = 0;
		manager.GetComponent<examenmanager> ().minuteCount = 0;
		manager.GetComponent<examenmanager> ().correctAnswers = 0;
		manager.GetComponent<examenmanager> ().incorrectAnswers = 0;
		manager.GetComponent<examenmanager> ().currentQuestion = 1;

		minuteCount = 0;
		secondsCount = 0;
		correctAnswers = 0;
		error1 = false;
		error2 = false;
		error1categor = 0;
		error2categor = 0;
		error1prostavleno = false;
		error2prostavleno = false;
		randomBilet = Random.Range(1, 40);

// Slots 21 to 25 keep these values until a mistake, or the b20plus branch in onAnswerClick,
// replaces them.
for (int i = 1; i <= 25; i ++) {
				exambilet [i].bPar [0] = randomBilet;
				exambilet [i].bPar [1] = i;
			}

		error1 = false;
		error2 = false;
		finalError =  false;
		b20plus = false;

		showCurrentBilet ();

		BGWhite.SetActive(true);
		BG2top.SetActive(true);

	}

	void OnDisable () {
		BGWhite.SetActive(false);
		BG2top.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		// Q and W answer the open question as right or wrong without a click, passing
		// examenmanager.currentBilet as the saved answer id.
		if (Input.GetKeyDown(KeyCode.Q))
		{
			print ("Q");
			onAnswerClick (manager.GetComponent<examenmanager> ().currentBilet, "true", manager.GetComponent<examenmanager> ().currentCategory);

		}

		if (Input.GetKeyDown(KeyCode.W)){
			onAnswerClick (manager.GetComponent<examenmanager> ().currentBilet, "false", manager.GetComponent<examenmanager> ().currentCategory);
		}



		secondsCount += Time.deltaTime;

		if (secondsCount >= 60) {
			minuteCount++;
			secondsCount = 0;
		}

		// examenmanager.examenTimer counts total seconds, separately from the minute and second
		// pair that is shown.
		manager.GetComponent<examenmanager> ().examenTimer += Time.deltaTime;

		// Shows whole minutes and floored, unpadded seconds; 3 minutes 7.8 seconds displays as 3 :
		// 7.
		TimerText.GetComponent<Text>().text = minuteCount +" : "+ Mathf.FloorToInt (secondsCount);

			// At 20 minutes the exam ends whatever question is reached, and is not passed.
			if (minuteCount >= 20) {
				// examenEnd deactivates this object and already zeroes both counters; the two
				// lines after it repeat that.
				finalError = true;
				examenEnd ();
			minuteCount = 0;
			secondsCount = 0;
			}




	}



	/// <summary>
	/// Rebuilds the screen for the slot in examenmanager.currentQuestion: clears old answers and
	/// page items, sets the title, loads the ticket's XML, draws the page strip and creates one
	/// button per answer.
	/// </summary>
	void showCurrentBilet ()
	 {
		if (manager.GetComponent<examenmanager> ().currentQuestion > 20) 
		{ 
			b20plus = true;
		}

		// The first child of obj4Q is kept, and each later child, the answer items from the
		// previous question, is destroyed.
		int deletecounter2 = 0;
		foreach (Transform child2 in obj4Q.transform) {
			deletecounter2++;
			if (deletecounter2 == 1) {
				continue;
			}
			Destroy (child2.gameObject);
		}


		// Destroy takes effect at the end of the frame, so old page items are still children while
		// the new strip is added.
		foreach (Transform child in paginatorParent.transform) 
		{
			Destroy (child.gameObject);
		}


 
	

		// The title uses the slot's own ticket and question, so extra questions show the ticket
		// they were drawn from.
		BiletsTitle.GetComponent<Text> ().text =  "ЭКЗАМЕН. БИЛЕТ "+ exambilet [manager.GetComponent<examenmanager> ().currentQuestion].bPar[0] + ". ВОПРОС "  + exambilet[manager.GetComponent<examenmanager> ().currentQuestion].bPar[1] + ".";







		XmlDocument questiondoc = new XmlDocument();
		questiondoc.XmlResolver = null;

				// For ticket 7 this loads the text asset at bilet7imgs/bilet-7. The asset must
				// exist, since its text is read at once.
				TextAsset asset = (TextAsset)Resources.Load ("bilet"+ exambilet[manager.GetComponent<examenmanager> ().currentQuestion].bPar[0]  +"imgs/bilet-"+exambilet[manager.GetComponent<examenmanager> ().currentQuestion].bPar[0]  , typeof(TextAsset));	

				questiondoc.LoadXml(asset.text);
				int paginatorNumber = 0;
				// The strip shows 20 pages, 25 once a mistake exists and a slot past 20 has been
				// shown, and 30 when the second mistake exists as well.
				int maxpag = 20;

				if (!error1) {
					maxpag = 20;
				}
				if (error1) {
					if (b20plus) {
						maxpag = 25;
					}

				}
		if (error1 && error2) {

			if (b20plus) {
						maxpag = 30;
					}

				}



				for (int i = 1; i <= maxpag; i++) {
			 		paginatorNumber++;
					GameObject questionPaginatorItem = Instantiate (paginatorItem);
					questionPaginatorItem.transform.SetParent (paginatorParent.transform, false);


					(questionPaginatorItem.transform.GetChild (1)).GetComponent<Text> ().text = paginatorNumber.ToString();
					// The current page gets the highlight sprite and white text, and the strip
					// shifts to keep it in view. Earlier pages get the light blue sprite; later
					// ones keep the prefab's look.
					if (paginatorNumber == manager.GetComponent<examenmanager> ().currentQuestion) {

						if (manager.GetComponent<examenmanager> ().currentQuestion > 5 && manager.GetComponent<examenmanager> ().currentQuestion <=15 ) 
						{ 
								Vector3 pos = paginatorParent.transform.position;
								// Between 6 and 15 the strip slides left by about a tenth of the
								// screen per question. With a 1000-pixel width and question 10, x
								// is -1027 + 554.8 = -472.2.
								pos.x = - (Screen.width*0.1027f*manager.GetComponent<examenmanager> ().currentQuestion)+ Screen.width*0.5548f;
								paginatorParent.transform.position = pos;

								print ("X22"+pos.x);
						}
						else if (manager.GetComponent<examenmanager> ().currentQuestion < 6 ) {

							Vector3 pos = paginatorParent.transform.position;

								pos.x = Screen.width*0.0277f ;
								paginatorParent.transform.position = pos;
								print ("X1");
						}else if (manager.GetComponent<examenmanager> ().currentQuestion > 15 && manager.GetComponent<examenmanager> ().currentQuestion <=20 ) {

							Vector3 pos = paginatorParent.transform.position;

										// Above 15 each range has one fixed x position: 16 to 20,
										// 21 to 25 and 26 to 30.
										pos.x = - (Screen.width*1.0763f) ;
										paginatorParent.transform.position = pos;
										print ("X3");
						} else
								
							if (manager.GetComponent<examenmanager> ().currentQuestion > 20 && manager.GetComponent<examenmanager> ().currentQuestion <=25 ) {

							Vector3 pos = paginatorParent.transform.position;

									pos.x = - (Screen.width*1.590452f) ;
									paginatorParent.transform.position = pos;
									print ("X4");
						} else
	
						if (manager.GetComponent<examenmanager> ().currentQuestion > 25 && manager.GetComponent<examenmanager> ().currentQuestion <=30 ) {

							Vector3 pos = paginatorParent.transform.position;

									pos.x = - (Screen.width* 2.1043408f) ;
									paginatorParent.transform.position = pos;
									print ("X5");
						}

						Sprite myImg = Resources.Load<Sprite>("Pagi/pagiCurrent");
						(questionPaginatorItem.transform.GetChild (0)).GetComponent<Image> ().sprite = myImg;
						(questionPaginatorItem.transform.GetChild (1)).GetComponent<Text> ().color = new Color32 (0xff, 0xff, 0xff, 0xff);
					}
					else if (paginatorNumber < manager.GetComponent<examenmanager> ().currentQuestion)
					{
							Sprite myImg = Resources.Load<Sprite>("Pagi/pagiBlueLight");
							(questionPaginatorItem.transform.GetChild (0)).GetComponent<Image> ().sprite = myImg;
					
					}
				 
			}
		

				// q counts the children of the questions element from 1, so it can be matched to
				// the slot's question number.
				int q = 0;


				foreach (XmlNode question in questiondoc["questions"]) {
					q++;

		Canvas.ForceUpdateCanvases ();

					if (q == exambilet [manager.GetComponent<examenmanager> ().currentQuestion].bPar [1]) {
						// The matched question's section becomes the current category, which the Q
						// and W keys pass to onAnswerClick.
						manager.GetComponent<examenmanager> ().currentCategory = int.Parse (question.Attributes ["section"].Value);
						manager.GetComponent<examenmanager> ().currentBilet = exambilet [manager.GetComponent<examenmanager> ().currentQuestion].bPar [0];
						manager.GetComponent<examenmanager> ().currentVopros = exambilet [manager.GetComponent<examenmanager> ().currentQuestion].bPar [1];


						Qtext.GetComponent<Text> ().text = question.Attributes ["label"].Value;




						foreach (XmlNode answers in question["answers"]) {
						
							
							// The picture for question q of the ticket, for example bilet7imgs/3,
							// is loaded again for each answer; when it is absent the picture area
							// is hidden.
							Sprite currentQimage = Resources.Load<Sprite> ("bilet" + exambilet [manager.GetComponent<examenmanager> ().currentQuestion].bPar [0] + "imgs/" + q);
							if (currentQimage) {
								ImageOBJ.SetActive (true);
								ImageOBJ.transform.GetChild (0).GetComponent<Image> ().sprite = currentQimage;
							} else {
								ImageOBJ.SetActive (false);
							}

							GameObject newObject = Instantiate (otvetItem);
							newObject.transform.parent = obj4Q.transform;
							(newObject.transform.GetChild (1)).GetComponent<Text> ().text = (answers.Attributes["text"].Value);
							(newObject.GetComponent<RectTransform> ()).localScale = new Vector3 (1f, 1f, 1f);

							// Night mode, stored as config_shownight equal to 1, switches to white
							// text on black and the night bullet sprite.
							if (PlayerPrefs.GetInt ("config_shownight") == 1) {
								(newObject.transform.GetChild (1)).GetComponent<Text> ().color = new Color32 (0xff, 0xff, 0xff, 0xff);
								(newObject.GetComponent<Image> ()).color = new Color32 (0x00, 0x00, 0x00, 0xff);
							} else {
								(newObject.transform.GetChild (1)).GetComponent<Text> ().color = new Color32 (0x00, 0x00, 0x00, 0xff);
								(newObject.GetComponent<Image> ()).color = new Color32 (0xff, 0xff, 0xff, 0xff);
							}

							if (PlayerPrefs.GetInt ("config_shownight") == 1) {
								Sprite myImg = Resources.Load<Sprite> ("Graphics/li-night");
								(newObject.transform.GetChild (0)).GetComponent<Image> ().sprite = myImg;
							} else {

								Sprite myImg = Resources.Load<Sprite> ("Graphics/li");
								(newObject.transform.GetChild (0)).GetComponent<Image> ().sprite = myImg;
							}

							// The lambda captures this iteration's answer and question nodes. Each
							// button therefore reports its own id, its correct attribute as the
							// string compared with "true" and "false", and the question's section.
							newObject.GetComponent<Button> ().onClick.AddListener (() => 
							{
									onAnswerClick (int.Parse (answers.Attributes ["id"].Value), answers.Attributes ["correct"].Value, int.Parse (question.Attributes ["section"].Value));
							});



							Canvas.ForceUpdateCanvases ();
						}
					}
				}
}







	/// <summary>
	/// voprosID is parsed as an exam slot number, so the strip can jump to any slot; a non-numeric
	/// string throws FormatException.
	/// </summary>
	public void onButtonClick (string voprosID) {
		manager.GetComponent<examenmanager> ().currentQuestion = int.Parse (voprosID);
		showCurrentBilet();
	}

	/// <summary>
	/// Reveals a tip by hiding the object's first child and showing its second.
	/// </summary>
	public void OBC_showTip (GameObject TipOBJlink) {
		(TipOBJlink.transform.GetChild (0)).gameObject.SetActive(false);
		(TipOBJlink.transform.GetChild (1)).gameObject.SetActive(true);

	}





	/// <summary>
	/// Order matters here. The mistake flags are set first, then extra slots are drawn, then the
	/// answer is saved. Only after that does currentQuestion, still the answered slot, choose the
	/// checkpoint.
	/// </summary>
	public void onAnswerClick (int id, string pravilnost, int category) {

		print("categor: "+category);
		print("bilet: "+manager.GetComponent<sectionmanager> ().sections [category].bPar [0]);
		print("correct: "+pravilnost);

		if (pravilnost == "true") 
		{
		manager.GetComponent<examenmanager> ().correctAnswers++;
		}


		if (pravilnost == "false") {
			manager.GetComponent<examenmanager> ().incorrectAnswers++;


			// A wrong answer among the extra questions, slot 21 or later, fails the exam outright.
			if (manager.GetComponent<examenmanager> ().currentQuestion > 20) 
			{
				finalError = true;
			}

			// The error2 test runs before error1 is set, so one wrong answer sets only error1. The
			// next one sets error2, and later ones change neither.
			if (error1 && !error2) {
				error2 = true;
			}
			if (!error1) {
				error1 = true;
			}
		}


		// sections[category].bPar holds entries such as "12-7", read as ticket 12, question 7.
		// Five are picked at random, repeats allowed, into slots 21 to 25.
		if (pravilnost == "false" && !error1prostavleno) {

		
			error1prostavleno = true;
			error1categor = category;


			for (int i = 1; i <= 5; i++) 
			{
					string[] Error1Exp = manager.GetComponent<sectionmanager> ().sections [category].bPar [Random.Range (0, manager.GetComponent<sectionmanager> ().sections [category].bPar.Length)].Split ('-');

				exambilet [i + 20].bPar[0] = int.Parse (Error1Exp [0]);
				exambilet [i + 20].bPar[1] = int.Parse (Error1Exp [1]);

				Debug.Log ("B");
			}

		}



		// The second mistake draws slots 26 to 30 from its own section.
		if (pravilnost == "false" && error2 && !error2prostavleno) {

			error2prostavleno = true;
			error2categor = category;

			for (int i = 1; i <= 5; i++) 
			{
				string[] Error2Exp = manager.GetComponent<sectionmanager> ().sections [category].bPar [Random.Range (0, manager.GetComponent<sectionmanager> ().sections [category].bPar.Length)].Split ('-');

				exambilet [i + 25].bPar[0] = int.Parse (Error2Exp [0]);
				exambilet [i + 25].bPar[1] = int.Parse (Error2Exp [1]);
				Debug.Log ("C");
			}

		}


		// When no mistake exists and a slot past 20 has been shown, slots 21 to 25 are refilled
		// with random ticket and question numbers on each answer.
		if (!error1 && b20plus) 
		{
			for (int i = 1; i <= 5; i++) 
			{
				exambilet [i + 20].bPar[0] = Random.Range (1, 40) ;
				exambilet [i + 20].bPar[1] = Random.Range (1, 20) ;
				Debug.Log ("A");
			}

		}
		
		// The answer id is saved before currentQuestion advances. The key is built from
		// biletsmanager.currentBilet, which OnEnable sets to 1, and from the slot.
		PlayerPrefs.SetInt ("examen_"+ manager.GetComponent<biletsmanager> ().currentBilet +"_"+ manager.GetComponent<examenmanager> ().currentQuestion, id );       

		// Question 20 is the first checkpoint: with no mistakes the exam ends here, and with 3 or
		// more mistakes it ends as well.
		if (manager.GetComponent<examenmanager> ().currentQuestion == 20 )
		{

			// If error1 is set, five page items numbered 6 to 10 are added and the next slot is
			// shown. The checks below can still end the exam afterwards.
			manager.GetComponent<examenmanager> ().currentQuestion++;

			int paginatorNumber = 5;

			if (error1) 
			{
					for (int i = 1; i <= 5; i++) {
					paginatorNumber++;
					GameObject questionPaginatorItem = Instantiate (paginatorItem);
					questionPaginatorItem.transform.SetParent (paginatorParent.transform, false);


					(questionPaginatorItem.transform.GetChild (1)).GetComponent<Text> ().text = paginatorNumber.ToString();

					}
					showCurrentBilet ();
			}



			if (!error1 && !error2) {
				examenEnd ();
			}	


			// A third mistake ends the exam here, even when the next slot was just shown.
			if (manager.GetComponent<examenmanager> ().incorrectAnswers > 2) 
			{
				examenEnd ();
			}






		}else if (manager.GetComponent<examenmanager> ().currentQuestion == 25 ) {

			// At slot 25 everything, including the decision to stop, sits inside the error1 test.
			// One mistake ends here, finalError ends here, and two mistakes without finalError
			// continue to slot 26.
			manager.GetComponent<examenmanager> ().currentQuestion++;

			int paginatorNumber = 10;

			if (error1) 
			{
				for (int i = 1; i <= 15; i++) {
					paginatorNumber++;
					GameObject questionPaginatorItem = Instantiate (paginatorItem);
					questionPaginatorItem.transform.SetParent (paginatorParent.transform, false);


					(questionPaginatorItem.transform.GetChild (1)).GetComponent<Text> ().text = paginatorNumber.ToString();

				}
			


			if (error1 && !error2) 
			{
					print ("25 - 1");
					examenEnd ();
			} else if (finalError) {
					print ("25 - 2");
					examenEnd ();
			} else {
					print ("25 - 3");
					showCurrentBilet ();
				}
	
		



			}




		}

		else if (manager.GetComponent<examenmanager> ().currentQuestion == 30 )
		{
			// Slot 30 is the last possible question, so the exam always ends after it.
			manager.GetComponent<examenmanager> ().currentQuestion++;
			examenEnd ();
		}

		else
		{
			// Any other slot just advances and redraws.
			manager.GetComponent<examenmanager> ().currentQuestion++;
			showCurrentBilet();
		}


	}




	/// <summary>
	/// currentQuestion is read after being advanced past the last answered one, so up to 21, up to
	/// 26 and beyond choose the "out of 20, 25 or 30" label; when time runs out it is the open one.
	/// </summary>
	public void examenEnd () {
	print ("Examen FINISH");
		examenFinal.SetActive (true);
		// Deactivating runs OnDisable at once, hiding both backgrounds, while the rest of this
		// method still runs.
		gameObject.SetActive (false);

		// With no mistakes the result is a pass; with 3 or more it is a fail; with 1 or 2 it fails
		// only when a mistake came after question 20. Running out of time fails in any case.
		if (manager.GetComponent<examenmanager>().incorrectAnswers <1 && !finalError) {
			
			examenFinal_nesdano.SetActive (false);
			examenFinal_sdano.SetActive (true);
		}
		else if (manager.GetComponent<examenmanager>().incorrectAnswers >2){
			examenFinal_sdano.SetActive (false);
			examenFinal_nesdano.SetActive (true);
		}
		else if (finalError) {
			examenFinal_sdano.SetActive (false);
			examenFinal_nesdano.SetActive (true);
		}
	else {
			examenFinal_nesdano.SetActive (false);
			examenFinal_sdano.SetActive (true);
		}

		print (">>>>>>>>>"+manager.GetComponent<examenmanager> ().currentQuestion);
		if (manager.GetComponent<examenmanager>().currentQuestion <= 21) {
		numsTxt.GetComponent<Text> ().text = manager.GetComponent<examenmanager>().correctAnswers + " ИЗ 20";
		}
		if (manager.GetComponent<examenmanager>().currentQuestion > 21 && manager.GetComponent<examenmanager>().currentQuestion <= 26) {
			numsTxt.GetComponent<Text> ().text = manager.GetComponent<examenmanager>().correctAnswers + " ИЗ 25";
		}		
		if (manager.GetComponent<examenmanager>().currentQuestion > 26) {
			numsTxt.GetComponent<Text> ().text = manager.GetComponent<examenmanager>().correctAnswers + " ИЗ 30";
		}
		// The result time is rounded while the live label floors, so 7.6 seconds shows 7 during
		// the exam and 8 here.
		timerTxt.GetComponent<Text> ().text = minuteCount +" : "+ Mathf.RoundToInt (secondsCount);

		// Shared counters are zeroed here and again by OnEnable; finalError and the prostavleno
		// flags are reset only by OnEnable.
		manager.GetComponent<biletsmanager> ().currentBilet = 1;
		manager.GetComponent<biletsmanager> ().currentQuestion = 1;
		manager.GetComponent<examenmanager> ().examenTimer = 0;
		manager.GetComponent<examenmanager> ().minuteCount = 0;
		manager.GetComponent<examenmanager> ().correctAnswers = 0;
		manager.GetComponent<examenmanager> ().incorrectAnswers = 0;
		manager.GetComponent<examenmanager> ().currentQuestion = 1;

		minuteCount = 0;
		correctAnswers = 0;
		secondsCount = 0;


		error1 = false;
		error2 = false;


	}



}
