// Stands in for Google Play Games' local user (namespace GooglePlayGames): never authenticated.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	internal class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated
		{
			get { return false; }
		}

		public string id
		{
			get { return string.Empty; }
		}

		public void Authenticate(Action<bool> callback)
		{
			callback(false);
		}
	}
}
