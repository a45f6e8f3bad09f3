// Stand-in for UnityEngine.SocialPlatforms.ILeaderboard and IAchievement.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard
	{
		string id { get; set; }

		void LoadScores(Action<bool> callback);
	}

	public interface IAchievement
	{
	}
}
