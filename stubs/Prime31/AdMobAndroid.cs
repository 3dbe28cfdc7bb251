// Stands in for the AdMob Android plug-in (AdMobAndroid, AdMobAndroidManager): no ad is ever
// ready; each interstitial request fails in a later frame and showing one does nothing.
using System;
using Prime31;

public static class AdMobAndroid
{
	public static void requestInterstital(string adUnitId) { PluginRunner.Later(AdMobAndroidManager.failedToReceive); }

	public static bool isInterstitalReady() { return false; }

	public static void displayInterstital() { }
}

public static class AdMobAndroidManager
{
	public static event Action interstitialReceivedAdEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;
	public static event Action interstitialPresentingScreenEvent;
	public static event Action interstitialDismissingScreenEvent;
	public static event Action interstitialLeavingApplicationEvent;

	internal static void failedToReceive()
	{
		if (interstitialFailedToReceiveAdEvent != null) interstitialFailedToReceiveAdEvent("no ad: ads are not shown here");
	}
}
