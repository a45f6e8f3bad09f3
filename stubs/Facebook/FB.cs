// Stands in for the Facebook SDK's FB class (Facebook.Unity). Nobody is ever logged in: a login
// answers as cancelled and a Graph request or invite answers with an error. App events are kept
// in memory and printed; nothing leaves the machine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static List<string> loggedEvents = new List<string>();

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return false; }
		}

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
		{
			IsInitialized = true;
			if (onInitComplete != null)
			{
				onInitComplete();
			}
		}

		public static void ActivateApp()
		{
			LogAppEvent("fb_mobile_activate_app");
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			string line = "FB app event: " + logEvent;
			if (valueToSum.HasValue)
			{
				line += " " + valueToSum.Value;
			}
			if (parameters != null)
			{
				line += " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
			}
			loggedEvents.Add(line);
			Debug.Log(line);
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			Answer(callback, FacebookResult.UserCancelled());
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			Answer(callback, FacebookResult.UserCancelled());
		}

		public static void LogOut()
		{
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			Answer(callback, FacebookResult.Failure("Not logged in"));
		}

		/// <summary>
		/// Unlike the Facebook SDK, which answers once its dialog or request finishes, this stub
		/// calls back before the call returns; a null callback is skipped.
		/// </summary>
		static void Answer<T>(FacebookDelegate<T> callback, T result) where T : IResult
		{
			if (callback != null)
			{
				callback(result);
			}
		}

		public static class Mobile
		{
			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
			{
				Answer(callback, FacebookResult.Failure("Not logged in"));
			}
		}
	}
}
