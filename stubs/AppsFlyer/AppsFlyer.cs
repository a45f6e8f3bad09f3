// Stands in for the AppsFlyer plugin's AppsFlyer class: keeps the events it is given in memory and
// prints them; nothing leaves the machine. A receipt cannot be validated offline, so validation
// reports failure through AppsFlyerTrackerCallbacks.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppsFlyer
{
	public static List<string> loggedEvents = new List<string>();

	public static void setAppID(string appleAppId)
	{
	}

	public static void init(string devKey)
	{
		Debug.Log("AppsFlyer.init");
	}

	public static void setIsDebug(bool isDebug)
	{
	}

	public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod)
	{
	}

	public static void createValidateInAppListener(string aObject, string callbackMethod, string callbackFailedMethod)
	{
	}

	public static void validateReceipt(string publicKey, string purchaseData, string signature, string price, string currency, Dictionary<string, string> extraParams)
	{
		AppsFlyerTrackerCallbacks.ReportValidationFailed("Receipt validation is not available offline");
	}

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		string line = "AppsFlyer event: " + eventName + " {" + string.Join(", ", eventValues.Select(p => p.Key + "=" + p.Value)) + "}";
		loggedEvents.Add(line);
		Debug.Log(line);
	}
}
