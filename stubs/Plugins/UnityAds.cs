// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), an ad service that can't be had
// here: a video is ready once the SDK is initialised, and showing it is logged.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported => true;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
			Debug.Log("Unity Ads loaded for " + gameId);
		}

		public static bool IsReady(string zone) => initialized;

		public static void Show(string zone) => Debug.Log("Unity Ads video shown: " + zone);
	}
}
