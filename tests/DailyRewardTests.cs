using System;
using UnityEngine;
using Xunit;

public class DailyRewardTests
{
	// Moves saved dates back, as if that many days had passed on the device clock.
	static void DaysPass (double days, params string[] keys)
	{
		foreach (string key in keys)
			PlayerPrefs.SetString (key, Convert.ToDateTime (PlayerPrefs.GetString (key)).AddDays (-days).ToString ());
		PlayerPrefs.Save ();
	}

	static void NextDay (string folder, double days = 1)
	{
		DaysPass (days, "DateInitialized", "LastTimeUserArrived");
		GameSession.Start (folder);
	}

	// Job 7: each new day on the map credits that day's reward, the popup claims it; the streak stops at day 7.
	[Fact]
	public void TheStreakPaysEachDaysRewardUpToDaySeven ()
	{
		string folder = GameSession.Start ();
		Assert.Equal (0, DailyRewardSystem.userCurrentDayInGame);
		Assert.False (DailyRewardSystem.instance.dailyRewardPopUp.activeSelf);
		int coins = 0, gems = 0;
		for (int day = 1; day <= 8; day++) {
			NextDay (folder);
			DailyRewardAmount reward = DailyRewardSystem.claimAmount[Math.Min (day, 7) - 1];
			coins += reward.coins;
			gems += reward.golds;
			Assert.Equal (Math.Min (day, 7), DailyRewardSystem.userCurrentDayInGame);
			Assert.Equal (coins, GameManager.TC);
			Assert.Equal (gems, GameManager.TG);
			Assert.True (DailyRewardSystem.instance.dailyRewardPopUp.activeSelf);
			GameSession.Run ("tap DailyRewardSystem.ClaimAmount\nwait 3");
			Assert.False (DailyRewardSystem.instance.dailyRewardPopUp.activeSelf);
			Assert.True (DailyRewardSystem.isRewardClaimed);
		}
	}

	// Job 7 rules: the same day pays once; a skipped day keeps the streak in the first week and restarts it after,
	// and the day after the restart goes on with it.
	[Fact]
	public void SameDayPaysOnceAndASkippedDayRestartsTheStreakAfterTheFirstWeek ()
	{
		string folder = GameSession.Start ();
		NextDay (folder);
		GameSession.Start (folder);
		Assert.Equal (1, DailyRewardSystem.userCurrentDayInGame);
		Assert.Equal (DailyRewardSystem.claimAmount[0].coins, GameManager.TC);
		NextDay (folder, 2);
		Assert.Equal (2, DailyRewardSystem.userCurrentDayInGame);
		int coins = GameManager.TC;
		DaysPass (6, "DateInitialized");
		NextDay (folder, 2);
		Assert.Equal (1, DailyRewardSystem.userCurrentDayInGame);
		Assert.Equal (coins + DailyRewardSystem.claimAmount[0].coins, GameManager.TC);
		Assert.True (DateTime.Now - Convert.ToDateTime (PlayerPrefs.GetString ("DateInitialized")) < TimeSpan.FromHours (1));
		DaysPass (1, "LastTimeUserArrived");
		GameSession.Start (folder);
		Assert.Equal (2, DailyRewardSystem.userCurrentDayInGame);
		Assert.True (DailyRewardSystem.instance.dailyRewardPopUp.activeSelf);
	}

	// Job 7: a street's daily income needs a starred level, is claimable a day after its timer starts, and a claim restarts it.
	[Fact]
	public void AStreetsDailyIncomeIsPaidADayAfterItsTimerStarts ()
	{
		string folder = GameSession.Start ();
		GameSession.Run ("tap CitySelectionState.SetStatScreen 0\nwait 2");
		Assert.False (CitySelectionState.instance.stats.dailyBonusClaimButton.activeSelf);
		Assert.Equal ("", Global.dailyBonusTimer[0]);
		Global.starsAchievedPerLevel[0] = 3;
		Global.SaveStarsAchievedPerLevel ();
		PlayerPrefs.Save ();
		GameSession.Start (folder);
		GameSession.Run ("tap CitySelectionState.SetStatScreen 0\nwait 2");
		int income = CitySelectionState.defaultDailyBonusAmount[0] + CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[0, 3];
		Assert.Equal (income, Global.dailyBonusAmount[0]);
		Assert.False (CitySelectionState.instance.stats.dailyBonusClaimButton.activeSelf);
		DaysPass (1.01, "dailyBonusTimer0");
		GameSession.Start (folder);
		GameSession.Run ("tap CitySelectionState.SetStatScreen 0\nwait 2");
		Assert.True (CitySelectionState.instance.stats.dailyBonusClaimButton.activeSelf);
		GameSession.Run ("tap CitySelectionState.OnClickDailyBonusClaimButton\nwait 2");
		Assert.Equal (income, GameManager.TC);
		GameSession.Start (folder);
		GameSession.Run ("tap CitySelectionState.SetStatScreen 0\nwait 2");
		Assert.Equal (income, GameManager.TC);
		Assert.False (CitySelectionState.instance.stats.dailyBonusClaimButton.activeSelf);
	}
}
