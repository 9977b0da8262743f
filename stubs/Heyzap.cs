// Stand-in for the Heyzap ad SDK, an ad service that is not rebuilt here: it shows no ad and only
// prints that one would be shown.
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options)
	{
		Engine.Print("ads: started (stand-in, no ad service)");
	}
}

public static class HZInterstitialAd
{
	public static void show(string tag)
	{
		Engine.Print("ads: an interstitial would be shown");
	}
}
