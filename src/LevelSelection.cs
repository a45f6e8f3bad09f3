/*
 * Drives the level-map menu for one city, switching between the normal level path and the
 * challenge path depending on whether that city's challenge is both unlocked and enabled. OnEnter
 * reloads saved stars and progress from Global. CheckLevelProgression or
 * CheckChallengeLevelProgression then restyles every level button, puts the glow on the next
 * playable level and scrolls the map. When the saved current level lags the next level, that pass
 * starts a coroutine that teleports the truck marker forward and then saves the new position. The
 * normal-path pass also fills the static levelButtons array that SetItemUnlockUI uses to pin
 * upcoming-item callouts onto level buttons. Alongside this the class queues onboarding prompts,
 * draws friend portraits grouped by level reached, plays the challenge-complete fireworks and
 * reward popup, and counts down a one-time location discount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MenuState
{
	[SerializeField]
	private float arrowPosOffset = 65f;

	/// <summary>
	/// Number of friend portrait slots per level. SetFriendPictures uses it both as the cap on
	/// friends drawn per level and as the stride of the flat UI index, so it must match the slot
	/// layout in fbFriendUI.
	/// </summary>
	[SerializeField]
	private int maxFriendsToBeShownPerCity = 3;

	public GameObject BackButton;

	public GameObject AchievementButton;

	/// <summary>
	/// Per-level UI of the current city's normal path, indexed by the level's 0-based position
	/// within the city; its length sets how many levels CheckLevelProgression walks.
	/// </summary>
	public LevelDetails[] levelDetails;

	/// <summary>
	/// Challenge-path counterpart of levelDetails, walked by CheckChallengeLevelProgression.
	/// </summary>
	public LevelDetails[] challengeLevelDetails;

	public GameObject levelSelectScreen;

	public GameObject levelSelectChallangeScreen;

	public GameObject menuHUD;

	public GameObject upgradeButton;

	public GameObject exteriorUpgradeButton;

	public Sprite disabledButtonSprite;

	public Sprite enabledButtonSprite;

	public Sprite unlockedButtonSprite;

	/// <summary>
	/// Refilled by a tag search on each CheckLevelProgression run and indexed by local level
	/// number. SetItemUnlockUI reads it, so it must be filled before that call.
	/// </summary>
	public static GameObject[] levelButtons;

	public static GameObject[] levelButtonsChallenge;

	/// <summary>
	/// A single glow marker shared by both paths; it is reparented behind whichever level button is
	/// next to play.
	/// </summary>
	public Transform levelGlow;

	public Transform smokeEffect;

	public Transform foodTruckObj;

	public Transform arrowPointer;

	public ParticleSystem teleportEffect;

	public GameObject exteriorUpgradeButtonHighlightObject;

	public Text exteriorUpgradeButtonHighlightObjectText;

	public Text tutorialExteriorUpgradeButtonHighlightObjectText;

	public GameObject exteriorChallengeUpgradeButtonHighlightObject;

	public Text exteriorChallengeUpgradeButtonHighlightObjectText;

	public ParticleSystem challengeCompletedParticle;

	public GameObject challengeRewardPopup;

	public Text challengeRewardCoinText;

	public Text challengeRewardGemText;

	public Transform challengeRewardCoinTarget;

	public Transform challengeRewardGemTarget;

	/// <summary>
	/// Formatted challenge countdown written outside this class. Update and OnEnter copy it into
	/// the timer label only while it is non-empty, so the label keeps its last text when the string
	/// is cleared.
	/// </summary>
	public static string challengeTimeRemaining = string.Empty;

	public GameObject productObjects;

	/// <summary>
	/// Set once the challenge-complete fireworks have actually played, so OnEnter stops restarting
	/// that coroutine on later entries.
	/// </summary>
	private bool playParticleOnce;

	public RectTransform scrollGrid;

	public RectTransform challangeScrollGrid;

	public Text levelSelectChallangerTimer;

	public ScrollRect levelSelectionScrollRect;

	/// <summary>
	/// Map scroll x positions chosen by SetScrollPosition, from index 0 for the earliest unlocked
	/// levels up to index 8.
	/// </summary>
	private float[] scrollXPos = new float[9] { 2377f, 1865f, 1380f, 840f, -5f, -510f, -800f, -1500f, -2280f };

	/// <summary>
	/// Challenge map scroll x positions chosen by SetScrollPositionForChallangeLevel.
	/// </summary>
	private float[] challangeScrollXPos = new float[4] { 727f, 364f, -171f, -663f };

	public FbFriendUI fbFriendUI;

	public ItemUnlockDetails itemUnlockDetails;

	public Sprite autoCookerCallOutImg;

	/// <summary>
	/// False until the first online OnEnter builds the friend buckets; later online entries only
	/// redraw portraits.
	/// </summary>
	public bool isFriendSet;

	public Button[] iapButtons;

	/// <summary>
	/// Indices already returned by GetRandomNo. The list is shared by all calls, so an index does
	/// not repeat until the list is cleared.
	/// </summary>
	private List<int> textID = new List<int>();

	public GameObject locationDiscountPopUp;

	public Text locationDiscountPopUpTimer;

	private void Awake()
	{
		// Keeps Update (back key and timer label) from running until the menu system calls
		// OnEnter; OnExit turns it off again.
		base.enabled = false;
		stateID = StateID.LevelSelectionState;
	}

	private void Start()
	{
		if (Global.isPlayerLevelUp)
		{
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	private void Update()
	{
		// Unity reports the Android back button as Escape, so both route to OnBack while this
		// state is enabled.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBack();
		}
		if (!string.IsNullOrEmpty(challengeTimeRemaining))
		{
			levelSelectChallangerTimer.text = challengeTimeRemaining;
		}
	}

	/// <summary>
	/// Each entry rebuilds the whole screen from saved Global data. The order of steps matters:
	/// progress is loaded before the progression pass reads it, and the progression pass fills
	/// levelButtons before it calls SetItemUnlockUI. The onboarding flag raised further down is
	/// read by the starter-pack check at the end.
	/// </summary>
	public override void OnEnter()
	{
		CloudLoadingTextScript.isBackPressedForLoading = false;
		PlayerExperience.CalculatePlayerExperience();
		if (!string.IsNullOrEmpty(challengeTimeRemaining))
		{
			levelSelectChallangerTimer.text = challengeTimeRemaining;
		}
		Handheld.StopActivityIndicator();
		Global.LatestPlayedCityID = Global.cityID;
		SetExteriorUpgradeButtonIndicator();
		CustSupport.SavePlayerLostData();
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.playFor1HourStraight);
		// Enabling the component starts Update polling for the back key and the challenge timer
		// label.
		base.enabled = true;
		menuHUD.SetActive(value: true);
		// Challenge mode replaces the normal path only when the city's challenge is both unlocked
		// and enabled. The same test picks the branch in OnExit, SelectLevel and OnClickTruck, so
		// these must stay in step.
		if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID])
		{
			Global.LoadChallangeStarsAchievedPerLevel();
			Global.LoadChallangeCurrentLevelOfCities();
			levelSelectChallangeScreen.SetActive(value: true);
			CheckChallengeLevelProgression();
			// Retried on every entry until the fireworks have played once; the coroutine does
			// nothing unless the city's challenge is completed.
			if (!playParticleOnce)
			{
				StartCoroutine(EnableChallengeCompletedParticle());
			}
		}
		else
		{
			// Normal path: stars and current levels are reloaded before CheckLevelProgression
			// reads them.
			Global.LoadStarsAchievedPerLevel();
			Global.LoadCurrentLevelOfCities();
			levelSelectScreen.SetActive(value: true);
			CheckLevelProgression();
		}
		if (MenuSystem.CheckInternetConnection())
		{
			// The first online entry files friends into level buckets and draws them; later
			// entries reuse the buckets and only redraw pictures. Offline entries skip friends
			// entirely.
			if (!isFriendSet)
			{
				SetFriendUI();
				isFriendSet = true;
			}
			else
			{
				SetFriendPictures();
			}
		}
		GetComponent<UpgradeMenuState>().CheckLockedItems();
		GetComponent<UpgradeMenuState>().UpdateUpgradeItems();
		// First-run onboarding: map scrolling is locked, and the start-cooking prompt is scheduled
		// one second later through Invoke by method name, so renaming InvokeOnBoarding breaks it
		// without a compile error. SelectLevel unlocks scrolling when the player taps the first
		// level.
		if (!Global.isLetsStartCookingOnBoardingDone)
		{
			levelSelectionScrollRect.enabled = false;
			OnBoarding.instance.onBoardingPlaying = true;
			Invoke("InvokeOnBoarding", 1f);
		}
		SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
		// Every custom achievement is rechecked by casting each index to its ID, then all of them
		// are saved at once.
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			CustomAchievementsManager.instance.CheckAchievements((CustomAchievementsIDs)i);
		}
		CustomAchievementsManager.instance.SaveCustomAchievements();
		GetComponent<AchievementsState>().UpdateUI();
		// At most one onboarding prompt starts per entry, and only in the first city with no
		// level-up pending. The priority is: achievement tap, then missions, then the upgrade
		// screen once the first city is past level 1 and coins cover the cost at index 1 of its
		// third appliance upgrade, then exterior upgrades once the city is past level 4.
		if (!Global.isPlayerLevelUp && Global.cityID == 0)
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
			else if (!Global.isUpgradeScreenOnBoardingDone && Global.latestLevelUnlocked[0] > 1 && GameManager.TC >= UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[2].upgradeCostCoins[1])
			{
				OnBoarding.instance.onBoardingPlaying = true;
				OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapHereForUpgrade);
			}
			else if (!Global.isExteriorUpgradeOnBoardingDone && Global.latestLevelUnlocked[0] > 4)
			{
				OnBoarding.instance.onBoardingPlaying = true;
				OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapHereForExteriorUpgrade);
			}
		}
		// Both upgrade buttons stay hidden until the upgrade-screen onboarding has been completed.
		if (Global.isUpgradeScreenOnBoardingDone)
		{
			upgradeButton.SetActive(value: true);
			exteriorUpgradeButton.SetActive(value: true);
		}
		else
		{
			upgradeButton.SetActive(value: false);
			exteriorUpgradeButton.SetActive(value: false);
		}
		// Reloads saved challenge timers. Every city with an unlocked challenge and a non-empty
		// timer string starts the timer coroutine, passing the current city ID, as long as
		// CitySelectionState has not marked the timer as started.
		Global.LoadChallangeTimer();
		for (int j = 0; j < Global.isChallangeUnlocked.Length; j++)
		{
			if (Global.isChallangeUnlocked[j] && !CitySelectionState.instance.isChallangedtimerstarted && !string.IsNullOrEmpty(Global.challangeTimer[j]))
			{
				CitySelectionState.instance.isChallangedtimerRunning = true;
				StartCoroutine(CitySelectionState.instance.StartChallangeTimer(Global.cityID));
			}
		}
		// The starter pack becomes showable only when no onboarding is running, the first city is
		// past level 1, and either that city has reached level 19 or the days-played counter is at
		// least 1. Example: latest level 5 with one day qualifies; latest level 5 with zero days
		// does not.
		if (!OnBoarding.instance.onBoardingPlaying && Global.latestLevelUnlocked[0] > 1 && (Global.latestLevelUnlocked[0] >= 19 || Global.noOfDaysPlayerPlayed >= 1))
		{
			PitchSystem.canShowStarterPack = true;
		}
		ShowLocationDiscountPopUp(6);
	}

	/// <summary>
	/// Shows the discount popup only once. The location must still be locked, the player level must
	/// reach its unlock level, the popup must not have been shown before, the player must be in the
	/// first city, and a discount must be available. The start time is saved as a string for
	/// LocationDiscountTimer to parse, and the shown flag prevents repeats.
	/// </summary>
	private void ShowLocationDiscountPopUp(int locationIndex)
	{
		if (!Global.citiesUnlocked[locationIndex] && PlayerExperience.PL >= Global.unlockCityExperienceLevel[locationIndex] && !Global.IsLocationDiscountShownNew && Global.cityID == 0 && Global.isDiscountAvailableForCity)
		{
			Global.LocationDiscountStartTimeNew = DateTime.Now.ToString();
			StartCoroutine(LocationDiscountTimer());
			locationDiscountPopUp.SetActive(value: true);
			Global.IsLocationDiscountShownNew = true;
		}
	}

	public void DisableLocationDiscountPopUp()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		// Also reached from OnBack while in the first city.
		if (locationDiscountPopUp.activeSelf)
		{
			locationDiscountPopUp.SetActive(value: false);
		}
	}

	/// <summary>
	/// A level is playable when it is the city's first level or the level before it has at least
	/// one star. The pass restyles every button from that rule and records the unstarred playable
	/// level as nextLevelNo. It then places the truck on currentLevelNo and starts the teleport
	/// when the two values differ.
	/// </summary>
	private void CheckLevelProgression()
	{
		// The tag name is fixed, so every city's level buttons must carry this tag.
		levelButtons = GameObject.FindGameObjectsWithTag("Level Button City 1");
		// Offset of this city's levels in the global star array. Example: city 2 with 40 levels
		// per city starts at 80, so global index 83 maps to local level 3.
		int startIndex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
		for (int i = startIndex; i < levelDetails.Length + startIndex; i++)
		{
			// The truck and all three star icons are reset before the level's own star count is
			// shown, so nothing stale from an earlier entry remains.
			levelDetails[i - startIndex].truckObj.SetActive(value: false);
			for (int j = 0; j < 3; j++)
			{
				levelDetails[i - startIndex].starsAchieved[j].SetActive(value: false);
			}
			// The star count selects how many icons light up: 2 lights icons 0 and 1.
			int stars = Global.starsAchievedPerLevel[i];
			for (int k = 0; k < stars; k++)
			{
				levelDetails[i - startIndex].starsAchieved[k].SetActive(value: true);
			}
			if (i - startIndex != 0)
			{
				// The previous level has stars, so this level is unlocked.
				if (Global.starsAchievedPerLevel[i - 1] > 0)
				{
					if (levelButtons[i - startIndex] != null)
					{
						if (Global.starsAchievedPerLevel[i] > 0)
						{
							levelButtons[i - startIndex].GetComponent<Image>().sprite = enabledButtonSprite;
							// When the city's last level is already starred, the map scrolls there
							// and the glow, smoke and truck are hidden.
							if (i == startIndex + Global.totalLevelsPerCity[Global.cityID] - 1)
							{
								SetScrollPosition(i - startIndex);
								levelGlow.gameObject.SetActive(value: false);
								smokeEffect.gameObject.SetActive(value: false);
								levelDetails[i - startIndex].truckObj.SetActive(value: false);
							}
						}
						else
						{
							// Unlocked but unstarred: this is the level to play next, recorded as
							// the local index in nextLevelNo.
							levelButtons[i - startIndex].GetComponent<Image>().sprite = unlockedButtonSprite;
							Global.nextLevelNo[Global.cityID] = i - startIndex;
							// Setting Transform.parent keeps the world position. The local offset
							// is therefore saved first and restored afterwards, so the glow keeps
							// the same offset from its new parent. SetAsFirstSibling draws it
							// behind the button.
							Vector2 glowPos = Vector2.zero;
							glowPos = new Vector2(levelGlow.localPosition.x, levelGlow.localPosition.y);
							levelGlow.parent = levelButtons[i - startIndex].transform.parent;
							levelGlow.SetAsFirstSibling();
							levelGlow.localPosition = glowPos;
							levelGlow.gameObject.SetActive(value: true);
							SetScrollPosition(i - startIndex);
						}
					}
					levelDetails[i - startIndex].disabledStars.SetActive(value: true);
				}
				else
				{
					// Locked levels get the disabled sprite and hide their star slots and truck.
					if (levelButtons[i - startIndex] != null)
					{
						levelButtons[i - startIndex].GetComponent<Image>().sprite = disabledButtonSprite;
					}
					levelDetails[i - startIndex].disabledStars.SetActive(value: false);
					levelDetails[i - startIndex].truckObj.SetActive(value: false);
				}
			}
			else
			{
				// The first level is always unlocked.
				if (levelButtons[i - startIndex] != null)
				{
					if (Global.starsAchievedPerLevel[i] > 0)
					{
						levelButtons[i - startIndex].GetComponent<Image>().sprite = enabledButtonSprite;
						Debug.Log("levelDetails [i - index].truckObj" + levelDetails[i - startIndex].truckObj);
						levelDetails[i - startIndex].truckObj.SetActive(value: false);
					}
					else
					{
						levelButtons[i - startIndex].GetComponent<Image>().sprite = unlockedButtonSprite;
						// An unstarred first level means a fresh city. Current and next both reset
						// to 0, so the truck sits on level 0 and no teleport runs.
						Global.nextLevelNo[Global.cityID] = (Global.currentLevelNo[Global.cityID] = 0);
						// The glow is not placed on the first level while onboarding is running.
						if (!OnBoarding.instance.onBoardingPlaying)
						{
							Vector2 firstGlowPos = Vector2.zero;
							firstGlowPos = new Vector2(levelGlow.localPosition.x, levelGlow.localPosition.y);
							levelGlow.parent = levelButtons[i - startIndex].transform.parent;
							levelGlow.SetAsFirstSibling();
							levelGlow.localPosition = firstGlowPos;
							levelGlow.gameObject.SetActive(value: true);
						}
						SetScrollPosition(0);
					}
				}
				levelDetails[i - startIndex].disabledStars.SetActive(value: true);
			}
		}
		// When CitySelectionState.levelCompleted equals the city's level count, the city is
		// finished. The truck, smoke and teleport effect are hidden and both markers are set to
		// the level count.
		if (CitySelectionState.levelCompleted != Global.totalLevelsPerCity[Global.cityID])
		{
			if (Global.currentLevelNo[Global.cityID] != Global.totalLevelsPerCity[Global.cityID])
			{
				// When the saved current level lags the next one, the truck is first placed one
				// level before next, so the teleport moves it a single step. Example: current 3
				// and next 6 make current 5; the truck appears on 5 and the coroutine moves it to
				// 6. A next of 0 leaves current untouched.
				if (Global.currentLevelNo[Global.cityID] != Global.nextLevelNo[Global.cityID] && Global.nextLevelNo[Global.cityID] > 0)
				{
					Global.currentLevelNo[Global.cityID] = Global.nextLevelNo[Global.cityID] - 1;
				}
				Vector2 tempPos = Vector2.zero;
				tempPos = new Vector2(smokeEffect.localPosition.x, smokeEffect.localPosition.y);
				// Smoke is reparented to the truck on the current level and keeps its local
				// offset.
				smokeEffect.parent = levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform;
				smokeEffect.localPosition = tempPos;
				smokeEffect.gameObject.SetActive(value: true);
				levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.SetActive(value: true);
				levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.GetComponent<Image>().sprite = levelDetails[Global.currentLevelNo[Global.cityID]].truckImage;
				// The teleport effect sits 26 units above the truck, in the space of the truck's
				// parent.
				tempPos = new Vector2(levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
				teleportEffect.transform.parent = levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.parent;
				teleportEffect.transform.localPosition = tempPos;
				tempPos = new Vector2(0f, arrowPosOffset);
				// The teleport runs only on a mismatch; when the two are equal, the truck already
				// stands on the next level.
				if (Global.currentLevelNo[Global.cityID] != Global.nextLevelNo[Global.cityID])
				{
					StartCoroutine(TruckTeleportEffect());
				}
			}
			else
			{
				smokeEffect.gameObject.SetActive(value: false);
				levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.SetActive(value: false);
				teleportEffect.gameObject.SetActive(value: false);
			}
		}
		else
		{
			smokeEffect.gameObject.SetActive(value: false);
			levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.SetActive(value: false);
			teleportEffect.gameObject.SetActive(value: false);
			Global.currentLevelNo[Global.cityID] = Global.totalLevelsPerCity[Global.cityID];
			Global.nextLevelNo[Global.cityID] = Global.totalLevelsPerCity[Global.cityID];
		}
		SetItemUnlockUI(Global.cityID);
	}

	/// <summary>
	/// Applies the same unlock rule and marker placement as CheckLevelProgression to challenge
	/// levels, with one star icon per level and the challenge current and next counters. The path
	/// ends when challangeCurrentLevelNo equals the city's challenge level count, and no
	/// item-unlock callouts are placed here.
	/// </summary>
	private void CheckChallengeLevelProgression()
	{
		levelButtonsChallenge = GameObject.FindGameObjectsWithTag("Challange Level Button City 1");
		// Example: city 1 with 16 challenge levels per city starts at global index 16.
		int startIndex = Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID];
		for (int i = startIndex; i < challengeLevelDetails.Length + startIndex; i++)
		{
			challengeLevelDetails[i - startIndex].truckObj.SetActive(value: false);
			// A challenge level shows a single star icon, lit when any stars were earned.
			challengeLevelDetails[i - startIndex].starsAchieved[0].SetActive(value: false);
			if (Global.starsAchievedPerChallangeLevel[i] > 0)
			{
				challengeLevelDetails[i - startIndex].starsAchieved[0].SetActive(value: true);
			}
			if (i - startIndex != 0)
			{
				if (Global.starsAchievedPerChallangeLevel[i - 1] > 0)
				{
					if (levelButtonsChallenge[i - startIndex] != null)
					{
						if (Global.starsAchievedPerChallangeLevel[i] > 0)
						{
							levelButtonsChallenge[i - startIndex].GetComponent<Image>().sprite = enabledButtonSprite;
							if (i == startIndex + Global.totalChallengeLevelsPerCity[Global.cityID] - 1)
							{
								SetScrollPositionForChallangeLevel(i - startIndex);
								levelGlow.gameObject.SetActive(value: false);
								smokeEffect.gameObject.SetActive(value: false);
								challengeLevelDetails[i - startIndex].truckObj.SetActive(value: false);
							}
						}
						else
						{
							levelButtonsChallenge[i - startIndex].GetComponent<Image>().sprite = unlockedButtonSprite;
							Global.challangeNextLevelNo[Global.cityID] = i - startIndex;
							Vector2 glowPos = Vector2.zero;
							glowPos = new Vector2(levelGlow.localPosition.x, levelGlow.localPosition.y);
							levelGlow.parent = levelButtonsChallenge[i - startIndex].transform.parent;
							levelGlow.SetAsFirstSibling();
							levelGlow.localPosition = glowPos;
							levelGlow.gameObject.SetActive(value: true);
							SetScrollPositionForChallangeLevel(i - startIndex);
						}
					}
					challengeLevelDetails[i - startIndex].disabledStars.SetActive(value: true);
				}
				else
				{
					if (levelButtonsChallenge[i - startIndex] != null)
					{
						levelButtonsChallenge[i - startIndex].GetComponent<Image>().sprite = disabledButtonSprite;
					}
					challengeLevelDetails[i - startIndex].disabledStars.SetActive(value: false);
					challengeLevelDetails[i - startIndex].truckObj.SetActive(value: false);
				}
			}
			else
			{
				if (levelButtonsChallenge[i - startIndex] != null)
				{
					if (Global.starsAchievedPerChallangeLevel[i] > 0)
					{
						levelButtonsChallenge[i - startIndex].GetComponent<Image>().sprite = enabledButtonSprite;
						challengeLevelDetails[i - startIndex].truckObj.SetActive(value: false);
					}
					else
					{
						levelButtonsChallenge[i - startIndex].GetComponent<Image>().sprite = unlockedButtonSprite;
						Global.challangeNextLevelNo[Global.cityID] = (Global.challangeCurrentLevelNo[Global.cityID] = 0);
						if (!OnBoarding.instance.onBoardingPlaying)
						{
							Vector2 firstGlowPos = Vector2.zero;
							firstGlowPos = new Vector2(levelGlow.localPosition.x, levelGlow.localPosition.y);
							levelGlow.parent = levelButtonsChallenge[i - startIndex].transform.parent;
							levelGlow.SetAsFirstSibling();
							levelGlow.localPosition = firstGlowPos;
							levelGlow.gameObject.SetActive(value: true);
						}
						SetScrollPositionForChallangeLevel(0);
					}
				}
				challengeLevelDetails[i - startIndex].disabledStars.SetActive(value: true);
			}
		}
		// Same lag rule as the normal path: current 2 and next 5 make current 4, and the teleport
		// then moves the truck to 5.
		if (Global.challangeCurrentLevelNo[Global.cityID] != Global.totalChallengeLevelsPerCity[Global.cityID])
		{
			if (Global.challangeCurrentLevelNo[Global.cityID] != Global.challangeNextLevelNo[Global.cityID] && Global.challangeNextLevelNo[Global.cityID] > 0)
			{
				Global.challangeCurrentLevelNo[Global.cityID] = Global.challangeNextLevelNo[Global.cityID] - 1;
			}
			Vector2 tempPos = Vector2.zero;
			tempPos = new Vector2(smokeEffect.localPosition.x, smokeEffect.localPosition.y);
			smokeEffect.parent = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform;
			smokeEffect.localPosition = tempPos;
			smokeEffect.gameObject.SetActive(value: true);
			challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.SetActive(value: true);
			challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.GetComponent<Image>().sprite = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckImage;
			tempPos = new Vector2(challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
			teleportEffect.transform.parent = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.parent;
			teleportEffect.transform.localPosition = tempPos;
			tempPos = new Vector2(0f, arrowPosOffset);
			if (Global.challangeCurrentLevelNo[Global.cityID] != Global.challangeNextLevelNo[Global.cityID])
			{
				StartCoroutine(ChallangeTruckTeleportEffect());
			}
		}
		else
		{
			smokeEffect.gameObject.SetActive(value: false);
			challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.SetActive(value: false);
			teleportEffect.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Animates the truck from currentLevelNo to nextLevelNo and saves afterwards, so the saved
	/// current level only catches up at the end. Timing: 0.5 s, a wait while back navigation is
	/// disabled, 0.2 s, a poof at the old spot, 1.2 s, a poof at the new spot, 0.1 s, then the
	/// particle system's own duration.
	/// </summary>
	private IEnumerator TruckTeleportEffect()
	{
		yield return new WaitForSeconds(0.5f);
		// Holds the animation for as long as MenuSystem.isBackDisabled is set.
		yield return new WaitUntil(() => !MenuSystem.isBackDisabled);
		yield return new WaitForSeconds(0.2f);
		teleportEffect.gameObject.SetActive(value: true);
		teleportEffect.Play();
		// The sound plays only if the player is still on this screen, no level-up is pending and
		// back navigation is allowed; the visuals run either way.
		if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && !Global.isPlayerLevelUp && !MenuSystem.isBackDisabled)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
		}
		levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.SetActive(value: false);
		yield return new WaitForSeconds(1.2f);
		// The counter advances here, before the new truck appears, and every step below reads the
		// new value.
		Global.currentLevelNo[Global.cityID] = Global.nextLevelNo[Global.cityID];
		Vector2 tempPos = Vector2.zero;
		tempPos = new Vector2(levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
		teleportEffect.transform.parent = levelDetails[Global.nextLevelNo[Global.cityID]].truckObj.transform.parent;
		teleportEffect.transform.localPosition = tempPos;
		teleportEffect.gameObject.SetActive(value: true);
		// Stop before Play restarts the particle system from the beginning at its new position.
		teleportEffect.Stop();
		teleportEffect.Play();
		if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && !Global.isPlayerLevelUp && !MenuSystem.isBackDisabled)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
		}
		yield return new WaitForSeconds(0.1f);
		tempPos = new Vector2(smokeEffect.localPosition.x, smokeEffect.localPosition.y);
		smokeEffect.parent = levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform;
		smokeEffect.localPosition = tempPos;
		smokeEffect.gameObject.SetActive(value: true);
		tempPos = new Vector2(0f, arrowPosOffset);
		levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.SetActive(value: true);
		levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.GetComponent<Image>().sprite = levelDetails[Global.currentLevelNo[Global.cityID]].truckImage;
		yield return new WaitForSeconds(teleportEffect.main.duration);
		teleportEffect.Stop();
		teleportEffect.gameObject.SetActive(value: false);
		// Hides the first other truck that is still active, at most one, and leaves the truck on
		// the current level visible.
		for (int i = 0; i < levelDetails.Length; i++)
		{
			if (!levelDetails[i].truckObj.activeSelf || i == Global.currentLevelNo[Global.cityID])
			{
				continue;
			}
			levelDetails[i].truckObj.SetActive(value: false);
			break;
		}
		Global.SaveCurrentLevelOfCities();
	}

	/// <summary>
	/// Challenge counterpart of TruckTeleportEffect. It has the same timing and sound rules but
	/// works on challengeLevelDetails and the challenge counters, and saves through
	/// SaveChallangeCurrentLevelOfCities.
	/// </summary>
	private IEnumerator ChallangeTruckTeleportEffect()
	{
		yield return new WaitForSeconds(0.5f);
		yield return new WaitUntil(() => !MenuSystem.isBackDisabled);
		yield return new WaitForSeconds(0.2f);
		teleportEffect.gameObject.SetActive(value: true);
		teleportEffect.Play();
		if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && !Global.isPlayerLevelUp && !MenuSystem.isBackDisabled)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
		}
		challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.SetActive(value: false);
		yield return new WaitForSeconds(1.2f);
		Global.challangeCurrentLevelNo[Global.cityID] = Global.challangeNextLevelNo[Global.cityID];
		Vector2 tempPos = Vector2.zero;
		tempPos = new Vector2(challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
		teleportEffect.transform.parent = challengeLevelDetails[Global.challangeNextLevelNo[Global.cityID]].truckObj.transform.parent;
		teleportEffect.transform.localPosition = tempPos;
		teleportEffect.gameObject.SetActive(value: true);
		teleportEffect.Stop();
		teleportEffect.Play();
		if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && !Global.isPlayerLevelUp && !MenuSystem.isBackDisabled)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
		}
		yield return new WaitForSeconds(0.1f);
		tempPos = new Vector2(smokeEffect.localPosition.x, smokeEffect.localPosition.y);
		smokeEffect.parent = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform;
		smokeEffect.localPosition = tempPos;
		smokeEffect.gameObject.SetActive(value: true);
		tempPos = new Vector2(0f, arrowPosOffset);
		challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.SetActive(value: true);
		challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.GetComponent<Image>().sprite = challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckImage;
		yield return new WaitForSeconds(teleportEffect.main.duration);
		teleportEffect.Stop();
		teleportEffect.gameObject.SetActive(value: false);
		for (int i = 0; i < challengeLevelDetails.Length; i++)
		{
			if (!challengeLevelDetails[i].truckObj.activeSelf || i == Global.challangeCurrentLevelNo[Global.cityID])
			{
				continue;
			}
			challengeLevelDetails[i].truckObj.SetActive(value: false);
			break;
		}
		Global.SaveChallangeCurrentLevelOfCities();
	}

	/// <summary>
	/// Runs one second after OnEnter schedules it. It rechecks both flags, so if the step finished
	/// in the meantime no prompt appears; otherwise the prompt shows after another second.
	/// </summary>
	public void InvokeOnBoarding()
	{
		if (!Global.isLetsStartCookingOnBoardingDone && OnBoarding.instance.onBoardingPlaying)
		{
			StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.letsStartCooking, 1f));
		}
	}

	/// <summary>
	/// Moves the map grid horizontally according to the city's latest unlocked level rather than
	/// the level argument, and keeps y unchanged. Thresholds are tested from high to low and the
	/// first match wins. Example: latest unlocked 20 matches &gt;= 19 and uses scrollXPos[4], -5;
	/// latest 3 falls through to scrollXPos[0], 2377.
	/// </summary>
	private void SetScrollPosition(int levelID)
	{
		Vector2 localPosition = Vector2.zero;
		if (Global.latestLevelUnlocked[Global.cityID] >= 38)
		{
			localPosition = new Vector2(-2400f, scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 35)
		{
			localPosition = new Vector2(scrollXPos[8] + 100f, scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 33)
		{
			localPosition = new Vector2(scrollXPos[8] + 150f, scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 30)
		{
			localPosition = new Vector2(scrollXPos[7], scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 29)
		{
			localPosition = new Vector2(scrollXPos[7] + 100f, scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 26)
		{
			localPosition = new Vector2(scrollXPos[6], scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 24)
		{
			localPosition = new Vector2(scrollXPos[5], scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 19)
		{
			localPosition = new Vector2(scrollXPos[4], scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 18)
		{
			localPosition = new Vector2(198f, scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 15)
		{
			localPosition = new Vector2(650f, scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 13)
		{
			localPosition = new Vector2(scrollXPos[3], scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 11)
		{
			localPosition = new Vector2(scrollXPos[2], scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (Global.latestLevelUnlocked[Global.cityID] >= 5)
		{
			localPosition = new Vector2(scrollXPos[1], scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else
		{
			localPosition = new Vector2(scrollXPos[0], scrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		scrollGrid.GetComponent<RectTransform>().localPosition = localPosition;
	}

	/// <summary>
	/// Picks the challenge grid x from the given local level: 0-2 use index 0, 3-7 use 1, 8-12 use
	/// 2, and 13 and up use 3. Example: level 9 uses challangeScrollXPos[2], -171.
	/// </summary>
	private void SetScrollPositionForChallangeLevel(int levelID)
	{
		Vector2 localPosition = Vector2.zero;
		if (levelID >= 13)
		{
			localPosition = new Vector2(challangeScrollXPos[3], challangeScrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (levelID >= 8)
		{
			localPosition = new Vector2(challangeScrollXPos[2], challangeScrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else if (levelID >= 3)
		{
			localPosition = new Vector2(challangeScrollXPos[1], challangeScrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		else
		{
			localPosition = new Vector2(challangeScrollXPos[0], challangeScrollGrid.GetComponent<RectTransform>().localPosition.y);
		}
		challangeScrollGrid.GetComponent<RectTransform>().localPosition = localPosition;
	}

	/// <summary>
	/// Parks the teleport effect above the current truck, then hides both level screens. The normal
	/// branch is skipped for a finished city, where currentLevelNo was set to the level count.
	/// </summary>
	public override void OnExit()
	{
		base.enabled = false;
		if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID])
		{
			teleportEffect.transform.localPosition = new Vector2(challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
		}
		else if (CitySelectionState.levelCompleted != Global.totalLevelsPerCity[Global.cityID])
		{
			teleportEffect.transform.localPosition = new Vector2(levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
		}
		levelSelectScreen.SetActive(value: false);
		levelSelectChallangeScreen.SetActive(value: false);
	}

	/// <summary>
	/// Back presses are handled in priority order, one action per press. First the challenge-over
	/// popup closes, then the location discount popup in the first city. Beyond those, nothing
	/// happens while back is disabled. Otherwise a showing challenge reward is claimed, a tap is
	/// recorded during onboarding, a level-up screen closes, or finally CloudStateTransition(0)
	/// leaves the screen.
	/// </summary>
	public override void OnBack()
	{
		// The flag is raised before any check, so it is set even when the press ends up doing
		// nothing.
		CloudLoadingTextScript.isBackPressedForLoading = true;
		if (CitySelectionState.instance.ChallangeModeFineshPopup.activeSelf)
		{
			CitySelectionState.instance.closeChallengeOverPopUp();
		}
		else if (Global.cityID == 0 && locationDiscountPopUp.activeSelf)
		{
			DisableLocationDiscountPopUp();
		}
		else
		{
			if (MenuSystem.isBackDisabled)
			{
				return;
			}
			if (challengeRewardPopup.activeSelf)
			{
				ClaimChallangeReward();
			}
			else if (OnBoarding.instance.onBoardingPlaying)
			{
				Global.isTapped = true;
			}
			else if (!OnBoarding.instance.onBoardingPlaying)
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
				{
					MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();
				}
				else
				{
					MenuSystem.instance.CloudStateTransition(0);
				}
			}
		}
	}

	/// <summary>
	/// levelNo is the 0-based local level. Global.levelNumber stores it 1-based, and
	/// GameManager.levelNumber stores the 0-based global index. Example: city 1 with 40 levels per
	/// city and levelNo 5 gives Global.levelNumber 6 and GameManager.levelNumber 45. A level other
	/// than the first starts only if the global level before it has stars; otherwise the disabled
	/// tap sound plays.
	/// </summary>
	public void SelectLevel(int levelNo)
	{
		print("Djhfjugf");
		// isLevelClicked is raised even when the call returns early below.
		MenuSystem.isLevelClicked = true;
		if (MenuSystem.isBackDisabled || levelNo < 0)
		{
			return;
		}
		MenuSystem.isLevelClicked = true;
		// While a level-up is pending, no level starts and only the disabled tap sound plays.
		if (!Global.isPlayerLevelUp)
		{
			Global.noOfCustomersServedInCurrentLevel = 0;
			Global.tipEarnedInCurrentLevel = 0;
			GetComponent<InGameState>().bgOverlay.SetActive(value: true);
			if (Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID])
			{
				Global.challangeLevelNumber = levelNo + 1;
				Debug.Log("Global.cityID :" + Global.cityID);
				GameManager.challangeLevelNumber = levelNo + Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID];
			}
			else
			{
				Global.levelNumber = levelNo + 1;
				GameManager.levelNumber = levelNo + Global.cityID * Global.totalLevelsPerCity[Global.cityID];
			}
			if (levelNo != 0)
			{
				if (Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID])
				{
					// The global index minus one is the previous level in the challenge star
					// array.
					if (Global.starsAchievedPerChallangeLevel[GameManager.challangeLevelNumber - 1] > 0)
					{
						SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
						Global.isGamePlayState = true;
						MenuSystem.instance.CloudStateTransition(0);
						StartCoroutine(SoundManager.instance.GraduallyReduceBGVol());
						Global.loadDelay = Time.realtimeSinceStartup;
					}
					else
					{
						SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
					}
				}
				else if (Global.starsAchievedPerLevel[GameManager.levelNumber - 1] > 0)
				{
					SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
					Global.isGamePlayState = true;
					MenuSystem.instance.CloudStateTransition(0);
					StartCoroutine(SoundManager.instance.GraduallyReduceBGVol());
					Global.loadDelay = Time.realtimeSinceStartup;
				}
				else
				{
					SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
				}
			}
			else if (!OnBoarding.instance.onBoardingPlaying || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.letsStartCooking)
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.letsStartCooking)
				{
					levelSelectionScrollRect.enabled = true;
					OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.letsStartCooking);
					Global.isLetsStartCookingOnBoardingDone = true;
					OnBoarding.instance.onBoardingPlaying = false;
				}
				// Starting play sets the gameplay flag, runs the transition, fades the background
				// music and stamps the real time into Global.loadDelay.
				Global.isGamePlayState = true;
				MenuSystem.instance.CloudStateTransition(0);
				StartCoroutine(SoundManager.instance.GraduallyReduceBGVol());
				Global.loadDelay = Time.realtimeSinceStartup;
			}
		}
		else
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
	}

	/// <summary>
	/// Dispatches HUD buttons by index: 0 opens settings, 1 the upgrade menu, 3 a cloud transition,
	/// 4 achievements and 5 exterior upgrades. Any other index returns after the tap sound and
	/// popup cleanup have already run.
	/// </summary>
	public void OnClickLevelSelectionEvents(int buttonIndex)
	{
		CloudLoadingTextScript.isBackPressedForLoading = true;
		if (MenuSystem.isBackDisabled)
		{
			return;
		}
		if (FacebookFriendDisplaySorter.instance != null && FacebookFriendDisplaySorter.instance.isSort && MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
		{
			FacebookFriendDisplaySorter.instance.ReSet(FacebookFriendDisplaySorter.instance.currentIndex);
		}
		// During onboarding, only the achievement, mission, upgrade and exterior-upgrade steps let
		// a click through; any other step swallows it silently.
		if (OnBoarding.instance.onBoardingPlaying && !((OnBoarding.instance.currentBoardingID == InGameBoardingIDs.achievementTapOnMissionBtn && !Global.isAchievementOnBoardingDone) || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg1 || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForUpgrade || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForExteriorUpgrade))
		{
			return;
		}
		if (Global.isPlayerLevelUp)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		// Open notification or text popups are closed and their texts cleared before the button
		// acts.
		if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
		{
			MainMenuState.instance.notificationPopUp.SetActive(value: false);
			MainMenuState.instance.notificationText.text = string.Empty;
			MainMenuState.instance.notificationTitleText.text = string.Empty;
		}
		if (MainMenuState.instance.textPopUp.activeInHierarchy)
		{
			MainMenuState.instance.textPopUp.SetActive(value: false);
			MainMenuState.instance.popupText.text = string.Empty;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		switch (buttonIndex)
		{
		case 0:
			MenuSystem.instance.GetComponent<SettingScript>().enabled = true;
			break;
		case 1:
			MenuSystem.instance.changeState(StateID.UpgradeMenuState, true);
			break;
		case 3:
			MenuSystem.instance.CloudStateTransition(0);
			break;
		default:
			return;
		case 4:
			// During the achievement onboarding the flag is raised again before the state change.
			// The tap prompt is then hidden, the Button on the first child of every claim button
			// is disabled, and the claim-button prompt follows one second later.
			if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.achievementTapOnMissionBtn && !Global.isAchievementOnBoardingDone)
			{
				OnBoarding.instance.onBoardingPlaying = true;
			}
			MenuSystem.instance.changeState(StateID.AchievementState, true);
			if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.achievementTapOnMissionBtn && !Global.isAchievementOnBoardingDone)
			{
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.achievementTapOnMissionBtn);
				for (int i = 0; i < MenuSystem.instance.GetComponent<AchievementsState>().achievementUI.Length; i++)
				{
					MenuSystem.instance.GetComponent<AchievementsState>().achievementUI[i].claimButtonObject.transform.GetChild(0).GetComponent<Button>().enabled = false;
				}
				StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.achievementClaimBtn, 1f));
			}
			break;
		case 5:
			if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForExteriorUpgrade && OnBoarding.instance.onBoardingPlaying)
			{
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tapHereForExteriorUpgrade);
			}
			MenuSystem.instance.changeState(StateID.ExteriorUpgradeState, true);
			break;
		}
	}

	/// <summary>
	/// latestLevelUnlocked is 1-based, so subtracting one gives the 0-based levelNo that
	/// SelectLevel expects. A value of 0 yields -1, which SelectLevel ignores.
	/// </summary>
	public void OnClickTruck()
	{
		if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID])
		{
			SelectLevel(Global.latestChallangeLevelUnlocked[Global.cityID] - 1);
		}
		else
		{
			SelectLevel(Global.latestLevelUnlocked[Global.cityID] - 1);
		}
	}

	/// <summary>
	/// Counts the current city's exterior upgrades whose next tier is affordable in both coins (TC)
	/// and gold (TG), and shows that count on the badges. Example: with 200 coins, an upgrade at
	/// level 1 of 3 whose next tier costs 100 coins and 0 gold counts. One at 3 of 3 is skipped,
	/// and one whose next tier costs 500 coins is not counted, so the badge shows 1. A count of
	/// zero hides both badges.
	/// </summary>
	public void SetExteriorUpgradeButtonIndicator()
	{
		int availableUpgrades = 0;
		for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
		{
			InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
			int upgradeLevel = interiorUpgrade.upgradeLevel;
			int maxUpgradeLevel = interiorUpgrade.maxUpgradeLevel;
			// The upgradeLevel < maxUpgradeLevel test comes first and guards the upgradeLevel + 1
			// index into both cost arrays.
			if (upgradeLevel < maxUpgradeLevel && interiorUpgrade.upgradeCostCoins[upgradeLevel + 1] <= GameManager.TC && interiorUpgrade.upgradeCostGolds[upgradeLevel + 1] <= GameManager.TG)
			{
				availableUpgrades++;
			}
		}
		if (availableUpgrades == 0)
		{
			exteriorUpgradeButtonHighlightObject.SetActive(value: false);
			exteriorChallengeUpgradeButtonHighlightObject.SetActive(value: false);
			return;
		}
		exteriorUpgradeButtonHighlightObject.SetActive(value: true);
		if (Global.cityID == 0)
		{
			// The tutorial copy of the badge text is only updated in the first city.
			tutorialExteriorUpgradeButtonHighlightObjectText.text = availableUpgrades.ToString();
		}
		exteriorUpgradeButtonHighlightObjectText.text = availableUpgrades.ToString();
		exteriorChallengeUpgradeButtonHighlightObject.SetActive(value: true);
		exteriorChallengeUpgradeButtonHighlightObjectText.text = availableUpgrades.ToString();
	}

	/// <summary>
	/// Called through Invoke by name from ClaimChallangeReward after half a second; it sets
	/// loadCitySelectionStateFromIngame before the cloud transition.
	/// </summary>
	public void DisableChallangeRewardPopup()
	{
		challengeRewardPopup.SetActive(value: false);
		Global.loadCitySelectionStateFromIngame = true;
		MenuSystem.instance.CloudStateTransition(0);
	}

	/// <summary>
	/// Shows the popup only for a completed challenge. It raises the canvas sorting order to 53 and
	/// fills the coin and gem labels from the city's reward values.
	/// </summary>
	public void EnableChallangeRewardPopup()
	{
		if (Global.isChallangeCompleted[Global.cityID])
		{
			challengeRewardPopup.SetActive(value: true);
			challengeRewardPopup.GetComponent<Canvas>().sortingOrder = 53;
			productObjects.SetActive(value: true);
			challengeRewardCoinText.text = Global.challengeCoinRewarded[Global.cityID].ToString();
			challengeRewardGemText.text = Global.challengeGemRewarded[Global.cityID].ToString();
		}
	}

	/// <summary>
	/// Exceptions are logged and swallowed. A failure in the city-selection cleanup skips the
	/// Invoke, so the popup stays open.
	/// </summary>
	public void ClaimChallangeReward()
	{
		try
		{
			if (Global.isChallangeCompleted[Global.cityID])
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				// When the reward is claimed from city selection, that screen's challenge stats
				// and badge are hidden and its friend UI and level count label are restored.
				if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
				{
					CitySelectionState.instance.stats.challangestatScreen.SetActive(value: false);
					CitySelectionState.instance.cities[Global.cityID].challangeImage.SetActive(value: false);
					FacebookManager.instance.SetCityFriendsUI();
					CitySelectionState.instance.cities[Global.cityID].totalLevelsText.transform.parent.transform.gameObject.SetActive(value: true);
				}
				Invoke("DisableChallangeRewardPopup", 0.5f);
			}
		}
		catch (Exception ex)
		{
			Debug.Log("Exception:  " + ex.Message);
		}
	}

	public void CallChallengeParticleCoroutine()
	{
		Debug.Log("Challenge Particle Called");
		StartCoroutine(EnableChallengeCompletedParticle());
	}

	/// <summary>
	/// After 0.5 s, and only for a completed challenge, this plays the fireworks for 3 s and then
	/// opens the reward popup. For an incomplete challenge it ends without setting
	/// playParticleOnce.
	/// </summary>
	private IEnumerator EnableChallengeCompletedParticle()
	{
		yield return new WaitForSeconds(0.5f);
		if (Global.isChallangeCompleted[Global.cityID])
		{
			challengeCompletedParticle.gameObject.SetActive(value: true);
			SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
			challengeCompletedParticle.Play();
			playParticleOnce = true;
			yield return new WaitForSeconds(3f);
			challengeCompletedParticle.Stop();
			challengeCompletedParticle.gameObject.SetActive(value: false);
			EnableChallangeRewardPopup();
		}
	}

	/// <summary>
	/// levelPlayerList holds one friend list per level, and each level owns
	/// maxFriendsToBeShownPerCity consecutive UI slots at i * slots + j. Example: with 3 slots, the
	/// second friend on level 4 goes to slot 13. Portraits load in ConverUrlToTexture, which also
	/// writes the name into the final slot.
	/// </summary>
	private void SetFriendPictures()
	{
		for (int i = 0; i < CareerState.levelPlayerList.Length; i++)
		{
			List<PlayerFbData> list = CareerState.levelPlayerList[i];
			for (int j = 0; j < Math.Min(list.Count, maxFriendsToBeShownPerCity); j++)
			{
				string name = string.Empty;
				int uiIndex = i * maxFriendsToBeShownPerCity + j;
				// If more friends are on a level than slots, the names are picked at random
				// without repeats through GetRandomNo. The loop stops at the level's slot count, so
				// uiIndex stays within the level's slots.
				if (list.Count <= maxFriendsToBeShownPerCity)
				{
					name = list[j].firstName + " " + list[j].lastName;
					// Names over 11 characters are cut to their first 7 plus "...". Example: a
					// 15-character name becomes 10 characters in all.
					if (name.Length > 11)
					{
						name = name.Substring(0, 7) + "...";
					}
					fbFriendUI.name[uiIndex].text = name;
					StartCoroutine(ConverUrlToTexture(list[j].profilePicUrl, uiIndex, list[j].levelReached, j, name));
				}
				else
				{
					// With more friends than slots, each slot takes a random friend; the name
					// label is written only by ConverUrlToTexture once the download finishes.
					int randomNo = GetRandomNo(0, list.Count);
					name = list[randomNo].firstName + " " + list[randomNo].lastName;
					if (name.Length > 11)
					{
						name = name.Substring(0, 7) + "...";
					}
					StartCoroutine(ConverUrlToTexture(list[randomNo].profilePicUrl, uiIndex, list[randomNo].levelReached, j, name));
				}
			}
		}
	}

	/// <summary>
	/// Returns a value in [min, max) that has not been returned since textID was last cleared; the
	/// int overload of Random.Range excludes max. On a repeat, the list is cleared once it holds
	/// max or more entries, then the method retries recursively from 0. Example: max 5 and textID
	/// {0,1,2,3,4} make the draw a repeat, the list clears, and the retry succeeds. textID is
	/// cleared nowhere else, so indices drawn for one level count against later draws.
	/// </summary>
	private int GetRandomNo(int min, int max)
	{
		int randomNo = UnityEngine.Random.Range(min, max);
		if (!textID.Contains(randomNo))
		{
			textID.Add(randomNo);
		}
		else
		{
			if (textID.Count >= max)
			{
				textID.Clear();
			}
			randomNo = GetRandomNo(0, max);
		}
		return randomNo;
	}

	/// <summary>
	/// Empties each level bucket and takes the current city's friend list for city IDs 0-11. It
	/// files every friend by the level reached and redraws pictures after each one is filed, so the
	/// final redraw sees all friends. A city ID outside 0-11 leaves the buckets empty.
	/// </summary>
	private void SetFriendUI()
	{
		for (int i = 0; i < CareerState.levelPlayerList.Length; i++)
		{
			// Null buckets are skipped here, but SortPlayerListAccordingToLevelReached expects its
			// bucket to exist.
			if (CareerState.levelPlayerList[i] != null)
			{
				CareerState.levelPlayerList[i].Clear();
			}
		}
		switch (Global.cityID)
		{
		case 0:
		{
			for (int k = 0; k < FacebookManager.city1Friends.Count; k++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city1Friends[k].levelReached, FacebookManager.city1Friends[k]);
				SetFriendPictures();
			}
			break;
		}
		case 1:
		{
			for (int j = 0; j < FacebookManager.city2Friends.Count; j++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city2Friends[j].levelReached, FacebookManager.city2Friends[j]);
				SetFriendPictures();
			}
			break;
		}
		case 2:
		{
			for (int m = 0; m < FacebookManager.city3Friends.Count; m++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city3Friends[m].levelReached, FacebookManager.city3Friends[m]);
				SetFriendPictures();
			}
			break;
		}
		case 3:
		{
			for (int l = 0; l < FacebookManager.city4Friends.Count; l++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city4Friends[l].levelReached, FacebookManager.city4Friends[l]);
				SetFriendPictures();
			}
			break;
		}
		case 4:
		{
			for (int friendIndex = 0; friendIndex < FacebookManager.city5Friends.Count; friendIndex++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city5Friends[friendIndex].levelReached, FacebookManager.city5Friends[friendIndex]);
				SetFriendPictures();
			}
			break;
		}
		case 5:
		{
			for (int n = 0; n < FacebookManager.city6Friends.Count; n++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city6Friends[n].levelReached, FacebookManager.city6Friends[n]);
				SetFriendPictures();
			}
			break;
		}
		case 6:
		{
			for (int friendIndex = 0; friendIndex < FacebookManager.city7Friends.Count; friendIndex++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city7Friends[friendIndex].levelReached, FacebookManager.city7Friends[friendIndex]);
				SetFriendPictures();
			}
			break;
		}
		case 7:
		{
			for (int friendIndex = 0; friendIndex < FacebookManager.city8Friends.Count; friendIndex++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city8Friends[friendIndex].levelReached, FacebookManager.city8Friends[friendIndex]);
				SetFriendPictures();
			}
			break;
		}
		case 8:
		{
			for (int friendIndex = 0; friendIndex < FacebookManager.city9Friends.Count; friendIndex++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city9Friends[friendIndex].levelReached, FacebookManager.city9Friends[friendIndex]);
				SetFriendPictures();
			}
			break;
		}
		case 9:
		{
			for (int friendIndex = 0; friendIndex < FacebookManager.city10Friends.Count; friendIndex++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city10Friends[friendIndex].levelReached, FacebookManager.city10Friends[friendIndex]);
				SetFriendPictures();
			}
			break;
		}
		case 10:
		{
			for (int friendIndex = 0; friendIndex < FacebookManager.city11Friends.Count; friendIndex++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city11Friends[friendIndex].levelReached, FacebookManager.city11Friends[friendIndex]);
				SetFriendPictures();
			}
			break;
		}
		case 11:
		{
			for (int friendIndex = 0; friendIndex < FacebookManager.city12Friends.Count; friendIndex++)
			{
				SortPlayerListAccordingToLevelReached(FacebookManager.city12Friends[friendIndex].levelReached, FacebookManager.city12Friends[friendIndex]);
				SetFriendPictures();
			}
			break;
		}
		}
	}

	/// <summary>
	/// Downloads a portrait with WWW, then fills the slot. Within a level's slots, the first and
	/// third friend swap places: friend 0 moves to index + 2, friend 2 moves to index - 2, and
	/// friend 1 stays. Example: with 3 slots on level 4, friend 0 moves from slot 12 to 14. The
	/// shift of two matches three slots per level.
	/// </summary>
	public IEnumerator ConverUrlToTexture(string url, int index, int levelReached, int friendIndexInLevel, string name)
	{
		WWW www = new WWW(url);
		yield return www;
		switch (friendIndexInLevel)
		{
		case 2:
			index -= 2;
			break;
		case 0:
			index += 2;
			break;
		}
		fbFriendUI.name[index].text = name;
		fbFriendUI.profilePics[index].transform.parent.gameObject.SetActive(value: true);
		fbFriendUI.profilePics[index].gameObject.SetActive(value: true);
		fbFriendUI.profilePics[index].texture = www.texture;
	}

	/// <summary>
	/// Counts the starred levels in the current city, then shows a callout for each upcoming item
	/// whose unlock level is above the completed count plus one, pinned to that level's button.
	/// Example: city 0 with 10 levels completed gives 11, which is not below 4, 8 or 11. Slots 0-2
	/// hide and slots 3-5 (levels 12, 18 and 22) show. The count uses Global.cityID, while the
	/// table uses the cityID argument; OnEnter passes Global.cityID.
	/// </summary>
	public void SetItemUnlockUI(int cityID)
	{
		int completedLevels = 0;
		int startIndex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
		for (int i = startIndex; i < startIndex + Global.totalLevelsPerCity[Global.cityID]; i++)
		{
			// Any result of 1 to 3 stars counts as completed.
			switch (Global.starsAchievedPerLevel[i])
			{
			case 3:
			case 2:
			case 1:
				completedLevels++;
				break;
			}
		}
		// Default of six zeros: for cities 8-11 every test completedLevels + 1 < 0 fails, so all
		// six slots are hidden.
		int[] unlockLevels = new int[6];
		switch (cityID)
		{
		case 0:
			// Unlock levels are 1-based; each callout is placed on levelButtons[level - 1].
			unlockLevels = new int[6] { 4, 8, 11, 12, 18, 22 };
			itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1.4f, 1f);
			itemUnlockDetails.itemUnlockImage[0].rectTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
			break;
		case 1:
			unlockLevels = new int[6] { 5, 9, 13, 15, 20, 23 };
			break;
		case 2:
			unlockLevels = new int[6] { 6, 9, 16, 22, 23, 25 };
			// Item sprites are looked up by name in the city's sprite dictionary; names missing
			// from it keep their current sprite.
			for (int l = 0; l < itemUnlockDetails.itemSpritesName.Length; l++)
			{
				if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[l]))
				{
					if (l == 0)
					{
						itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1f, 1f);
						itemUnlockDetails.itemUnlockImage[0].rectTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
					}
					itemUnlockDetails.itemSprites[l] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[l]];
				}
			}
			break;
		case 3:
			unlockLevels = new int[7] { 4, 7, 12, 18, 24, 25, 29 };
			for (int k = 0; k < itemUnlockDetails.itemSpritesName.Length; k++)
			{
				if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[k]))
				{
					if (k == 0)
					{
						itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1.4f, 1f);
						itemUnlockDetails.itemUnlockImage[0].rectTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
					}
					if (k == 6)
					{
						itemUnlockDetails.itemUnlockImage[6].rectTransform.localScale = new Vector3(1f, 1f, 1f);
						itemUnlockDetails.itemUnlockImage[6].rectTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
					}
					itemUnlockDetails.itemSprites[k] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[k]];
				}
			}
			break;
		case 4:
			unlockLevels = new int[6] { 4, 7, 11, 16, 21, 37 };
			for (int j = 0; j < itemUnlockDetails.itemSpritesName.Length; j++)
			{
				if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[j]))
				{
					if (j == 0)
					{
						itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1f, 1f);
						itemUnlockDetails.itemUnlockImage[0].rectTransform.localEulerAngles = new Vector3(0f, 0f, -26f);
					}
					itemUnlockDetails.itemSprites[j] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[j]];
				}
			}
			break;
		case 5:
			unlockLevels = new int[6] { 5, 8, 18, 26, 31, 34 };
			for (int spriteIndex = 0; spriteIndex < itemUnlockDetails.itemSpritesName.Length; spriteIndex++)
			{
				if (Game.spriteDict[Global.cityID].ContainsKey(itemUnlockDetails.itemSpritesName[spriteIndex]))
				{
					if (spriteIndex == 0)
					{
						itemUnlockDetails.itemUnlockImage[spriteIndex].rectTransform.localScale = new Vector3(1f, 1f, 1f);
					}
					itemUnlockDetails.itemSprites[spriteIndex] = Game.spriteDict[Global.cityID][itemUnlockDetails.itemSpritesName[spriteIndex]];
				}
			}
			break;
		case 6:
			unlockLevels = new int[11]
			{
				3, 5, 7, 9, 11, 15, 17, 20, 22, 27,
				30
			};
			// City 6 copies sprites straight from itemSprites into the images instead of using the
			// dictionary.
			for (int m = 0; m < itemUnlockDetails.itemSpritesName.Length; m++)
			{
				if (m == 0)
				{
					itemUnlockDetails.itemUnlockImage[m].transform.localScale = new Vector3(1f, 1f, 1f);
				}
				if (m == 5)
				{
					itemUnlockDetails.itemUnlockImage[m].transform.localScale = new Vector3(1f, 0.7f, 1f);
				}
				itemUnlockDetails.itemUnlockImage[m].sprite = itemUnlockDetails.itemSprites[m];
			}
			break;
		case 7:
			unlockLevels = new int[5] { 4, 16, 17, 26, 30 };
			for (int n = 0; n < itemUnlockDetails.itemSpritesName.Length; n++)
			{
				if (n == 0)
				{
					itemUnlockDetails.itemUnlockImage[0].rectTransform.localScale = new Vector3(1f, 1f, 1f);
					itemUnlockDetails.itemUnlockImage[0].rectTransform.localEulerAngles = new Vector3(0f, 0f, 0f);
				}
				itemUnlockDetails.itemSprites[n] = itemUnlockDetails.itemSprites[n];
			}
			break;
		case 8:
			break;
		case 9:
			break;
		case 10:
			break;
		case 11:
			break;
		}
		// The slot count follows unlockLevels, so itemUnlockParent and itemUnlockImage need at
		// least that many entries, 11 for city 6.
		for (int slot = 0; slot < unlockLevels.Length; slot++)
		{
			if (completedLevels + 1 < unlockLevels[slot])
			{
				itemUnlockDetails.itemUnlockParent[slot].gameObject.SetActive(value: true);
				itemUnlockDetails.itemUnlockParent[slot].SetParent(levelButtons[unlockLevels[slot] - 1].transform);
				// The callout sits at local (40, 50) on its button and keeps its own z.
				itemUnlockDetails.itemUnlockParent[slot].localPosition = new Vector3(40f, 50f, itemUnlockDetails.itemUnlockParent[slot].localPosition.z);
				itemUnlockDetails.itemUnlockImage[slot].sprite = itemUnlockDetails.itemSprites[slot];
				itemUnlockDetails.itemUnlockImage[slot].preserveAspect = true;
			}
			else
			{
				itemUnlockDetails.itemUnlockParent[slot].gameObject.SetActive(value: false);
			}
		}
		// After placement, per-city overrides swap a callout background to autoCookerCallOutImg
		// and hide the slot of a special item that is already unlocked, counted from the end of
		// the table. Example: city 1 with six levels hides slot 3; city 3 with seven levels hides
		// slot 5.
		if (cityID == 0)
		{
			Image calloutImage = itemUnlockDetails.itemUnlockParent[4].GetComponent<Image>();
			calloutImage.sprite = autoCookerCallOutImg;
			if (Global.IsSpecialItem_2_Unlocked != 0)
			{
				itemUnlockDetails.itemUnlockParent[unlockLevels.Length - 1].gameObject.SetActive(value: false);
			}
		}
		if (cityID == 1 && Global.ChocolateTruffleUnlocked != 0)
		{
			itemUnlockDetails.itemUnlockParent[unlockLevels.Length - 3].gameObject.SetActive(value: false);
		}
		if (cityID == 2)
		{
			Image calloutImage = itemUnlockDetails.itemUnlockParent[3].GetComponent<Image>();
			calloutImage.sprite = autoCookerCallOutImg;
			if (Global.ChurrosUnlocked != 0)
			{
				itemUnlockDetails.itemUnlockParent[unlockLevels.Length - 1].gameObject.SetActive(value: false);
			}
		}
		if (cityID == 3 && Global.DonutUnlocked != 0)
		{
			itemUnlockDetails.itemUnlockParent[unlockLevels.Length - 2].gameObject.SetActive(value: false);
		}
		if (cityID == 4 && Global.CookiesUnlocked != 0)
		{
			itemUnlockDetails.itemUnlockParent[unlockLevels.Length - 1].gameObject.SetActive(value: false);
		}
		if (cityID == 5)
		{
			Image calloutImage = itemUnlockDetails.itemUnlockParent[4].GetComponent<Image>();
			calloutImage.sprite = autoCookerCallOutImg;
			if (Global.AsianPuddingUnlocked != 0)
			{
				itemUnlockDetails.itemUnlockParent[unlockLevels.Length - 1].gameObject.SetActive(value: false);
			}
		}
		if (cityID == 6 && Global.BBQKeyLimePieUnlock != 0)
		{
			itemUnlockDetails.itemUnlockParent[unlockLevels.Length - 1].gameObject.SetActive(value: false);
		}
		if (cityID == 7 && Global.BreakfastDanishPastryUnlock != 0)
		{
			itemUnlockDetails.itemUnlockParent[unlockLevels.Length - 1].gameObject.SetActive(value: false);
		}
		SetUnlockImagePosition();
	}

	/// <summary>
	/// Applies the stored local position and size to each unlock image. The loop bound is
	/// itemUnlockImageXYPos, so itemUnlockImage and itemUnlockImageHeightWidth must be at least as
	/// long.
	/// </summary>
	private void SetUnlockImagePosition()
	{
		for (int i = 0; i <= itemUnlockDetails.itemUnlockImageXYPos.Length - 1; i++)
		{
			itemUnlockDetails.itemUnlockImage[i].GetComponent<RectTransform>().localPosition = new Vector2(itemUnlockDetails.itemUnlockImageXYPos[i].x, itemUnlockDetails.itemUnlockImageXYPos[i].y);
			itemUnlockDetails.itemUnlockImage[i].GetComponent<RectTransform>().sizeDelta = new Vector2(itemUnlockDetails.itemUnlockImageHeightWidth[i].x, itemUnlockDetails.itemUnlockImageHeightWidth[i].y);
		}
	}

	/// <summary>
	/// Files a friend into the bucket for the level reached, 0 through 39; other values and friends
	/// already in the bucket are ignored.
	/// </summary>
	private void SortPlayerListAccordingToLevelReached(int levelReached, PlayerFbData playerFBData)
	{
		if (levelReached >= 0 && levelReached < 40 && !CareerState.levelPlayerList[levelReached].Contains(playerFBData))
		{
			CareerState.levelPlayerList[levelReached].Add(playerFBData);
		}
	}

	/// <summary>
	/// Counts down eight hours from the saved start time, polling every 0.1 s and writing the label
	/// as days, hours and minutes. Example: 2 h 30 min after the start, 5 h 30 min remain and the
	/// label reads "0d:5h:30m". When hours, minutes and seconds are all at or below zero, the start
	/// time is cleared and the loop ends; the popup itself stays open.
	/// </summary>
	private IEnumerator LocationDiscountTimer()
	{
		while (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew))
		{
			yield return new WaitForSeconds(0.1f);
			// The start time was stored with DateTime.Now.ToString(), so parsing it back relies on
			// the same culture settings; a string that does not parse makes Convert.ToDateTime
			// throw and ends the coroutine.
			DateTime expiryTime = Convert.ToDateTime(Global.LocationDiscountStartTimeNew).AddHours(8.0);
			TimeSpan remainingTime = expiryTime - DateTime.Now;
			int days = remainingTime.Days;
			int hours = remainingTime.Hours;
			int minutes = remainingTime.Minutes;
			int seconds = remainingTime.Seconds;
			string timeRemaining = days + "d:" + hours + "h:" + minutes + "m";
			locationDiscountPopUpTimer.text = timeRemaining;
			if (hours <= 0 && minutes <= 0 && seconds <= 0)
			{
				Global.LocationDiscountStartTimeNew = string.Empty;
			}
		}
	}
}
