/*
 * Sign-in and cloud-save tests. StartOnline signs out and then boots a folder with the online
 * flag, so each launch signs in again. CloudCopy reads the first saved game through the saved-game
 * client and deserializes it as AllGameData. Progress writes values and saves the city details, so
 * a later cloud save or restart carries them.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using Xunit;

public class SocialTests : IDisposable
{
	/// <summary>
	/// Captured when xUnit builds the class for each test, so Dispose can put the platform back
	/// afterwards.
	/// </summary>
	readonly ISocialPlatform platform = Social.Active;

	public void Dispose ()
	{
		PlayGamesPlatform.TestSignIn (false);
		Social.Active = platform;
		Application.internetReachability = NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Built the same way as GameSession.Start's default folder; each call gives a new, empty
	/// phone.
	/// </summary>
	static string NewFolder ()
	{
		return Path.Combine (Path.GetTempPath (), "game-tests", Guid.NewGuid ().ToString ("N"));
	}

	// A launch on a phone with the network and the time server; the account signs in anew.
	static void StartOnline (string folder)
	{
		PlayGamesPlatform.Instance.SignOut ();
		GameSession.ResetStatics ();
		// true is the flag that GameSession.Start passes as false.
		Program.Boot (folder, true);
		GameSession.Run ("wait 12");
	}

	static AllGameData CloudCopy ()
	{
		AllGameData copy = null;
		ISavedGameClient client = PlayGamesPlatform.Instance.SavedGame;
		// The copy is filled inside the callbacks and stays null when no saved game exists.
		client.FetchAllSavedGames (DataSource.ReadCacheOrNetwork, (status, games) => {
			if (games.Count > 0)
				client.ReadBinaryData (games[0], (s, data) => copy = (AllGameData)new BinaryFormatter ().Deserialize (new MemoryStream (data)));
		});
		return copy;
	}

	static void Progress (int coins, int gems, int xp, int level)
	{
		GameManager.TC = coins;
		GameManager.TG = gems;
		PlayerExperience.PX = xp;
		Global.latestLevelUnlocked[0] = level;
		// latestLevelUnlocked is saved explicitly with SaveCityDetails before the wait.
		Global.SaveCityDetails ();
		GameSession.Run ("wait 1");
	}

	// Job 15: signed in to Google Play (its pack paid), the progress goes to the cloud; a new phone restores it, asking once.
	[Fact]
	public void CloudCopyIsWrittenAndRestoredOnANewPhone ()
	{
		PlayGamesPlatform.TestSignIn (true);
		StartOnline (NewFolder ());
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		// The first Google Play sign-in on a fresh save leaves TC at 200 and TG at 2.
		Assert.Equal (new[] { 200, 2 }, new[] { GameManager.TC, GameManager.TG });
		PlayGamesPlatform.Instance.SignOut ();
		// After the sign-out, the save button and the settings sign-in button are tapped; the next
		// check shows the account signed in again.
		GameSession.Run ("tap GoogleCloudSave.OnClickSaveDataButton\ntap SettingScript.SocialButtonClick 0\nwait 1");
		Assert.True (Social.localUser.authenticated);
		Global.starsAchievedPerChallangeLevel[0] = 3;
		Global.SaveChallangeStarsAchievedPerLevel ();
		Progress (1234, 56, 40, 4);
		GameSession.Run ("tap GoogleCloudSave.OnClickSaveDataButton");
		AllGameData copy = CloudCopy ();
		Assert.Equal (new[] { 1234, 56, 40, 4 }, new[] { copy.coins, copy.gems, copy.playerExperience, copy.city[0].unlockedLevels });
		Assert.True (copy.isGoogleplayLoggedinOnce);
		Assert.Equal (3, copy.starsAchievedPerChallangeLevel[0]);

		string phone = NewFolder ();
		StartOnline (phone);
		// A new phone that finds a cloud copy stops on Splash to ask. Dismissing the popup and
		// restarting restores the values Progress wrote.
		Assert.Equal ("Splash", SceneManager.GetActiveScene ().name);
		GameSession.Run ("tap GoogleCloudSave.DisableResetSyncSuccessPopUp\nwait 12");
		StartOnline (phone);
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		Assert.Equal (new[] { 1234, 56, 40, 4 }, new[] { GameManager.TC, GameManager.TG, PlayerExperience.PX, Global.latestLevelUnlocked[0] });
		Global.LoadChallangeStarsAchievedPerLevel ();
		Assert.Equal (3, Global.starsAchievedPerChallangeLevel[0]);

		ISavedGameClient client = PlayGamesPlatform.Instance.SavedGame;
		// Overwriting the cloud copy with three bytes that are not a serialized AllGameData; the
		// next new phone must get the sign-in values again and throw nothing.
		client.FetchAllSavedGames (DataSource.ReadCacheOrNetwork, (status, games) => client.CommitUpdate (games[0], default, new byte[] { 1, 2, 3 }, (s, g) => { }));
		StartOnline (NewFolder ());
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		Assert.Equal (new[] { 200, 2 }, new[] { GameManager.TC, GameManager.TG });
		Assert.Empty (EngineHost.exceptions);
	}

	// Job 15 rule: a phone whose progress differs asks; keeping the phone's (past a warning) replaces the cloud copy; its own first sign-in still pays the pack.
	[Fact]
	public void KeepingThePhoneProgressReplacesTheCloudCopy ()
	{
		PlayGamesPlatform.TestSignIn (true);
		StartOnline (NewFolder ());
		Progress (1234, 56, 40, 4);
		GameSession.Run ("tap GoogleCloudSave.OnClickSaveDataButton");
		// A separate offline save whose progress differs from the cloud copy.
		string phone = GameSession.Start ();
		Progress (10, 1, 5, 2);
		StartOnline (phone);
		Assert.Equal (new[] { "1234", "10" }, new[] { GoogleCloudSave.instance.cloudData.coins.text, GoogleCloudSave.instance.mobileData.coins.text });
		// Option 2 keeps the phone's progress; Confirm passes the warning and Apply reboots.
		GameSession.Run ("tap GoogleCloudSave.OnClickSelectSyncOption 2\ntap GoogleCloudSave.OnClickConfirm\nwait 1");
		Assert.Equal ("Splash", SceneManager.GetActiveScene ().name);
		GameSession.Run ("tap GoogleCloudSave.OnClickApply\nwait 12");
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		// The phone's 10 and 1 plus the first sign-in's 200 and 2 give 210 and 3, and the cloud
		// copy now holds level 2.
		Assert.Equal (new[] { 210, 3, 5, 2 }, new[] { GameManager.TC, GameManager.TG, PlayerExperience.PX, Global.latestLevelUnlocked[0] });
		Assert.Equal (2, CloudCopy ().city[0].unlockedLevels);
	}

	// Job 15 error paths: Facebook answers cancelled or failed, Google Play never signs in: no reward.
	[Fact]
	public void FailedSignInsPayNothing ()
	{
		GameSession.Start ();
		// While offline, the Facebook button only reports that there is no connection.
		GameSession.Run ("tap SettingScript.SocialButtonClick 1\nwait 1");
		Assert.Equal (Localization.Get ("checkInternetConnection2"), MainMenuState.instance.notificationText.text);
		StartOnline (NewFolder ());
		// Online, the sign-in answer is cancelled and fbBusy is cleared.
		GameSession.Run ("tap SettingScript.SocialButtonClick 1\nwait 1");
		Assert.Equal (Localization.Get ("FBloginCancelled"), MainMenuState.instance.notificationText.text);
		Assert.False (FacebookManager.instance.fbBusy);
		GameSession.Run ("tap FacebookManager.SendAppInvite false");
		Assert.Equal (Localization.Get ("FBcantSignIn"), MainMenuState.instance.notificationText.text);
		// Google Play is not signed in, so free reward 5 pays nothing and no sign-in flag is set.
		GameSession.Run ("tap SettingScript.SocialButtonClick 0\nwait 1\ntap StoreMenuState.FreeRewardSelector 5");
		Assert.False (Social.localUser.authenticated);
		Assert.False (FacebookManager.launchedOnce);
		Assert.False (Global.isGoogleplayLoggedinOnce);
		Assert.Equal (0, Global.noOfInvitesUsed);
		Assert.Equal (new[] { 0, 0 }, new[] { GameManager.TC, GameManager.TG });
	}
}
