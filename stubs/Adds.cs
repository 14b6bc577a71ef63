// Plain stand-in for the ad services: prints the ad it would show.
using System;

public static class Adds {
	public static void ShowAdmobInterstitialAd()
	{
		Console.WriteLine("ad: interstitial");
	}
	public static void ShowUnityAd()
	{
		Console.WriteLine("ad: video");
	}
	public static void BannerBottomCenter()
	{
		Console.WriteLine("ad: banner at the bottom centre");
	}
}
