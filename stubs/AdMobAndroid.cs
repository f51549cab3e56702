// Stand-in for the AdMob Android plug-in: no ad service is reached. Each call is logged for the
// host to show; an interstitial is ready once requested and until it is shown.
using UnityEngine;

public enum AdMobAndroidAd
{
	MENU
}

public enum AdMobAdPlacement
{
	UP_CENTER
}

public static class AdMobAndroid
{
	internal static bool interstitialReady;

	public static void init (string publisherId)
	{
		Engine.log.Add("AdMobAndroid.init " + publisherId);
	}

	public static void createBanner (string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Engine.log.Add("AdMobAndroid.createBanner " + adUnitId + " " + type + " " + placement);
	}

	public static void requestInterstital (string adUnitId)
	{
		Engine.log.Add("AdMobAndroid.requestInterstital " + adUnitId);
		interstitialReady = true;
	}

	public static bool isInterstitalReady ()
	{
		return interstitialReady;
	}

	public static void displayInterstital ()
	{
		Engine.log.Add("AdMobAndroid.displayInterstital");
		interstitialReady = false;
	}
}
