// Stand-in for the ad network that the game calls (not rebuilt here): it prints the ad it would
// show and grants no reward; the store addresses are the stand-in's own.
using System;

public static class AdNetwork {
	static bool banner;

	/// <summary>The banner is asked for every frame, so it prints only when it changes.</summary>
	public static void showAdMob() {
		if (!banner) Console.WriteLine("ad: banner shown");
		banner = true;
	}

	public static void stopAdMob() {
		if (banner) Console.WriteLine("ad: banner hidden");
		banner = false;
	}

	public static void showAdMobInterstitialBackStartApp() => Console.WriteLine("ad: AdMob interstitial");
	public static void ShowChartBoost() => Console.WriteLine("ad: Chartboost interstitial");
	public static void ShowUnityVideoAdd() => Console.WriteLine("ad: Unity video");
	public static void ShowUnityRewardedVideoAdd() => Console.WriteLine("ad: Unity rewarded video");
	public static string rateUsLink() => "market://details?id=com.example.babycare";
	public static string moreAppsLink() => "market://search?q=pub:Example";
}
