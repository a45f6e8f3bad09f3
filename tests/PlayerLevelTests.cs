/*
 * Level-up tests. XP is written to PlayerExperience.PX, and then either a restart or direct calls
 * to CalculatePlayerExperience and ShowPlayerLevelUp turn it into a new PL, rewards and screens.
 * The target and reward tables are indexed by PL minus one: PL 1 uses target[0] and
 * rewardedCoins[0].
 */
using UnityEngine;
using Xunit;

public class PlayerLevelTests
{
	// Job 10: XP past the target levels the player up on the map with the level's coins and gems, and the level-up screen closes.
	[Fact]
	public void XpPastTheTargetLevelsUpWithTheLevelsReward ()
	{
		string folder = GameSession.Start ();
		// Five past the first target: the boot's check raises PL from 1 to 2 and leaves 5 in PX.
		PlayerExperience.PX = UpgradeManager.playerXP.target[0] + 5;
		PlayerPrefs.Save ();
		GameSession.Start (folder);
		Assert.Equal (2, PlayerExperience.PL);
		Assert.Equal (5, PlayerExperience.PX);
		Assert.Equal (UpgradeManager.playerXP.rewardedCoins[0], GameManager.TC);
		Assert.Equal (UpgradeManager.playerXP.rewardedGolds[0], GameManager.TG);
		Assert.True (MainMenuState.instance.playerLevelUpScreen.activeSelf);
		// Closing the screen clears isPlayerLevelUp, so the next restart neither shows the screen
		// nor pays a second time.
		GameSession.Run ("tap MainMenuState.DisableLevelUpButton\nwait 1");
		Assert.False (MainMenuState.instance.playerLevelUpScreen.activeSelf);
		Assert.False (Global.isPlayerLevelUp);
		GameSession.Start (folder);
		Assert.Equal (2, PlayerExperience.PL);
		Assert.Equal (UpgradeManager.playerXP.rewardedCoins[0], GameManager.TC);
		Assert.False (MainMenuState.instance.playerLevelUpScreen.activeSelf);
	}

	// Job 10 rules: one level per check with the rest of the XP kept; the street banner at level 4, the casino banner at 5.
	[Fact]
	public void EachCheckGainsOneLevelAndShowsItsUnlockBanner ()
	{
		GameSession.Start ();
		int[] target = UpgradeManager.playerXP.target;
		PlayerExperience.PL = 3;
		// At PL 3, PX is target[2] + target[3] + 1. The first check takes target[2] and leaves
		// target[3] + 1 at PL 4; the second takes target[3] and leaves 1 at PL 5.
		PlayerExperience.PX = target[2] + target[3] + 1;
		GameSession.Run ("tap PlayerExperience.CalculatePlayerExperience\ntap MainMenuState.ShowPlayerLevelUp\nwait 1");
		Assert.Equal (4, PlayerExperience.PL);
		Assert.Equal (target[3] + 1, PlayerExperience.PX);
		Assert.True (MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf);
		Assert.False (MainMenuState.instance.playerLevelUpScreen.activeSelf);
		Assert.Equal (1, EnableCityBanner.index);
		Assert.Contains (Localization.Get ("city7Available"), MainMenuState.instance.playerLevelTextCityUnlock.text);
		GameSession.Run ("tap MainMenuState.DisableLevelUpButton\ntap PlayerExperience.CalculatePlayerExperience\ntap MainMenuState.ShowPlayerLevelUp\nwait 1");
		Assert.Equal (5, PlayerExperience.PL);
		Assert.Equal (1, PlayerExperience.PX);
		Assert.True (MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf);
		Assert.Contains (Localization.Get ("cruiseAvailable"), MainMenuState.instance.playerLevelTextCityUnlock.text);
		// TC starts at zero here, so it ends as the sum of the rewards for reaching levels 4 and
		// 5.
		Assert.Equal (UpgradeManager.playerXP.rewardedCoins[2] + UpgradeManager.playerXP.rewardedCoins[3], GameManager.TC);
	}
}
