/*
 * Each time the object is enabled, a fresh reader walks the whole XML asset node by node and keeps
 * nothing it reads.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.UI;
using System.IO;



public class questionScreen : MonoBehaviour {

	public GameObject manager;
	public TextAsset asset;
	XmlTextReader reader;




	void OnEnable () {

		reader = new XmlTextReader (new StringReader(asset.text));
		reader.XmlResolver = null;




		while (reader.Read()) {

	}
}



}
