// Stands in for Google Play Games' PlayGamesPlatform (namespace GooglePlayGames), the Social
// platform on Android. The player is never signed in: the local user stays unauthenticated,
// Authenticate calls back false and the saved-game client answers AuthenticationError.
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;

		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		readonly ISavedGameClient savedGameClient = new SignedOutSavedGameClient();

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new PlayGamesPlatform();
				}
				return instance;
			}
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (instance == null)
			{
				instance = new PlayGamesPlatform();
			}
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser
		{
			get { return user; }
		}

		public ISavedGameClient SavedGame
		{
			get { return savedGameClient; }
		}

		public bool IsAuthenticated()
		{
			return false;
		}

		public void SignOut()
		{
		}
	}
}
