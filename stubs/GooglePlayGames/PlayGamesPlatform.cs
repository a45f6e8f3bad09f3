// Stands in for Google Play Games' PlayGamesPlatform (namespace GooglePlayGames), the Social
// platform on Android. The player is never signed in: the local user stays unauthenticated,
// Authenticate calls back false and the saved-game client answers AuthenticationError. Only a
// test may let the account sign in, through TestSignIn (no game or player code calls it).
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
		readonly ISavedGameClient signedOutClient = new SignedOutSavedGameClient();
		ISavedGameClient cloud;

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
			get { return user.signedIn && cloud != null ? cloud : signedOutClient; }
		}

		public bool IsAuthenticated()
		{
			return user.signedIn;
		}

		public void SignOut()
		{
			user.signedIn = false;
		}

		// Test-only: with true, Authenticate signs the account in and its saved games are kept in
		// memory (a new, empty store); with false, signed out and never again, as by default.
		public static void TestSignIn(bool allowed)
		{
			Instance.user.allowed = allowed;
			Instance.user.signedIn = false;
			Instance.cloud = allowed ? new MemorySavedGameClient() : null;
		}
	}
}
