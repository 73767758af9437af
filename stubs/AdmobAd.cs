// Stand-in of the ad plug-in: no ad is fetched or shown; each call prints one line.
using System;

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() { return instance; }

	public void LoadInterstitialAd(bool flag) { Console.WriteLine("interstitial loaded"); }

	public void ShowInterstitialAd() { Console.WriteLine("interstitial shown"); }
}
