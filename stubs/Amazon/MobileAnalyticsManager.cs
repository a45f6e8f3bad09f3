// Stands in for AWS Mobile Analytics' MobileAnalyticsManager: keeps every event it records in
// memory and prints it; nothing leaves the machine. It sits in the global namespace because the
// callers write MobileAnalyticsManager.MonetizationEvent with only Amazon.MobileAnalytics imported,
// and a class of that name in Amazon.MobileAnalytics would clash with the namespace
// Amazon.MobileAnalytics.MobileAnalyticsManager that holds CustomEvent.
using System.Collections.Generic;
using Amazon.MobileAnalytics.MobileAnalyticsManager;
using UnityEngine;

public class MobileAnalyticsManager
{
	public static List<string> recordedEvents = new List<string>();

	public void RecordEvent(CustomEvent theEvent)
	{
		string line = "Amazon event: " + theEvent;
		recordedEvents.Add(line);
		Debug.Log(line);
	}

	// A purchase, kept as the attributes and metrics of a "_monetization.purchase" event.
	public class MonetizationEvent : CustomEvent
	{
		public MonetizationEvent()
			: base("_monetization.purchase")
		{
		}

		public double? Quantity
		{
			set { AddMetric("_quantity", value ?? 0); }
		}

		public double? ItemPrice
		{
			set { AddMetric("_item_price", value ?? 0); }
		}

		public string ProductId
		{
			set { AddAttribute("_product_id", value); }
		}

		public string ItemPriceFormatted
		{
			set { AddAttribute("_item_price_formatted", value); }
		}

		public string Store
		{
			set { AddAttribute("_store", value); }
		}

		public string TransactionId
		{
			set { AddAttribute("_transaction_id", value); }
		}

		public string Currency
		{
			set { AddAttribute("_currency", value); }
		}
	}
}
