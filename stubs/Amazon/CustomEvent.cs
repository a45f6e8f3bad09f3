// Stands in for AWS Mobile Analytics' CustomEvent (namespace Amazon.MobileAnalytics.MobileAnalyticsManager):
// an event type with its attributes and metrics, recorded through MobileAnalyticsManager.
using System.Collections.Generic;
using System.Linq;

namespace Amazon.MobileAnalytics.MobileAnalyticsManager
{
	public class CustomEvent
	{
		readonly string eventType;
		readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
		readonly Dictionary<string, double> metrics = new Dictionary<string, double>();

		public CustomEvent(string eventType)
		{
			this.eventType = eventType;
		}

		public void AddAttribute(string attributeName, string attributeValue)
		{
			attributes[attributeName] = attributeValue;
		}

		public void AddMetric(string metricName, double metricValue)
		{
			metrics[metricName] = metricValue;
		}

		public override string ToString()
		{
			return eventType + " {" + string.Join(", ", attributes.Select(p => p.Key + "=" + p.Value).Concat(metrics.Select(p => p.Key + "=" + p.Value))) + "}";
		}
	}
}
