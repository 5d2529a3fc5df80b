// Stand-in for the Heyzap ad SDK, an ad service that can't be had here: an interstitial is ready
// once the SDK is started, a video once it is fetched, and showing either is logged.
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	internal static bool started;

	public static void start(string publisherId, int options)
	{
		started = true;
		Debug.Log("Heyzap loaded for " + publisherId);
	}
}

public static class HZIncentivizedAd
{
	static bool fetched;

	public static void fetch(string tag)
	{
		fetched = true;
		Debug.Log("Heyzap video loaded: " + tag);
	}

	public static bool isAvailable(string tag) => fetched;

	public static void show(string tag) => Debug.Log("Heyzap video shown: " + tag);
}

public static class HZInterstitialAd
{
	public static void show(string tag)
	{
		if (HeyzapAds.started)
			Debug.Log("Heyzap interstitial shown: " + tag);
	}
}
