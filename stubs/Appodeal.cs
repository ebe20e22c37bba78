// Stand-in for the Appodeal ad plug-in, not the plug-in itself: an ad network is not rebuilt here.
// Appodeal goes through AppodealAdsClientFactory as the plug-in does; the Android client prints
// what it is asked to initialise and show. Ad types are bit flags: 1 interstitial, 2 skippable
// video, 4 banner, 8 bottom banner.
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public class Appodeal
	{
		public const int SKIPPABLE_VIDEO = 2;
		public const int BANNER_BOTTOM = 8;

		static Common.IAppodealAdsClient client = AppodealAdsClientFactory.GetAppodealAdsClient();

		public static void confirm(int adTypes)
		{
			client.confirm(adTypes);
		}

		public static void initialize(string appKey, int adTypes)
		{
			client.initialize(appKey, adTypes);
		}

		public static void show(int adTypes)
		{
			client.show(adTypes);
		}
	}
}

namespace AppodealAds.Unity.Common
{
	public interface IAppodealAdsClient
	{
		void confirm(int adTypes);
		void initialize(string appKey, int adTypes);
		void show(int adTypes);
	}
}

namespace AppodealAds.Unity.Android
{
	public class AndroidAppodealClient : Common.IAppodealAdsClient
	{
		public void confirm(int adTypes)
		{
			Debug.Log("Appodeal confirm " + adTypes);
		}

		public void initialize(string appKey, int adTypes)
		{
			Debug.Log("Appodeal initialize " + appKey + " " + adTypes);
		}

		public void show(int adTypes)
		{
			Debug.Log("Appodeal show " + adTypes);
		}
	}
}
