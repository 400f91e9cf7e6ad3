// Stand-in of the Google Mobile Ads script (an ad service, not rebuilt here): each call the game
// makes prints one line on standard output.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void HideBanner()
	{
		Console.WriteLine("GoogleMobileAds: HideBanner");
	}

	public void showInterstitial()
	{
		Console.WriteLine("GoogleMobileAds: showInterstitial");
	}
}
