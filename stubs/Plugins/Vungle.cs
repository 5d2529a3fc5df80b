// Stand-in for the Vungle ad SDK, an ad service that can't be had here: an ad is ready once the
// SDK is initialised, and playing it is logged.
using UnityEngine;

public enum VungleAdOrientation
{
	AutoRotate
}

public static class Vungle
{
	public static bool isAdvertAvailable() => VungleAndroid.initialized;
}

public static class VungleAndroid
{
	internal static bool initialized;

	public static void init(string appId)
	{
		initialized = true;
		Debug.Log("Vungle loaded for " + appId);
	}

	public static void setAdOrientation(VungleAdOrientation orientation)
	{
	}

	public static void playAd(bool incentivized, string user) => Debug.Log("Vungle video shown");
}
