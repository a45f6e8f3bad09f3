using UnityEngine;
using Xunit;

public class SettingsTests
{
	// A player who has tapped the first street the tutorial points at, back on the map after a restart.
	public static string PastTheFirstStop ()
	{
		string folder = GameSession.Start ();
		GameSession.Run ("tap CitySelectionState.OnSelectCity 0\nwait 3");
		GameSession.Start (folder);
		return folder;
	}

	static void OpenSettings ()
	{
		GameSession.Run ("tap CitySelectionState.OnClickSettingButton\nwait 1");
	}

	// Job 11: music and effects off and German chosen in settings change the sound and the texts, and stay after a restart.
	[Fact]
	public void MusicEffectsAndLanguageAreSavedAndTheTextsChange ()
	{
		string folder = PastTheFirstStop ();
		OpenSettings ();
		Assert.True (MenuSystem.instance.GetComponent<SettingScript> ().enabled);
		GameSession.Run ("tap SettingScript.OnClickSettingEvents 1\ntap SettingScript.OnClickSettingEvents 2\n" +
			"tap SettingScript.OnClickLanguageChange\ntap SettingScript.OnClickLanguageSelect 2\ntap SettingScript.OnClickSettingEvents 3\nwait 1");
		Assert.False (MenuSystem.instance.GetComponent<SettingScript> ().enabled);
		Assert.True (SoundManager.instance.bgMusicSource.mute);
		Assert.True (SoundManager.instance.sfxSource.mute);
		Assert.Equal ("Bester Wert", PitchSystem.instance.bestoffertext.text);
		GameSession.Start (folder);
		Assert.False (Global.isBGMusicOn);
		Assert.False (Global.isSfxOn);
		Assert.True (SoundManager.instance.bgMusicSource.mute);
		Assert.Equal ("German", Global.oldLanguageSelected);
		Assert.Equal ("Bester Wert", Localization.Get ("bestValue"));
	}

	// Job 11 rules: settings stay shut while the first tutorial runs; a second tap turns music and effects back on.
	[Fact]
	public void SettingsWaitForTheTutorialAndTogglesTurnBackOn ()
	{
		string folder = GameSession.Start ();
		OpenSettings ();
		Assert.False (MenuSystem.instance.GetComponent<SettingScript> ().enabled);
		GameSession.Run ("tap CitySelectionState.OnSelectCity 0\nwait 3");
		GameSession.Start (folder);
		OpenSettings ();
		GameSession.Run ("tap SettingScript.OnClickSettingEvents 1\ntap SettingScript.OnClickSettingEvents 2\ntap SettingScript.OnClickSettingEvents 1\ntap SettingScript.OnClickSettingEvents 2");
		Assert.True (Global.isBGMusicOn);
		Assert.True (Global.isSfxOn);
		Assert.False (SoundManager.instance.bgMusicSource.mute);
		Assert.False (SoundManager.instance.sfxSource.mute);
	}

	// Job 11: reset progress, once confirmed, wipes level, coins, settings and tutorial and starts again on the map; cancelling keeps all.
	[Fact]
	public void ResetWipesProgressOnlyWhenConfirmed ()
	{
		string folder = PastTheFirstStop ();
		PlayerExperience.PL = 5;
		GameManager.TC = 700;
		GameManager.TG = 9;
		Global.isBGMusicOn = false;
		Global.oldLanguageSelected = "French";
		PlayerPrefs.Save ();
		GameSession.Start (folder);
		OpenSettings ();
		GameSession.Run ("tap SettingScript.OnClickSettingEvents 0\ntap SettingScript.OnClickResetConfirmEvent 1\nwait 2");
		Assert.False (MenuSystem.instance.GetComponent<SettingScript> ().resetConfirmScreen.activeSelf);
		Assert.Equal (5, PlayerExperience.PL);
		Assert.Equal (700, GameManager.TC);
		GameSession.Run ("tap SettingScript.OnClickSettingEvents 0\ntap SettingScript.OnClickResetConfirmEvent 0\nwait 1.1");
		Assert.Equal ("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		GameSession.Run ("wait 5");
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		Assert.True (OnBoarding.instance.onBoardingPlaying);
		GameSession.Start (folder);
		Assert.Equal (1, PlayerExperience.PL);
		Assert.Equal (0, GameManager.TC);
		Assert.Equal (0, GameManager.TG);
		Assert.True (Global.isBGMusicOn);
		Assert.Equal ("English", Global.oldLanguageSelected);
	}
}
