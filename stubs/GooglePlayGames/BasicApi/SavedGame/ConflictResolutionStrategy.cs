// Stands in for Google Play Games' ConflictResolutionStrategy (namespace GooglePlayGames.BasicApi.SavedGame).
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime
	}
}
