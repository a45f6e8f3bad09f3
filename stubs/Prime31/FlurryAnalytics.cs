// Stands in for Prime31's Flurry plugin (namespace Prime31): keeps the events it is given in memory
// and prints them; nothing leaves the machine.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class FlurryAnalytics
	{
		public static List<string> loggedEvents = new List<string>();

		public static void logEvent(string eventName, Dictionary<string, string> parameters)
		{
			string line = "Flurry event: " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
			loggedEvents.Add(line);
			Debug.Log(line);
		}
	}
}
