/*
 * Sets up the AppsFlyer SDK at startup when analytics are enabled, and receives its attribution
 * callbacks. Start registers the singleton, keeps this object alive across scene loads, configures
 * the SDK, and records success in a static flag. Any exception during setup is logged, so startup
 * still finishes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class AppsFlyerAnalyticsManager : MonoBehaviour {
	private static AppsFlyerAnalyticsManager _instance;
	private string error = "Nothing";
	private Dictionary<string,string> param = new Dictionary<string,string>();
	public static bool isAppsFlyerInitialized = false;

	/// <summary>
	/// Falls back to a scene search when Start has not yet assigned the instance. It returns null
	/// when no such component exists.
	/// </summary>
	public static AppsFlyerAnalyticsManager instance 
	{ 
		get 
		{ 
			if (_instance == null)
			{ 
				_instance = FindObjectOfType<AppsFlyerAnalyticsManager> (); 
			}
			return _instance; 
		} 
	}

	void Start(){
		
		if (_instance == null) { 
			_instance = this; 
		}

		Application.runInBackground = true;
		// Scene changes do not destroy this object, so the SDK callbacks keep a receiver.
		DontDestroyOnLoad (this);

		try {
			if (AnalyticsManager.enableAppsflyerAnalytics) {
				AppsFlyer.setAppID ("YOUR_APPSFLYER_APP_ID");
				AppsFlyer.init ("YOUR_APPSFLYER_DEV_KEY");
				AppsFlyer.setIsDebug (false);

				// Each loadConversionData call names a receiver object and its success and failure
				// methods as strings, so those method names must not be renamed.
				AppsFlyer.loadConversionData ("AppsFlyerTrackerCallbacks", "onAppOpenAttribution", "onAppOpenAttributionFailure");

				//for Attribution Code
				AppsFlyer.loadConversionData ("StartUp", "didReceiveConversionData", "didReceiveConversionDataWithError");

				AppsFlyer.createValidateInAppListener ("AppsFlyerTrackerCallbacks", "onInAppBillingSuccess", "onInAppBillingFailure");

				// The flag is reached only when every SDK call above returned without throwing.
				isAppsFlyerInitialized = true;	
			}
		} catch (Exception e) {
			Debug.Log("Appsflyer Exception:  " + e.Message);
		}
	}

	public void didReceiveConversionData(string conversionData) {
		if(conversionData.Contains("Non")){
		}
	}

	public void didReceiveConversionDataWithError(string error){
		MonoBehaviour.print("AppsFlyerTrackerCallbacks:: got conversion data error = " + error);
	}
}
