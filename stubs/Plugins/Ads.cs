// Stand-ins for the ad services (Chartboost, AdColony, AdMob): they show nothing and write a line
// saying what they would show.
using UnityEngine;

public static class Chartboost
{
	public static void showInterstitial(string location) => Debug.Log("Chartboost: interstitial at " + location);
}

public enum AdMobBanner { SmartBanner, SmartBannerBottom }

public enum AdMobLocation { BottomCenter, BottomLeft }

public static class AdMob
{
	public static void createBanner(AdMobBanner banner, AdMobLocation location) => Debug.Log("AdMob: " + banner + " banner at " + location);
}

public static class AdColony
{
	static string[] zones = { };
	public static Action<bool> OnVideoFinished;
	public static void Configure(string version, string appId, string[] zoneIds) => zones = zoneIds;
	public static bool IsVideoAvailable(string zoneId) => Array.IndexOf(zones, zoneId) >= 0;

	public static void ShowVideoAd(string zoneId)
	{
		Debug.Log("AdColony: video of zone " + zoneId);
		OnVideoFinished?.Invoke(true);
	}
}
