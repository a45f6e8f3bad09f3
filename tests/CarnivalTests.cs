/*
 * Drives the carnival feature through scripted game sessions. Eligible builds a save that may
 * enter and restarts it online, StartsAt writes a chosen start time the way the game saves it, and
 * each test then taps game handlers through GameSession.Run and checks coins, gems, flags and
 * timers. Restarting from the returned folder checks that results were saved and not just held in
 * memory. Dispose sets the network back to unreachable so the next test starts offline.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class CarnivalTests : IDisposable
{
	/// <summary>
	/// A round trip from the map to the store and back; the tests use it to bring the map up again
	/// after changing saved carnival values.
	/// </summary>
	const string backToMap = "tap CitySelectionState.OnStoreClick\nwait 1\ntap StoreMenuState.OnStoreClose\nwait 1";

	public void Dispose ()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
	}

	// A player at level 3 with 11 levels of the pasta street open, online after a restart.
	static string Eligible (int coins, int gems)
	{
		// Start with no folder makes a fresh save and returns its folder, which StartOnline and
		// later restarts reuse.
		string folder = GameSession.Start ();
		PlayerExperience.PL = 3;
		Global.latestLevelUnlocked[0] = 11;
		// Saved before the restart so the 11 unlocked levels are still there after StartOnline.
		Global.SaveCityDetails ();
		GameManager.TC = coins;
		GameManager.TG = gems;
		GameSession.Run ("wait 1");
		StoreTests.StartOnline (folder);
		return folder;
	}

	// Saves the carnival's start the way the game stores it.
	static void StartsAt (DateTime start)
	{
		Global.challangeStartMonth = start.Month;
		Global.challangeStartDate = start.Day;
		Global.challangeStartYear = start.Year;
		// The unpadded invariant pattern gives times such as 2:0:5 PM, so a start of 14:00:05 on
		// 17 December is saved as "12/17/2026 2:0:5 PM", the form the calendar test expects.
		Global.challangeStartTime = start.ToString ("h:m:s tt", CultureInfo.InvariantCulture);
		Global.ChallengeTriggerTime = start.Month + "/" + start.Day + "/" + start.Year + " " + Global.challangeStartTime;
		Global.SaveDate ();
		Global.SaveMonth ();
		Global.SaveYear ();
		Global.SaveTime ();
	}

	// Job 13: the carnival is dated, announced, opened, entered for coins and gems; its last level pays the reward.
	[Fact]
	public void CarnivalIsAnnouncedEnteredPlayedAndRewarded ()
	{
		string folder = Eligible (600, 5);
		GameSession.Run (backToMap);
		Assert.Equal (0, Global.cityIDForEnableChallenge);
		DateTime start = Convert.ToDateTime (Global.ChallengeTriggerTime);
		Assert.Equal (DayOfWeek.Thursday, start.DayOfWeek);
		Assert.Equal (14, start.Hour);
		// Ten seconds ahead of server time, so the countdown reads 0d:0h:0m and "wait 12" gets
		// past the start.
		StartsAt (SessionHandler.instance.currentTimeFromServer.AddSeconds (10));
		GameSession.Run (backToMap);
		CitySelectionState map = CitySelectionState.instance;
		Assert.True (map.carnivalAnouncementTimerPopup.activeSelf);
		Assert.Equal ("0d:0h:0m", map.carnivalAnouncementTimerText.text);
		Assert.False (Global.isChallangeUnlocked[0]);
		GameSession.Run ("tap CitySelectionState.CloseCarnivalAnnouncementPopup\nwait 12");
		Assert.True (Global.isChallangeUnlocked[0]);
		GameSession.Run ("tap CitySelectionState.OnClickCookOffButton 0\ntap CitySelectionState.OnClickPaticipate");
		Assert.True (Global.isChallengeEnabled[0]);
		// Entry took 500 coins and 5 gems: 600 - 500 = 100 and 5 - 5 = 0.
		Assert.Equal (100, GameManager.TC);
		Assert.Equal (0, GameManager.TG);
		// Stars on the first 14 challenge levels and 15 unlocked, so level 14 is the one played.
		for (int i = 0; i < 14; i++)
			Global.starsAchievedPerChallangeLevel[i] = 1;
		Global.SaveChallangeStarsAchievedPerLevel ();
		Global.latestChallangeLevelUnlocked[0] = 15;
		Global.SaveChallengeCityDetails ();
		GameSession.Run ("tap CitySelectionState.OnClickStatPlayButton\ntap AnimationEvents.StartStateTransition\nwait 4\ntap AnimationEvents.DisableCloudObject\n" +
			"tap LevelSelection.SelectLevel 14\nwait 1\ntap AnimationEvents.StartStateTransition\nwait 4\ntap AnimationEvents.DisableCloudObject");
		Assert.Equal (StateID.InGameState, MenuSystem.instance.CurrentStateID);
		GameSession.Run ("wait 10");
		// Collecting exactly the level target and then waiting out the timer ends the level at the
		// result screen; the expected coins are 100 plus this amount plus the carnival's coin
		// reward.
		int earned = GameManager.coinsCollected = LevelData.levelTarget[0];
		GameSession.Run ("wait " + LevelData.levelTimer);
		Assert.Equal (StateID.LevelResultState, MenuSystem.instance.CurrentStateID);
		Assert.Equal (100 + earned + Global.challengeCoinRewarded[0], GameManager.TC);
		Assert.Equal (Global.challengeGemRewarded[0], GameManager.TG);
		GameSession.Run ("wait 4\ntap LevelSelection.ClaimChallangeReward\nwait 1\ntap AnimationEvents.StartStateTransition\nwait 2");
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		GameSession.Start (folder);
		Assert.True (Global.isChallangeCompleted[0]);
		Assert.True (Global.isChallangeRewardClaimed[0]);
		Assert.Equal (100 + earned + Global.challengeCoinRewarded[0], GameManager.TC);
		Assert.Equal (Global.challengeGemRewarded[0], GameManager.TG);
		Assert.Empty (EngineHost.exceptions);
	}

	// Job 13 rules: entry needs coins, gems and levels; the start is the first Thursday from the 1st or 15th, 2 PM.
	[Fact]
	public void EntryNeedsCoinsGemsAndLevelsAndTheDateFollowsTheCalendar ()
	{
		Eligible (499, 5);
		GameSession.Run ("tap CitySelectionState.OnClickCookOffButton 0\ntap CitySelectionState.OnClickPaticipate");
		Assert.True (MainMenuState.instance.textPopUp.activeSelf);
		GameManager.TC = 500;
		GameManager.TG = 4;
		// Four gems are refused even with 500 coins; the next tap has the gems but only 10 levels,
		// so nothing is paid.
		GameSession.Run ("tap CitySelectionState.OnClickPaticipate");
		GameManager.TG = 5;
		Global.latestLevelUnlocked[0] = 10;
		GameSession.Run ("tap CitySelectionState.OnClickPaticipate");
		Assert.False (Global.isChallengeEnabled[0]);
		Assert.Equal (500, GameManager.TC);
		Assert.Equal (5, GameManager.TG);
		// Worked cases: Wednesday 2 Dec gives Thursday 3 Dec; 14 and 16 Dec give Thursday 17 Dec;
		// 25 Dec is past that half-month's start, so the next one falls on Thursday 7 Jan.
		foreach (string[] day in new[] { new[] { "12/02/2026 09:00:00", "12/3/2026" }, new[] { "12/14/2026 09:00:00", "12/17/2026" },
			new[] { "12/16/2026 09:00:00", "12/17/2026" }, new[] { "12/25/2026 09:00:00", "1/7/2027" } }) {
			// An empty trigger makes the date come from ServerTime alone.
			Global.ChallengeTriggerTime = "";
			Global.ServerTime = day[0];
			CitySelectionState.instance.CalculateChallengeEnableDate ();
			Assert.Equal (day[1] + " 2:0:0 PM", Global.ChallengeTriggerTime);
		}
		// With a trigger already set for 17 Dec, the calculation moves on to the next start, 7
		// Jan.
		Global.ChallengeTriggerTime = "12/17/2026 2:0:0 PM";
		CitySelectionState.instance.CalculateChallengeEnableDate ();
		Assert.Equal ("1/7/2027 2:0:0 PM", Global.ChallengeTriggerTime);
	}

	// Job 13 rules: the first carnival goes to the newest street only if it is in the rotation; the timers belong to their own streets.
	[Fact]
	public void TheChallengeAndItsTimersStayOnTheirOwnStreets ()
	{
		Eligible (600, 5);
		CitySelectionState map = CitySelectionState.instance;
		// -1 with ChallengeFirstTime forces a new choice; four more streets unlocked still leave
		// it at street 0.
		Global.cityIDForEnableChallenge = -1;
		Global.ChallengeFirstTime = true;
		for (int i = 1; i <= 4; i++)
			Global.citiesUnlocked[i] = true;
		map.GetCityIDForEnableChallenge ();
		Assert.Equal (0, Global.cityIDForEnableChallenge);

		Global.cityID = 1;
		Global.latestLevelUnlocked[1] = 2;
		Global.dailyBonusTimer[1] = DateTime.Now.ToString ();
		Global.isChallangeUnlocked[1] = true;
		Global.challangeTimer[1] = "";
		map.settingChallengeUI ();
		GameSession.Run ("wait 1");
		Assert.True (map.isDailyBonustimerstarted[1]);
		Assert.NotEmpty (Global.challangeTimer[1]);
		// Locked again so the coroutine below only sees street 0 unlocked.
		Global.isChallangeUnlocked[1] = false;

		Global.isChallangeUnlocked[0] = true;
		for (int i = 0; i < 15; i++)
			Global.starsAchievedPerChallangeLevel[i] = 1;
		// With every one of the 15 challenge levels starred, the timer marks street 0 complete and
		// leaves street 1 alone.
		map.StartCoroutine (map.StartChallangeTimer (0));
		GameSession.Run ("wait 1");
		Assert.True (Global.isChallangeCompleted[0]);
		Assert.False (Global.isChallangeCompleted[1]);

		Global.isChallangeCompleted[0] = false;
		map.cities[0].challangeButton.SetActive (true);
		// Ending the timer hides street 0's challenge button; the finish check then clears street
		// 0's saved timer.
		map.ChallengeTimerEnd ();
		Assert.False (map.cities[0].challangeButton.activeSelf);
		Global.challangeTimer[0] = "12/3/2026 2:0:0 PM";
		Global.SettingChallengeFnshPopup = true;
		map.CheckChallengeTrigger ();
		Assert.Empty (Global.challangeTimer[0]);
		Assert.Empty (EngineHost.exceptions);
	}
}
