// Stand-ins for the plug-ins MenuManager calls: NGUI's label, the analytics plug-in and the ads
// manager. Nothing is drawn, sent or shown; analytics and ads print what they are asked.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
	public Color color;
	public int fontSize;
}

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	public GoogleAnalytics()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		Console.WriteLine("Analytics: screen " + title);
	}
}

public class AdsManager
{
	public static AdsManager Instance = new AdsManager();

	public void HideBanner()
	{
		Console.WriteLine("Ads: hide banner");
	}

	public void ShowInterstitial()
	{
		Console.WriteLine("Ads: interstitial");
	}
}
