// Stand-in for UnityEngine.SocialPlatforms.ISocialPlatform: a sign-in platform that Social.Active names.
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}
}
