/*
 * Runs the in-game store screen as one menu state: it lays out the screens behind the store for
 * whichever state opened it, switches between coin, gem and free tabs, and grants the free-pack
 * rewards tied to social tasks. OnEnter, OnExit and OnBack are driven by the menu system, and
 * backID names the state the store returns to on close. Completed social tasks persist as
 * PlayerPrefsX flags, which CheckFreePacksAvailibility and CheckGooglePlay copy into the free-pack
 * slots. While an offer is live, the StartOfferTimer coroutine refreshes the countdown labels.
 * Update's tick counter lets that timer tell when time is frozen.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Threading;

public class StoreMenuState : MenuState 
{
	/// <summary>
	/// Slots are fixed by index: 0 follows FacebookManager.launchedOnce, 3 the page-like flag, 4
	/// the follow flag and 5 the Google Play sign-in. Slots 1 and 2 are never locked here.
	/// </summary>
	public FreePacks[] freePacks;
	public GameObject iapScreen;
	public GameObject menuHUD;
	public GameObject coinPackMenu;
	public GameObject gemPackMenu;
	public GameObject freePackMenu;

	public GameObject coinTabEnable;
	public GameObject coinTabDisable;
	public GameObject gemTabEnable;
	public GameObject gemTabDisable;
	public GameObject freeTabEnable;
	public GameObject freeTabDisable;

	public GameObject levelSelectionScreen;
	public GameObject citySelectionObj;
	public GameObject exteriorUpgradeScreen;
	public GameObject challengeLevelSelectionScreen;
	

	public static StoreMenuState instance;
	/// <summary>
	/// Parallel to freePacks: entry i is the coin reward shown and granted for slot i. Both value
	/// arrays need at least freePacks.Length entries, or SetFreePackValues fails.
	/// </summary>
	public int[] freePackCoinValues;
	public int[] freePackGemValues;
	public Sprite enabledButtonSprite;
	public Sprite disabledButtonSprite;

	public GameObject gamePlay;
	/// <summary>
	/// Set false when the like task must log in first, and back to true once the like reward is
	/// granted.
	/// </summary>
	public bool loginIfNot = true;
	IAPMenuUIElements iAPMenuUIElements;
	/// <summary>
	/// Set when the HUD button opens the store, and cleared by the first tab selection after that.
	/// </summary>
	bool isHudTapped;
	public GameObject invitePopUp;
	public Button likeButton;

	/// <summary>
	/// Each task flag below is stored in PlayerPrefsX under its own key, so it persists across
	/// sessions and defaults to false.
	/// </summary>
	public static bool isFBPageLiked
	{
		get { return PlayerPrefsX.GetBool ("IFPL", false); }
		set { PlayerPrefsX.SetBool ("IFPL", value); }
	}

	public static bool isGoogleAccountLiked
	{
		get { return PlayerPrefsX.GetBool ("isGoogleAccountLiked", false); }
		set { PlayerPrefsX.SetBool ("isGoogleAccountLiked", value); }
	}

	public static bool isTwitterFollowed
	{
		get { return PlayerPrefsX.GetBool ("ITF", false); }
		set { PlayerPrefsX.SetBool ("ITF", value); }
	}

	public static bool twitterFollowedPopShown
	{
		get { return PlayerPrefsX.GetBool ("TFPS", false); }
		set { PlayerPrefsX.SetBool ("TFPS", value); }
	}

	public static bool fbLikePopShown
	{
		get { return PlayerPrefsX.GetBool ("FLPS", false); }
		set { PlayerPrefsX.SetBool ("FLPS", value); }
	}

	void Awake ()
	{
		// Keeps Update (back key, Google Play polling, tick counting) idle until OnEnter turns the
		// component on.
		enabled = false;
		stateID = StateID.StoreMenuState;
		// Only the first instance is kept in the static field. Later copies still set themselves
		// up but are never stored.
		if (instance == null) {
			instance = this;
		}
		iAPMenuUIElements = iapScreen.GetComponent<IAPMenuUIElements> ();
		// Reward labels are written once here, so later changes to the value arrays do not show
		// until the next Awake.
		SetFreePackValues ();
	}



	public override void OnEnter ()
	{
		// The countdown is restarted on every entry. OnExit stops it, so at most one timer runs
		// per visit.
		if (PitchSystem.IsOfferAvailable)
		{
			isTimerRunning = true;
			offerTimer = StartCoroutine (StartOfferTimer ());
		}

		if (!enabled) {
			enabled = true;

		}
		if (!iapScreen.activeSelf) {
			iapScreen.SetActive (true);
		}
		if (!menuHUD.activeSelf) {
			menuHUD.SetActive (true);
		}

		// Each branch sets up what is visible behind the store for the state it will return to.
		// The final else only records that state's name, which OnClickChooseInApp uses as a prefix
		// for ctaSource.
		if (backID == StateID.LevelSelectionState)
		{
			// The challenge level list is shown only when challenges are both unlocked and enabled
			// for the current city. Otherwise the normal level list is shown.
			if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID])
			{
				challengeLevelSelectionScreen.SetActive (true);
			}
			else
			{
				levelSelectionScreen.SetActive (true);
			}

			if (gamePlay != null) {
				gamePlay.SetActive (false);
			}
			if (citySelectionObj != null) {
				citySelectionObj.SetActive (false);
			}
			if (exteriorUpgradeScreen != null)
			{
				exteriorUpgradeScreen.SetActive (false);
			}
		}
		else if (backID == StateID.InGameState || backID == StateID.LevelResultState || backID == StateID.PauseMenuState)
		{
			if (gamePlay != null)
			{
				gamePlay.SetActive (true);
			}
			if (levelSelectionScreen != null)
			{
				levelSelectionScreen.SetActive (false);
			}
			if (challengeLevelSelectionScreen != null)
			{
				challengeLevelSelectionScreen.SetActive (false);
			}
			if (citySelectionObj != null)
			{
				citySelectionObj.SetActive (false);
			}
			if (exteriorUpgradeScreen != null)
			{
				exteriorUpgradeScreen.SetActive (false);
			}
			if (backID == StateID.InGameState)
			{
				// Entering from live gameplay freezes time and mutes effects. OnExit undoes both
				// only when backID is still InGameState.
				Time.timeScale = 0f;
        SoundManager.instance.MuteAllSFXFromList (true);
			}
		}
    else if (backID == StateID.CitySelectionState)
    {
			if (citySelectionObj != null)
			{
				citySelectionObj.SetActive (true);
			}
			if (Global.cityID < 7 && gamePlay != null)
			{
				gamePlay.SetActive (false);
			}
			if (levelSelectionScreen != null)
			{
				levelSelectionScreen.SetActive (false);
			}
			if (challengeLevelSelectionScreen != null)
			{
				challengeLevelSelectionScreen.SetActive (false);
			}
			if (exteriorUpgradeScreen != null)
			{
				exteriorUpgradeScreen.SetActive (false);
			}
			
		}
    else if (backID == StateID.ExteriorUpgradeState)
    {
			if (gamePlay != null)
			{
				gamePlay.SetActive (false);
			}
			if (levelSelectionScreen != null)
			{
				levelSelectionScreen.SetActive (false);
			}
			if (challengeLevelSelectionScreen != null)
			{
				challengeLevelSelectionScreen.SetActive (false);
			}
			if (citySelectionObj != null)
			{
				citySelectionObj.SetActive (false);
			}
			if (exteriorUpgradeScreen != null)
			{
				exteriorUpgradeScreen.SetActive (true);
			}
		}
		else
		{
			Global.invokedFromState = backID.ToString ();
		}


		// An open level-up screen is closed. Only when no such screen is open and a level-up is
		// pending does its display start.
		if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf ||
		    MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf) {
			if (MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
			{
				MainMenuState.instance.DisableLevelUpScreen ();
			}
			else if (Global.isPlayerLevelUp)
			{
				StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
			}
		}


		CheckFreePacksAvailibility ();
		if(InitPlugins.instance.initIAP){
			InAppPurchaseScript.instance.InitOpenIAB ();
		}

		MainMenuState.instance.UpdateTreasury ();
		if (PauseMenuState.isGamePause) {
			SoundManager.instance.MuteAllSFXFromList (true);
		}
		// Once a Google Play sign-in has been recorded, slot 5 stays locked and ticked, and Update
		// stops polling for it.
		if (Global.isGoogleplayLoggedinOnceFreenCoin) {
			freePacks [5].freePackButton.GetComponent<Button> ().interactable = false;
			freePacks [5].inactiveButton.SetActive (true);
			freePacks [5].freePackTaskTick.SetActive (true);
		}

		// With an offer live, the starter-pack labels and the two offer-pack labels per tab are
		// mutually exclusive, chosen by whether the starter-pack timer is running. Each offer
		// label array needs at least two elements.
		if (PitchSystem.IsOfferAvailable)
		{
			

			iAPMenuUIElements.coinTabOfferEnds.SetActive (true);
			iAPMenuUIElements.gemTabOfferEnds.SetActive (true);

			if (PitchSystem.IsStarterPackTimerStarted && !PitchSystem.IsStarterPackTimerEnded)
			{
				iAPMenuUIElements.starterPackExtraCoinLabel.SetActive (true);
				iAPMenuUIElements.starterPackExtraGemLabel.SetActive (true);

				iAPMenuUIElements.offerPackExtraCoinLabel [0].SetActive (false);
				iAPMenuUIElements.offerPackExtraCoinLabel [1].SetActive (false);

				iAPMenuUIElements.offerPackExtraGemLabel [0].SetActive (false);
				iAPMenuUIElements.offerPackExtraGemLabel [1].SetActive (false);
			}
			else
			{
				iAPMenuUIElements.starterPackExtraCoinLabel.SetActive (false);
				iAPMenuUIElements.starterPackExtraGemLabel.SetActive (false);

				iAPMenuUIElements.offerPackExtraCoinLabel [0].SetActive (true);
				iAPMenuUIElements.offerPackExtraCoinLabel [1].SetActive (true);

				iAPMenuUIElements.offerPackExtraGemLabel [0].SetActive (true);
				iAPMenuUIElements.offerPackExtraGemLabel [1].SetActive (true);
			}
		}
		else
		{
			iAPMenuUIElements.coinTabOfferEnds.SetActive (false);
			iAPMenuUIElements.gemTabOfferEnds.SetActive (false);

			iAPMenuUIElements.starterPackExtraCoinLabel.SetActive (false);
			iAPMenuUIElements.starterPackExtraGemLabel.SetActive (false);

			iAPMenuUIElements.offerPackExtraCoinLabel [0].SetActive (false);
			iAPMenuUIElements.offerPackExtraCoinLabel [1].SetActive (false);

			iAPMenuUIElements.offerPackExtraGemLabel [0].SetActive (false);
			iAPMenuUIElements.offerPackExtraGemLabel [1].SetActive (false);
		}
	}


	public override void OnExit ()
	{
		enabled = false;
		// Stops the countdown so it does not keep writing to the hidden screen after the store
		// closes.
		if (offerTimer != null) {
			StopCoroutine (offerTimer);
			offerTimer = null;
		}

		iapScreen.SetActive (false);
		// Resets the screen's animated properties so the next open plays its animation from the
		// start.
		iapScreen.GetComponent<Animator> ().Rebind ();
		if (backID == StateID.InGameState)
		{
			Time.timeScale = 1f;
			// Effects are unmuted only if the player's effects setting is on, so a muted player
			// stays muted.
			if(Global.isSfxOn){
				SoundManager.instance.MuteAllSFXFromList (false);
			}
		}
	}


	void Update ()
	{
		// Unity reports the Android back button as Escape, so both go through OnBack.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnBack ();
		}
		if(!Global.isGoogleplayLoggedinOnceFreenCoin){
			CheckGooglePlay ();
		}

  
		// When timeScale is 0, tick advances once per real second from unscaleTime. For example,
		// unscaleTime 10.0 and unscaledTime 11.02 give tick + 1 and unscaleTime 11.02. The paused
		// branch of StartOfferTimer compares tick with preTick.
		if (Time.timeScale == 0 && unscaleTime + 1 <= Time.unscaledTime) {
			unscaleTime = Time.unscaledTime;
			tick += 1;
		}


	}

	void SetFreePackValues ()
	{
		for (int i = 0; i < freePacks.Length; i++) {
			freePacks [i].freePackCoinRewardText.text = freePackCoinValues [i].ToString ();
			freePacks [i].freePackGemRewardText.text = freePackGemValues [i].ToString ();
			freePacks [i].inactiveFreePackCoinRewardText.text = freePackCoinValues [i].ToString ();
			freePacks [i].inactiveFreePackGemRewardText.text = freePackGemValues [i].ToString ();
		}
	}

	/// <summary>
	/// A finished task shows its tick, makes its button non-interactable and shows its inactive
	/// overlay. An unfinished task reverses all three.
	/// </summary>
	public void CheckFreePacksAvailibility ()
	{
		freePacks [0].freePackTaskTick.SetActive (FacebookManager.launchedOnce);
		freePacks [0].freePackButton.GetComponent<Button> ().interactable = (!FacebookManager.launchedOnce);
		if (!FacebookManager.launchedOnce) {
			freePacks [0].inactiveButton.SetActive (false);
		} else {
			freePacks [0].inactiveButton.SetActive (true);
		}

		freePacks [3].freePackTaskTick.SetActive (isFBPageLiked);
		freePacks [3].freePackButton.GetComponent<Button> ().interactable = (!isFBPageLiked);
		if (!isFBPageLiked) {
			freePacks [3].inactiveButton.SetActive (false);
		} else {
			freePacks [3].inactiveButton.SetActive (true);
		}

		freePacks [4].freePackTaskTick.SetActive (isTwitterFollowed);
		freePacks [4].freePackButton.GetComponent<Button> ().interactable = (!isTwitterFollowed);
		freePacks [4].inactiveButton.SetActive (true);
		if (!isTwitterFollowed) {
			freePacks [4].inactiveButton.SetActive (false);
		} else {
			freePacks [4].inactiveButton.SetActive (true);
		}
	}

	public void OnClickStoreState () 
	{
        // Time is frozen as soon as the store is requested from gameplay. OnEnter does the same
        // when backID is InGameState.
        if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
        {
            Time.timeScale = 0f;
        }
        if (MenuSystem.isBackDisabled) {
			return;
		}
		// During onboarding, the store opens only from the pause menu.
		if (!OnBoarding.instance.onBoardingPlaying || MenuSystem.instance.CurrentStateID == StateID.PauseMenuState) {
		    if (MenuSystem.CheckInternetConnection () && FacebookFriendDisplaySorter.instance != null && FacebookFriendDisplaySorter.instance.isSort) {
				if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
					FacebookFriendDisplaySorter.instance.ReSet (FacebookFriendDisplaySorter.instance.currentIndex);
				}
			}
			// isHudTapped is set only when this call actually changes state, not when the store is
			// already showing.
			if (MenuSystem.instance.CurrentStateID != StateID.StoreMenuState) {
				MenuSystem.instance.changeState (StateID.StoreMenuState, true);
				isHudTapped = true;
			}
			if (MenuSystem.instance.GetComponent<SettingScript> ().enabled) {
				MenuSystem.instance.GetComponent<SettingScript> ().OnClickSettingEvents (3);
			}

			// Stale popups are closed and their texts emptied so they do not show over the store.
			if (MainMenuState.instance.notificationPopUp.activeSelf) {
				MainMenuState.instance.notificationPopUp.SetActive (false);
				MainMenuState.instance.notificationText.text = string.Empty;
				MainMenuState.instance.notificationTitleText.text = string.Empty;
			}

			if (MainMenuState.instance.textPopUp.activeInHierarchy) {
				MainMenuState.instance.textPopUp.SetActive (false);
				MainMenuState.instance.popupText.text = string.Empty;
			}

			if (MenuSystem.CheckInternetConnection () && !FacebookManager.friendJoined) {
				FacebookManager.instance.GetFriends ();
			}
		}

	}

	public void OnClickChooseInApp (int buttonIndex) 
	{
		if (MenuSystem.isBackDisabled) {
			return;
		}

		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		// 0 opens the coin tab, 1 the gem tab and 2 the free tab. Each case shows one panel and
		// one enabled tab graphic and hides the others. Any other index changes nothing but still
		// sends the analytics event.
		switch (buttonIndex) {
		case 0:
			coinPackMenu.SetActive (true);
			gemPackMenu.SetActive (false);
			freePackMenu.SetActive (false);

			coinTabEnable.SetActive (true);
			coinTabDisable.SetActive (false);
			gemTabEnable.SetActive (false);
			gemTabDisable.SetActive (true);
			freeTabEnable.SetActive (false);
			freeTabDisable.SetActive (true);
			Global.newScreenTab = "GCTab";
			// Composes the source as invokedFromState, underscore, the previous source, then a tab
			// suffix. For example, "A" and "B" give "A_BExtraGC".
			Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + "ExtraGC";
			break;
		case 1:
			coinPackMenu.SetActive (false);
			gemPackMenu.SetActive (true);
			freePackMenu.SetActive (false);

			coinTabEnable.SetActive (false);
			coinTabDisable.SetActive (true);
			gemTabEnable.SetActive (true);
			gemTabDisable.SetActive (false);
			freeTabEnable.SetActive (false);
			freeTabDisable.SetActive (true);
			Global.newScreenTab = "PCTab";
			Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + "ExtraPC";
				break;
			case 2:
			coinPackMenu.SetActive (false);
			gemPackMenu.SetActive (false);
			freePackMenu.SetActive (true);

			coinTabEnable.SetActive (false);
			coinTabDisable.SetActive (true);
			gemTabEnable.SetActive (false);
			gemTabDisable.SetActive (true);
			freeTabEnable.SetActive (true);
			freeTabDisable.SetActive (false);

			Global.newScreenTab = "FreeTab";
			Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + Global.newScreenTab;

			CheckFreePacksAvailibility ();
			break;
		}
		if (isHudTapped) 
		{
			isHudTapped = false;
		}
		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.store_screen_shown);
		// The composed source lasts only until the event above is sent. It is then emptied.
		Global.ctaSource = string.Empty;
	}

	public void FreeRewardSelector (int buttonIndex) 
	{

		// Tasks 0 and 3 lead to Facebook flows. Online, the background music is stopped. Offline,
		// the main music is played instead, because the flow will not leave the game.
		if (buttonIndex == 0 || buttonIndex == 3) {
			if (!MenuSystem.CheckInternetConnection ()) {
				SoundManager.instance.PlayBGSound (SoundState.BG_MUSIC_MAIN);
			} else {
				SoundManager.instance.StopBGSound ();
			}
		}
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		StartCoroutine (FreeEarning (buttonIndex));
	}

	IEnumerator FreeEarning (int buttonIndex)
	{
		// Waits until the tap sound has finished before starting any login, browser or popup
		// action.
		yield return new WaitUntil (() => !SoundManager.instance.sfxSource.isPlaying);

		// Marks the store as the source for the login and reward flows that follow.
		Global.invokedFromState = "StoreScreen";
		switch (buttonIndex) {
		case 0:
			Global.sourceType = "StoreFBLogin";
			FacebookManager.instance.CallFBLogin (0);

			break;
		case 1:
			
			SetInvitePopUp (true);

			break;
		case 2:
			CheckFreePacksAvailibility ();
			break;
		case 3:
			// The reward is granted only while logged in and only once, because the flag is set
			// here. If not logged in, the like button is disabled and login is requested with code
			// 2 instead.
			if (!isFBPageLiked) {
				if (MenuSystem.CheckInternetConnection ()) {
					if (Facebook.Unity.FB.IsLoggedIn) {
						Global.totalCoinsEarnedThroughoutTheGame += freePackCoinValues [3];
						Global.totalGemsEarnedThroughoutTheGame += freePackGemValues [3];
						GameManager.TC += freePackCoinValues [3];
						GameManager.TG += freePackGemValues [3];
						// Only the first free reward from the store notifies the mission system.
						// Every later grant skips this step.
						if (!Global.isEarnedFromStoreFreeSection) {
							Global.isEarnedFromStoreFreeSection = true;
							MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore ();
						}
						isFBPageLiked = true;
						loginIfNot = true;
						Application.OpenURL ("https://www.facebook.com/examplestudiopage/");
					} else {
						likeButton.enabled = false;
						FacebookManager.instance.CallFBLogin (2);
						loginIfNot = false;
					}
				} else {
					MainMenuState.instance.ShowNoInternetPopup ();
				}
			}
			break;
		case 4:
			// The follow reward is granted when the page is opened, not when a follow is
			// confirmed, and the flag keeps it to once.
			if (isTwitterFollowed) {
				break;
			}
			if (MenuSystem.CheckInternetConnection ()) {
				Global.totalCoinsEarnedThroughoutTheGame += freePackCoinValues [4];
				Global.totalGemsEarnedThroughoutTheGame += freePackGemValues [4];
				GameManager.TC += freePackCoinValues [4];
				GameManager.TG += freePackGemValues [4];
				isTwitterFollowed = true;
				Application.OpenURL ("https://twitter.com/examplestudiopage");

				if (!Global.isEarnedFromStoreFreeSection) {
					Global.isEarnedFromStoreFreeSection = true;
					MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore ();
				}
			} else {
				MainMenuState.instance.ShowNoInternetPopup ();
			}
			break;
		case 5:
			// Nothing happens here once signed in. CheckGooglePlay, polled from Update, applies
			// the slot state.
			if (!Social.localUser.authenticated) {
				if (!MenuSystem.CheckInternetConnection ()) {
					MainMenuState.instance.ShowNoInternetPopup ();
				} else {
					GooglePlayServices.instance.LogIn ();
				}
			}
			break;
		}



	}

	/// <summary>
	/// Mirrors the current sign-in into slot 5. Once signed in, the global flag is set, which ends
	/// polling from Update.
	/// </summary>
	void CheckGooglePlay ()
	{
		if (!Social.localUser.authenticated) {
			freePacks [5].freePackButton.GetComponent<Button> ().interactable = true;
			freePacks [5].inactiveButton.SetActive (false);
			freePacks [5].freePackTaskTick.SetActive (false);
			InitPlugins.instance.CheckGoogleplayLoggIn ();
		}else{
			freePacks [5].freePackButton.GetComponent<Button> ().interactable = false;
			freePacks [5].inactiveButton.SetActive (true);
			freePacks [5].freePackTaskTick.SetActive (true);
			Global.isGoogleplayLoggedinOnceFreenCoin = true;
			InitPlugins.instance.CheckGoogleplayLoggIn ();
		}
	}

	public void OnStoreClose () 
	{
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		// Both branches leave the same way. Closing always returns to backID with false, unlike
		// OnBack.
		if (backID == StateID.UpgradeMenuState)
		{
			MenuSystem.instance.changeState (backID, false);
		}
		else
		{
			MenuSystem.instance.changeState (backID, false);
		}
		// Resets the offer and pitch fields to the literal text "null", not to a null reference.
		Global.offerID = "null";
		Global.pitchResult = "null";

	}

	/// <summary>
	/// Each back press closes only the topmost overlay, checked in the order notification, text
	/// popup, level-up and invite. The store itself closes only when none of them is open.
	/// </summary>
	public override void OnBack ()
	{

		if (MainMenuState.instance.notificationPopUp.activeSelf) {
			MainMenuState.instance.DisableNotificationPopUp ();
			return;
		}

		if (MainMenuState.instance.textPopUp.activeSelf) {
			MainMenuState.instance.DisableTextPopUp ();
			return;
		}

		if (MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
		{
			MainMenuState.instance.DisableLevelUpScreen ();
			return;
		}

		if (invitePopUp.activeSelf) {
			SetInvitePopUp (false);
			return;
		}

		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		Global.dismissType = "device_back";
		// Only a return to the upgrade menu passes true to changeState.
		if (backID == StateID.UpgradeMenuState) {
			MenuSystem.instance.changeState (backID, true);
		} else {
			MenuSystem.instance.changeState (backID, false);
		}

	}

	public void CheckTwitterFollowed()
	{
		// Shows the follow-reward popup after the flag is set, outside the main menu, and not
		// while a level-up is pending. If a daily-reward popup exists, it must also be hidden.
		// With values 100 and 5, the message reads "…youEarned 100 coins, 5 gems" in localized
		// words.
		if (isTwitterFollowed && !twitterFollowedPopShown && MenuSystem.instance.CurrentStateID != StateID.MainMenuState)
		{
			if (DailyRewardSystem.instance.dailyRewardPopUp != null)
			{
				if (!DailyRewardSystem.instance.dailyRewardPopUp.activeSelf && !Global.isPlayerLevelUp)
				{
					SoundManager.instance.PlaySFX (SoundState.SFX_REWARDED);

					MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), Localization.Get ("tyForFollowingUs")
					+ "\n" + Localization.Get ("youEarned")
					+ " " +	freePackCoinValues [4]
					+ " " + Localization.Get ("coins")
					+ ", " + freePackGemValues [4]
					+ " " + Localization.Get ("gems"));
				
					CheckFreePacksAvailibility ();
				}
			}
			else if(!Global.isPlayerLevelUp)
			{
				SoundManager.instance.PlaySFX (SoundState.SFX_REWARDED);

				MainMenuState.instance.DisplayNotificationPopUp (true, Localization.Get ("hurray"), Localization.Get ("tyForFollowingUs")
				+ "\n" + Localization.Get ("youEarned")
				+ " " + freePackCoinValues [4]
				+ " " + Localization.Get ("coins")
				+ ", " + freePackGemValues [4]
				+ " " + Localization.Get ("gems"));
			
				CheckFreePacksAvailibility ();
			}

			// The popup is marked as shown whenever the outer condition holds.
			twitterFollowedPopShown = true;
		}
	}

	#region invite friends
	/// <summary>
	/// In the career state, that state's own invite popup is hidden first so the two never show
	/// together. The tap sound plays only when hiding.
	/// </summary>
	public void SetInvitePopUp (bool isShow)
	{
		if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
		{
			GetComponent<CareerState> ().invitePopUp.SetActive (false);
		}
		invitePopUp.SetActive (isShow);
		if(!isShow){
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		}
	}
	#endregion 
	public void OnClickInvite()
	{
		
		// Uses the same career-popup and music handling as the Facebook tasks, then sends the app
		// invite.
		if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
		{
			GetComponent<CareerState> ().invitePopUp.SetActive (false);
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		if (!MenuSystem.CheckInternetConnection ()) {
			SoundManager.instance.PlayBGSound (SoundState.BG_MUSIC_MAIN);
		} else {
			SoundManager.instance.StopBGSound ();
		}
		FacebookManager.instance.SendAppInvite (true);
	}
	#region Timer For Offer Screen
	/// <summary>
	/// isTimerRunning gates the countdown loop. offerTimer holds the running coroutine so OnExit
	/// can stop it. preTick and tick track the real seconds counted in Update while time is frozen.
	/// </summary>
	public bool isTimerRunning;
	Coroutine offerTimer;
	int preTick = -1;
	int tick;
	float unscaleTime;
	public IEnumerator StartOfferTimer ()
	{
		// The branch is chosen once, at start. While time runs, WaitForSeconds paces the loop.
		// While timeScale is 0, scaled waits would never finish, so the other branch waits for the
		// end of each frame.
		if (Time.timeScale != 0) {
			while (isTimerRunning) {
				if (!string.IsNullOrEmpty (Global.OfferTriggerTime)) {
		        
					isTimerRunning = true;
			
					DateTime startTime = Convert.ToDateTime (Global.OfferTriggerTime);

					TimeSpan sinceTime;
					// The device clock is used while the starter-pack timer has not ended. After
					// it ends, server time is used when online, with the device clock as a
					// fallback offline.
					if (!PitchSystem.IsStarterPackTimerEnded)
					{
						sinceTime = System.DateTime.Now - startTime;
					}
					else
					{
						if (MenuSystem.CheckInternetConnection ())
						{
							sinceTime = SessionHandler.instance.currentTimeFromServer - startTime;
						}
						else
						{
							sinceTime = System.DateTime.Now - startTime;
						}
					}

					TimeSpan twoDays = TimeSpan.FromHours (96);

					// Remaining time is 96 hours minus the time since the trigger. For example,
					// 30h15m elapsed leaves 65h45m, shown as "2d:17h:45m".
					TimeSpan timeLeft = twoDays - sinceTime;

					int daysLeft = timeLeft.Days;
					int hoursLeft = timeLeft.Hours;
					int minutesLeft = timeLeft.Minutes;
					int secondsLeft = timeLeft.Seconds;

					string timeLeftHours = (daysLeft) + "d:" + (hoursLeft) + "h:" + (minutesLeft) + "m";

					iAPMenuUIElements.iapCoinTabTimerText.text = timeLeftHours;
					iAPMenuUIElements.iapGemTabTimerText.text = timeLeftHours;

					// Once elapsed reaches 96 hours, every part is zero or negative, and the offer
					// banners on both tabs are hidden.
					if (daysLeft <= 0.0 && hoursLeft <= 0.0 && minutesLeft <= 0.0 && secondsLeft <= 0.0)
					{
						iAPMenuUIElements.coinTabOfferEnds.SetActive (false);
						iAPMenuUIElements.gemTabOfferEnds.SetActive (false);
					}
				}
				yield return new WaitForSeconds (1f);
			}
		} else {
			unscaleTime = Time.unscaledTime;
			// The loop runs only if Update has counted at least one real second since the last
			// pass.
			bool run = isTimerRunning && tick > preTick;
			while (run) {
				preTick = tick;
				if (!string.IsNullOrEmpty (Global.OfferTriggerTime)) {
					isTimerRunning = true;

					DateTime startTime = Convert.ToDateTime (Global.OfferTriggerTime);

					TimeSpan sinceTime;
					if (!PitchSystem.IsStarterPackTimerEnded) {
						sinceTime = System.DateTime.Now - startTime;
					} else {
						if (MenuSystem.CheckInternetConnection ()) {
							sinceTime = SessionHandler.instance.currentTimeFromServer - startTime;
						} else {
							sinceTime = System.DateTime.Now - startTime;
						}
					}

					TimeSpan twoDays = TimeSpan.FromHours (96);

					TimeSpan timeLeft = twoDays - sinceTime;

					int daysLeft = timeLeft.Days;
					int hoursLeft = timeLeft.Hours;
					int minutesLeft = timeLeft.Minutes;
					int secondsLeft = timeLeft.Seconds;

					string timeLeftHours = (daysLeft) + "d:" + (hoursLeft) + "h:" + (minutesLeft) + "m";

					iAPMenuUIElements.iapCoinTabTimerText.text = timeLeftHours;
					iAPMenuUIElements.iapGemTabTimerText.text = timeLeftHours;

					if (daysLeft <= 0.0 && hoursLeft <= 0.0 && minutesLeft <= 0.0 && secondsLeft <= 0.0) {
						iAPMenuUIElements.coinTabOfferEnds.SetActive (false);
						iAPMenuUIElements.gemTabOfferEnds.SetActive (false);
					}
				}
				yield return new WaitForEndOfFrame ();
			}
		}
	}

	#endregion
}
