// Stands in for Google Play Games' DataSource (namespace GooglePlayGames.BasicApi).
namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork
	}
}
