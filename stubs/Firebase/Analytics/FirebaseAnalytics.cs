// Stands in for Firebase Analytics' FirebaseAnalytics (namespace Firebase.Analytics): keeps every
// event and user setting it receives in memory and prints it; nothing leaves the machine.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string EventLevelUp = "level_up";
		public const string ParameterCharacter = "character";
		public const string ParameterLevel = "level";
		public const string UserPropertySignUpMethod = "sign_up_method";

		public static List<string> loggedEvents = new List<string>();

		public static void LogEvent(string name, params Parameter[] parameters)
		{
			Log("Firebase event: " + name + " {" + string.Join(", ", parameters.Select(p => p.ToString())) + "}");
		}

		public static void SetAnalyticsCollectionEnabled(bool enabled)
		{
			Log("Firebase analytics collection enabled: " + enabled);
		}

		public static void SetUserId(string userId)
		{
			Log("Firebase user id: " + userId);
		}

		public static void SetUserProperty(string name, string property)
		{
			Log("Firebase user property: " + name + "=" + property);
		}

		static void Log(string line)
		{
			loggedEvents.Add(line);
			Debug.Log(line);
		}
	}
}
