// A plain stand-in for the ad service: it records that ads were asked for and loads none.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;
	public bool adsRequested;

	void Awake ()
	{
		Instance = this;
	}

	public void LoadAllAds ()
	{
		adsRequested = true;
		Console.WriteLine ("Ads: all ads asked for (ad service stand-in, nothing loaded)");
	}
}
