/*
 * Checks that a fresh start lands on the MainMenu city selection state with the configuration
 * loaded and a zeroed HUD, then that values set in code show on the HUD after restarting from the
 * same folder.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	// Job 1: Splash loads the configuration and MainMenu moves on to the city map with the HUD.
	[Fact]
	public void StartReachesTheCityMapWithTheConfigurationLoaded ()
	{
		string folder = GameSession.Start ();
		Assert.Equal ("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		Assert.False (string.IsNullOrEmpty (Global.gameData));
		Assert.NotEmpty (UpgradeManager.playerXP.target);
		Assert.Equal ("0", MainMenuState.instance.menuHudTotalCoins.text);
		Assert.Equal ("1", MainMenuState.instance.menuHudPlayerXpLevel.text);
		GameManager.TC = 1234;
		GameManager.TG = 56;
		PlayerExperience.PL = 3;
		// One second of game time runs before the restart reads the same folder.
		GameSession.Run ("wait 1");
		GameSession.Start (folder);
		Assert.Equal ("1234", MainMenuState.instance.menuHudTotalCoins.text);
		Assert.Equal ("56", MainMenuState.instance.menuHudTotalGolds.text);
		Assert.Equal ("3", MainMenuState.instance.menuHudPlayerXpLevel.text);
	}
}
