/*
 * When enabled, shows an ad through the referenced ADV component, if its timer has allowed one.
 */
using UnityEngine;

public class showAdv : MonoBehaviour {

	public GameObject oADV;

	void OnEnable() {

		if (oADV.GetComponent<ADV> ().canshowadv) 
		{
			oADV.GetComponent<ADV> ().showAppodeal ();
			oADV.GetComponent<ADV> ().canshowadv = false;

		}
	}
}
