// Plain stand-ins for the ad and analytics services, not the services: they show nothing and
// send nothing, and write what a player would see to the console.
using UnityEngine;

/// <summary>Stand-in for the ad service: an interstitial shows only once one was loaded.</summary>
public class AdmobAd
{
	static AdmobAd instance;
	bool loaded;

	public static AdmobAd Instance()
	{
		return instance ?? (instance = new AdmobAd());
	}

	public void LoadInterstitialAd(bool hidden)
	{
		loaded = true;
		Host.Log("ad: interstitial requested");
	}

	public void ShowInterstitialAd()
	{
		if (!loaded)
			return;
		loaded = false;
		Host.Log("ad: interstitial shown");
	}
}

/// <summary>Stand-in for the analytics service.</summary>
public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();

	public void LogScreen(string title)
	{
		Host.Log("analytics: screen " + title);
	}
}
