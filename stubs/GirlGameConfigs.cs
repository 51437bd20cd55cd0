// Plain stand-in for the ad, billing and share services that GirlGameConfigs fronts: it shows no
// ad, shares nothing, and billing always answers unpaid.
using System;
using UnityEngine;

public enum AdsPageType { upgradeOrLevelSelection }

public class GirlGameConfigs : MonoBehaviour
{
	public static GirlGameConfigs mee;
	public int videoRewardCoinsToAdd = 50;

	void Awake()
	{
		mee = this;
	}

	public void showRotationAds(int level, AdsPageType page)
	{
		Debug.Log("ads: would show a rotation ad on " + page + " for level " + level);
	}

	public void shareFB(string text)
	{
		Debug.Log("share: would share \"" + text + "\"");
	}

	/// <summary>
	/// Shows no ad and reports the video watched to its end.
	/// </summary>
	public void showAnyRewardedVideoHere(Action<bool> onResult)
	{
		Debug.Log("ads: rewarded video reported watched");
		onResult(true);
	}

	public void BUY(int product, bool flag)
	{
		Debug.Log("billing: product " + product + " not paid, nothing granted");
	}
}
