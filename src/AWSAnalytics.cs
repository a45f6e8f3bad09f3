using Amazon.MobileAnalytics.MobileAnalyticsManager;
using UnityEngine;

/// <summary>
/// Sends the game's events to Amazon Mobile Analytics. AnalyticsManager and FacebookAnalytics send
/// only once isAmazonInitialized is set; InAppPurchaseScript records purchases through
/// analyticsManager directly.
/// </summary>
public class AWSAnalytics : MonoBehaviour
{
	public static AWSAnalytics instance;
	public static bool isAmazonInitialized;
	public MobileAnalyticsManager analyticsManager;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		analyticsManager = new MobileAnalyticsManager();
		isAmazonInitialized = true;
	}

	public void SendAmazonEvent(CustomEvent customEvent)
	{
		if (analyticsManager != null)
			analyticsManager.RecordEvent(customEvent);
	}
}
