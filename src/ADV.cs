using UnityEngine;

/// <summary>
/// Keeps a cooldown so interstitial-style ads show at most once per timerdef seconds.
/// </summary>
public class ADV : MonoBehaviour {

	public float timer = 0;
	public float timerdef;

	public bool canshowadv;


	void Start () {

		Screen.fullScreen = false;


		string appKey = "YOUR_APPODEAL_APP_KEY";
		AppodealAds.Unity.Api.Appodeal.confirm(AppodealAds.Unity.Api.Appodeal.SKIPPABLE_VIDEO);
		AppodealAds.Unity.Api.Appodeal.initialize(appKey, 7);
		AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.BANNER_BOTTOM);
	}

	void OnEnable () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (timer > 0) 
		{
			timer -= Time.deltaTime;
		}

		// When the countdown reaches zero it is refilled from timerdef and an ad is allowed; with
		// timerdef zero or less an ad is allowed every frame.
		if (timer <= 0) 
		{
			canshowadv = true;
			timer = timerdef;

		}

	
	}



	public void showAppodeal () 
	{

		AppodealAds.Unity.Api.Appodeal.show(3);
		print ("ADV BOOM!");
		// Clearing the flag and refilling the countdown starts a new wait of timerdef seconds.
		canshowadv = false;
		timer = timerdef;

	}

}
