// Stand-in for the game's ad-network wrapper (not rebuilt): each interstitial call logs its network, and the
// store ids are placeholders.
using UnityEngine;

public static class allAds
{
	public const string PACKAGE_NAME = "com.example.truckgame";
	public const string MORE_APPS_URL = "com.example.moreapps";

	public static void chartboostAdsInter() { Debug.Log("Interstitial: Chartboost"); }

	public static void unityAdsWLeadbolt() { Debug.Log("Interstitial: Unity Ads with Leadbolt"); }

	public static void adMobIntWithUnity() { Debug.Log("Interstitial: AdMob with Unity Ads"); }
}
