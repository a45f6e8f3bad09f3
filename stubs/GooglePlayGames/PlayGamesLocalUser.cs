// Stands in for Google Play Games' local user (namespace GooglePlayGames): never authenticated,
// unless a test lets the account sign in through PlayGamesPlatform.TestSignIn.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	internal class PlayGamesLocalUser : ILocalUser
	{
		internal bool allowed;
		internal bool signedIn;

		public bool authenticated
		{
			get { return signedIn; }
		}

		public string id
		{
			get { return signedIn ? "test-player" : string.Empty; }
		}

		public void Authenticate(Action<bool> callback)
		{
			signedIn = allowed;
			callback(signedIn);
		}
	}
}
