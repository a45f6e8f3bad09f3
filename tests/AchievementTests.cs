/*
 * Drives the game by player command scripts to check the achievement book. One test plays level 1
 * of the first street until its timer ends, opens the book from the result screen, claims an
 * achievement and a mission, then reboots on the same save to see both claims kept. The other
 * opens the book from the pause menu and checks that unreached entries and repeat claims pay
 * nothing. Both rely on GameSession.Start resetting the game's statics, so the Global counters
 * raised here start from fresh values.
 */
using UnityEngine;
using Xunit;

public class AchievementTests
{
	// Level 1 of the pasta street, its kitchen tutorial counted as done.
	static void EnterLevelOne ()
	{
		// With both flags set, the level starts without its pasta and coffee tutorial steps.
		Global.isPastaOnBoardingDone = Global.isCoffeeOnBoardingDone = true;
		GameSession.Run ("tap CitySelectionState.OnSelectCity 0\nwait 1\ntap AnimationEvents.StartStateTransition\nwait 2\ntap AnimationEvents.DisableCloudObject\nwait 3\ntap LevelSelection.SelectLevel 0\nwait 1\ntap AnimationEvents.StartStateTransition\nwait 4\ntap AnimationEvents.DisableCloudObject");
	}

	// Home to the map (from the result screen or the pause menu), the street's level map, then the book.
	static void OpenBook (string home)
	{
		// The caller's commands run first; the path always ends on the book, where both tests
		// continue.
		GameSession.Run (home + "\nwait 1\ntap AnimationEvents.StartStateTransition\nwait 2\ntap AnimationEvents.DisableCloudObject\n" +
			"tap CitySelectionState.SetStatScreen 0\nwait 2\ntap CitySelectionState.OnClickStatPlayButton\ntap AnimationEvents.StartStateTransition\nwait 4\n" +
			"tap AnimationEvents.DisableCloudObject\ntap LevelSelection.OnClickLevelSelectionEvents 4\nwait 2");
	}

	// Job 9: a level's customers and pastas unlock an achievement and a mission; the book pays both out, saved.
	[Fact]
	public void PlayUnlocksAchievementAndMissionThatTheBookPaysOut ()
	{
		string folder = GameSession.Start ();
		EnterLevelOne ();
		// The counters are raised directly instead of by serving: one customer, and exactly the
		// first mission's red-pasta target, so achievement 0 and mission 0 are reached when the
		// level ends.
		Global.totalNoOfCustomersServed += 1;
		Global.totalNoOfRedPastaServed += MissionSystemManager.missionSet1[0].targetProgress;
		// Waiting six seconds past the level timer lets it run out and the result screen open.
		GameSession.Run ("wait " + (LevelData.levelTimer + 6));
		Assert.Equal (StateID.LevelResultState, MenuSystem.instance.CurrentStateID);
		Assert.True (CustomAchievementsManager.customAchievements[0].isUnlocked);
		Assert.True (MissionSystemManager.missionSet1[0].isUnlocked);
		// Read before the claims, so the expected total is this plus exactly the two rewards.
		int coins = GameManager.TC;
		OpenBook ("tap AnimationEvents.LevelResultAnimationEnd\ntap LevelResultState.OnClickCitySelectionButton");
		Assert.Equal (StateID.AchievementState, MenuSystem.instance.CurrentStateID);
		// The first visit to the book stops on the claim-button tutorial step.
		Assert.Equal (InGameBoardingIDs.achievementClaimBtn, OnBoarding.instance.currentBoardingID);
		// Category 1 is the missions tab, where mission 0 is claimed before the book closes.
		GameSession.Run ("tap CustomAchievementsManager.ClaimAchievementReward 0\nwait 1\ntap AchievementsState.OnClickAchievementCategoryType 1\ntap MissionSystemManager.ClaimMissionReward 0\nwait 1\ntap AchievementsState.OnClickCloseButton");
		coins += CustomAchievementsManager.customAchievements[0].coins + MissionSystemManager.missionSet1[0].coins;
		// PX is expected to hold only these two rewards, since no dish was served in the level.
		int xp = CustomAchievementsManager.customAchievements[0].xp + MissionSystemManager.missionSet1[0].xp;
		Assert.Equal (StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
		Assert.Equal (coins, GameManager.TC);
		Assert.Equal (xp, PlayerExperience.PX);
		// Booting again on the same folder resets the statics and reads the save, so the asserts
		// below prove the claims were stored.
		GameSession.Start (folder);
		MissionSystemManager.instance.LoadMission ();
		Assert.True (CustomAchievementsManager.customAchievements[0].isClaimed);
		Assert.True (MissionSystemManager.missionSet1[0].isClaimed);
		Assert.True (Global.isAchievementOnBoardingDone);
		Assert.Equal (coins, GameManager.TC);
		Assert.Empty (EngineHost.exceptions);
	}

	// Job 9 rules: the book shows progress; an entry not reached pays nothing; a claimed one pays once only.
	[Fact]
	public void OnlyReachedEntriesPayAndOnlyOnce ()
	{
		GameSession.Start ();
		EnterLevelOne ();
		Global.totalNoOfCustomersServed += 1;
		// Seven white pastas stay short of the second mission's target, and one customer reaches
		// achievement 0 but not achievement 1.
		Global.totalNoOfWhitePastaServed += 7;
		OpenBook ("tap InGameState.OnClickPauseButton\ntap PauseMenuState.OnClickPauseScreenEvents 3");
		AchievementsState book = MenuSystem.instance.GetComponent<AchievementsState> ();
		// The second claim of achievement 0 must pay nothing more, and achievement 1 is not
		// reached, so its claim is refused.
		GameSession.Run ("tap CustomAchievementsManager.ClaimAchievementReward 0\nwait 1\ntap CustomAchievementsManager.ClaimAchievementReward 0\ntap CustomAchievementsManager.ClaimAchievementReward 1\nwait 1");
		Assert.Equal (CustomAchievementsManager.customAchievements[0].coins, GameManager.TC);
		Assert.False (CustomAchievementsManager.customAchievements[1].isClaimed);
		Assert.False (book.achievementUI[0].claimButtonObject.activeSelf);
		GameSession.Run ("tap AchievementsState.OnClickAchievementCategoryType 1\ntap MissionSystemManager.ClaimMissionReward 1\nwait 1");
		// The progress reads current/target; for example, with a target of 10 it shows "7/10".
		Assert.Equal ("7/" + MissionSystemManager.missionSet1[1].targetProgress, book.missionUI[0].missionUIItems[1].currentProgressText.text);
		Assert.False (book.missionUI[0].missionUIItems[1].claimButtonObject.activeSelf);
		Assert.False (MissionSystemManager.missionSet1[1].isClaimed);
		// TC holds only achievement 0's reward, counted from zero on this fresh save.
		Assert.Equal (CustomAchievementsManager.customAchievements[0].coins, GameManager.TC);
	}
}
