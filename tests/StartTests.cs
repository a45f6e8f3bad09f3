using UnityEngine;
using Xunit;

public class StartTests
{
	// Job 1: Splash loads the configuration and MainMenu moves on to the city map with the HUD.
	[Fact]
	public void StartReachesTheCityMapWithTheConfigurationLoaded ()
	{
		Game.Start ();
		Assert.Equal ("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		Assert.False (string.IsNullOrEmpty (Global.gameData));
		Assert.NotEmpty (UpgradeManager.playerXP.target);
	}
}
