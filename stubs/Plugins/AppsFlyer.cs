// Stand-in for the AppsFlyer tracking SDK, a service that can't be had here: each call is logged.
using UnityEngine;

public static class AppsFlyer
{
	public static void setAppsFlyerKey(string key) => Debug.Log("AppsFlyer key " + key);
	public static void setAppID(string appId) => Debug.Log("AppsFlyer app ID " + appId);
	public static void setIsDebug(bool debug) => Debug.Log("AppsFlyer debug " + debug);

	public static void createValidateInAppListener(string target, string success, string failure) =>
		Debug.Log("AppsFlyer in-app listener " + target + "." + success + "/" + failure);

	public static void loadConversionData(string target, string success, string failure) =>
		Debug.Log("AppsFlyer conversion data listener " + target + "." + success + "/" + failure);

	public static void trackAppLaunch() => Debug.Log("AppsFlyer app launch tracked");
}
