/*
 * Configures AppsFlyer once at start: sets key, app ID and debug mode, names the object and
 * methods that receive purchase-validation and conversion-data callbacks, then tracks the launch.
 */
using UnityEngine;

public class Appsflyer : MonoBehaviour {

	// Use this for initialization
	void Start () {

		AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setAppID("YOUR_APP_ID");
		AppsFlyer.setIsDebug (true);
		AppsFlyer.createValidateInAppListener ("AppsFlyerTrackerCallbacks", "onInAppBillingSuccess", "onInAppBillingFailure");
		AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");
		AppsFlyer.trackAppLaunch ();


	}

	// Update is called once per frame
	void Update () {

	
	}

}
