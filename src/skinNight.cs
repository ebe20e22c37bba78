/*
 * Reapplies the night-mode skin through NightSkinManager whenever this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class skinNight : MonoBehaviour {

	public GameObject SkinManager;

	void OnEnable()
	{
		SkinManager.GetComponent<NightSkinManager>().setSkin();
	}
}
