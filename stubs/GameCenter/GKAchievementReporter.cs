// Stands in for the iOS Game Center helper GKAchievementReporter. The player is never signed in to
// Game Center, so a report does nothing.
public class GKAchievementReporter
{
	public static void ReportAchievement(string achievementId, float percentComplete, bool showsCompletionBanner)
	{
	}
}
