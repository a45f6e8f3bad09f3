/*
 * Runs the end-of-level results screen as a MenuState. OnEnter counts stars, or the gold ticket in
 * challenge mode, from GameManager's gold objects. It then fills the labels and star visuals,
 * records best stars and unlocks, updates mission and achievement counters, saves, and sends
 * analytics. On the first entry it starts the DisplayStars coroutine, which reveals stars one by
 * one before showing the buttons. Retry, ExitInGame and the city-selection handlers each reset the
 * current city's kitchen manager and per-level counters before leaving. Challenge mode applies
 * wherever both the enabled and unlocked challenge flags for Global.cityID are set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Facebook.Unity;

/// <summary>
/// Awake registers this state and keeps it disabled, so Update (Escape handling and the game-over
/// sound) runs only between OnEnter and OnExit.
/// </summary>
public class LevelResultState : MenuState
{
	#region Variable
	public GameObject gameplay;
	public GameObject bgOverlay;
	public GameObject resultScreen;
	/// <summary>
	/// Indexed in step with GameManager.instance.goldStar and starParticles, so each needs at least
	/// as many entries as there are gold stars.
	/// </summary>
	public GameObject[] resultScreenStars;
	/// <summary>
	/// Shown in place of the stars in challenge mode, where a result counts as at most one star.
	/// </summary>
	public GameObject ChallengeResultTicketEnb;
	public ParticleSystem levelSuccessParticle;
	public ParticleSystem[] starParticles, fireWorkParticles;
	public ParticleSystem TicketParticles;
	public Text totalBalanceLabel;
	public Text scoreLabel;
	public Text levelStatus;
	public Text tipsEarned;
	public Text customersServed;
	public Image levelRibben;
	public Sprite levelRibbenRed;
	public Button missionButton;
	/// <summary>
	/// Static guard that lets Update play the game-over sound only once per result; every exit path
	/// clears it so the next result can play it again.
	/// </summary>
	public static bool isSoundPlayed;
	/// <summary>
	/// False until the first OnEnter. Later entries skip the Animator and the star coroutine and
	/// switch the earned stars on directly.
	/// </summary>
	private bool isAnimatedOnce;

	//bonus
	public Text bonusAmountLabel;
	public Image bonusLockImage;
	public Text bonusStatusLabel;
	public Text bonusInfoPopupLabel;
	public GameObject bonusInfoPopup;
	public GameObject RateUspopup;

	[HideInInspector]
	public bool isLevelFailed = true;
	/// <summary>
	/// ExitInGame sends the player to the exterior upgrade screen on level numbers divisible by
	/// this value, e.g. levels 5, 10, 15, while interiors are not fully upgraded.
	/// </summary>
	int countForNavigationToExteriorUpgradeScreen = 5;
	/// <summary>
	/// Only its initializer sets it true here; once CitySelectionStateButton clears it, Update no
	/// longer plays the game-over sound for this component.
	/// </summary>
	bool playSound = true;
	/// <summary>
	/// Static; ExitInGame compares it with 3 and resets it to 0 when it shows the rating popup.
	/// </summary>
	static int count;
	/// <summary>
	/// Set by OnEnter and read afterwards by ExitInGame when it decides whether to show the rating
	/// popup.
	/// </summary>
	int starAchieved;
	#endregion

	#region Monobehaviour Callbacks
	void Awake()
	{
		// Keeps Update from polling Escape before the state is entered.
		enabled = false;
		stateID = StateID.LevelResultState;
	}
	#endregion
	/// <summary>
	/// Star slot images. They are visible in normal mode and hidden in challenge mode. On failure
	/// their sprites are swapped using redStarSilheoute by the same index, so the two arrays must
	/// line up.
	/// </summary>
	public GameObject[] startDisable;
	public GameObject challengeStartTicketDisable;
	public GameObject earning;
	public GameObject tips;
	public GameObject customersSvd;
	public GameObject Bonus;
	public GameObject totalEarnings;
	public GameObject levelCleared;
	public GameObject levelcldEmpty;
	public GameObject earnedEmpty;
	public GameObject totalBalanceEmpty;
	public Sprite[] redStarSilheoute;
	public Sprite redTicketSilheoute;
	#region MenuState Implementation
	public Button resultScreenNextButton;
	public GameObject buttonsParent;
	/// <summary>
	/// Lets the button panel's Animator play only on the first OnEnter; later entries show the
	/// panel already in place.
	/// </summary>
	bool isResultButtonAnimated;
	public GameObject menuHUD;
	public Image retryButton,homeButton;
	public Sprite greyButton;
	/// <summary>
	/// Evaluates the finished level. The order matters: stars are counted first, then progress
	/// counters and unlocks are updated, then everything is saved before achievements, missions and
	/// the cloud save read it.
	/// </summary>
	public override void OnEnter()
	{

		print(" ow_engagement_1\t" + Global.ow_engagement_1);
		print(" ow_engagement_2\t" + Global.ow_engagement_2);
		print(" ow_engagement_3\t" + Global.ow_engagement_3);
		
		

		// Computed here and again at the end, after the counters and saves below have changed.
		PlayerExperience.CalculatePlayerExperience();
		if (!Global.isAchievementOnBoardingDone) {
			// The Next button stays disabled until the achievement onboarding has been completed.
			resultScreenNextButton.enabled = false;
		}

		SoundManager.instance.StopBBQBG ();
		// Challenge layout: hides the star slots and bonus and shows the ticket slot. Widgets move
		// to their anchor objects' positions, and tips and customers are reparented under earning
		// so they move with it.
		if (Global.isChallengeEnabled [Global.cityID] && Global.isChallangeUnlocked [Global.cityID]) {
			for (int i = 0; i < startDisable.Length; i++) {
				startDisable [i].SetActive (false);
			}
			challengeStartTicketDisable.SetActive (true);
			Bonus.gameObject.SetActive (false);
			levelCleared.gameObject.transform.position = levelcldEmpty.transform.position;
			tips.gameObject.transform.parent = earning.gameObject.transform;
			customersSvd.gameObject.transform.parent = earning.gameObject.transform;
			earning.gameObject.transform.position = earnedEmpty.transform.position;
			totalEarnings.gameObject.transform.position = totalBalanceEmpty.transform.position;
		} else {
			for (int i = 0; i < startDisable.Length; i++) {
				startDisable [i].SetActive (true);
			}
		}
		// Enables Update for the duration of the state.
		enabled = true;

		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.playFor1HourStraight);

		// These city-specific mission checks run whether the level was won or lost.
		if (Global.cityID == 4)
		{
			MissionSystemManager.instance.CheckMissionForEmptyGrill(Mission5Ids.DontLeaveTheGrillForMoreThan5SecondsThroughoutALevel);
		}

		else if (Global.cityID == 7)
		{
			MissionSystemManager.instance.CheckMissionForEmptyEggPan(Mission8Ids.DontLeaveTheEggPanEmptyForMoreThan6SecondsThroughoutLevel);
		}


		// Re-entry path. With the Animator off, the screen appears in its final layout. Onboarding
		// prompts are offered only when no player level-up is pending.
		if (isAnimatedOnce) {
			
			resultScreen.GetComponent<Animator>().enabled = false;
			
			if (!Global.isPlayerLevelUp)
			{
				if (!Global.isAchievementOnBoardingDone && CustomAchievementsManager.customAchievements[0].isUnlocked)
				{
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.achievementTapOnMissionBtn);
				}
				else if (!Global.isMissionOnBoardingDone && Global.showOnBoardingForMissions && Global.isLetsStartCookingOnBoardingDone)
				{
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg1);
				}
			}
			missionButton.interactable = true;
		}
		else
		{
			
			resultScreen.GetComponent<Animator>().enabled = true;
		}
		SoundManager.instance.RemoveAllSFXFromList();
		SoundManager.instance.DecreaseBGVolume(0.5f);

		if (Global.cityID == 0)
		{
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.sauceBurnedMsg);
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dropSauceInDustbinMsg);
		}
		// Reset before counting, since the field keeps its value from the previous result.
		starAchieved = 0;
		bgOverlay.SetActive (true);
		resultScreen.SetActive (true);
		tipsEarned.text = Global.tipEarnedInCurrentLevel.ToString();
		customersServed.text = Global.noOfCustomersServedInCurrentLevel.ToString() + "/" + Global.totalNoOfCustomers.ToString();

		// All stars start hidden; on re-entry the loop below turns on only earned ones, while on
		// first entry DisplayStars reveals them.
		for(int i=0;i<resultScreenStars.Length;i++)
		{
			resultScreenStars [i].SetActive (false);
		}

		if (Global.isChallengeEnabled [Global.cityID] && Global.isChallangeUnlocked [Global.cityID]) {
			if (GameManager.instance.goldTicket.activeSelf) {
				// In challenge mode an active gold ticket is the single possible star.
				starAchieved++;
				isLevelFailed = false;

				if (isAnimatedOnce) {
					ChallengeResultTicketEnb.SetActive (true);
				}
			}
		}
		else {
			// Counts active gold stars. For example, if slots 0 and 2 are active, starAchieved
			// becomes 2, and on re-entry those two result stars are shown.
			for (int i = 0; i < GameManager.instance.goldStar.Length; i++) {
				if (GameManager.instance.goldStar [i].activeSelf) {
					starAchieved++;
					isLevelFailed = false;

					if (isAnimatedOnce) {
						resultScreenStars [i].SetActive (true);
					}
				}

			}
		}

		if (starAchieved > 0)
		{
			// Each one-time analytics event sets its flag before sending, so it fires once per
			// stored flag value.
			if (!Global.IsFTUEFirstGameOverEventRegistered)
			{
				Global.IsFTUEFirstGameOverEventRegistered = true;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ftue_l1_level1_cleared);
			}
			
			if (Global.levelNumber == 2 && !Global.IsFTUE025_SecondLevelClear)
			{
				Global.IsFTUE025_SecondLevelClear = true;
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ftue_l1_second_level_clear);
			}

			if (Global.cityID == 0 && Global.levelNumber == 6 && !Global.ow_engagement_1)
			{

				Global.ow_engagement_1 = true;
				
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ow_engagement_1);
			}
			
			if (Global.cityID == 0 && Global.levelNumber == 9 && !Global.ow_engagement_2)
			{

				Global.ow_engagement_2 = true;
				
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ow_engagement_2);
			}
			
			if (Global.cityID == 0 && Global.levelNumber == 16 && !Global.ow_engagement_3)
			{
				Global.ow_engagement_3 = true;
				
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ow_engagement_3);
			}
		}

		// The reveal animation runs only on the first entry; later entries already switched the
		// stars on above.
		if (starAchieved > 0 && isAnimatedOnce == false) {
			StartCoroutine (DisplayStars (starAchieved));
		}
		if (isAnimatedOnce == false) {
			isAnimatedOnce = true;
			
			missionButton.interactable = false;
		}

		// Sad-customer missions are checked only when the level was won.
		if (starAchieved > 0)
		{
			if (Global.cityID == 3)
			{
				MissionSystemManager.instance.CheckMissionForSadCustomer(Mission4Ids.DontMakeASingleCustomerSadThroughOutTheLevel);
			}
			else if (Global.cityID == 4)
			{
				if (Global.cityID == 4)
				{
					MissionSystemManager.instance.CheckMissionForSadCustomerForCity5(Mission5Ids.DontLeaveASingleCustomerSadDuringALevel);
				}
			}
			else if (Global.cityID == 6)
			{
				MissionSystemManager.instance.CheckMissionForSadCustomerForCity7(Mission7Ids.DontLoseASingleCustomerInAlevel);
			}
			else if (Global.cityID == 7)
			{
				Debug.Log("CheckMissionForSadCustomerForCity8");
				MissionSystemManager.instance.CheckMissionForSadCustomerForCity8(Mission8Ids.DontLeaveASingleCustomerSadDuringALevel);
				MissionSystemManager.instance.CheckMissionForServeAllCustomerForCity8(Mission8Ids.DontLoseASingleCustomerDuringALevel);
			}
		}

		// Records the coins gathered this level for the currency-source fields; the second
		// currency is always zero here.
		Global.gcSourced = GameManager.coinsCollected.ToString();
		Global.pcSourced = "0";
		Global.gcSourcedDouble = GameManager.coinsCollected;
		Global.pcSourcedDouble = 0f;

		// Replaces the stored value with Global.totalXPEarned minus its previous value, e.g. 1500
		// minus a stored 1200 gives 300.
		Param8.earnedXP = Global.totalXPEarned - Param8.earnedXP;
		Param9.earnedStars = starAchieved;

		if(Global.isChallangeUnlocked [Global.cityID] && Global.isChallengeEnabled [Global.cityID])
		{
			// In challenge mode starAchieved is 0 or 1, so this attempt event is sent for every
			// challenge result.
			if (starAchieved < 2) {
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
			}
		}

		else if (starAchieved < 4) {
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.level_attempt);
		}
		
		
		if (starAchieved == 3)
		{
			
			// Records the level key "cityStateID_levelNumber" in this city's all-stars list. The
			// per-city count rises only when the key is new, so replaying a three-star level does
			// not count twice.
			if (!Global.isChallengeEnabled [Global.cityID] && !Global.isChallangeUnlocked [Global.cityID]) {
				if (!Global.levelAllStars.ContainsKey (Global.cityID)) {
					List<string> newList = new List<string> ();
					newList.Add (CitySelectionState.instance.cityStateID + "_" + GameManager.levelNumber);
					Global.levelAllStars.Add (Global.cityID, newList);
					Global.allStarLevelsCountPerCity [Global.cityID]++;
				} else {
					List<string> list = new List<string> ();
					list = Global.levelAllStars [Global.cityID];
					if (!list.Contains (CitySelectionState.instance.cityStateID + "_" + GameManager.levelNumber)) {
						list.Add (CitySelectionState.instance.cityStateID + "_" + GameManager.levelNumber);
						Global.levelAllStars [Global.cityID] = list;
						Global.allStarLevelsCountPerCity [Global.cityID]++;
					}
				}
			}
			if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
			{
				// The consecutive three-star streak grows only while the mission session flag is
				// set, but any result below three stars resets it to 0.
				Global.noOfLevelClearedConsecutivelyWith3Stars++;
			}
		}
		else
		{
			
			Global.noOfLevelClearedConsecutivelyWith3Stars = 0;
		}

		// Runs before the best-star update below, so it counts from the stored star values as they
		// were before this result.
		CalculateLevelsCompleted();

		if (Global.isChallengeEnabled [Global.cityID] && Global.isChallangeUnlocked [Global.cityID]) {
			// In challenge mode a stored value below starAchieved (at most 1) is written as 1 and
			// saved.
			if (Global.starsAchievedPerChallangeLevel [GameManager.challangeLevelNumber] < starAchieved) {
				Global.starsAchievedPerChallangeLevel [GameManager.challangeLevelNumber] = 1;
				Global.SaveChallangeStarsAchievedPerLevel();
			}
		} else if (Global.starsAchievedPerLevel[GameManager.levelNumber] < starAchieved)
		{
			Global.starsAchievedPerLevel[GameManager.levelNumber]  = starAchieved;
			Global.SaveStarsAchievedPerLevel();
		}

		// Plays the button panel animation only on the first entry and freezes it on later ones.
		if (isResultButtonAnimated == false) {

			isResultButtonAnimated = true;
			buttonsParent.GetComponent<Animator> ().enabled = true;
		} else {
			
			buttonsParent.GetComponent<Animator> ().enabled = false;
		}

		// Requests server time only when online and none has been cached yet.
		if (MenuSystem.CheckInternetConnection() && string.IsNullOrEmpty(Global.ServerTime))
		{
			SessionHandler.instance.GetServerTime();
		}


		// On the first city, once the latest unlocked level reaches 5, the rating popup replaces
		// the menu HUD; ExitInGame closes it and restores the HUD.
		if (Global.cityID == 0 && Global.latestLevelUnlocked [0] == 5) {
			menuHUD.SetActive (false);
			RateUspopup.SetActive (true);
			Global.IsRatingPopUpShown = true;
		}
		
		// Failure view: red ribbon, localized "failed" text in red, and red silhouettes in the
		// ticket or star slots.
		if (isLevelFailed)
		{
			buttonsParent.SetActive(true);
			levelRibben.sprite = levelRibbenRed;
			levelStatus.text = Localization.Get("levelFailed");
			levelStatus.color = new Color(1, 0, 0);
			if (Global.isChallangeUnlocked [Global.cityID] && Global.isChallengeEnabled [Global.cityID]) {
				challengeStartTicketDisable.GetComponent<Image> ().sprite = redTicketSilheoute;
				challengeStartTicketDisable.SetActive (true);
			} else {
				for (int i = 0; i < startDisable.Length; i++) {
					startDisable [i].GetComponent<Image> ().sprite = redStarSilheoute[i];
				}
				challengeStartTicketDisable.SetActive (false);
			}
			
			if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
			{
				Global.totalNoOfTimesLevelFailed++;
			}


			
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.loseALevel3TimesInARow);
			buttonsParent.SetActive (true);
		} else {

			if(Global.isChallangeUnlocked [Global.cityID] && Global.isChallengeEnabled [Global.cityID])
			{
				levelStatus.text = Localization.Get("level") + " " + Global.challangeLevelNumber + " " + Localization.Get("completed");
				Global.totalNoOfTimesLevelFailed = 0;
				// Advances the unlock only when the player beat the latest unlocked challenge
				// level and the cap is not reached, e.g. latest 4 of 10 and playing 4 moves it to
				// 5.
				if (Global.latestChallangeLevelUnlocked[Global.cityID] < Global.totalChallengeLevelsPerCity[Global.cityID] && Global.challangeLevelNumber >= Global.latestChallangeLevelUnlocked[Global.cityID])
				{
					Global.latestChallangeLevelUnlocked[Global.cityID]++;
				}


				// Beating a challenge level whose number is a multiple of the city's challenge
				// total, with the reward unclaimed, completes the challenge. Rewards are granted,
				// challenge flags cleared, and retry, home and next greyed out.
				// Global.cityIDForEnableChallenge is used as an index until it is set to -1
				// further down, so that assignment must stay after these lines.
				if (Global.challangeLevelNumber%Global.totalChallengeLevelsPerCity[Global.cityID] == 0 && !Global.isChallangeRewardClaimed[Global.cityIDForEnableChallenge]) {
					Global.isChallangeCompleted[Global.cityID] = true;
					Global.levelGamedata = null;
					Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
					Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;
					CitySelectionState.isChallengeForCurrentWeekCompleted = true;
					retryButton.GetComponent<Button>().interactable = false;
					homeButton.GetComponent<Button>().interactable = false;
					resultScreenNextButton.interactable = false;
					retryButton.sprite = greyButton;
					homeButton.sprite = greyButton;

					GameManager.TC += Global.challengeCoinRewarded [Global.cityIDForEnableChallenge];
					GameManager.TG += Global.challengeGemRewarded [Global.cityIDForEnableChallenge];
					MainMenuState.instance.UpdateTreasury ();
					Global.isChallangeRewardClaimed [Global.cityIDForEnableChallenge] = true;
					GetComponent<LevelSelection> ().CallChallengeParticleCoroutine ();
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.challenge_completed);
					Global.cityIDForEnableChallenge = -1;
					Global.SaveChallangeTimer ();
					Global.SaveCityDetails ();
					Global.SaveChallengeCityDetails ();
				}
			}
			else
			{
				levelStatus.text = Localization.Get("level") + " " + Global.levelNumber  + " " + Localization.Get("completed");
				Global.totalNoOfTimesLevelFailed = 0;
				// Unlocks the next level only when the latest one was just beaten and the city has
				// more levels. CitySelectionState then recomputes which city gets a challenge.
				if (Global.latestLevelUnlocked[Global.cityID] < Global.totalLevelsPerCity[Global.cityID] && Global.levelNumber >= Global.latestLevelUnlocked[Global.cityID])
				{
					Global.latestLevelUnlocked[Global.cityID]++;
					CitySelectionState.instance.GetCityIDForEnableChallenge();
				}
			}

			// No-customer-lost streaks are tracked separately for city 6 and for the rest, plus an
			// overall count.
			if (!Global.isCustomerLost && MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
			{
                if (Global.cityID == 6)
                {
                    Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ++;
                }
                else
                {
                    Global.noOfLevelsClearedWithoutLosingCustomerConsecutively++;
                }
				Global.noOfAnyLevelClearedWithoutLosingCustomer++;
				
			}

			
			// With nothing ordered, 0 served satisfies 0 ordered and counts as serving all pasta.
			if (Global.noOfPastaServedInALevel >=  Global.noOfPastaOrderedInALevel)
			{
				if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
				{
					Global.noOfLevelClearedConsecutivelyByServingAllPasta++;
				}
			}
			else
			{
				Global.noOfLevelClearedConsecutivelyByServingAllPasta = 0;
			}
			
			// Requires at least one cheesecake ordered and has no reset branch, so it is a running
			// total rather than a streak.
			if (Global.noOfCheeseCakeOrderedInALevel>0 && Global.noOfCheeseCakeServedInALevel >= Global.noOfCheeseCakeOrderedInALevel)
			{
				if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
				{
					Global.noOfLevelsClearedWithAllCheeseCakeServed++;
				}
			}

			if (!Global.isDishBurned)
			{
				
				if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
				{
					Global.noOfLevelClearedWithoutBurningDish++;
					
					
					Global.noOfLevelClearedWithoutBurningDishInARow++;
				}

				GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.complete15LevelsWithoutBurningDishInARow);
				GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.complete30LevelsWithoutBurningDishInARow);
				GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.complete5LevelsWithoutBurningDishInARow);
			}
			else
			{
				// A burned dish breaks the in-a-row streak but leaves the overall total alone.
				Global.noOfLevelClearedWithoutBurningDishInARow = 0;
			}
		}

		// Sits outside the win/lose branch, so failed levels also extend or reset the all-tips
		// count.
		if (Global.totalTipRecievedInALevel >= Global.totalTipPayableInALevel)
		{
			if (MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession)
			{
				Global.noOfLevelsClearedWithTipFromAllCustomers++;
			}
		}
		else
		{
			Global.noOfLevelsClearedWithTipFromAllCustomers = 0;
		}


		Global.SaveCityDetails ();
		Global.SaveChallengeCityDetails ();

		// Casts each index to CustomAchievementsIDs, so the enum values must cover 0 to
		// noOfAchievements - 1.
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			CustomAchievementsManager.instance.CheckAchievements((CustomAchievementsIDs)i);
		}

		CustomAchievementsManager.instance.SaveCustomAchievements();

		MissionSystemManager.instance.CheckMissions();

		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Complete200Levels);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.complete20LevelsInADay);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.completeEveryLevelInPastaStreetWith3Stars);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.CompleteAllLevelsInBakerStreetWith3Stars);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.CompleteAllLevelsinSandwichStreetWith3Stars);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.CompleteAllLevelsInAsianStreetWith3Stars);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Complete250LevelsWith3Stars);


		gameObject.GetComponent<AchievementsState>().UpdateUI();
		
		// Cleared after the counters above are used, so they change only once per gameplay session
		// until the flag is set again.
		MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession = false;
		GoogleCloudSave.instance.OnClickSaveDataButton();
		// The score is posted only when a Facebook session is active.
		if (FB.IsLoggedIn)
		{
			FacebookManager.instance.PostScore();
		}
		PlayerExperience.CalculatePlayerExperience();
	}
	
	
	
	/// <summary>
	/// Counts the current city's levels holding 1 to 3 stars into
	/// CitySelectionState.levelCompleted. The slice starts at cityID times that city's level total,
	/// e.g. city 2 with 30 levels reads indices 60 to 89. Any other stored value is skipped.
	/// </summary>
	void CalculateLevelsCompleted()
	{
		int startIndex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];


		CitySelectionState.levelCompleted = 0;
		
		for (int i = startIndex; i < (startIndex + Global.totalLevelsPerCity[Global.cityID]); i++)
		{
			switch (Global.starsAchievedPerLevel[i])
			{
			case 3:
				CitySelectionState.levelCompleted++;
				break;


				
			case 2:
				CitySelectionState.levelCompleted++;
				break;
				
			case 1:
				CitySelectionState.levelCompleted++;
				break;
				
				
			default:
				
				
				break;
			}
		}
	}
	/// <summary>
	/// Reveals stars with a 0.3 s gap per star. With 2 stars, SFX_STAR_ACHIEVED_1 plays near 0.3 s
	/// and _2 near 0.6 s with no win sound, and the buttons appear after that. Enum.Parse throws if
	/// the built name is not a SoundState member.
	/// </summary>
	IEnumerator DisplayStars(int starsAchieved)
	{
		if (Global.isChallengeEnabled [Global.cityID] && Global.isChallangeUnlocked [Global.cityID]) {
			ChallengeResultTicketEnb.SetActive (true);
			TicketParticles.Play ();
			var soundState = "SFX_STAR_ACHIEVED_" + 3;
			yield return new WaitForSeconds(0.3f);
			SoundManager.instance.PlaySFX((SoundState)Enum.Parse(typeof(SoundState), soundState, false));
			SoundManager.instance.PlaySFX(SoundState.SFX_WIN_3_STARS);
		} else {
			// Reveals the first starsAchieved result slots in order; the third star also plays the
			// three-star win sound.
			for (int i = 0; i < starsAchieved; i++){
				resultScreenStars [i].SetActive (true);
				starParticles [i].Play ();
				var soundState = "SFX_STAR_ACHIEVED_" + (i + 1);
				yield return new WaitForSeconds(0.3f);
				SoundManager.instance.PlaySFX((SoundState)Enum.Parse(typeof(SoundState), soundState, false));
				if (i == 2)
				{
					SoundManager.instance.PlaySFX(SoundState.SFX_WIN_3_STARS);
				}

			}
		}
		// The buttons appear only after the reveal finishes.
		buttonsParent.SetActive(true);
	}
	
	/// <summary>
	/// Replays the level. Input is ignored while back is disabled or a player level-up is pending.
	/// The city's kitchen manager and per-level counters are reset, then the city scene is
	/// reloaded, e.g. cityID 0 loads "City1".
	/// </summary>
	public void Retry()
	{
		if (MenuSystem.isBackDisabled)
		{
			return;
		}
		
		if (Global.isPlayerLevelUp && MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
		{
			
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		
		if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState && Global.levelNumber == 1 && !Global.IsFTUENonLinear_RetryFirstLevel)
		{
			Global.IsFTUENonLinear_RetryFirstLevel = true;
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ftue_l1_nonLinear_retry_first_level);
		}
		
		if (levelSuccessParticle.isPlaying)
		{
			levelSuccessParticle.gameObject.SetActive (false);
			levelSuccessParticle.Stop ();
		}
		GetComponent<InGameState>().bgOverlay.SetActive(true);
		Global.noOfCustomersServedInCurrentLevel = 0;
		Global.tipEarnedInCurrentLevel = 0;
		GameManager.instance.ResetCoinLabel();
		switch (Global.cityID)
		{
		case 0 :
			KitchenManager.instance.ResetProgress();
			break;
		case 1 :
			PizzaKitchenManager.instance.ResetProgress();
			break;
		case 2 :
			MaxiconKitchenManager.instance.ResetProgress();
			break;
		case 3 :
			BakeryKitchenManager.instance.ResetProgress();
			// Only the bakery city counts an immediate replay, for its repeat-a-level mission.
			Global.RepetALevelRightAfterPlayingIt++;
			MissionSystemManager.instance.CheckMissionSet4(Mission4Ids.RepeatALevelRightAfterPlayingIt);
			break;
		case 4 :
			SandwichKitchenManager.instance.ResetProgress();
			break;
		case 5 :
			AsianKitchenManager.instance.ResetProgress();
			break;
		case 6 :
			BBQKitchenManager.instance.ResetProgress();
			break;
		case 7 :
			BreakfastKitchenManager.instance.ResetProgress();
			break;
		}
		GameManager.instance.currentCustomerDetails.Clear();
		SoundManager.instance.RemoveAllSFXFromList();
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		if (!isLevelFailed)
		{
			isLevelFailed = true;
		}
		isSoundPlayed = false;

		GetComponent<MenuSystem>().changeState(StateID.InGameState);
		SoundManager.instance.StopBGSound();
		SoundManager.instance.DecreaseBGVolume(1f);
		// Stores the real time at which the reload began.
		Global.loadDelay = Time.realtimeSinceStartup;
		MenuSystem.isBackDisabled = false;
		SceneManager.LoadScene ("City" + (Global.cityID + 1));
	}
	
	/// <summary>
	/// Leaves the results screen. Open popups are handled first and return early: the challenge
	/// reward popup claims its reward and the rating popup closes. Only after that is the level
	/// state reset and a destination chosen.
	/// </summary>
	public void ExitInGame()
	{
		if (MenuSystem.isBackDisabled)
		{
			return;
		}

		if (Global.isPlayerLevelUp) {

			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		if (GetComponent<LevelSelection> ().challengeRewardPopup.activeSelf) {

			GetComponent<LevelSelection> ().ClaimChallangeReward ();
			return;
		}


		if (Global.cityID == 0 && RateUspopup != null && RateUspopup.activeSelf) {



			RateUspopup.SetActive (false);

			menuHUD.SetActive (true);




			return;
		}
		
		if (levelSuccessParticle.isPlaying)
		{
			levelSuccessParticle.gameObject.SetActive (false);
			levelSuccessParticle.Stop ();
		}
		
		Global.noOfCustomersServedInCurrentLevel = 0;
		Global.tipEarnedInCurrentLevel = 0;
		
		switch (Global.cityID)
		{
		case 0 :
			KitchenManager.instance.ResetProgress();
			break;
		case 1 :
			PizzaKitchenManager.instance.ResetProgress();
			break;
		case 2 :
			MaxiconKitchenManager.instance.ResetProgress();
			break;
		case 3 :
			BakeryKitchenManager.instance.ResetProgress();
			break;
		case 4 :
			SandwichKitchenManager.instance.ResetProgress();
			break;
		case 5 :
			AsianKitchenManager.instance.ResetProgress();
			break;
		case 6 :
			BBQKitchenManager.instance.ResetProgress();
			break;
		case 7 : 
			BreakfastKitchenManager.instance.ResetProgress();
			break;
		}
		GameManager.instance.currentCustomerDetails.Clear();
		isSoundPlayed = false;

		
		// After a win, the next level's item unlock check runs before isLevelFailed is reset.
		if (!isLevelFailed)
		{
			switch (Global.cityID)
			{
			case 0 :
				KitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 1 :
				PizzaKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 2 :
				MaxiconKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 3 :
				BakeryKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 4 :
				SandwichKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 5 :
				AsianKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 6 :
				BBQKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 7 :
				BreakfastKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			}
			isLevelFailed = true;
		}
		GameManager.instance.ResetCoinLabel();
		SoundManager.instance.RemoveAllSFXFromList();
		
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		// During first-city upgrade onboarding, the upgrade menu opens only past level 1 when
		// coins cover a particular appliance upgrade's cost; otherwise the player goes to level
		// selection.
		if(!Global.isUpgradeScreenOnBoardingDone && Global.cityID == 0)
		{
			if( Global.latestLevelUnlocked[0] > 1 && GameManager.TC >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeCostCoins[1])
			{
				GetComponent<MenuSystem>().changeState(StateID.UpgradeMenuState);
			}
			else
			{
				GetComponent<MenuSystem>().changeState(StateID.LevelSelectionState);
			}
		}
		else
		{
			// Each of the upgrade checks below stays true only if every entry sits at its max
			// level, and stops at the first one that does not.
			bool isAllIngredientUpgraded = true;
			
			for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; i++)
			{
				if (UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [i].upgradeLevel != UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [i].maxUpgradeLevel) {
					
					isAllIngredientUpgraded = false;
					break;
				}
			}

			bool isAllProductUpgraded = true;
			
			for (int i = 0; i < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length; i++)
			{
				int ID = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i].productID;
				if(ID != 8 && ID != 9 && ID != 10 && UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i].upgradeLevel != UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i].maxUpgradeLevel)
				{
					isAllProductUpgraded = false;
					break;
				}
			}

			bool isAllApplianceUpgraded = true;
			
			for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++)
			{
				if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i].upgradeLevel != UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i].maxUpgradeLevel)
				{

					isAllApplianceUpgraded = false;
					break;
				}
			}
			// In these cities, an unlocked auto-cooker or auto-oven that is neither bought nor
			// past its timer counts as an appliance still to upgrade, which steers the player to
			// the upgrade menu.
			switch (Global.cityID)
			{
			case 0:
				GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlocked();
				if (Global.isAutoCookerUnlockedForPasta && !Global.isAutoCookerPurchased && !Global.isAutoCookerPurchasedTimerEnd)
				{
					isAllApplianceUpgraded = false;
				}
				break;
			case 2:
				GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedTexMex();
				if (Global.isAutoCookerUnlockedForMaxicon && !Global.isAutoCookerPurchasedForMaxicon && !Global.isAutoCookerPurchasedTimerEndTexMex)
				{
					isAllApplianceUpgraded = false;
				}
				break;
			case 5:
				GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedAsian();
				if (Global.isAutoCookerUnlockedForAsian && !Global.isAutoCookerPurchasedForAsian && !Global.isAutoCookerPurchasedTimerEndAsian)
				{
					isAllApplianceUpgraded = false;
				}
				break;
			case 6:
				GetComponent<UpgradeMenuState>().CheckForAutoOvenUnlockedBBQ();
				if (Global.isAutoOvenUnlockedForBBQ && !Global.isAutoOvenPurchasedForBBQ && !Global.isAutoOvenPurchasedTimerEndBBQ)
				{
					isAllApplianceUpgraded = false;
				}
				break;
			case 7:
				GetComponent<UpgradeMenuState>().CheckForAutoCookerUnlockedBreakFast();
				if (Global.isAutoCookerUnlockedForBreakFast && !Global.isAutoCookerPurchasedForBreakFast && !Global.isAutoCookerPurchasedTimerEndBreakFast)
				{
					isAllApplianceUpgraded = false;
				}
				break;
			default:
				break;
			}
			
			bool isAllInteriorUpgraded = true;
			
			for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
			{
				if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel != UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].maxUpgradeLevel)
				{
					
					isAllInteriorUpgraded = false;
					break;
				}
			}
			// Counts starred levels and three-star levels for this city, using the same slice as
			// CalculateLevelsCompleted.
			int startIndex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
			int starCount = 0;
			int three_starCount = 0;
			for (int i = startIndex; i < (startIndex + Global.totalLevelsPerCity[Global.cityID]); i++)
			{
				switch (Global.starsAchievedPerLevel[i])
				{
				case 3:
					three_starCount++;
					starCount++;
					break;
				case 2:
					starCount++;
					break;
				case 1:
					starCount++;
					break;
					
					
				default:
					break;
				}
			}
			// && binds tighter than ||. This reads as (all levels starred and first popup not
			// shown) or (second popup not shown and all levels three-starred), and either must
			// hold with the challenge disabled. E.g. 30 levels all starred with the popup unshown
			// goes to city selection.
			if ((starCount == Global.totalLevelsPerCity [Global.cityID] && !(Global.lastLevelPopUpShowedPerCity [Global.cityID])
			     || !Global.lastLevelPopUpShowedPerCityWithAll3StarComplete [Global.cityID] && three_starCount == Global.totalLevelsPerCity [Global.cityID])
			    && !Global.isChallengeEnabled [Global.cityID]) {
				Global.allLevelComplete = true;
				CitySelectionStateButton ();
			} else if (!Global.isChallengeEnabled [Global.cityID]) {
				// Normal-mode priority: exterior upgrades every fifth level while interiors are
				// unfinished. Then, once everything else is maxed, level selection, or city
				// selection if the latest unlock is past the city's total. Otherwise the upgrade
				// menu.
				if (Global.levelNumber % countForNavigationToExteriorUpgradeScreen == 0 && isAllInteriorUpgraded == false) {
					GetComponent<MenuSystem> ().changeState (StateID.ExteriorUpgradeState);
				} else if (isAllIngredientUpgraded && isAllProductUpgraded && isAllApplianceUpgraded) {
					if (Global.latestLevelUnlocked [Global.cityID] > Global.totalLevelsPerCity [Global.cityID]) {
						CitySelectionStateButton ();
					} else {
						GetComponent<MenuSystem> ().changeState (StateID.LevelSelectionState);
					}
				} else {
					GetComponent<MenuSystem> ().changeState (StateID.UpgradeMenuState);
				}
			} else {
				// After the final challenge level the player always returns to level selection.
				if (Global.challangeLevelNumber % Global.totalChallengeLevelsPerCity [Global.cityID] == 0) {
					
					GetComponent<MenuSystem>().changeState(StateID.LevelSelectionState);
				} else if (Global.challangeLevelNumber % countForNavigationToExteriorUpgradeScreen == 0 && isAllInteriorUpgraded == false) {
					GetComponent<MenuSystem> ().changeState (StateID.ExteriorUpgradeState);
				} else if (isAllIngredientUpgraded && isAllProductUpgraded && isAllApplianceUpgraded) {
					GetComponent<MenuSystem> ().changeState (StateID.LevelSelectionState);
				} else {
					GetComponent<MenuSystem> ().changeState (StateID.UpgradeMenuState);
				}
			}
		}

		// The rating popup shows once when the latest unlock reaches 6, with Enable_count
		// preventing a repeat. Otherwise it shows when count is at least 3 and the result had two
		// or more stars.
		if (Global.latestLevelUnlocked [Global.cityID] >= 6 && Global.Enable_count == false) {
			RateUspopup.SetActive (true);
			Global.Enable_count = true;
		} else if (count >= 3 && starAchieved >= 2) {
			RateUspopup.SetActive (true);
			count = 0;
		}
		SoundManager.instance.DecreaseBGVolume(1f);
	}
	
	/// <summary>
	/// Home button. It uses the same guards as Retry, runs the next level's item unlock check after
	/// a win, and then hands off to CitySelectionStateButton.
	/// </summary>
	public void OnClickCitySelectionButton()
	{
		if (MenuSystem.isBackDisabled)
		{
			return;
		}
		
		if (Global.isPlayerLevelUp)
		{
			
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		
		if (Global.levelNumber == 1 && !Global.IsFTUENonLinear_GoHomeAtLevel1End)
		{
			Global.IsFTUENonLinear_GoHomeAtLevel1End = true;
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ftue_L1_nonLinear_go_home_at_level1_end);
		}
		
		if (!isLevelFailed)
		{
			switch (Global.cityID)
			{
			case 0 :
				KitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 1 :
				PizzaKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 2 :
				MaxiconKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 3 :
				BakeryKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 4 :
				SandwichKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 5 :
				AsianKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 6 :
				BBQKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			case 7 :
				BreakfastKitchenManager.instance.CheckForItemUnlocking(Global.levelNumber + 1);
				break;
			}
			isLevelFailed = true;
		}
		CitySelectionStateButton();
	}
	
	/// <summary>
	/// Shared exit to city selection, also reached from ExitInGame when the city is finished. It
	/// resets level state, silences the game-over sound for this component and starts a cloud
	/// transition.
	/// </summary>
	public void CitySelectionStateButton() {
		Global.noOfCustomersServedInCurrentLevel = 0;
		Global.tipEarnedInCurrentLevel = 0;
		
		if (levelSuccessParticle.isPlaying)
		{
			levelSuccessParticle.gameObject.SetActive (false);
			levelSuccessParticle.Stop ();
		}
		playSound = false;
		GameManager.instance.ResetCoinLabel ();
		switch (Global.cityID) {
		case 0:
			KitchenManager.instance.ResetProgress ();
			break;
		case 1:
			PizzaKitchenManager.instance.ResetProgress ();
			break;
		case 2:
			MaxiconKitchenManager.instance.ResetProgress ();
			break;
		case 3:
			BakeryKitchenManager.instance.ResetProgress ();
			break;
		case 4:
			SandwichKitchenManager.instance.ResetProgress ();
			break;
		case 5:
			AsianKitchenManager.instance.ResetProgress ();
			break;
		case 6:
			BBQKitchenManager.instance.ResetProgress ();
			break;
		case 7:
			BreakfastKitchenManager.instance.ResetProgress();
			break;
		}
		GameManager.instance.currentCustomerDetails.Clear ();
		
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		isSoundPlayed = false;
		// When leaving from the pause menu, OnEnter never ran for this level, so the currency, XP,
		// star and attempt analytics values are filled in here.
		if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
		{
			Global.gcSourced = GameManager.coinsCollected.ToString();
			Global.pcSourced = "0";

			Global.gcSourcedDouble = GameManager.coinsCollected;
			Global.pcSourcedDouble = 0f;

			Param8.earnedXP = Global.totalXPEarned - Param8.earnedXP;
			
			Param9.earnedStars = 0;
			if (Global.isChallangeUnlocked [Global.cityID] && Global.isChallengeEnabled [Global.cityID]) {

				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.challenge_level_attempt);

			} else {
				for (int i = 0; i < GameManager.instance.goldStar.Length; i++) {
					if (GameManager.instance.goldStar [i].activeSelf) {
						Param9.earnedStars++;
					}
				}
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.level_attempt);
			}
		}
		SoundManager.instance.RemoveAllSFXFromList ();
		SoundManager.instance.StopBGSound();
		Global.loadCitySelectionStateFromIngame = true;
		MenuSystem.instance.CloudStateTransition (0);
	}
	
	/// <summary>
	/// Rebind returns the result Animator to its default pose so the next first-time animation
	/// starts from the beginning; gameplay objects are hidden too.
	/// </summary>
	public override void OnExit()
	{
		enabled = false;
		bgOverlay.SetActive (false);
		resultScreen.SetActive (false);
		resultScreen.GetComponent<Animator>().Rebind();
		gameplay.SetActive (false);
	}

	/// <summary>
	/// Back priority: an active onboarding consumes the tap, then open level-up screens close, then
	/// the bonus popup closes, and otherwise it behaves like ExitInGame.
	/// </summary>
	public override void OnBack()
	{
		if (OnBoarding.instance.onBoardingPlaying)
		{
			Global.isTapped = true;
			return;
		}
		if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
		{

			MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();

			return;
		}
		
		if (bonusInfoPopup.activeSelf)
		{
			OnClickBonusHelp(0);
			return;
		}
		
		ExitInGame();
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBack();
		}
		// Plays the game-over sound once while the result screen is visible. A win only sets the
		// flag, so no sound follows later.
		if (resultScreen.activeInHierarchy && !isSoundPlayed && playSound) {
			
			if (isLevelFailed) {
				SoundManager.instance.PlaySFX (SoundState.SFX_GAMEOVER);
			}
			isSoundPlayed = true;
		}
	}
	
	/// <summary>
	/// Index 0 closes the bonus info popup and 1 opens it; any other value only plays the tap
	/// sound.
	/// </summary>
	public void OnClickBonusHelp(int i)
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		switch (i)
		{
		case 0 : //close
			bonusInfoPopup.SetActive(false);
			break;
		case 1 : //info
			bonusInfoPopup.SetActive(true);
			break;
		}
	}
	
	#endregion
}
