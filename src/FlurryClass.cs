using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flurry session state. AnalyticsManager logs to Flurry only after StartFlurrySession; in
/// play-test mode it keeps each event in the local store instead, as "name|key:value;key:value".
/// </summary>
public class FlurryClass
{
	public static bool isFlurryInitialized;
	public static bool playTesting;
	public static List<string> localDB = new List<string>();

	public static void StartFlurrySession(string flurryID)
	{
		isFlurryInitialized = true;
		Debug.Log("Flurry session started with ID " + flurryID);
	}

	public void localDBStringFormator(string eventName, string strPair)
	{
		string entry = eventName + "|" + strPair;
		localDB.Add(entry);
		Debug.Log("Flurry local: " + entry);
	}
}
