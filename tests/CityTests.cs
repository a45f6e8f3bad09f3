using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CityTests : IDisposable
{
	public void Dispose ()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
	}

	// Job 2: the pizza street unlocked for its coins and gems, then opened on its level map.
	[Fact]
	public void UnlockingACityPaysForItAndOpensItsLevelMap ()
	{
		string folder = GameSession.Start ();
		GameManager.TC = 5000;
		GameManager.TG = 20;
		GameSession.Run ("tap CitySelectionState.OnSelectCity 1\ntap CitySelectionState.OnClickUnlockCityButton\nwait 1\n" +
			"tap CitySelectionState.OnClickStatPlayButton\nwait 1\ntap AnimationEvents.StartStateTransition\nwait 2");
		Assert.Equal ("City2", SceneManager.GetActiveScene ().name);
		Assert.Equal (StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
		Assert.Equal (1, Global.cityID);
		GameSession.Start (folder);
		Assert.True (Global.citiesUnlocked[1]);
		Assert.Equal (5000 - 3000, GameManager.TC);
		Assert.Equal (20 - 10, GameManager.TG);
		Assert.Equal ("2000", MainMenuState.instance.menuHudTotalCoins.text);
	}

	// Rules: the unlock is refused, and nothing is paid, when coins or gems fall short; a locked
	// city shows its unlock popup instead of opening.
	[Fact]
	public void UnlockingIsRefusedWhenCoinsOrGemsFallShort ()
	{
		GameSession.Start ();
		GameManager.TC = 2999;
		GameManager.TG = 20;
		GameSession.Run ("tap CitySelectionState.OnSelectCity 1\ntap CitySelectionState.OnClickUnlockCityButton");
		Assert.Equal (Localization.Get ("notEnoughCoins"), MainMenuState.instance.popupText.text);
		GameManager.TC = 3000;
		GameManager.TG = 9;
		GameSession.Run ("tap MainMenuState.DisableTextPopUp\ntap CitySelectionState.OnClickUnlockCityButton\nwait 1");
		Assert.Equal (Localization.Get ("notEnoughGems"), MainMenuState.instance.popupText.text);
		Assert.False (Global.citiesUnlocked[1]);
		Assert.Equal (3000, GameManager.TC);
		Assert.Equal (9, GameManager.TG);
		GameSession.Run ("tap CitySelectionState.OnClickStatPlayButton");
		Assert.True (CitySelectionState.instance.cityUnlockInfoObjects.cityLockedPopUp.activeSelf);
		Assert.False (Global.loadLevelSelectionScreen);
	}

	// Popups start hidden: on a fresh save's map the back key pays nothing; after 17 days away
	// the welcome-back popup shows, and back claims its gems once.
	[Fact]
	public void WelcomeBackRewardShowsOnlyAfterSeventeenDaysAway ()
	{
		const string back = "tap Input.PressKey Escape\nwait 0.1\n";
		string folder = GameSession.Start ();
		GameSession.Run ("tap CitySelectionState.OnSelectCity 0\nwait 3\n" + back + back + back);
		Assert.Equal (0, GameManager.TG);
		CitySelectionState map = CitySelectionState.instance;
		Assert.All (new[] { map.welcomeBackRewardPopUp, map.downloadCityPopup, map.customerSupportPopup, MainMenuState.instance.textPopUp },
			popup => Assert.False (popup.activeSelf));
		EngineHost.ApplicationQuit ();
		PlayerPrefs.SetString ("previousWeekDaySessionData", JsonUtility.ToJson (new SessionData {
			sessionStartTime = DateTime.Now.AddDays (-17.01).ToString ("s"), sessionLength = "00:00:05" }));
		PlayerPrefs.Save ();
		GameSession.Start (folder);
		Assert.True (CitySelectionState.instance.welcomeBackRewardPopUp.activeSelf);
		GameSession.Run (back + back);
		Assert.Equal (Global.welcomeBackRewardAmount, GameManager.TG);
		Assert.False (CitySelectionState.instance.welcomeBackRewardPopUp.activeSelf);
	}

	// Streets 2 to 5 take their art from a download: offline, the bakery unlocked shows the
	// download popup; online, its card downloads the bundle and its level map opens.
	[Fact]
	public void ADownloadableStreetOpensOnceItsArtIsDownloaded ()
	{
		string folder = SettingsTests.PastTheFirstStop ();
		GameManager.TC = 15000;
		GameManager.TG = 40;
		GameSession.Run ("tap CitySelectionState.OnSelectCity 3\ntap CitySelectionState.OnClickUnlockCityButton\nwait 1");
		Assert.True (Global.citiesUnlocked[3]);
		Assert.False (Global.citiesDownloaded[3]);
		Assert.True (CitySelectionState.instance.downloadCityPopup.activeSelf);
		StoreTests.StartOnline (folder);
		GameSession.Run ("tap CitySelectionState.SetStatScreen 3\nwait 1\ntap CitySelectionState.OnClickStatPlayButton\nwait 1\n" +
			"tap AnimationEvents.StartStateTransition\nwait 2");
		Assert.True (Global.citiesDownloaded[3]);
		Assert.True (System.IO.File.Exists (System.IO.Path.Combine (folder, "assetCity4")));
		Assert.Equal ("City4", SceneManager.GetActiveScene ().name);
		Assert.Equal (StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
	}

	// The career screen from the map: a level with stars counts in its street's card.
	[Fact]
	public void TheCareerScreenCountsAStreetsStars ()
	{
		SettingsTests.PastTheFirstStop ();
		Global.starsAchievedPerLevel[1] = 2;
		GameSession.Run ("tap CitySelectionState.OnClickFBButton\nwait 1");
		Assert.Equal (StateID.CareerState, MenuSystem.instance.CurrentStateID);
		CareerState career = MenuSystem.instance.GetComponent<CareerState> ();
		Assert.Equal ("2/" + Global.totalLevelsPerCity[0] * 3, career.careerCityUI[0].numberOfStarsEarned.text);
		Assert.True (career.fbLoginPopUp.activeSelf);
		Assert.Empty (EngineHost.exceptions);
	}
}
