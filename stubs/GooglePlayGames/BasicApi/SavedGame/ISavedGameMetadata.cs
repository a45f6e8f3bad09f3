// Stands in for Google Play Games' ISavedGameMetadata (namespace GooglePlayGames.BasicApi.SavedGame).
namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata
	{
		string Filename { get; }
	}
}
