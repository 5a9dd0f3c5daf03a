// Stand-in for the game's ad handler: the ad services (Chartboost, Unity Ads, interstitials) are not rebuilt.
// Each call prints the ad asked for, and no ad is shown.
using UnityEngine;

public class AdsHandler
{
	public static AdsHandler Instance { get; } = new AdsHandler();
	public void ShowIntestitial() => Engine.Print("AdsHandler", "interstitial ad asked for, none shown");
	public void ShowChartbost() => Engine.Print("AdsHandler", "Chartboost ad asked for, none shown");
	public void ShowUnityAd() => Engine.Print("AdsHandler", "Unity ad asked for, none shown");
}
