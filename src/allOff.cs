/*
 * Holds a reference to each screen of the app and can hide all of them at once. Start does that
 * and then shows only the menu. ResetAnim reads the menu and config fields from here to switch
 * screens.
 */
using UnityEngine;

public class allOff : MonoBehaviour {


	public GameObject menu;
	public GameObject type1;
	public GameObject type2;
	public GameObject type25;
	public GameObject type1q;
	public GameObject typeCategorQuestions;
	public GameObject examenchoose;
	public GameObject examen2;
	public GameObject about;
	public GameObject config;

	public GameObject sliderFinal;
	public GameObject sliderExamenFinal;
	public GameObject finalCategory;

	// Use this for initialization
	void Start () {
	allslidesoff ();
	menu.SetActive (true);
	}

	


	/// <summary>
	/// All 13 screen fields must be assigned, since each is dereferenced; the menu is hidden too,
	/// so callers must activate the screen they want afterwards.
	/// </summary>
	public void allslidesoff () 
	{
	menu.SetActive (false);
	type1.SetActive (false);
	type25.SetActive (false);
	type1q.SetActive (false);
	typeCategorQuestions.SetActive (false);
	type2.SetActive (false);
	examenchoose.SetActive (false);
	examen2.SetActive (false);
	about.SetActive (false);
	config.SetActive (false);
	sliderFinal.SetActive (false);
	sliderExamenFinal.SetActive (false);
	finalCategory.SetActive (false);
	}

}
