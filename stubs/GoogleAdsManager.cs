// Stand-in for the Google advert service (not rebuilt): shows no advert, writes which interstitial was asked for.
using System;

public class GoogleAdsManager {

	public static readonly GoogleAdsManager Instance = new GoogleAdsManager();

	public void ShowInterstitialAd () {
		Console.WriteLine("Advert: interstitial asked for");
	}

	public void ShowInterstitialAdEndless () {
		Console.WriteLine("Advert: endless interstitial asked for");
	}
}
