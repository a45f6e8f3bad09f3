/*
 * Runs the main menu screen and the popups, level-up screens and coin and gold HUD that other menu
 * states reach through the static instance set in Awake. OnEnter and OnExit override the MenuState
 * hooks: entering shows the menu, starts a tip rotation and closes the cloud transition. Start
 * queues loading of downloaded city bundles and then hides the loading background.
 * ShowPlayerLevelUp chooses between the plain level-up screen and the city-unlock screen, and
 * DisableLevelUpScreen closes either one, restores the level result screen and may start the next
 * onboarding step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

//THIS CLASS CONTAINS MAIN MENU UI FUNCTION
public class MainMenuState : MenuState {

	public EnableCityBanner enableCityBanner;
	/// <summary>
	/// Assigned in Awake, so it stays null until this component has awoken; the last instance to
	/// wake replaces any earlier one.
	/// </summary>
	public static MainMenuState instance=null;

	public OpenIABEventManager iapManager;

	//SCREEN OBJECTS
	public GameObject mainMenuScreen;
	public GameObject playerLevelUpScreen;
	public GameObject newCityUnlockLevelUpScreen;
	public GameObject textPopUp;
	public GameObject notificationPopUp;
	public GameObject dailyRewardPopup;
	public GameObject textPopUpButton;

	//Text PopUp Ok button referencing for adjust buttons position.
	public GameObject[] textPopUpOkButtons;

	// text for rewards
	public UiLocalize nextRewardText;

	//HUD PLAYERXP BAR STUFF
	public Image menuHudPlayerXpProgressBar;
	public Text menuHudPlayerXpLevel;
	public Text menuHudPlayerXpCurrentProgress;

	//ON BOARDING PLAYERXP BAR STUFF
	public Image onBoardingPlayerXpProgressBar;
	public Text onBoardingPlayerXpLevel;
	public Text onBoardingPlayerXpCurrentProgress;

	//HUD OBJECT STUFF
	public Text menuHudTotalCoins;
	public Text menuHudTotalGolds;

	//Wallet BOX STUFF
	public Text refillPopupTotalGolds;

	public Text popupText;

	public Text notificationTitleText;
	public Text notificationText;
	public Text nextLevelRewardCoinAmount;
	public Text nextLevelRewardGemAmount;

	//play time's tip text
	public Text tiptxt;
	public CloudLoadingTextScript.LoadingText loadingTextData;

	//inGame HUD PLAYERXP BAR STUFF
	public Image inGameHudPlayerXpProgressBar;
	public Text inGameHudPlayerXpLevel;
	public Text inGameHudPlayerXpCurrentProgress;

	//levelUp screen's reward Stuff
	public Text levelUpCoinRewardText;
	public Text levelUpGoldRewardText;

	//new city unlock level-up screen text
	public Text playerLevelText;
	public Text levelUpCoinRewardTextCityUnlock;
	public Text levelUpGoldRewardTextCityUnlock;
	public Text playerLevelTextCityUnlock;


	public Text unlockScreenTopText;
	public Text unlockScreenDownText;
	public Text unlockScreenGoldText;
	public Text unlockScreenGemText;
	public Sprite[] unlockScreenSprite;
	public Image unlockScreenImage;
	public GameObject unlockScreenImage2;
	public Sprite unlockCasinoImage;

	[HideInInspector]
	public Text cruiseRoyalTextText;
	public GameObject cruiseRoyalObject;

	bool doFill = false;

	/// <summary>
	/// Tip indices already shown in the current cycle; GetRandomNo adds to it and empties it once
	/// every tip has been used.
	/// </summary>
	List<int> textID = new List<int>();



	// Use this for initialization
	void Awake()
	{
		// cruiseRoyalObject must be assigned and must carry a Text component, because Awake reads
		// it before anything else runs.
		cruiseRoyalTextText = cruiseRoyalObject.GetComponent<Text>();
	    instance = this;

		this.enabled = true;
		stateID = StateID.MainMenuState;
		// NullStateID as the back target means this state has no previous state to return to.
		backID=StateID.NullStateID;

	}

	/// <summary>
	/// Shows a tip at once, then a new one every three seconds, looping until the coroutine is
	/// stopped or the object is disabled.
	/// </summary>
	IEnumerator RandomTiptxt ()
	{
		SettingTiptxt();
		while(true)
		{
			yield return  new WaitForSeconds(3);
			SettingTiptxt();
		}
	}
		
	private void SettingTiptxt() 
	{
		// Only the length of Tips is used; the text comes from Localization with 1-based keys, so
		// with 5 tips, index 0 to 4 maps to tip1 to tip5.
		int i = GetRandomNo(0, loadingTextData.Tips.Length);
		string txt = Localization.Get("tip"+ (i + 1));
		tiptxt.text = txt;

	}

	/// <summary>
	/// Random.Range with ints excludes max. On a repeat it recurses with 0 and Tips.Length, not
	/// with the given bounds. Example with 3 tips and {0,2} seen: drawing 2 repeats, the count of 2
	/// is not 3, so it redraws, and 1 is added and returned. With all 3 seen, the next repeat
	/// clears the list, so the last tip can come up again right away.
	/// </summary>
	private int GetRandomNo(int min, int max)
	{
		int value = UnityEngine.Random.Range(min, max);
		if (!textID.Contains(value))
		{
			textID.Add(value);
		}
		else
		{
			if (textID.Count == loadingTextData.Tips.Length)
			{
				textID.Clear();
			}
			value = GetRandomNo(0, loadingTextData.Tips.Length);
		}

		return value;
	}


	public override void OnEnter() 
	{

		this.enabled = true;
		StartCoroutine (RandomTiptxt ());
		// isReset hides the menu for one entry only and is cleared here, so the next OnEnter shows
		// it again.
		if (!SettingScript.isReset)
		{
			mainMenuScreen.SetActive(true);
		} 
		else 
		{
			mainMenuScreen.SetActive(false);
			SettingScript.isReset = false;
		}

		//start game session time
		Global.gameStartTime=Time.time;

		// Fires the close animation trigger, then deactivates the cloud object in the same frame.
		MenuSystem.instance.cloudAnimator.SetTrigger("CloudClose");
		MenuSystem.instance.cloudObject.SetActive (false);
	}

	public override void OnExit() 
	{
				
		this.enabled = false;

		// OnExit skips hiding when the reference is missing or destroyed, while OnEnter assumes it
		// is set.
		if(mainMenuScreen!=null)
		{
			mainMenuScreen.SetActive(false);	
		}


	}

	/// <summary>
	/// Differs from ShowNoInternetPopup only in the localized body key it shows.
	/// </summary>
	public void ShowNoInternetPopupGplay()
    {
		DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("checkInternetConnection1"));
	}

	public void ShowServerIssuePopUp()
	{
		DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("serverConnectionFailed"));
	}


    void Start()
    {
		// Bundle loading starts only outside gameplay and only while the active scene is named
		// "MainMenu".
		if(!Global.isGamePlayState)
        {
		if ( SceneManager.GetActiveScene().name == "MainMenu")
			StartCoroutine(FillObject(0.2f, ServerDataHandler.progressCounter, 1f));
		}

    }

    /// <summary>
    /// Checks city indices 2 to 5 only. A city that is downloaded but whose bundle is still null
    /// adds one to downloadCounter and starts loading; for example, citiesDownloaded[3] true with
    /// myBundle[3] null adds one and loads bundle 3.
    /// </summary>
    IEnumerator FillObject (float time, float start, float target)
	{
		if (Global.citiesDownloaded[2] && Game.myBundle[2] == null)
		{
			Game.downloadCounter++;
			Game.instance.StartLoadingBundle(2);
		}
		if (Global.citiesDownloaded[3] && Game.myBundle[3] == null)
		{
			Game.downloadCounter++;
			Game.instance.StartLoadingBundle(3);
		}
		if (Global.citiesDownloaded[4] && Game.myBundle[4] == null)
		{
			Game.downloadCounter++;
			Game.instance.StartLoadingBundle(4);
		}
		if (Global.citiesDownloaded[5] && Game.myBundle[5] == null)
		{
			Game.downloadCounter++;
			Game.instance.StartLoadingBundle(5);

		}

		// The loading background is hidden only after this delay, once the bundle loads have been
		// started.
		yield return  new WaitForSeconds (time);


		StartCoroutine(Game.instance.DisableLoadingBG());


	}

	/// <summary>
	/// XP and the HUD are refreshed before the wait. The target state then follows a fixed
	/// priority: interior upgrade, then exterior upgrade, then level selection. With all three
	/// flags false it goes to city selection.
	/// </summary>
	public IEnumerator OnClickPlayButton(float time)
    {
		PlayerExperience.CalculatePlayerExperience();
		PlayerExperience.SetHUDValue();
		//wait
		yield return new WaitForSeconds(time);

		doFill = false;

		
		if(!Global.loadInteriorUpgradeScreen && !Global.loadExteriorUpgradeScreen && !Global.loadLevelSelectionScreen )
        {
			MenuSystem.instance.changeState(StateID.CitySelectionState);
        }
        else
        {
			if (Global.loadInteriorUpgradeScreen)
			{
				MenuSystem.instance.changeState(StateID.UpgradeMenuState);
			}
			else if (Global.loadExteriorUpgradeScreen)
			{
				MenuSystem.instance.changeState(StateID.ExteriorUpgradeState);
			}
			else if (Global.loadLevelSelectionScreen)
			{
				MenuSystem.instance.changeState(StateID.LevelSelectionState);
			}

		}
		
	}

	/// <summary>
	/// The loop shows the plain level-up screen for each unlock level that does not match and
	/// switches to the city-unlock screen on the first match. With unlock levels {5,10,15}: PL 10
	/// shows the plain screen at i=0, then the unlock screen at i=1; PL 7 keeps the plain screen.
	/// The casino condition does not depend on i, so it matches at i=0 and sets no banner. An empty
	/// array shows neither screen.
	/// </summary>
	public IEnumerator ShowPlayerLevelUp()
    {
		bool shouldStop = false;

        // In city selection, an open daily reward popup holds back the level-up screen.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
            shouldStop = DailyRewardSystem.instance.dailyRewardPopUp.activeSelf;
        if (!shouldStop && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.purchaseExteriorItem && !playerLevelUpScreen.activeSelf && !newCityUnlockLevelUpScreen.activeSelf)
        {
		// close other popups
			DisplayTextPopUp(false, "", false, 0);
			DisplayNotificationPopUp(false, "", "");

			if(MenuSystem.instance.GetComponent<LevelResultState>())
            {
				// The overlay hidden here is turned back on in DisableLevelUpScreen.
				MenuSystem.instance.GetComponent<LevelResultState>().bgOverlay.SetActive(false);
			}

			for (int i = 0; i < Global.unlockCityExperienceLevel.Length; i++)
			{
				if (PlayerExperience.PL == Global.unlockCityExperienceLevel[i] ||
					(!Global.isCruiseRoyaleOnBoardingDone && PlayerExperience.PL == Global.unlockCasinoExperienceLevel && Global.isCasinoEnabled))
				{
					newCityUnlockLevelUpScreen.SetActive(true);
					playerLevelUpScreen.SetActive(false);
					if (PlayerExperience.PL != Global.unlockCasinoExperienceLevel)
					{
						EnableCityBanner.index = i;
						enableCityBanner.OnEnableCustom();
					}
					break;
				}
				playerLevelUpScreen.SetActive(true);
			}

			SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
			//onBoarding
			if (!Global.isLevelUpOnBoardingDone)
			{
				// On the first level-up the onboarding XP bar copies the HUD values before
				// levelUpMsg1 appears 1.5 seconds later.
				onBoardingPlayerXpCurrentProgress.text = menuHudPlayerXpCurrentProgress.text;
				onBoardingPlayerXpLevel.text = menuHudPlayerXpLevel.text;
				onBoardingPlayerXpProgressBar.fillAmount = menuHudPlayerXpProgressBar.fillAmount;
				OnBoarding.instance.onBoardingPlaying = true;
				StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.levelUpMsg1, 1.5f));
			}
			Global.SavePlayerLevelUpDay();
			UpdateTreasury();

			SoundManager.instance.PlaySFX(SoundState.SFX_LEVEL_UP);
		}
		// Everything above runs at once when the coroutine starts; this zero-second yield only
		// makes the method an iterator.
		yield return new WaitForSeconds(0);
	}

	public void OnTapOnBoarding()
    {
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		Global.isTapped = true;

		// A tap opens the level-up screen only during the instantExteriorItemDelivery step while a
		// level-up is pending.
		if(OnBoarding.instance.currentBoardingID==InGameBoardingIDs.instantExteriorItemDelivery && Global.isPlayerLevelUp)
        {
			StartCoroutine(ShowPlayerLevelUp());
		}
	}


	public void DisableLevelUpButton()
    {
		// Until the level-up onboarding is done, the tap plays the disabled sound and leaves the
		// screen open.
		if (Global.isLevelUpOnBoardingDone)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			DisableLevelUpScreen();
		}
		else
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
	}

	public void DisableLevelUpScreen()
	{
		// Acts only when no onboarding is playing, or when the current step is levelUpMsg2.
		if (!OnBoarding.instance.onBoardingPlaying ||
		 (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID==InGameBoardingIDs.levelUpMsg2))
		{
			if (playerLevelUpScreen.activeSelf)
			{
				Global.isPlayerLevelUp = false;

				playerLevelUpScreen.SetActive(false);

				if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
				{
					MenuSystem.instance.GetComponent<LevelResultState>().bgOverlay.SetActive(true);
				}

				// The flag makes this analytics event fire only once.
				if (!Global.IsFTUENonLinear_FTUELevelUp)
				{
					Global.IsFTUENonLinear_FTUELevelUp = true;
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_nonLinear_levelUp);
				}

				// In city 0 at most one onboarding step starts, in this order: achievement,
				// mission, upgrade. The upgrade step needs coins at least equal to
				// upgradeCostCoins[1] of the appliance at index 2.
				if (Global.cityID == 0)
				{
					if (!Global.isAchievementOnBoardingDone && 
					CustomAchievementsManager.customAchievements[0].isUnlocked)
					{
						OnBoarding.instance.onBoardingPlaying = true;
						OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.achievementTapOnMissionBtn);
					}
					else if (!Global.isMissionOnBoardingDone && Global.showOnBoardingForMissions && 
							Global.isLetsStartCookingOnBoardingDone)
					{
						OnBoarding.instance.onBoardingPlaying = true;
						OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg1);
					}
					else if (!Global.isUpgradeScreenOnBoardingDone && 
							MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && 
							Global.latestLevelUnlocked[Global.cityID] > 1 &&
                            GameManager.TC >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeCostCoins[1])
					{
						OnBoarding.instance.onBoardingPlaying = true;
						OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapHereForUpgrade);
					}
				}

				if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState &&
				   !MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.activeSelf)
				{
					MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.SetActive(true);
				}

				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.levelUpMsg2);


				if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
				{
					FacebookManager.instance.CheckFacebookLikedPopup();
				}
			}

			//on player level-up close city unlocked and big city unlocked popup
			if (newCityUnlockLevelUpScreen.activeSelf)
			{
				Global.isPlayerLevelUp = false;
				newCityUnlockLevelUpScreen.SetActive(false);
				enableCityBanner.OnDisableCustom();

				if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
				{
					MenuSystem.instance.GetComponent<LevelResultState>().bgOverlay.SetActive(true);
				}


				if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState &&
				!MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.activeSelf)
				{
					MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.SetActive(true);
				}
			}
		}
	}

	public void ShowNoInternetPopup()
    {
		DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("checkInternetConnection2"));
	}

	/// <summary>
	/// Hides every OK button, then shows only the one at okButtonIndex when placeButton is true, so
	/// that index must be in range. The text changes only when showing, and ctaSource is cleared on
	/// every call, including hides.
	/// </summary>
	public void DisplayTextPopUp(bool show,string textToDisplay,bool placeButton,int okButtonIndex)
    {
		if (show)
		{
			popupText.text = textToDisplay;
		}

		for(int i = 0; i < textPopUpOkButtons.Length; i++)
        {
			textPopUpOkButtons[i].SetActive(false);
        }

		textPopUpOkButtons[okButtonIndex].SetActive(placeButton);
		textPopUp.SetActive(show);

		Global.ctaSource = "";
	}

	public void DisableTextPopUp()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		DisplayTextPopUp(false, "", false, 0);

		// Closing the popup after an offer timer ends in city selection goes on to the
		// all-levels-complete popup and the offer pack check.
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState &&
		 PitchSystem.isOfferTimerEnded)
		{
			//this is for timerEnd popup call
			CitySelectionState.instance.ShowAllLevelsCompletePopUp();

			PitchSystem.instance.CheckOfferPackTriggerCondition();
		}

		if(MenuSystem.instance.CurrentStateID != StateID.CitySelectionState)
        {
			// Outside city selection the store OK buttons on both upgrade states are hidden, so
			// both states must exist.
			ExteriorUpgradeState.instance.storeOkButton.SetActive(false);
			MenuSystem.instance.GetComponent<UpgradeMenuState>().storeOkButton.SetActive(false);
		}

		if(MenuSystem.instance.CurrentStateID==StateID.InGameState)
        {
			// In game, closing the popup resumes time and unmutes the SFX list when SFX are on.
			Time.timeScale = 1;
			if (Global.isSfxOn)
			{
				SoundManager.instance.MuteAllSFXFromList(false);
			}
		}

	}

	public void DisplayNotificationPopUp(bool show,string notifyTitle,string notifyText)
    {
		// Hiding leaves the previous title and text in place.
		if (show)
		{
			notificationTitleText.text = notifyTitle;
			notificationText.text = notifyText;
		}

		notificationPopUp.SetActive(show);
	}

	public void DisableNotificationPopUp()
	{
		if(CitySelectionState.instance.loadingScreen!=null)
        {
			Debug.Log("notification calling5");

			// Closing the notification also closes an open city selection loading screen and sets
			// clickNoInternet.
			if (CitySelectionState.instance.loadingScreen.activeSelf)
            {
				CitySelectionState.instance.loadingScreen.SetActive(false);
				GooglePlayServices.clickNoInternet = true;

			}

		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		DisplayNotificationPopUp(false, "", "");
		UpdateTreasury();
	}


	/// <summary>
	/// While true, UpdateTreasury changes nothing; being static, it applies to every instance.
	/// </summary>
	public static bool dontUpdateHUD;

	//update the global values which is shown on the hud
	public void UpdateTreasury()
	{
		if(!dontUpdateHUD)
        {
			menuHudTotalCoins.text = GameManager.TC.ToString();
			menuHudTotalGolds.text = GameManager.TG.ToString();

			// The refill popup's gold label is refreshed only during gameplay.
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				refillPopupTotalGolds.text = GameManager.TG.ToString();
			}
		}
	}
}
