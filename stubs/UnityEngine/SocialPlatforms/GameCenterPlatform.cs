// Stand-in for UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform: iOS only; does nothing here.
namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		public static void ShowDefaultAchievementCompletionBanner(bool value)
		{
		}
	}
}
