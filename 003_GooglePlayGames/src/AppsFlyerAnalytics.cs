/*
 * Configures the AppsFlyer SDK when this Unity component starts, asks it for conversion data and
 * reports the app launch. The conversion and attribution callbacks only log what they receive.
 * TrackPurchase sends a purchase event whose quantity is always one.
 */
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyerAnalytics : MonoBehaviour {

	public static AppsFlyerAnalytics Instance {
		get;
		private set;
	}

	/// <summary>
	/// Instance is assigned here rather than in Awake, so it stays null until this component's
	/// Start has run.
	/// </summary>
	protected void Start () {
		Instance = this;
		AppsFlyer.setAppsFlyerKey ("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setAppID("YOUR_APP_ID");
		
		// The last two strings match the handler method names below, so renaming either handler
		// breaks that link.
		AppsFlyer.loadConversionData("AppsFlyerAnalytics","DidReceiveConversionData","DidReceiveConversionDataWithError");
		AppsFlyer.trackAppLaunch ();
	}
	
	public void DidReceiveConversionData(string conversionData) {
		Debug.Log("AppsFlyerTrackerCallbacks:: got conversion data = " + conversionData);
	}
	
	public void DidReceiveConversionDataWithError(string error) {
		Debug.Log("AppsFlyerTrackerCallbacks:: got conversion data error = " + error);
	}
	
	public void OnAppOpenAttribution(string validateResult) {
		Debug.Log("AppsFlyerTrackerCallbacks:: got onAppOpenAttribution  = " + validateResult);
	}
	
	public void OnAppOpenAttributionFailure(string error) {
		Debug.Log("AppsFlyerTrackerCallbacks:: got onAppOpenAttributionFailure error = " + error);
	}

    public void TrackPurchase(string currency, string value)
    {
        // Currency and revenue are passed through unchanged as strings.
        Dictionary<string, string> eventValue = new Dictionary<string, string>
        {
            {"af_currency", currency},
            {"af_revenue", value},
            {"af_quantity", "1" }
        };

        AppsFlyer.trackRichEvent("af_purchase", eventValue);
    }
}
