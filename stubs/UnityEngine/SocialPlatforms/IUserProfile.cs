// Stand-in for UnityEngine.SocialPlatforms.IUserProfile and ILocalUser: a player and the signed-in one.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}
}
