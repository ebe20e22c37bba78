/*
 * Always returns a new Android Appodeal client, without checking which platform is running.
 */
using UnityEngine;
using AppodealAds.Unity.Android;

namespace AppodealAds.Unity
{
    internal class AppodealAdsClientFactory
    {
#pragma warning disable 0219, 4014
        internal static Common.IAppodealAdsClient GetAppodealAdsClient()
        {
            return new AndroidAppodealClient();
        }
    }
}
