// Stands in for the AppsFlyer plugin's AppsFlyerTrackerCallbacks: the receipt validation results,
// given to the game through two static events.
using System;
using UnityEngine;

public class AppsFlyerTrackerCallbacks : MonoBehaviour
{
	public static event Action<string> appsFlyerRecieptValidatedSuccessfullyEvent;

	public static event Action<string> appsFlyerRecieptValidationFailedEvent;

	internal static void ReportValidationFailed(string error)
	{
		Debug.Log("AppsFlyer receipt validation failed: " + error);
		if (appsFlyerRecieptValidationFailedEvent != null)
		{
			appsFlyerRecieptValidationFailedEvent(error);
		}
	}
}
