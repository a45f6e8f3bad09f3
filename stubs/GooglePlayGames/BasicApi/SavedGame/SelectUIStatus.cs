// Stands in for Google Play Games' SelectUIStatus (namespace GooglePlayGames.BasicApi.SavedGame).
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SelectUIStatus
	{
		SavedGameSelected = 1,
		AuthenticationError = -3
	}
}
