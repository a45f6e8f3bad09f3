// Stands in for Google Play Games' PlayGamesClientConfiguration and its Builder
// (namespace GooglePlayGames.BasicApi). The settings change nothing, as sign-in never succeeds.
namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}
