// Stand-in for the game's ad manager and the ad networks behind it, which cannot run here: each
// request is printed, no ad is shown and no reward is granted.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();

	public void showBanner () => Request ("banner");

	public void ShowInterstitail () => Request ("interstitial");

	public void showUnityAdmob () => Request ("interstitial (Unity Ads or AdMob)");

	public void ShowRewardedVideo () => Request ("rewarded video");

	static void Request (string ad) => Console.WriteLine ("Ad requested: " + ad + "; none is shown");
}
