// Stand-in for the game's ad manager (an ad service, not rebuilt here): it prints what is asked.
using UnityEngine;

public enum MyAdsTypes { Banner, Interstitial }

public class MyAdsManager
{
	public static readonly MyAdsManager Instance = new MyAdsManager();

	public void ShowAd(MyAdsTypes type, string place)
	{
		System.Console.WriteLine("ads: asked for " + type + " " + place);
	}

	public void showTips(string text)
	{
		System.Console.WriteLine("tip: " + text);
	}

	public void LogError(string text)
	{
		Debug.LogError(text);
	}
}
