// Stand-in for UnityEngine.Social: the sign-in platform. The default one is never signed in: Authenticate
// and every report call back false, the UIs do not open. Active may be replaced (as PlayGamesPlatform does);
// localUser then comes from it.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new LocalPlatform();

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public static void ShowAchievementsUI()
		{
		}

		public static void ShowLeaderboardUI()
		{
		}

		public static ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard();
		}

		class LocalPlatform : ISocialPlatform
		{
			readonly LocalUser user = new LocalUser();

			public ILocalUser localUser { get { return user; } }
		}

		class LocalUser : ILocalUser
		{
			public string id { get { return ""; } }
			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				if (callback != null)
					callback(false);
			}
		}

		class Leaderboard : ILeaderboard
		{
			public string id { get; set; }

			public void LoadScores(Action<bool> callback)
			{
				if (callback != null)
					callback(false);
			}
		}
	}
}
