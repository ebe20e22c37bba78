/*
 * Counts how many of the 40 tickets have all 20 questions answered correctly, stores that count in
 * PlayerPrefs as passBilets, shows it as text and picks one of 17 progress sprites for it. The
 * count is rebuilt from the per-question results each time the object is enabled, so it always
 * matches the saved answers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class showProzent : MonoBehaviour {

	public GameObject txtPass;
	public GameObject imgPass;

	void OnEnable()
	{
		showPassBilets();
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void showPassBilets(){
		// The count is reset before the loop because the loop only ever adds to it. Without the
		// reset, each enable would add the same tickets again.
		PlayerPrefs.SetInt("passBilets",0);
		// Tickets are 1 to 40 and questions 1 to 20, matching the keys that showQuestions writes.
		for(int bilet = 1; bilet <= 40; bilet++){
			int countCorrect = 0;
				for(int question = 1; question <= 20; question++){
					// A value of 2 marks a correct answer. A wrong (3) or unanswered (0) question
					// keeps the ticket from counting as passed.
					if(PlayerPrefs.GetInt("correctotvet_"+bilet+"_"+question) == 2){
						countCorrect++;
					}
				}
				// Only a ticket with all 20 correct counts. For example, 19 correct and one wrong
				// adds nothing.
				if(countCorrect == 20){
					PlayerPrefs.SetInt("passBilets",PlayerPrefs.GetInt("passBilets") + 1);
				}
		}
		print(PlayerPrefs.GetInt("passBilets"));
		// The empty string turns the stored integer into text.
		txtPass.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("passBilets");
		// The branches below split the counts 0 to 40 into 17 ranges mapped to sprites
		// prozent_main/0 to prozent_main/16. Every count from 0 to 40 falls into exactly one
		// range, so a sprite is always set. For example, 12 passed tickets fall in the 11–12 range
		// and load sprite 4, and 39 loads sprite 15.
		if(PlayerPrefs.GetInt("passBilets") == 0 || PlayerPrefs.GetInt("passBilets") == 1 || PlayerPrefs.GetInt("passBilets") == 2){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/0");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 3 || PlayerPrefs.GetInt("passBilets") == 4 || PlayerPrefs.GetInt("passBilets") == 5){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/1");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 6 || PlayerPrefs.GetInt("passBilets") == 7){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/2");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 8 || PlayerPrefs.GetInt("passBilets") == 9 || PlayerPrefs.GetInt("passBilets") == 10){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/3");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 11 || PlayerPrefs.GetInt("passBilets") == 12){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/4");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 13 || PlayerPrefs.GetInt("passBilets") == 14 || PlayerPrefs.GetInt("passBilets") == 15){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/5");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 16 || PlayerPrefs.GetInt("passBilets") == 17 || PlayerPrefs.GetInt("passBilets") == 18){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/6");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		// Ranges are two or three counts wide, except 39 and 40, which each get their own sprite.
		if(PlayerPrefs.GetInt("passBilets") == 19 || PlayerPrefs.GetInt("passBilets") == 20 || PlayerPrefs.GetInt("passBilets") == 21){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/7");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 22 || PlayerPrefs.GetInt("passBilets") == 23){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/8");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 24 || PlayerPrefs.GetInt("passBilets") == 25){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/9");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 26 || PlayerPrefs.GetInt("passBilets") == 27 || PlayerPrefs.GetInt("passBilets") == 28){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/10");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 29 || PlayerPrefs.GetInt("passBilets") == 30 || PlayerPrefs.GetInt("passBilets") == 31){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/11");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 32 || PlayerPrefs.GetInt("passBilets") == 33){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/12");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 34 || PlayerPrefs.GetInt("passBilets") == 35 || PlayerPrefs.GetInt("passBilets") == 36){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/13");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 37 || PlayerPrefs.GetInt("passBilets") == 38){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/14");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		if(PlayerPrefs.GetInt("passBilets") == 39){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/15");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
		// Only a full pass of all 40 tickets reaches the last sprite.
		if(PlayerPrefs.GetInt("passBilets") == 40){
			Sprite newSprite = Resources.Load<Sprite>("prozent_main/16");
			imgPass.GetComponent<Image>().sprite = newSprite;
		}
	}
}
