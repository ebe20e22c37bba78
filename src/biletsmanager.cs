/*
 * Holds the current ticket, question, category and index numbers that other scripts read and
 * reset. At start it reads a label from an XML asset, and it can zero saved progress.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.UI;
using System.IO;

public class biletsmanager : MonoBehaviour {

	public TextAsset asset;
	public string text1;
	public string text2;

	XmlTextReader reader;



	public int currentBilet;
	public int currentQuestion;
	public int currentCategory;
	public int currentIndex;

	// Use this for initialization
	void Start () 
	{
		
		reader = new XmlTextReader (new StringReader(asset.text));
		reader.XmlResolver = null;
		



		// Each text element overwrites text1, so it ends with the label of the last one in the
		// asset, or null if that element lacks the attribute.
		while (reader.Read()) {
			if(reader.NodeType == XmlNodeType.Element && reader.Name == "text") {

				text1 = reader.GetAttribute("label");

			}

	}

	}
		
	// Update is called once per frame
	void Update () {
	
	}


	public void clearAll () 
	{
	

		print ("[config:clear]");

		// Covers 40 tickets: each gets its percentage key zeroed, plus saved and correct flags for
		// 20 questions, with keys such as saveotvet_3_17.
		for (int i = 1; i <= 40; i ++) {
			
			PlayerPrefs.SetInt ("prozentBilet_"+i, 0);
		

		for (int z = 1; z <= 20; z++) {
		PlayerPrefs.SetInt ("saveotvet_"+i+"_"+z, 0);
		PlayerPrefs.SetInt ("correctotvet_"+i+"_"+z, 0);

		 }

	 }
  }
}
