/*
 * Drives the street-selection menu: it draws locked and unlocked street cards, opens a per-street
 * statistics screen with a 24-hour daily bonus, sells street unlocks and challenge entries for
 * coins and gems, and turns the Escape key into popup dismissal or a double-press exit. Persistent
 * progress lives in static Global fields; Awake and LoadGame load them, and handlers save them
 * after changing them. OnEnter calls LoadGame, which runs CheckChallengeTrigger,
 * GetCityIDForEnableChallenge, settingChallengeUI and CheckCities in that order, so the challenge
 * street and its start date are settled before the cards are drawn. Coroutines poll the daily
 * bonus, challenge, announcement and discount clocks.
 */
using System.Collections;
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Menu state for street selection. Other code reaches it through the static instance property.
/// Most per-street arrays here and in Global are indexed by the same street id, 0 to 11.
/// </summary>
public class CitySelectionState : MenuState
{
    #region Public Variables
    /// <summary>
    /// Checked first in OnBack, so Escape closes it before any other popup; closing it re-runs the
    /// offer and location discount checks.
    /// </summary>
    public GameObject customerSupportPopup;
    /// <summary>
    /// When this prompt is active and locked street 6 is tapped, OnSelectCity opens the unlock
    /// popup even before the welcome onboarding is done.
    /// </summary>
    public GameObject onboardingTapforsale;
    /// <summary>
    /// Backing field for instance; Awake fills it with the first instance that wakes, and the
    /// getter falls back to a scene search.
    /// </summary>
    static CitySelectionState _instance;
    /// <summary>
    /// LocalizeChallangeText writes elements 0 and 1 whenever element 0 is set, so the array needs
    /// at least two entries.
    /// </summary>
    public Text[] cruiseRoyaltext;
    /// <summary>
    /// Shown by ShowOnBoarding for every language; the companion text object below is hidden unless
    /// the language is English.
    /// </summary>
    public GameObject foodonboarding;
    public GameObject foodonboardingText;
    /// <summary>
    /// Per-street flag, set by StartDailyBonusTimer once it has read a saved start stamp; it stops
    /// settingChallengeUI and DisplayStatScreen from starting a second timer for the same street.
    /// </summary>
    public bool[] isDailyBonustimerstarted = new bool[12];
    /// <summary>
    /// Per-street loop condition of StartDailyBonusTimer; clearing it lets that street's loop exit
    /// at its next one-second check.
    /// </summary>
    public bool[] isDailyBonustimerRunning = new bool[12];
    /// <summary>
    /// Per-street flag set when the 24-hour wait has elapsed and the bonus exceeds the default;
    /// DisplayStatScreen then shows the claim button instead of the countdown, and a claim clears
    /// it.
    /// </summary>
    public bool[] isDailyBonustimerEnd = new bool[12];
    /// <summary>
    /// Number of levels on the last street shown in the stats screen that have one to three stars;
    /// DisplayStatScreen resets and recounts it.
    /// </summary>
    public static int levelCompleted = 0;
    /// <summary>
    /// One row per street; the column is the star count of a level, and column 0 is not used by the
    /// bonus formula. Street 0 with two one-star levels and one three-star level earns 50 + 4*2 +
    /// 8*1 = 66 coins.
    /// </summary>
    public static int[,] dailyBonusAmountBasedOnStarsAchieved = new int[,]{{0, 4, 6, 8}, {0, 12, 14, 17}, {0, 11, 13, 16}, {0, 15, 17, 20}, {0, 16, 18, 22}, {0, 18, 20, 23}, {0, 11, 13, 15}, {0, 18, 20, 23}, {0, 18, 20, 23}, {0, 18, 20, 23}, {0, 18, 20, 23}, {0, 18, 20, 23}};
    /// <summary>
    /// Base daily bonus per street. A computed bonus equal to this base means no level added
    /// anything, and DisplayStatScreen then hides the bonus and shows 0.
    /// </summary>
    public static int[] defaultDailyBonusAmount = new int[]{50, 50, 60, 60, 60, 60, 48, 60, 60, 60, 60, 60};
    /// <summary>
    /// Set by StartChallangeTimer once it reads a trigger time; OnClickCookOffButton and
    /// settingChallengeUI skip starting another challenge timer while it is true.
    /// </summary>
    public bool isChallangedtimerstarted;
    public bool isChallangedtimerRunning;
    /// <summary>
    /// Static, so once closeChallengeOverPopUp sets it the challenge-over popup is not reopened by
    /// ChallengeOverPopUp or CheckChallengeTrigger for the rest of the process.
    /// </summary>
    public static bool isChallengeOverPopUpShown = false;
    /// <summary>
    /// Street cards indexed by street id; loops here run up to Global.citiesUnlocked.Length and
    /// read cards at those indexes, so the two lengths must agree.
    /// </summary>
    public Cities[] cities = null;
    /// <summary>
    /// Card filled by ShowOnBoarding with the current street's name, stars and level counts during
    /// the welcome onboarding.
    /// </summary>
    public Cities tutorialCity = null;
    public GameObject citySelectionObj = null;
    public GameObject menuHUD = null;
    public GameObject mainMenuScreen = null;
    public GameObject cityNotUnlockedPopUp = null;
    public GameObject loadingBarFull = null;
    public GameObject loadingScreen = null;
    public GameObject syncSuccess = null;
    public GameObject loginPopup = null;
    public Image loadingSlider = null;
    #endregion
    #region Inspector Variables
    /// <summary>
    /// Indexed by Global.cityID in DisplayStatScreen; each entry supplies the two ingredient
    /// sprites of the stat screen.
    /// </summary>
    public StatScreenIngredientImage[] statScreenIngredientImage = null;
    /// <summary>
    /// Index 0 is hidden when ingredients, products and appliances are all at max level; other
    /// entries are hidden when every exterior item is at max. Indexes 0 and 1 are also read
    /// directly, so at least two entries are needed.
    /// </summary>
    public GameObject[] upgradeButtons = null;
    public Stat stats = null;
    public string[] statInfoTexts = null;
    /// <summary>
    /// Shows the bonus amount during the earning-info onboarding; written only while that
    /// onboarding is not done.
    /// </summary>
    public Text dailyBonusOnBoardingText = null;
    public Text syncSuccessText = null;
    #endregion
    #region Properties
    /// <summary>
    /// Lazy singleton: returns the Awake-assigned instance, or searches the scene once if Awake has
    /// not run yet.
    /// </summary>
    public static CitySelectionState instance
    {
        get
        {
            if (_instance == null)
            {
                // FindObjectOfType returns null when no such component is loaded, so callers then
                // get null.
                _instance = FindObjectOfType<CitySelectionState>();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Assigning this is the way into a street: the setter stores the id and calls ChangeCity,
    /// which starts the cloud transition. The backing field is static, so every instance shares it.
    /// </summary>
    public CityStateID cityStateID
    {
        get
        {
            return cityState;
        }
        set
        {
            cityState = value;
            // Runs on every assignment, including repeats of the same id.
            ChangeCity(cityState);
        }
    }
    #endregion
    #region Unity Callback Methods
    /// <summary>
    /// Prepares the state while it is inactive and loads saved progress before Start or OnEnter
    /// read it.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        // Keeps Update (music and Escape handling) off until the menu system calls OnEnter.
        enabled = false;
        stateID = StateID.CitySelectionState;
        // Twelve slots, one per street, written by CalculateStarsAchieved with the count of levels
        // that have at least one star.
        levelUnlockCount = new int[12];
        // Star data must be loaded before CheckCities or CalculateStarsAchieved read it.
        Global.LoadStarsAchievedPerLevel();
        Global.LoadCityDetails();
        Global.LoadDailyBonus();
        Global.LoadChallangeTimer();
        Global.LoadLevelBonusIndex();
        Global.LoadChallangedtimerEnd();
        Global.LoadElapsedTime();
    }
    /// <summary>
    /// Runs once on the first frame; the level-up screen or the Facebook like prompt is skipped
    /// while the daily reward popup is open so the two do not stack.
    /// </summary>
    private void Start()
    {
        // Either branch can open a popup, so neither runs on top of the daily reward.
        if (!DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
        {
            if (Global.isPlayerLevelUp)
            {
                StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
            }
            else
            {
                FacebookManager.instance.CheckFacebookLikedPopup();
            }
        }
        // Passing the active challenge street id refreshes its carnival texts; when no challenge
        // street is set the id is -1 and only the cruise texts change.
        LocalizeChallangeText(Global.cityIDForEnableChallenge);
    }
    /// <summary>
    /// Entry point from the menu system: enables Update, loads state through LoadGame, then queues
    /// onboarding, reward, offer and announcement popups in a fixed order.
    /// </summary>
    public override void OnEnter()
    {
        enabled = true;
        Debug.Log("Challenge Trigger Time = " + Global.ChallengeTriggerTime);
        InitPlugins.instance.CheckGoogleplayLoggIn();
        // The login analytics event goes out once per process, guarded by the static
        // isGplayEventFired.
        if (Social.localUser.authenticated)
        {
            if (!isGplayEventFired)
            {
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.gplay_login);
                isGplayEventFired = true;
            }
        }
        CustSupport.SavePlayerLostData();
        // Must run before the popup checks below, since it settles challenge state and draws the
        // street cards they rely on.
        LoadGame();
        DailyRewardSystem.instance.StartCustom();
        ShowCruiseRoyaleOnBoarding();
        if (!PitchSystem.isOfferTimerEnded)
        {
            // The all-levels-complete popup is only considered while the offer timer has not
            // ended.
            ShowAllLevelsCompletePopUp();
        }
        // Opens the welcome back reward popup once per process when the last week-day session
        // started 17 or more days ago.
        CheckWelcomeBackReward();
        // If the challenge popup of the current street was left open, its participate button is
        // refreshed against the level requirement.
        if (cities[Global.cityID].challangeModepopup.activeSelf)
        {
            // Entry needs the latest unlocked level to exceed the stored threshold: threshold 10
            // with latest level 11 enables the button, latest level 10 disables it and shows the
            // requirement text.
            if (Global.latestLevelUnlocked[Global.cityID] > Global.Lfirebase_allproductUnlockedIncity[Global.cityID])
            {
                cities[Global.cityID].challangeModeParticipateButtonEnabled.SetActive(true);
                cities[Global.cityID].challangeModeParticipateButtonDisabled.SetActive(false);
            }
            else
            {
                cities[Global.cityID].challangeModeParticipateButtonDisabledText.text = Localization.Get("carnivalRequirementComplete") + " " + Global.Lfirebase_allproductUnlockedIncity[Global.cityID] + " " + Localization.Get("carnivalRequirementLevelsOf") + " " + Localization.Get(cityKeys[Global.cityID]) + " " + Localization.Get("carnivalRequirementToParticipate");
                cities[Global.cityID].challangeModeParticipateButtonEnabled.SetActive(false);
                cities[Global.cityID].challangeModeParticipateButtonDisabled.SetActive(true);
            }
        }
        // Recomputes the player experience level before the checks below compare it with unlock
        // levels.
        PlayerExperience.CalculatePlayerExperience();
        PlayerExperience.SetHUDValue();

        // Exceptions from the permission analytics are logged and swallowed so OnEnter continues.
        try
        {
            // The flag is cleared after reporting, so each dismissal is reported once.
            if (Global.isCustomPermissionPopupShown)
            {
                if (Global.permissions.Contains("WRITE_EXTERNAL_STORAGE"))
                {
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.android_write_permission_dismissed);
                }
                if (Global.permissions.Contains("GET_ACCOUNTS"))
                {
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.android_get_account_permission_dismissed);
                }
                Global.isCustomPermissionPopupShown = false;
            }
        }
        catch (Exception e)
        {
            Debug.Log("Exception:  " + e);
        }
        // Sets the offer badge to "2" while the starter pack timer runs and to "4" after it ends,
        // whenever an offer is available.
        if (PitchSystem.IsOfferAvailable)
        {
            if (!PitchSystem.IsStarterPackTimerEnded)
            {
                PitchSystem.instance.offerButtonNotificationText.text = "2";
            }
            else
            {
                PitchSystem.instance.offerButtonNotificationText.text = "4";
            }
        }
        // The offer pack check is skipped while any of the listed popups or onboarding flows is
        // active, so it does not open over them.
        if (!Global.allLevelComplete && !Global.isShowingDailyReward && !Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying && !PitchSystem.isOfferTimerEnded)
        {
            PitchSystem.instance.CheckOfferPackTriggerCondition();
        }
        LocalLizeForSaletext();
        // Passing -1 refreshes the cruise texts without touching the challenge street texts.
        LocalizeChallangeText(-1);
        ReLocalizeCityNames();
        // Waits for the challenge to unlock, then hides that street's name labels in favour of the
        // challenge visuals.
        if (Global.cityIDForEnableChallenge != -1)
        {
            StartCoroutine(DisableCityNameOnCityChallenge());
        }
        // The carnival announcement countdown starts only when no onboarding plays and the daily
        // reward popup is closed.
        if (!OnBoarding.instance.onBoardingPlaying && !DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
        {
            LoadAnnouncementStartTime();
        }
        // The location discount is wired to street 6; OnClickUnlockCityButton applies the halved
        // price for that street id alone.
        ShowLocationDiscount(6);
    }
    /// <summary>
    /// Shows the half-price offer for a locked street once the player level reaches its unlock
    /// level, the discount is available and it has not expired. Prices use integer division, so 125
    /// coins show as 62.
    /// </summary>
    private void ShowLocationDiscount(int locationIndex)
    {
        if (!Global.citiesUnlocked[locationIndex])
        {
            if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[locationIndex])
            {
                if (Global.isDiscountAvailableForCity && !Global.IsLocationDiscountTimerExpiredNew)
                {
                    // Records that the discount has been shown; the flag is never cleared here.
                    if (!Global.IsLocationDiscountShownNew)
                    {
                        Global.IsLocationDiscountShownNew = true;
                    }
                    cityUnlockPopUpDiscountCoinAmount.text = (Global.unlockCityCoinsRequired[locationIndex] / 2).ToString();
                    cityUnlockPopUpDiscountGemAmount.text = (Global.unlockCityGemsRequired[locationIndex] / 2).ToString();
                    // The start stamp is written once, in the current culture, so re-entering the
                    // menu keeps the same 8-hour window that LocationDiscountTimer counts down.
                    if (string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew))
                    {
                        Global.LocationDiscountStartTimeNew = DateTime.Now.ToString();
                    }

                    // The instance flag stops a second LocationDiscountTimer coroutine from
                    // starting on later OnEnter calls.
                    if (!isLocationDiscountUI)
                    {
                        isLocationDiscountUI = true;
                        forSaleDiscountTag.SetActive(true);
                        cityUnlockPopUpDiscountTimerObject.SetActive(true);
                        StartCoroutine(LocationDiscountTimer());
                    }
                }
            }
        }

    }
    /// <summary>
    /// Reconciles the saved challenge schedule with the clock: it unlocks the current challenge
    /// when its start is at most four days old, ends it when outside that window, and for a
    /// finished challenge either re-unlocks it early in the month on a Thursday or opens the
    /// challenge-over popup. It also rotates to the next challenge street and starts loading
    /// downloaded street bundles.
    /// </summary>
    public void CheckChallengeTrigger()
    {
        // Default DateTime has year 1; the year check below treats that as no start time found.
        DateTime challengeStartTime = new DateTime();
        if (Global.cityIDForEnableChallenge != -1 && !isChallangedtimerstarted)
        {
            // The per-street timer is used as the start only when no global trigger time exists
            // and a start year has been saved; otherwise the trigger time wins.
            if (string.IsNullOrEmpty(Global.ChallengeTriggerTime) && !string.IsNullOrEmpty(Global.challangeTimer[Global.cityIDForEnableChallenge]) && Global.challangeStartYear != 0)
            {
                Debug.Log("Global.challangeTimer [Global.cityIDForEnableChallenge] = " + Global.challangeTimer[Global.cityIDForEnableChallenge]);
                // Parsed with the invariant culture, which reads the month-first strings built in
                // CalculateChallengeEnableDate.
                challengeStartTime = Convert.ToDateTime(Global.challangeTimer[Global.cityIDForEnableChallenge], CultureInfo.InvariantCulture);
            }
            else if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime))
            {
                challengeStartTime = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
            }

            // Year 1 means neither source held a start time, so nothing is unlocked or ended.
            if (challengeStartTime.Year != 1)
            {
                if (MenuSystem.CheckInternetConnection())
                {
                    if (!string.IsNullOrEmpty(Global.ServerTime))
                    {
                        // Server time is parsed without a culture argument, so the current
                        // culture's date format applies.
                        DateTime currentTime = Convert.ToDateTime(Global.ServerTime);
                        TimeSpan elapsedTime = currentTime - challengeStartTime;
                        // Start Thursday 14:00 and server time Sunday 10:00 gives 2.83 days,
                        // inside the window, so the challenge unlocks and is saved; 5 days would
                        // instead end a running challenge.
                        if (elapsedTime.TotalDays >= 0 && elapsedTime.TotalDays < 4)
                        {
                            Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = true;
                            Global.SaveChallengeCityDetails();
                        }
                        else
                        {
                            // Ending happens only when the timer had been marked started, so a
                            // challenge that never ran is left alone.
                            if (Global.IsChallengeTimerStarted)
                            {
                                ChallengeTimerEnd();
                            }
                        }
                    }
                }
                else
                {
                    // Offline the device clock is used, and the end test is outside 0 to 4 days,
                    // so exactly 4 days elapsed does not end it here.
                    TimeSpan elapsedTime = DateTime.Now - challengeStartTime;
                    if (elapsedTime.TotalDays < 0 || elapsedTime.TotalDays > 4)
                    {
                        if (Global.IsChallengeTimerStarted)
                        {
                            ChallengeTimerEnd();
                        }
                    }
                }
            }
        }
        // With no current challenge street, the previous street's finished challenge is handled
        // once, guarded by SettingChallengeFnshPopup.
        if (Global.cityIDForEnableChallenge == -1)
        {
            if (Global.preCityIDForEnableChallenge != -1)
            {
                // Requires the previous challenge to be unfinished, its timer ended, the finished
                // popup not yet handled, no onboarding, and the challenge neither joined nor
                // unlocked.
                if (!Global.isChallangeCompleted[Global.preCityIDForEnableChallenge] && Global.isChallangedtimerEnd[Global.preCityIDForEnableChallenge] && !Global.SettingChallengeFnshPopup && !OnBoarding.instance.onBoardingPlaying && !Global.isChallengeEnabled[Global.preCityIDForEnableChallenge] && !Global.isChallangeUnlocked[Global.preCityIDForEnableChallenge])
                {
                    challengeStartTime = DateTime.Now;
                    // On a Thursday that falls on day 1 to 7 of the month, the previous street's
                    // challenge is re-unlocked instead of showing the popup; the Day check repeats
                    // DateTime.Now.
                    if (challengeStartTime.DayOfWeek == DayOfWeek.Thursday && DateTime.Now.Day >= 1 && DateTime.Now.Day <= 7)
                    {
                        ChallangeModeFineshPopup.SetActive(false);
                        if (Global.preCityIDForEnableChallenge != -1)
                        {
                            Global.isChallangeUnlocked[Global.preCityIDForEnableChallenge] = true;
                            Global.SaveChallengeCityDetails();
                        }
                        // Clearing the previous street id stops this block and the cleanup below
                        // from running again.
                        Global.preCityIDForEnableChallenge = -1;
                    }
                    else
                    {
                        // The finished popup is suppressed once the player has closed it in this
                        // process.
                        if (!isChallengeOverPopUpShown)
                        {
                            ChallangeModeFineshPopup.SetActive(true);
                        }
                    }
                    // Marks the finished-challenge case as handled; CalculateChallengeEnableDate
                    // clears the flag when it schedules the next notification.
                    Global.SettingChallengeFnshPopup = true;
                }
            }
        }
        // Reloads the timer-end flags so the cleanup test reads saved values, including those just
        // written by ChallengeTimerEnd.
        Global.LoadChallangedtimerEnd();
        // Runs after the finished-challenge handling above has set SettingChallengeFnshPopup.
        if (Global.cityIDForEnableChallenge == -1 && Global.preCityIDForEnableChallenge != -1 && Global.SettingChallengeFnshPopup)
        {
            if (!Global.isChallangeCompleted[Global.preCityIDForEnableChallenge] && Global.isChallangedtimerEnd[Global.preCityIDForEnableChallenge] && Global.challangeTimer[Global.preCityIDForEnableChallenge] != string.Empty)
            {
                // Clears the timer of the finished street, then picks the next challenge street and
                // refreshes the countdown to its start.
                Global.challangeTimer[Global.preCityIDForEnableChallenge] = string.Empty;
                Global.SaveChallangeTimer();
                GetCityIDForEnableChallenge();
                CalculateTimeForEnableCookOffButton();
            }
        }
        PlayerExperience.CalculatePlayerExperience();
        PlayerExperience.SetHUDValue();

        // Starts loading the bundle of each downloaded street 2 to 5 whose bundle is still null,
        // so the stat screen does not wait later.
        if (Global.citiesDownloaded[2] && Game.myBundle[2] == null)
        {
            Game.instance.StartLoadingBundle(2);
        }
        if (Global.citiesDownloaded[3] && Game.myBundle[3] == null)
        {
            Game.instance.StartLoadingBundle(3);
        }
        if (Global.citiesDownloaded[4] && Game.myBundle[4] == null)
        {
            Game.instance.StartLoadingBundle(4);
        }
        if (Global.citiesDownloaded[5] && Game.myBundle[5] == null) { Game.instance.StartLoadingBundle(5); }
        // Texts are refreshed again since the calls above can change the challenge street and city
        // states.
        LocalLizeForSaletext();
        LocalizeChallangeText(-1);
        if (Global.cityIDForEnableChallenge != -1)
        {
            StartCoroutine(DisableCityNameOnCityChallenge());
        }
    }
    /// <summary>
    /// Polls every frame until the current challenge street is unlocked, then swaps its name labels
    /// and the announcement button out. Clearing ChallengeFirstTime moves
    /// GetCityIDForEnableChallenge from the latest-unlocked rule to round robin.
    /// </summary>
    IEnumerator DisableCityNameOnCityChallenge()
    {
        // The lambda reads Global.cityIDForEnableChallenge on each frame, so a change of challenge
        // street while waiting changes what is waited on.
        yield return new WaitUntil(() => Global.isChallangeUnlocked[Global.cityIDForEnableChallenge]);
        if (Global.cityIDForEnableChallenge != -1)
        {
            cities[Global.cityIDForEnableChallenge].unlockedCityName.gameObject.SetActive(false);
            cities[Global.cityIDForEnableChallenge].unlockedStreetName.gameObject.SetActive(false);
            carnivalAnouncementTimerButton.SetActive(false);
            // From here on, GetCityIDForEnableChallenge picks streets in round-robin order.
            Global.ChallengeFirstTime = false;
        }
    }
    /// <summary>
    /// Shows the menu, loads saved challenge and schedule data, then runs the challenge checks and
    /// draws the cards; the load calls must come before the checks that read them.
    /// </summary>
    public void LoadGame()
    {
        menuHUD.SetActive(true);
        // The fortune wheel and cruise ship are shown only when the casino is enabled.
        SetFortuneWheel(Global.isCasinoEnabled);
        // Challenge flags and analytics-fired flags are loaded here, after Awake, because
        // CheckChallengeTrigger below reads them.
        Global.LoadChallengeCityDetails();
        Global.LoadLFiredUnlock();
        Global.LoadLFiredEnable();
        Global.LoadLFiredCompleted();
        Global.LoadChallTotCoins();
        Global.LoadChallTotGems();
        citySelectionObj.SetActive(true);
        SetFriendsUI();
        Global.LoadDate();
        Global.LoadTime();
        Global.LoadMonth();
        Global.LoadYear();
        Global.LoadElapsedTime();
        Global.LoadChallangeTimer();
        // Order matters: the trigger check can end a challenge, GetCityIDForEnableChallenge may
        // then pick a new street and date, settingChallengeUI starts timers for it, and
        // CheckCities draws the result.
        CheckChallengeTrigger();
        GetCityIDForEnableChallenge();
        settingChallengeUI();
        CheckCities();
        // Friend scores are requested only when online, logged in to Facebook, and no leaderboard
        // entries are cached yet.
        if (MenuSystem.CheckInternetConnection())
        {
            if (Facebook.Unity.FB.IsLoggedIn)
            {
                if (FacebookManager.playerLeaderBoardList.Count <= 0)
                {
                    FacebookManager.instance.GetFriendScore();
                }
            }
        }
    }
    IEnumerator SetCityUI()
    {
        yield return new WaitForSeconds(0.01f);
        CheckCities();
    }
    /// <summary>
    /// Titles the download popup with the localized name of the current street.
    /// </summary>
    public void OnDownloadCityLoadCityName()
    {
        downloadPopupHeader.text = Localization.Get(cityKeys[Global.cityID]);
    }
    /// <summary>
    /// Opens the slot machine state. While back navigation is disabled the tap is ignored, unless
    /// the cruise onboarding is still pending, in which case the tap is what completes it.
    /// </summary>
    public void OnClickCruiseRoyale()
    {
        if (MenuSystem.isBackDisabled && Global.isCruiseRoyaleOnBoardingDone)
        {
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        // The state change is requested before the onboarding cleanup below.
        MenuSystem.instance.changeState(StateID.SlotMachineState, false);
        // First entry hides the onboarding bubble, releases the onboarding lock and sends the
        // first-time analytics event once.
        if (!Global.isCruiseRoyaleOnBoardingDone)
        {
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.takeATripOnCruiseRoyaleMsg);
            OnBoarding.instance.onBoardingPlaying = false;
            if (!Global.Slot_FtueSlotMachineFirstTimeShown)
            {
                Global.Slot_FtueSlotMachineFirstTimeShown = true;
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_slot_slotMachine_first_time_shown);
            }
        }
    }
    public void OnClickCruiseRoyaleInfo()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        cruiseRoyaleInfoPopUp.SetActive(true);
        cruiseRoyaleUnlockInfo.text = Localization.Get("reqExpLvl") + " " + Global.unlockCasinoExperienceLevel + " " + Localization.Get("toUnlock");
    }
    public void OnClickCloseCruiseRoyale()
    {
        cruiseRoyaleInfoPopUp.SetActive(false);
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    }
    /// <summary>
    /// Sets the cruise ship to its unlocked look when the player level allows it. While the casino
    /// is enabled and not every level is complete, a player who has not finished the cruise
    /// onboarding also gets that onboarding, unless the daily reward or level-up flow is showing.
    /// </summary>
    public void ShowCruiseRoyaleOnBoarding()
    {
        // The else branch covers a disabled casino or a set allLevelComplete flag; it still shows
        // the unlocked ship once the onboarding is done.
        if (Global.isCasinoEnabled && !Global.allLevelComplete)
        {
            // Onboarding branch: requires the unlock level, no daily reward popup and no level-up
            // flow.
            if (!Global.isCruiseRoyaleOnBoardingDone && PlayerExperience.PL >= Global.unlockCasinoExperienceLevel && !Global.isShowingDailyReward && !Global.isPlayerLevelUp)
            {
                cruiseRoyalePlayButton.SetActive(true);
                cruiseRoyaleLockButton.SetActive(false);
                cruiseRoyaleShipImage.gameObject.SetActive(true);
                cruiseRoyaleShipImage.sprite = coloredCasinoShip;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.takeATripOnCruiseRoyaleMsg);
                OnBoarding.instance.onBoardingPlaying = true;
                // The hint analytics event is sent once, guarded by a saved flag.
                if (!Global.Slot_FtueSlotMachineHintInLevelSelectionShown)
                {
                    Global.Slot_FtueSlotMachineHintInLevelSelectionShown = true;
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_slot_slotMachine_hint_in_level_selection_shown);
                }
            }
            else if (PlayerExperience.PL >= Global.unlockCasinoExperienceLevel && Global.isCruiseRoyaleOnBoardingDone)
            {
                // Onboarding already done: only the unlocked visuals are set. Below the unlock
                // level nothing changes here.
                cruiseRoyaleShipImage.gameObject.SetActive(true);
                cruiseRoyaleShipImage.sprite = coloredCasinoShip;
                cruiseRoyalePlayButton.SetActive(true);
                cruiseRoyaleLockButton.SetActive(false);
            }
        }
        else if (PlayerExperience.PL >= Global.unlockCasinoExperienceLevel && Global.isCruiseRoyaleOnBoardingDone)
        {
            cruiseRoyaleShipImage.gameObject.SetActive(true);
            cruiseRoyaleShipImage.sprite = coloredCasinoShip;
            cruiseRoyalePlayButton.SetActive(true);
            cruiseRoyaleLockButton.SetActive(false);
        }
    }
    /// <summary>
    /// Starts the welcome onboarding after 1.5 seconds unless it is done or the daily reward is
    /// showing, and fills the tutorial card with the current street's progress.
    /// </summary>
    public void ShowOnBoarding()
    {
        if (!Global.isWelcomingOnBoardingDone && !Global.isShowingDailyReward)
        {
            StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.welcomeToFoodTruckStory, 1.5f));
            OnBoarding.instance.onBoardingPlaying = true;
            tutorialCity.nameText.text = cities[Global.cityID].name;
            // CalculateStarsAchieved also refreshes levelUnlockCount, so it must run before the
            // next line reads that count.
            tutorialCity.allStarsAchievedText.text = CalculateStarsAchieved(Global.cityID) + "/" + Global.totalLevelsPerCity[Global.cityID] * 3;
            // Shows starred levels over total, for example 4/15.
            tutorialCity.totalLevelsText.text = levelUnlockCount[Global.cityID] + "/" + Global.totalLevelsPerCity[Global.cityID].ToString();
            //check current language from language pack, if english language then show clouds display text on top of onboarding otherwise hide it
            if (SettingScript.languageSelected.Equals(Languages.ENGLISH) || (Global.oldLanguageSelected.Equals("English")))
            {
                // The cloud text object is shown for English, where either the current or the old
                // language setting counts.
                foodonboarding.SetActive(true);
                foodonboardingText.SetActive(true);
            }
            else
            {
                foodonboardingText.SetActive(false);
                foodonboarding.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Sets the tap flag that onboarding code reads to advance the welcome step.
    /// </summary>
    public void WelcomingOnBoarding()
    {
        if (!Global.isWelcomingOnBoardingDone)
        {
            Global.isTapped = true;
        }
    }
    /// <summary>
    /// Escape handler: closes the topmost popup in priority order, one per press, and sets back so
    /// Update does not treat the press as an exit request. The first four checks ignore
    /// isBackDisabled; the rest run only while back navigation is enabled.
    /// </summary>
    public override void OnBack()
    {
        //customer support
        if (customerSupportPopup.activeSelf)
        {
            // back tells Update that this press was consumed.
            back = true;
            DisableCustomerSupportPopup();
        }
        else if (carnivalAnouncementTimerPopup.activeSelf)
        {
            back = true;
            CloseCarnivalAnnouncementPopup();
        }
        else
        {
            //notification popup back button

            if (MainMenuState.instance.notificationPopUp.activeSelf)
            {
                // The loading screen is hidden together with the notification popup.
                if (loadingScreen.activeSelf)
                {
                    loadingScreen.SetActive(false);
                }
                MainMenuState.instance.DisableNotificationPopUp();
                back = true;
            }
            else if (ChallangeModeFineshPopup.activeSelf)
            {
                back = true;
                closeChallengeOverPopUp();
            }
            else if (MenuSystem.isBackDisabled == false)
            {
                // During onboarding, Escape acts as a tap that advances the current step.
                if (OnBoarding.instance.onBoardingPlaying)
                {
                    Global.isTapped = true;
                    back = true;
                }
                else if (welcomeBackRewardPopUp.activeSelf)
                {
                    // Closing the welcome back popup with Escape still grants the reward.
                    OnClickClaimWelcomeBackReward();
                    back = true;
                }
                else if (DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
                {
                    // Closing the daily reward popup with Escape claims the reward.
                    DailyRewardSystem.instance.ClaimAmount();
                    back = true;
                }
                else if (PitchSystem.instance.offerPopup.activeSelf)
                {
                    back = true;
                    PitchSystem.instance.offerPopup.SetActive(false);
                }
                else if (PitchSystem.instance.starterPack.activeSelf)
                {
                    back = true;
                    PitchSystem.instance.starterPack.SetActive(false);
                }
                else if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    MainMenuState.instance.DisableLevelUpScreen();
                    back = true;
                }
                else if (allLevelsCompletedPopUp.activeSelf)
                {
                    DisableAllLevelComplete();
                    back = true;
                }
                else if (MainMenuState.instance.textPopUp.activeInHierarchy)
                {
                    MainMenuState.instance.DisableTextPopUp();
                    back = true;
                }
                else if (cities[Global.cityID].challangeModepopup.activeSelf)
                {
                    // Hides the challenge popup of the current street together with its product
                    // panel.
                    cities[Global.cityID].challangeModepopup.SetActive(false);
                    cities[Global.cityID].challangeModepopupProducts.SetActive(false);
                    back = true;
                }
                else if (stats.levelRewardPopUp.activeSelf)
                {
                    OnClickCloseHelpPopUp();
                    back = true;
                }
                else if (stats.statScreen.activeSelf)
                {
                    OnClickHideStatButton();
                    back = true;
                }
                else if (cityNotUnlockedPopUp.activeSelf)
                {
                    OnClickCloseCityNotUnlockedPopUp();
                    back = true;
                }
                else if (cityUnlockInfoObjects.cityLockedPopUp.activeSelf)
                {
                    OnClickCloseCityNotUnlockedPopUp();
                    back = true;
                }
                else if (downloadCityPopup.activeSelf)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    // Closing the download popup also stops loading that street's bundle.
                    Game.instance.StopLoadingBundle(Global.cityID);
                    downloadCityPopup.SetActive(false);
                    back = true;
                }
                else if (cruiseRoyaleInfoPopUp.activeSelf)
                {
                    OnClickCloseCruiseRoyale();
                    back = true;
                }
                //setting back button
                else if (MenuSystem.instance.GetComponent<SettingScript>().enabled)
                {
                    // Inside settings, an open language popup closes first; otherwise settings
                    // handles the back itself.
                    if (MenuSystem.instance.GetComponent<SettingScript>().languageSelectPopup.activeSelf)
                    {
                        MenuSystem.instance.GetComponent<SettingScript>().OnCloseLanguageSelectionPopUp();
                        back = true;
                    }
                    else
                    {
                        GetComponent<SettingScript>().OnSettingsBack();
                        back = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Leaves the state: stops Update and hides the menu screens and the all-levels popup.
    /// </summary>
    public override void OnExit()
    {
        enabled = false;
        mainMenuScreen.SetActive(false);
        citySelectionObj.SetActive(false);
        if (allLevelsCompletedPopUp.activeSelf)
        {
            allLevelsCompletedPopUp.SetActive(false);
        }
    }
    /// <summary>
    /// Per-frame work while the state is enabled: starts the menu music once and handles Escape. A
    /// press not consumed by OnBack starts a double-press exit.
    /// </summary>
    private void Update()
    {
        // The music starts once per instance; isAudioOn is never reset here.
        if (!isAudioOn)
        {
            isAudioOn = true;
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape does nothing while back navigation is disabled, for example during a city
            // transition.
            if (MenuSystem.isBackDisabled == true)
            {
                return;
            }
            OnBack();
            // back stays false when OnBack found no popup to close, so the press counts toward
            // exit.
            if (!back)
            {
                // First unconsumed press: exitValue goes to 1, session data is saved, a toast
                // appears, and ResetExitValue is scheduled in 3 seconds. A second press before
                // that reset exits after 1 second.
                if (exitValue < 1)
                {
                    exitValue = 1;
                    // Session data is saved on the first press, before any exit.
                    SessionHandler.instance.SaveSessionData();
                    Invoke("ResetExitValue", 3f);
                    string msg = Localization.Get("pressAgainToExit");
                    showToast(msg);
                }
                else
                {
                    CancelInvoke("resetExitValue");
                    AndroidNative.instance.CancelToast();
                    // Exit is delayed 1 second by Invoke.
                    Invoke("ExitGame", 1f);
                }
            }
            // Reset so the next press is judged fresh.
            back = false;

        }
        // Runs every frame while the state is enabled.
        InitPlugins.instance.CheckGoogleplayLoggIn();
    }
    /// <summary>
    /// Schedules local notifications, then ends the process directly.
    /// </summary>
    void ExitGame()
    {
        notificationManager.SetNotifications();
        // Killing the process skips normal application quit callbacks, so notifications are set
        // first.
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }
    void ResetExitValue()
    {
        exitValue = 0;
    }
    public void showToast(string msg)
    {
        AndroidNative.instance.ShowToast(msg, true);
    }
    /// <summary>
    /// Redraws every street card: names, lock state for streets 1 to 7, challenge visuals, the
    /// available-to-buy look once the player level is high enough, star and level counts, and the
    /// highlight on the latest unlocked street.
    /// </summary>
    public void CheckCities()
    {
        for (int i = 0; i < cities.Length; i++)
        {
            // The card name text comes from the card object's own name.
            cities[i].nameText.text = cities[i].name;
            // Street 0 and streets 8 and above are left in their current lock state.
            if (i > 0 && i < 8)
            {
                cities[i].lockedNameText.text = cities[i].name;
                cities[i].itemLocked.SetActive(!Global.citiesUnlocked[i]);
                cities[i].itemUnlocked.SetActive(Global.citiesUnlocked[i]);
                // For every street with an unlocked and joined challenge, the level counter is
                // swapped for the challenge image and the first three friend pictures are hidden;
                // this repeats for each card.
                for (int j = 0; j < Global.isChallengeEnabled.Length; j++)
                {
                    if (Global.isChallangeUnlocked[j] && Global.isChallengeEnabled[j])
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            int index = k + (j * 3);
                            fbFriendUI.profilePics[k].gameObject.SetActive(false);
                        }
                        cities[j].totalLevelsText.transform.parent.transform.gameObject.SetActive(false);
                        cities[j].challangeImage.SetActive(true);
                    }
                }
                // The card turns available-to-buy when the player level reaches the unlock level
                // and the street is within the implemented count plus one.
                if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[i] && i < Global.totalCitiesImplemented + 1)
                {
                    cities[i].glowButton.SetActive(true);
                    cities[i].glowButtonAnimator.enabled = true;
                    cities[i].lockImage.sprite = cityAvailableLockImage;
                    cities[i].truckForSaleText.gameObject.SetActive(true);
                    cities[i].lockedCityBG.sprite = coloredCitySprites[i];
                    cities[i].greyShadow.SetActive(false);
                }
            }
            // CalculateStarsAchieved refreshes levelUnlockCount[i], which the next line reads.
            cities[i].allStarsAchievedText.text = CalculateStarsAchieved(i) + "/" + Global.totalLevelsPerCity[i] * 3;
            // Starred levels over total, for example 7/15.
            cities[i].totalLevelsText.text = levelUnlockCount[i] + "/" + Global.totalLevelsPerCity[i];
        }
        cities[6].allStarsAchievedText.text = CalculateStarsAchieved(6) + "/" + Global.totalLevelsPerCity[6] * 3;
        int unlockCityCount = 0;
        for (int i = 0; i < Global.citiesUnlocked.Length; i++)
        {
            // Highlights are cleared first so that only the latest unlocked street is highlighted
            // afterwards.
            cities[i].cityHighlight.SetActive(false);
            if (i != 0 && Global.citiesUnlocked[i])
            {
                unlockCityCount++;
            }
        }
        // LatestUnlockedCityID must be a valid card index; GetCityIDForEnableChallenge sets it to
        // the number of unlocked streets other than 0.
        cities[Global.LatestUnlockedCityID].cityHighlight.SetActive(true);
        // Stored as a one-based number: street id 2 gives 3.
        Global.latestCityUnlocked = Global.LatestUnlockedCityID + 1;
    }
    /// <summary>
    /// Shows the localized "for sale" label on streets 0 to totalCitiesImplemented whose unlock
    /// level the player has reached, and hides it on the others; cards without a label are skipped.
    /// </summary>
    public void LocalLizeForSaletext()
    {
        for (int i = 0; i < Global.totalCitiesImplemented + 1; i++)
        {
            if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[i] && i < Global.totalCitiesImplemented + 1)
            {
                // Cards with no for-sale label are skipped.
                if (cities[i].forsaleText != null)
                {
                    if (!cities[i].forsaleText.activeSelf)
                        cities[i].forsaleText.SetActive(true);
                    cities[i].forsaleText.GetComponent<Text>().text = Localization.Get("forSale");
                }
            }
            else
            {
                if (cities[i].forsaleText != null && cities[i].forsaleText.activeSelf)
                {
                    cities[i].forsaleText.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Sums the stars of one street's levels and stores how many of them have at least one star.
    /// The range assumes every street before this one has the same level count: with 15 levels per
    /// street, street 2 reads indexes 30 to 44.
    /// </summary>
    public int CalculateStarsAchieved(int cityID)
    {
        int startIndex = cityID * Global.totalLevelsPerCity[cityID];
        int endIndex = Global.totalLevelsPerCity[cityID] + startIndex;
        int starsAchieved = 0;
        // Reset before counting, since this count is rebuilt on every call.
        levelUnlockCount[cityID] = 0;
        for (int i = startIndex; i < endIndex; i++)
        {
            // A level counts as reached when it has at least one star.
            if (Global.starsAchievedPerLevel[i] != 0)
            {
                levelUnlockCount[cityID]++;
            }
            starsAchieved += Global.starsAchievedPerLevel[i];
        }
        return starsAchieved;
    }
    /// <summary>
    /// Tap on a street card. Locked streets open the unlock popup; unlocked streets start the
    /// transition into level selection by setting cityStateID, which onboarding blocks except for
    /// street 0 during the first-stop step.
    /// </summary>
    public void OnSelectCity(int cityID)
    {
        if (MenuSystem.isBackDisabled)
        {
            return;
        }
        // Global.cityID is set before the checks, so later popups and handlers read the tapped
        // street even when the tap is rejected.
        Global.cityID = cityID;
        // Locked street: the disabled sound plays and the unlock popup opens.
        if (!Global.citiesUnlocked[cityID])
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            // While the tap-for-sale prompt is active, street 6 opens its unlock popup even if the
            // welcome onboarding is unfinished.
            if (onboardingTapforsale.activeSelf && cityID == 6)
            {
                OnClickStatPlayButton();
            }
            else
            {
                // For other locked streets the popup opens only once the welcome onboarding is
                // done.
                if (Global.isWelcomingOnBoardingDone)
                {
                    Debug.Log("");
                    OnClickStatPlayButton();
                }
            }
            // Any tap on a street marks the city unlock onboarding as done.
            if (!Global.IsCityUnlockOnBoardingDone)
            {
                Global.IsCityUnlockOnBoardingDone = true;
            }

        }
        else
        {
            if (!Global.IsCityUnlockOnBoardingDone)
            {
                Global.IsCityUnlockOnBoardingDone = true;
            }
            switch (cityID)
            {
                case 0:
                    // Street 0 is allowed during the first-stop onboarding step and finishes the
                    // welcome onboarding after the transition starts.
                    if (!OnBoarding.instance.onBoardingPlaying || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.ourFirstStop)
                    {
                        // Setting cityStateID runs ChangeCity, which starts the transition to
                        // level selection.
                        cityStateID = CityStateID.CITY0;
                        if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.ourFirstStop)
                        {
                            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.ourFirstStop);
                            Global.isWelcomingOnBoardingDone = true;
                        }
                    }
                    break;
                case 1:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY1;
                    }
                    break;
                case 2:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY2;
                    }
                    break;
                case 3:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY3;
                    }
                    break;
                case 4:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY4;
                    }
                    break;
                case 5:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY5;
                    }
                    break;
                case 6:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY6;
                    }
                    break;
                case 7:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY7;
                    }
                    break;
                case 8:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY8;
                    }
                    break;
                case 9:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY9;
                    }
                    break;
                case 10:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY10;
                    }
                    break;
                case 11:
                    if (!OnBoarding.instance.onBoardingPlaying)
                    {
                        cityStateID = CityStateID.CITY11;
                    }
                    break;
                default:
                    // Ids outside 0 to 11 map to NOWHERE; ChangeCity still runs and plays the
                    // disabled sound.
                    cityStateID = CityStateID.NOWHERE;
                    break;
            }
        }
    }
    /// <summary>
    /// Opens the street behind Global.cityID: an unlocked street starts the level selection
    /// transition, a locked one fills and opens the unlock popup with price, download size, name,
    /// description and dish art, and streets beyond the implemented count open the not-available
    /// popup.
    /// </summary>
    public void OnClickStatPlayButton()
    {
        // The art of every street is hidden first, so that only the current street's images remain
        // visible.
        for (int i = 0; i < cityUnlockInfoObjects.bGIngredientImages.Length; i++)
        {
            cityUnlockInfoObjects.bGIngredientImages[i].SetActive(false);
            cityUnlockInfoObjects.dishImages[i].SetActive(false);
        }

        // Hidden by default; the street 6 branch turns it back on while its discount runs.
        cityUnlockPopUpDiscountTimerObject.SetActive(false);
        switch (Global.cityID)
        {
            case 0:
                // Street 0 has no locked branch; it opens during the stats onboarding step or when
                // no onboarding plays.
                if (!OnBoarding.instance.onBoardingPlaying || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.statsOnBoarding)
                {
                    cityStateID = CityStateID.CITY0;
                    if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.statsOnBoarding)
                    {
                        OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.statsOnBoarding);
                        Global.isWelcomingOnBoardingDone = true;
                    }
                    // Tells the next screen to go to level selection.
                    Param3.nextAction = "GoToLevelSelection";
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.location_stat_screen_shown);
                }
                break;
            case 1:
                // The cases for streets 1 to 11 repeat one pattern: enter if unlocked, otherwise
                // fill the locked popup; they differ in name key, download text and
                // implemented-count check.
                if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY1;
                }
                else
                {
                    // The popup is activated first so the activeInHierarchy check below can see
                    // it.
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    // Street 1 shows its download string as is, without a size substituted.
                    cityUnlockInfoObjects.downloadingText.text = cityUnlockInfoObjects.downloadingTextString[Global.cityID];
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.cityName.text = Localization.Get("pizzaStreet");
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    // When a parent of the popup is inactive, the button states below are left
                    // unchanged.
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        // At or above the unlock level the green unlock button shows; below it the
                        // gray one with the required level.
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                // Short of either currency, the pitch flag is set;
                                // OnClickCloseCityNotUnlockedPopUp reads and clears it when the
                                // popup closes.
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            // Builds, for example, the required-level text, then the level number
                            // and the to-unlock text on a new line.
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"); ;
                        }
                    }
                }
                break;
            case 2:
                if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY2;
                }
                else
                {
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    // The "XX" placeholder in the download text is replaced by the size shown.
                    cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.8 MB");
                    cityUnlockInfoObjects.cityName.text = Localization.Get("texMexStreet");
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"); ;
                        }
                    }
                }
                break;
            case 3:
                if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY3;
                }
                else
                {
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.8 MB");
                    cityUnlockInfoObjects.cityName.text = Localization.Get("bakerStreet");
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"); ;
                        }
                    }
                }
                break;
            case 4:
                if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY4;
                }
                else
                {
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize(cityUnlockInfoObjects.downloadingTextString[Global.cityID], "XX", "1.4 MB");
                    cityUnlockInfoObjects.cityName.text = Localization.Get("sandwichStreet");
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"); ;
                        }
                    }
                }
                break;
            case 5:
                // Streets beyond totalCitiesImplemented open the not-available popup instead of
                // the unlock popup.
                if (Global.totalCitiesImplemented < 5)
                {
                    cityNotUnlockedPopUp.SetActive(true);
                }
                else if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY5;
                }
                else
                {
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    // Streets 5 and 8 to 11 pass the key "downloadableContent" directly instead of
                    // a per-street string.
                    cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize("downloadableContent", "XX", "2.1 MB");
                    cityUnlockInfoObjects.cityName.text = Localization.Get("orientalStreet");
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + " " + Localization.Get("toUnlock"); ;
                        }
                    }
                }
                break;
            case 6:
                if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY6;
                }
                else
                {
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.downloadingText.text = cityUnlockInfoObjects.downloadingTextString[Global.cityID];
                    cityUnlockInfoObjects.cityName.text = Localization.Get("bbqStreet");
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"); ;
                        }
                    }
                    // The discount countdown shows in the popup while a discount start stamp
                    // exists and the discount is available.
                    if (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew) && Global.isDiscountAvailableForCity)
                    {
                        cityUnlockPopUpDiscountTimerObject.SetActive(true);
                    }
                    else
                    {
                        cityUnlockPopUpDiscountTimerObject.SetActive(false);
                    }
                }
                break;
            case 7:
                // For streets 7 and 8 the not-available popup gets their localized name and
                // description; streets 5 and 9 to 11 open it without rewriting these texts.
                if (Global.totalCitiesImplemented < 7)
                {
                    cityNotImplementedName.text = Localization.Get(cityKeys[7]);
                    cityNotImplementedDesc.text = Localization.Get(unlockPopUpText[7]);
                    cityNotUnlockedPopUp.SetActive(true);
                }
                else if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY7;
                }
                else
                {
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    // Street 7 shows no download text.
                    cityUnlockInfoObjects.downloadingText.text = "";
                    cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"); ;
                        }
                    }
                }
                break;
            case 8:
                if (Global.totalCitiesImplemented < 8)
                {
                    cityNotImplementedName.text = Localization.Get(cityKeys[8]);
                    cityNotImplementedDesc.text = Localization.Get(unlockPopUpText[8]);
                    cityNotUnlockedPopUp.SetActive(true);
                }
                else if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY8;
                }
                else
                {
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize("downloadableContent", "XX", "2.5 MB");
                    cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"); ;
                        }
                    }
                }
                break;
            case 9:
                if (Global.totalCitiesImplemented < 9)
                {
                    cityNotUnlockedPopUp.SetActive(true);
                }
                else if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY9;
                }
                else
                {
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize("downloadableContent", "XX", "2.5 MB");
                    cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"); ;
                        }
                    }
                }
                break;
            case 10:
                if (Global.totalCitiesImplemented < 10)
                {
                    cityNotUnlockedPopUp.SetActive(true);
                }
                else if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY10;
                }
                else
                {
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize("downloadableContent", "XX", "2.5 MB");
                    cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock"); ;
                        }
                    }
                }
                break;
            case 11:
                if (Global.totalCitiesImplemented < 11)
                {
                    cityNotUnlockedPopUp.SetActive(true);
                }
                else if (Global.citiesUnlocked[Global.cityID])
                {
                    cityStateID = CityStateID.CITY11;
                }
                else
                {
                    cityUnlockInfoObjects.cityLockedPopUp.SetActive(true);
                    cityUnlockInfoObjects.coinsForUnlock.text = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.gemsForUnlock.text = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    cityUnlockInfoObjects.downloadingText.text = Localization.ReplaceLocalize("downloadableContent", "XX", "2.5 MB");
                    cityUnlockInfoObjects.cityName.text = Localization.Get(cityKeys[Global.cityID]);
                    cityUnlockInfoObjects.cityInfo1.text = Localization.Get(unlockPopUpText[Global.cityID]);
                    cityUnlockInfoObjects.bGIngredientImages[Global.cityID].SetActive(true);
                    cityUnlockInfoObjects.dishImages[Global.cityID].SetActive(true);
                    if (cityUnlockInfoObjects.cityLockedPopUp.activeInHierarchy)
                    {
                        if (PlayerExperience.PL >= Global.unlockCityExperienceLevel[Global.cityID])
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(false);
                            cityUnlockInfoObjects.unlockGreen.SetActive(true);
                            if (PitchSystem.CanShowCityUnlockedPitch)
                            {
                                if (GameManager.TC < Global.unlockCityCoinsRequired[Global.cityID] || GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
                                {
                                    PitchSystem.LockedCityTappedNotEnoughCurrency = true;
                                }
                            }
                        }
                        else
                        {
                            cityUnlockInfoObjects.unlockGray.SetActive(true);
                            cityUnlockInfoObjects.unlockGreen.SetActive(false);
                            cityUnlockInfoObjects.unlockInfoText.text = Localization.Get("reqExpLvl") + " " + Global.unlockCityExperienceLevel[Global.cityID] + "\n " + Localization.Get("toUnlock");
                        }
                    }
                }
                break;
            // Unknown street ids open the not-available popup.
            default:
                cityNotUnlockedPopUp.SetActive(true);
                break;
        }

    }
    /// <summary>
    /// Starts leaving the menu for the chosen street: blocked during level-up and while back
    /// navigation is disabled, it then disables back navigation, hides the stat screen, flags level
    /// selection as the next screen and starts the cloud transition.
    /// </summary>
    void ChangeCity(CityStateID cityState)
    {
        // During the level-up flow the selection is refused with the disabled sound.
        if (Global.isPlayerLevelUp)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        // A transition already in progress keeps isBackDisabled set, so repeated taps return here.
        if (MenuSystem.isBackDisabled)
        {
            return;
        }
        // Blocks Escape and further selections for the length of the transition; this method does
        // not clear it.
        MenuSystem.isBackDisabled = true;
        // Hiding the stat screen also sets the return action and invoking-state values.
        HideStatScreen();
        // Flags must be set before CloudStateTransition runs.
        LoadLevelSelectionScreen();
        MenuSystem.instance.CloudStateTransition(0);
        // Street states play the tap sound; NOWHERE plays the disabled sound after the transition
        // has already started.
        switch (cityState)
        {
            case CityStateID.CITY0:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY1:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY2:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY3:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY4:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY5:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY6:
            case CityStateID.CITY7:
            case CityStateID.CITY8:
            case CityStateID.CITY9:
            case CityStateID.CITY10:
            case CityStateID.CITY11:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.NOWHERE:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                break;
        }

    }
    /// <summary>
    /// Opens the stat screen for an unlocked street after the welcome onboarding. It sets
    /// Global.cityID, starts loading street images for streets 2 to 5, and hands off to
    /// DisplayStatScreen.
    /// </summary>
    public void SetStatScreen(int cityID)
    {
        // The heading is hidden while the challenge panel is visible; this runs even when a guard
        // below returns.
        if (stats.challangestatScreen.activeSelf)
        {
            stats.statsScreenHeading.gameObject.SetActive(false);
        }
        else
        {
            stats.statsScreenHeading.gameObject.SetActive(true);
        }
        // Guards in order: transition in progress, locked street with the disabled sound, welcome
        // onboarding unfinished.
        if (MenuSystem.isBackDisabled)
        {
            return;
        }
        if (!Global.citiesUnlocked[cityID])
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        if (!Global.isWelcomingOnBoardingDone)
        {
            return;
        }
        // Set before DisplayStatScreen, whose bundle switch reads Global.cityID.
        Global.cityID = cityID;

        // Only streets 2 to 5 load images here; the switch covers those ids.
        if (Global.cityID > 1)
        {
            switch (Global.cityID)
            {
                case 2:
                case 3:
                case 4:
                case 5:
                    StartCoroutine(Game.instance.LoadCityImages(Global.cityID));
                    break;
            }
        }
        // The coroutine may wait for a bundle, so the screen can open a few frames later.
        StartCoroutine(DisplayStatScreen(cityID));

    }
    /// <summary>
    /// Fills and shows the stat screen for one street: progress bars from the upgrade, mission and
    /// achievement managers, a star histogram, the daily bonus with its timer or claim button, the
    /// challenge panel when joined, and the upgrade buttons and their indicators.
    /// </summary>
    public IEnumerator DisplayStatScreen(int cityID)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        // Streets 2 to 5 wait for their asset bundle; the switch reads Global.cityID, which
        // SetStatScreen set to cityID.
        bool waitForBundle = false;
        if (cityID > 1)
        {
            switch (Global.cityID)
            {
                case 2:
                case 3:
                case 4:
                case 5:
                    waitForBundle = true;
                    break;
            }
        }
        if (waitForBundle)
        {
            // WaitUntil checks every frame and never times out, so a bundle that stays null keeps
            // the screen closed.
            yield return new WaitUntil(() => (Game.myBundle[cityID] != null));
        }
        else
        {
            yield return new WaitForEndOfFrame();
        }

        // Achievement and mission data are loaded before their progress values are read below.
        CustomAchievementsManager.instance.LoadCustomAchievements();
        MissionSystemManager.instance.LoadMission();
        // Progress is computed here and again after the per-level updates below; the bars read the
        // later values.
        UpgradeManager.CalculateProgressForAll();
        UpgradeManager.CalculateUpgradeAffected();
        // Heading per street; streets 9 to 11 reuse the "bbqStreet" key.
        switch (cityID)
        {
            case 0:
                stats.statsScreenHeading.text = Localization.Get("pastaStreet");
                break;
            case 1:
                stats.statsScreenHeading.text = Localization.Get("pizzaStreet");
                break;
            case 2:
                stats.statsScreenHeading.text = Localization.Get("texMexStreet");
                break;
            case 3:
                stats.statsScreenHeading.text = Localization.Get("bakerStreet");
                break;
            case 4:
                stats.statsScreenHeading.text = Localization.Get("sandwichStreet");
                break;
            case 5:
                stats.statsScreenHeading.text = Localization.Get("orientalStreet");
                break;
            case 6:
                stats.statsScreenHeading.text = Localization.Get("bbqStreet");
                break;
            case 7:
                stats.statsScreenHeading.text = Localization.Get("breakfastStreet");
                break;
            case 8:
                stats.statsScreenHeading.text = Localization.Get("waffleStreet");
                break;
            case 9:
                stats.statsScreenHeading.text = Localization.Get("bbqStreet");
                break;
            case 10:
                stats.statsScreenHeading.text = Localization.Get("bbqStreet");
                break;
            case 11:
                stats.statsScreenHeading.text = Localization.Get("bbqStreet");
                break;
        }
        UpgradeManager.UpdateUpgradeLevelAppliance();
        UpgradeManager.UpdateUpgradeLevelIngredients();
        UpgradeManager.UpdateUpgradeLevelProduct();
        UpgradeManager.CalculateProgressForAll();
        UpgradeManager.CalculateUpgradeAffected();
        // Clearing the running flag of a started timer lets that loop exit at its next check; the
        // checks below may start a fresh one.
        for (int i = 0; i < Global.citiesUnlocked.Length; i++)
        {
            if (isDailyBonustimerstarted[i])
            {
                isDailyBonustimerstarted[i] = false;
                isDailyBonustimerRunning[i] = false;
            }
        }
        // Reloads saved bonus stamps before deciding whether a timer resumes or starts.
        Global.LoadDailyBonus();
        downloadCityPopup.SetActive(false);
        noInternetDownloadCityPopup.SetActive(false);
        internetDownloadCityPopup.SetActive(false);
        // Sprites come from the entry of the current street.
        stats.statsScreenIngredientImage1.sprite = statScreenIngredientImage[Global.cityID].ingredient1;
        stats.statsScreenIngredientImage2.sprite = statScreenIngredientImage[Global.cityID].ingredient2;
        stats.statScreenFoodPriceIncreaseIngredientImage.sprite = statScreenIngredientImage[Global.cityID].ingredient1;
        stats.statScreen.SetActive(true);
        if (stats.challangestatScreen.activeSelf)
        {
            stats.statsScreenHeading.gameObject.SetActive(false);
        }
        else
        {
            stats.statsScreenHeading.gameObject.SetActive(true);
        }
        // The challenge panel shows when the street's challenge is both unlocked and joined.
        if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID])
        {
            stats.challangestatScreen.SetActive(true);
            stats.coinReward.text = Global.challengeCoinRewarded[Global.cityID].ToString();
            stats.gemReward.text = Global.challengeGemRewarded[Global.cityID].ToString();
            Global.LoadChallangeStarsAchievedPerLevel();
            Global.LoadChallangeCurrentLevelOfCities();
            // Challenge levels are stored in equal blocks per street, so the block starts at
            // street id times the block size.
            int startIndex = Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID];
            int endIndex = startIndex + Global.totalChallengeLevelsPerCity[Global.cityID];
            int challengeStarsAchieved = 0;
            // Counts consecutive starred challenge levels from the block start and stops at the
            // first unstarred one. Stars 2, 1, 0, 3 give two filled road images and the text 2/15.
            for (int i = startIndex; i < endIndex; i++)
            {
                if (Global.starsAchievedPerChallangeLevel[i] > 0)
                {
                    stats.challangeStatRoadImg[challengeStarsAchieved].sprite = stats.challangeStarImg;
                    challengeStarsAchieved = challengeStarsAchieved + 1;
                    // The text is written inside the loop, so with no starred levels it keeps its
                    // previous value.
                    stats.completeLevelstext.text = (challengeStarsAchieved + "/" + "15").ToString();
                }
                else
                {
                    break;
                }
            }
        }
        else
        {
            stats.challangestatScreen.SetActive(false);
        }
        // Heading visibility is set again now that the challenge panel state is final.
        if (stats.challangestatScreen.activeSelf)
        {
            stats.statsScreenHeading.gameObject.SetActive(false);
        }
        else
        {
            stats.statsScreenHeading.gameObject.SetActive(true);
        }
        // Bars take progress fractions from 0 to 1.
        stats.foodUpgradeBar.fillAmount = UpgradeManager.currentFoodUpgradeProgress;
        // Percent text truncates: 0.456 becomes 45%.
        stats.foodUpgradeText.text = (int)(UpgradeManager.currentFoodUpgradeProgress * 100) + "%";
        stats.priceIncreasedBar.fillAmount = UpgradeManager.currentPriceIncreasedProgress;
        stats.priceIncreasedText.text = (int)(UpgradeManager.currentPriceIncreasedProgress * 100) + "%";
        stats.timeDecreasedBar.fillAmount = UpgradeManager.currentTimeDecreasedProgress;
        stats.timeDecreasedText.text = (int)(UpgradeManager.currentTimeDecreasedProgress * 100) + "%";
        stats.exteriorUpgradeBar.fillAmount = UpgradeManager.interiorCurrentUpgradeProgress;
        stats.exteriorUpgradeText.text = ((int)(UpgradeManager.interiorCurrentUpgradeProgress * 100)) + "%";
        stats.waitTimeProgressBar.fillAmount = UpgradeManager.currentWaitTimeProgress;
        stats.waitTimeProgressText.text = ((int)(UpgradeManager.currentWaitTimeProgress * 100)) + "%";
        stats.extraCustomerProgressBar.fillAmount = UpgradeManager.currentExtraCustomerProgress;
        stats.extraCustomerProgressText.text = ((uint)(UpgradeManager.currentExtraCustomerProgress * 100)) + "%";
        stats.tipTimeProgressBar.fillAmount = UpgradeManager.currentTipTimeProgress;
        stats.tipTimeProgressText.text = ((int)(UpgradeManager.currentTipTimeProgress * 100)) + "%";
        stats.tipAmountProgressBar.fillAmount = UpgradeManager.currentTipAmountProgress;
        stats.tipAmountProgressText.text = ((int)(UpgradeManager.currentTipAmountProgress * 100)) + "%";
        stats.missionProgressBar.fillAmount = MissionSystemManager.missionCompletedProgress;
        stats.missionProgressText.text = ((int)(MissionSystemManager.missionCompletedProgress * 100)) + "%";
        stats.achievementProgressBar.fillAmount = CustomAchievementsManager.achievementCompletedProgress;
        stats.achievementProgressText.text = ((int)(CustomAchievementsManager.achievementCompletedProgress * 100)) + "%";
        // The same equal-block layout as CalculateStarsAchieved: level index starts at street id
        // times the street's level count.
        int startIndex2 = cityID * Global.totalLevelsPerCity[cityID];
        int threeStars = 0;
        int twoStars = 0;
        int oneStar = 0;
        int zeroStar = 0;
        // Levels with one to three stars count as completed; other star values fall into the
        // default case and are not counted.
        levelCompleted = 0;
        for (int i = startIndex2; i < startIndex2 + Global.totalLevelsPerCity[cityID]; i++)
        {
            switch (Global.starsAchievedPerLevel[i])
            {
                case 0:
                    zeroStar++;
                    break;
                case 1:
                    oneStar++;
                    levelCompleted++;
                    break;
                case 2:
                    twoStars++;
                    levelCompleted++;
                    break;
                case 3:
                    threeStars++;
                    levelCompleted++;
                    break;
                default:
                    break;
            }
        }
        // Fraction of the street's levels in each star group: 5 three-star levels of 15 give a bar
        // of 0.333.
        float threeStarProgress = (threeStars / (float)Global.totalLevelsPerCity[cityID]);
        float twoStarProgress = (twoStars / (float)Global.totalLevelsPerCity[cityID]);
        float oneStarProgress = (oneStar / (float)Global.totalLevelsPerCity[cityID]);
        float zeroStarProgress = (zeroStar / (float)Global.totalLevelsPerCity[cityID]);
        stats.levelCompletedWith3StarsBar.fillAmount = threeStarProgress;
        stats.levelCompletedWith3StarsText.text = threeStars.ToString();
        stats.levelCompletedWith2StarsBar.fillAmount = twoStarProgress;
        stats.levelCompletedWith2StarsText.text = twoStars.ToString();
        stats.levelCompletedWith1StarBar.fillAmount = oneStarProgress;
        stats.levelCompletedWith1StarText.text = oneStar.ToString();
        stats.levelWithoutAnyStarBar.fillAmount = zeroStarProgress;
        stats.levelWithoutAnyStarText.text = zeroStar.ToString();
        stats.levelCompletedText.text = levelCompleted + "/" + Global.totalLevelsPerCity[cityID];
        // Bonus = base + per-star rates times level counts. Street 0 with 3 one-star, 2 two-star
        // and 4 three-star levels earns 50 + 12 + 12 + 32 = 106.
        Global.dailyBonusAmount[cityID] = defaultDailyBonusAmount[cityID] + (dailyBonusAmountBasedOnStarsAchieved[cityID, 1] * oneStar) + ((dailyBonusAmountBasedOnStarsAchieved[cityID, 2] * twoStars) + (dailyBonusAmountBasedOnStarsAchieved[cityID, 3] * threeStars));
        // Equal to the base means no starred level added anything, so the bonus UI is hidden and 0
        // is shown.
        if (Global.dailyBonusAmount[cityID] == defaultDailyBonusAmount[cityID])
        {
            stats.dailyBonusTimer.gameObject.SetActive(false);
            stats.dailyBonusTimerProgressBar.gameObject.SetActive(false);
            stats.dailyBonusTimerProgressBarBG.gameObject.SetActive(false);
            stats.dailyBonusClaimButton.SetActive(false);
            stats.dailyBonusAmountText.text = "0";
        }
        else
        {
            stats.dailyBonusAmountText.text = Global.dailyBonusAmount[cityID].ToString();
            // While the 24-hour wait runs, the countdown shows; a saved stamp resumes the wait,
            // otherwise the wait starts now and is saved.
            if (!isDailyBonustimerEnd[cityID])
            {
                stats.dailyBonusClaimButton.SetActive(false);
                stats.dailyBonusTimer.gameObject.SetActive(true);
                stats.dailyBonusTimerProgressBar.gameObject.SetActive(true);
                stats.dailyBonusTimerProgressBarBG.gameObject.SetActive(true);
                if (!isDailyBonustimerstarted[Global.cityID] && !string.IsNullOrEmpty(Global.dailyBonusTimer[Global.cityID]))
                {
                    isDailyBonustimerRunning[Global.cityID] = true;
                    StartCoroutine(StartDailyBonusTimer(Global.cityID));
                }
                else if (!isDailyBonustimerstarted[Global.cityID] && string.IsNullOrEmpty(Global.dailyBonusTimer[Global.cityID]))
                {
                    isDailyBonustimerRunning[Global.cityID] = true;
                    // Saved with the current culture; StartDailyBonusTimer parses it the same way.
                    Global.dailyBonusTimer[Global.cityID] = System.DateTime.Now.ToString();
                    Global.SaveDailyBonus();
                    StartCoroutine(StartDailyBonusTimer(Global.cityID));
                }
                // During the earning-info onboarding its text shows the bonus amount.
                if (!Global.isStatEarningInfoOnBoardingDone)
                {
                    dailyBonusOnBoardingText.text = Global.dailyBonusAmount[cityID].ToString();
                }
            }
            else
            {
                stats.dailyBonusClaimButton.SetActive(true);
                stats.dailyBonusTimer.gameObject.SetActive(false);
                stats.dailyBonusTimerProgressBar.gameObject.SetActive(false);
                stats.dailyBonusTimerProgressBarBG.gameObject.SetActive(false);
                if (!Global.isStatEarningInfoOnBoardingDone)
                {
                    dailyBonusOnBoardingText.text = Global.dailyBonusAmount[cityID].ToString();
                }
            }
        }
        // Onboarding chain: the first-stop step closes and the stats step opens after 1.2 seconds.
        if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.ourFirstStop)
        {
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.ourFirstStop);
            StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.statsOnBoarding, 1.2f));
        }
        // Each of the four checks stops at the first item below its max level.
        bool allIngredientsDone = true;
        for (int j = 0; j < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; j++)
        {
            if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[j].upgradeLevel != UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[j].maxUpgradeLevel)
            {
                allIngredientsDone = false;
                break;
            }
        }
        bool allProductsDone = true;
        for (int j = 0; j < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length; j++)
        {
            // Products with ids 8, 9 and 10 are left out of the max-level check.
            if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[j].productID == 8 || UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[j].productID == 9 || UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[j].productID == 10)
            {
                continue;
            }
            if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[j].upgradeLevel != UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[j].maxUpgradeLevel)
            {
                allProductsDone = false;
                break;
            }

        }
        bool allAppliancesDone = true;
        for (int j = 0; j < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; j++)
        {
            if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[j].upgradeLevel != UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[j].maxUpgradeLevel)
            {
                allAppliancesDone = false;
                break;
            }

        }
        bool allExteriorDone = true;
        for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; j++)
        {
            if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[j].upgradeLevel != UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[j].maxUpgradeLevel)
            {
                allExteriorDone = false;
                break;
            }
        }
        // Upgrade button visibility. Street 0 gates both buttons behind the upgrade onboarding or
        // reaching past level 1 with enough coins for the listed appliance cost; other streets
        // show a button while its group still has upgrades left.
        for (int j = 0; j < upgradeButtons.Length; j++)
        {
            switch (Global.cityID)
            {
                case 0:
                    // Reads the cost at index 1 of appliance 2 of the street.
                    if (Global.isUpgradeScreenOnBoardingDone || (Global.latestLevelUnlocked[cityID] > 1 && GameManager.TC >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeCostCoins[1]))
                    {
                        if (j == 0)
                        {
                            if (allIngredientsDone && allProductsDone && allAppliancesDone)
                            {
                                upgradeButtons[j].SetActive(false);
                            }
                            else
                            {
                                upgradeButtons[j].SetActive(true);
                            }
                        }
                        else
                        {
                            if (allExteriorDone)
                            {
                                upgradeButtons[j].SetActive(false);
                            }
                            else
                            {
                                upgradeButtons[j].SetActive(true);
                            }
                        }
                        // The interior upgrade onboarding opens once the buttons are shown and no
                        // other onboarding plays.
                        if (!Global.isStatUpgradeInfoOnBoardingDone && !OnBoarding.instance.onBoardingPlaying)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.statsInteriorUpgradeInfo);
                        }
                    }
                    else
                    {
                        upgradeButtons[j].SetActive(false);
                    }
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    if (j == 0)
                    {
                        if (allIngredientsDone && allProductsDone && allAppliancesDone)
                        {
                            upgradeButtons[j].SetActive(false);
                        }
                        else
                        {
                            upgradeButtons[j].SetActive(true);
                        }
                    }
                    else
                    {
                        if (allExteriorDone)
                        {
                            upgradeButtons[j].SetActive(false);
                        }
                        else
                        {
                            upgradeButtons[j].SetActive(true);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        // The indicators follow the button visibility first; the two calls below then refine them
        // by affordability.
        if (!upgradeButtons[0].activeInHierarchy)
        {
            stats.exteriorUpgradeIndicator.SetActive(false);
            stats.exteriorUpgradeButtonAnimator.enabled = false;
        }
        else if (!stats.exteriorUpgradeIndicator.activeInHierarchy)
        {
            stats.exteriorUpgradeIndicator.SetActive(true);
            stats.exteriorUpgradeButtonAnimator.enabled = true;
        }
        if (!upgradeButtons[1].activeInHierarchy)
        {
            stats.foodUpgradeIndicator.SetActive(false);
            stats.foodUpgradeButtonAnimator.enabled = false;
        }
        else if (!stats.foodUpgradeIndicator.activeInHierarchy)
        {
            stats.foodUpgradeIndicator.SetActive(true);
            stats.foodUpgradeButtonAnimator.enabled = true;
        }
        // These may hide an indicator turned on above when nothing is affordable or everything is
        // maxed.
        SetExteriorUpgradeButtonIndicatorOnStatScreen();
        SetFoodUpgradeButtonIndicatorOnStatScreen();

        // With the claim button showing, the earning-info onboarding opens if it is not done and
        // nothing else plays.
        if (stats.dailyBonusClaimButton.activeSelf && !Global.isStatEarningInfoOnBoardingDone && !OnBoarding.instance.onBoardingPlaying)
        {
            OnBoarding.instance.onBoardingPlaying = true;
            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.statsEarningInfo);
        }


    }
    /// <summary>
    /// Closes the stat screen and sets the return action back to city selection.
    /// </summary>
    public void HideStatScreen()
    {
        stats.statScreen.SetActive(false);
        // Read by the next screen to know where it came from.
        Global.invokedFromState = "CitySelectionScreen";
        Param3.nextAction = "GoBackToCitySelection";
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.location_stat_screen_shown);
    }
    /// <summary>
    /// During onboarding the stat screen stays open; the tap then clears the all-levels flag and
    /// offers the cruise onboarding instead, when that flag is set.
    /// </summary>
    public void OnClickHideStatButton()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (!OnBoarding.instance.onBoardingPlaying)
        {
            HideStatScreen();
        }
        else if (Global.allLevelComplete)
        {
            Global.allLevelComplete = false;
            ShowCruiseRoyaleOnBoarding();
        }
    }
    /// <summary>
    /// Pays the street's daily bonus into coins, restarts its 24-hour wait from now, updates the
    /// street 5 income mission, advances the earning onboarding and restarts the countdown
    /// coroutine.
    /// </summary>
    public void OnClickDailyBonusClaimButton()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        stats.dailyBonusClaimButton.SetActive(false);
        stats.dailyBonusTimer.gameObject.SetActive(true);
        stats.dailyBonusTimerProgressBar.gameObject.SetActive(true);
        stats.dailyBonusTimerProgressBarBG.gameObject.SetActive(true);
        // The new stamp starts the next 24-hour wait.
        Global.dailyBonusTimer[Global.cityID] = System.DateTime.Now.ToString();
        Global.SaveDailyBonus();
        isDailyBonustimerEnd[Global.cityID] = false;
        // The lifetime total and the coin balance both grow by the bonus, for example by 106.
        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + Global.dailyBonusAmount[Global.cityID];
        isDailyBonustimerstarted[Global.cityID] = false;
        GameManager.TC = GameManager.TC + Global.dailyBonusAmount[Global.cityID];
        MainMenuState.instance.UpdateTreasury();
        // Street 5 keeps a running total of claimed bonuses; at 1000 or more the mission check
        // runs on each claim.
        if (Global.cityID == 5)
        {
            Global.TotalDailyCoinCollectInAsianStreat += Global.dailyBonusAmount[Global.cityID];
            if (Global.TotalDailyCoinCollectInAsianStreat >= 1000)
                MissionSystemManager.instance.CheckMissionSet6(Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow);
        }
        MainMenuState.instance.UpdateTreasury();
        // Spawns 10 coin sprites flying from the claim button to the coin counter.
        GenerateCollectableCoins.instance.GenerateCoins(10, stats.dailyBonusClaimButton.transform.position, InAppPurchaseScript.instance.coinTargetPos.position);
        // The earning onboarding closes; the interior upgrade onboarding follows under the same
        // conditions used in DisplayStatScreen.
        if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.statsEarningInfo)
        {
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.statsEarningInfo);
            OnBoarding.instance.onBoardingPlaying = false;
            if (!Global.isStatUpgradeInfoOnBoardingDone && Global.latestLevelUnlocked[Global.cityID] > 1 && GameManager.TC >= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeCostCoins[1])
            {
                OnBoarding.instance.onBoardingPlaying = true;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.statsInteriorUpgradeInfo);
            }
        }
        // The running flag is set before starting the coroutine, since its loop tests it on entry.
        isDailyBonustimerRunning[Global.cityID] = true;
        StartCoroutine(StartDailyBonusTimer(Global.cityID));
    }
    /// <summary>
    /// Once per second while the street's running flag holds, recomputes the time left of the
    /// 24-hour wait from the saved stamp, updates text and bar, and on expiry shows the claim
    /// button when the bonus exceeds the base. The loop keeps running after expiry until its flag
    /// is cleared.
    /// </summary>
    public IEnumerator StartDailyBonusTimer(int cityID)
    {
        while (isDailyBonustimerRunning[cityID])
        {
            // With no saved stamp the loop just waits.
            if (!string.IsNullOrEmpty(Global.dailyBonusTimer[cityID]))
            {
                // Marks the timer started so other callers do not start a second one.
                isDailyBonustimerstarted[cityID] = true;
                DateTime startTime = Convert.ToDateTime(Global.dailyBonusTimer[cityID]);
                TimeSpan endTime = TimeSpan.FromHours(24);
                TimeSpan elapsedTime = DateTime.Now - startTime;
                TimeSpan timeRemaining = endTime - elapsedTime;
                // Hours include whole days, so the text can pass 24; stamp 10:00 and now 16:30:15
                // give 17:29:45.
                int hour = timeRemaining.Hours + (timeRemaining.Days * 24);
                int min = timeRemaining.Minutes;
                int sec = timeRemaining.Seconds;
                // Two-digit fields, for example 07:05:09.
                string timetxt = (string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec));
                // Uses the hour, minute and second parts of elapsed time, so whole days are not
                // counted in the bar fraction.
                float elapsedTimeInSeconds = (elapsedTime.Hours * 3600) + (elapsedTime.Minutes * 60) + elapsedTime.Seconds;
                float remainingTimeInsecs = (24f * 3600f);

                if (stats.dailyBonusTimer != null)
                {
                    stats.dailyBonusTimer.text = timetxt;
                }
                if (stats.dailyBonusTimerProgressBar != null)
                {
                    stats.dailyBonusTimerProgressBar.fillAmount = (elapsedTimeInSeconds / remainingTimeInsecs);
                }
                // A remaining time of zero or below makes all three parts zero or negative: 25
                // hours elapsed gives -1 hour and counts as ended.
                if (hour <= 0 && min <= 0 && sec <= 0)
                {
                    // The claim button appears only when the bonus exceeds the base.
                    if (Global.dailyBonusAmount[cityID] != defaultDailyBonusAmount[cityID])
                    {
                        isDailyBonustimerEnd[cityID] = true;
                        if (stats.dailyBonusClaimButton != null)
                        {
                            stats.dailyBonusClaimButton.SetActive(true);
                        }
                    }
                    else
                    {
                        if (stats.dailyBonusClaimButton != null)
                        {
                            stats.dailyBonusClaimButton.SetActive(false);
                        }
                    }
                    if (stats.dailyBonusTimer != null)
                    {
                        stats.dailyBonusTimer.gameObject.SetActive(false);
                    }
                    if (stats.dailyBonusTimerProgressBar != null)
                    {
                        stats.dailyBonusTimerProgressBar.gameObject.SetActive(false);
                    }
                }
            }
            // One-second polling; the loop exits at its next check after the running flag is
            // cleared.
            yield return new WaitForSeconds(1);
        }
    }
    /// <summary>
    /// Opens the help popup with one of three texts picked by index.
    /// </summary>
    public void OnClickShowHelpPopUp(int index)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        switch (index)
        {
            case 0:
                stats.infoText.text = Localization.Get("earnReward24hrs");
                break;
            case 1:
                stats.infoText.text = Localization.Get("upgradeAdvantage");
                break;
            case 2:
                stats.infoText.text = Localization.Get("purchaseAndUpgradeTo");
                break;
            // Other indexes open the popup with its previous text.
            default:
                break;
        }
        stats.levelRewardPopUp.SetActive(true);
    }
    public void OnClickCloseHelpPopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        stats.levelRewardPopUp.SetActive(false);
    }
    /// <summary>
    /// Closes both lock popups. A pending not-enough-currency pitch flag is cleared; otherwise a
    /// set all-levels flag is cleared and the cruise onboarding is offered.
    /// </summary>
    public void OnClickCloseCityNotUnlockedPopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        cityNotUnlockedPopUp.SetActive(false);
        cityUnlockInfoObjects.cityLockedPopUp.SetActive(false);
        // The pitch flag was set by OnClickStatPlayButton when the player lacked coins or gems.
        if (PitchSystem.LockedCityTappedNotEnoughCurrency)
        {
            PitchSystem.LockedCityTappedNotEnoughCurrency = false;
        }
        else
        {
            if (Global.allLevelComplete)
            {
                Global.allLevelComplete = false;
                ShowCruiseRoyaleOnBoarding();
            }
        }
    }
    #endregion
    #region Public Methods
    public void PlayDisableSound()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// Buys the street in Global.cityID. Street 6 with a running discount checks and charges half
    /// price; otherwise the full price applies. Success unlocks and saves it, may choose the first
    /// challenge street, redraws cards and opens its stat screen or the cruise onboarding; failure
    /// opens a store prompt for the missing currency.
    /// </summary>
    public void OnClickUnlockCityButton()
    {
        // The discount branch needs a start stamp, street 6 and an unexpired timer.
        if (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew) && Global.cityID == 6 && !Global.IsLocationDiscountTimerExpiredNew)
        {
            // Integer halves: 3000 coins and 25 gems become 1500 and 12.
            if (GameManager.TC >= (Global.unlockCityCoinsRequired[Global.cityID] / 2) && GameManager.TG >= (Global.unlockCityGemsRequired[Global.cityID] / 2))
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                CustSupport.isCityUnlockedUsingCustomerSupport = false;
                // Unlocked and marked latest before the challenge choice below reads it.
                Global.citiesUnlocked[Global.cityID] = true;
                Global.LatestUnlockedCityID = Global.cityID;
                // On first-time challenge setup, the new street becomes the challenge street when
                // it is in the eligible list; otherwise round robin restarts at index 0, street 0.
                if (Global.ChallengeFirstTime)
                {
                    bool isLatestUnlockedCityChallengeImplemented = false;
                    // Linear search of the eligible street list.
                    for (int i = 0; i < citiesEligibleForChallengeArray.Length; i++)
                    {
                        if (citiesEligibleForChallengeArray[i] == Global.LatestUnlockedCityID)
                        {
                            isLatestUnlockedCityChallengeImplemented = true;
                            break;
                        }
                    }
                    Debug.Log("isLatestUnlockedCityChallengeImplemented = " + isLatestUnlockedCityChallengeImplemented);
                    Debug.Log("Global.LatestUnlockedCityID = " + Global.LatestUnlockedCityID);
                    if (isLatestUnlockedCityChallengeImplemented)
                    {
                        Global.cityIDForEnableChallenge = Global.LatestUnlockedCityID;
                    }
                    else
                    {
                        Global.RoundRobinIndexForChallenge = 0;
                        Global.cityIDForEnableChallenge = citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge];
                    }
                }
                // Cards are redrawn before the bought card's own lock visuals are set.
                CheckCities();
                cities[Global.cityID].itemLocked.SetActive(!Global.citiesUnlocked[Global.cityID]);
                cities[Global.cityID].itemUnlocked.SetActive(Global.citiesUnlocked[Global.cityID]);
                // Half price is charged when a discount stamp exists for street 6; both currencies
                // and the gems-spent total change.
                if (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew) && Global.cityID == 6)
                {
                    GameManager.TC -= Global.unlockCityCoinsRequired[Global.cityID] / 2;
                    GameManager.TG -= Global.unlockCityGemsRequired[Global.cityID] / 2;
                    Global.totalGemsSpent += Global.unlockCityGemsRequired[Global.cityID] / 2;
                }
                else
                {
                    GameManager.TC -= Global.unlockCityCoinsRequired[Global.cityID];
                    GameManager.TG -= Global.unlockCityGemsRequired[Global.cityID];
                    Global.totalGemsSpent += Global.unlockCityGemsRequired[Global.cityID];
                }
                // Gem spending can complete these achievements.
                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend50Gems);
                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
                cityNotUnlockedPopUp.SetActive(false);
                cityUnlockInfoObjects.cityLockedPopUp.SetActive(false);
                MainMenuState.instance.UpdateTreasury();
                // Saves the unlock and the new balances.
                Global.SaveCityDetails();
                // A set all-levels flag is cleared; the stat screen opens only when the cruise
                // onboarding is done and its level reached, otherwise the cruise onboarding is
                // offered instead.
                if (Global.allLevelComplete)
                {
                    Global.allLevelComplete = false;
                    if (PlayerExperience.PL >= Global.unlockCasinoExperienceLevel && Global.isCruiseRoyaleOnBoardingDone)
                    {
                        SetStatScreen(Global.cityID);
                        GetCityIDForEnableChallenge();
                    }
                    else
                    {
                        ShowCruiseRoyaleOnBoarding();
                    }
                }
                else
                {
                    SetStatScreen(Global.cityID);
                    GetCityIDForEnableChallenge();
                }
            }
            else if (GameManager.TC >= (Global.unlockCityCoinsRequired[Global.cityID] / 2) && GameManager.TG < (Global.unlockCityGemsRequired[Global.cityID] / 2))
            {
                // Enough coins but too few gems: the store prompt targets gems, storeID 1.
                string noMoneyText = Localization.Get("notEnoughGems");
                storeID = 1;
                MainMenuState.instance.DisplayTextPopUp(true, noMoneyText, true, 0);
                storeOkButton.SetActive(true);
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            }
            else
            {
                // Any other shortfall, including both currencies short, targets coins, storeID 0.
                string noMoneyText = Localization.Get("notEnoughCoins");
                storeID = 0;
                MainMenuState.instance.DisplayTextPopUp(true, noMoneyText, true, 0);
                storeOkButton.SetActive(true);
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            }
        }
        else
        {
            // Full-price branch; the steps after a successful check match the discount branch.
            if (GameManager.TC >= Global.unlockCityCoinsRequired[Global.cityID] && GameManager.TG >= Global.unlockCityGemsRequired[Global.cityID])
            {
                CustSupport.isCityUnlockedUsingCustomerSupport = false;
                Global.citiesUnlocked[Global.cityID] = true;
                Global.LatestUnlockedCityID = Global.cityID;
                if (Global.ChallengeFirstTime)
                {
                    bool isLatestUnlockedCityChallengeImplemented = false;
                    for (int i = 0; i < citiesEligibleForChallengeArray.Length; i++)
                    {
                        if (citiesEligibleForChallengeArray[i] == Global.LatestUnlockedCityID)
                        {
                            isLatestUnlockedCityChallengeImplemented = true;
                            break;
                        }
                    }
                    Debug.Log("isLatestUnlockedCityChallengeImplemented = " + isLatestUnlockedCityChallengeImplemented);
                    Debug.Log("Global.LatestUnlockedCityID = " + Global.LatestUnlockedCityID);
                    if (isLatestUnlockedCityChallengeImplemented)
                    {
                        Global.cityIDForEnableChallenge = Global.LatestUnlockedCityID;
                    }
                    else
                    {
                        Global.RoundRobinIndexForChallenge = 0;
                        Global.cityIDForEnableChallenge = citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge];
                    }
                }
                CheckCities();
                cities[Global.cityID].itemLocked.SetActive(!Global.citiesUnlocked[Global.cityID]);
                cities[Global.cityID].itemUnlocked.SetActive(Global.citiesUnlocked[Global.cityID]);
                if (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew) && Global.cityID == 6)
                {
                    GameManager.TC -= Global.unlockCityCoinsRequired[Global.cityID] / 2;
                    GameManager.TG -= Global.unlockCityGemsRequired[Global.cityID] / 2;
                    Global.totalGemsSpent += Global.unlockCityGemsRequired[Global.cityID] / 2;
                }
                else
                {
                    GameManager.TC -= Global.unlockCityCoinsRequired[Global.cityID];
                    GameManager.TG -= Global.unlockCityGemsRequired[Global.cityID];
                    Global.totalGemsSpent += Global.unlockCityGemsRequired[Global.cityID];
                }
                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend50Gems);
                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
                cityNotUnlockedPopUp.SetActive(false);
                cityUnlockInfoObjects.cityLockedPopUp.SetActive(false);
                MainMenuState.instance.UpdateTreasury();
                Global.SaveCityDetails();
                if (Global.allLevelComplete)
                {
                    Global.allLevelComplete = false;
                    if (PlayerExperience.PL >= Global.unlockCasinoExperienceLevel && Global.isCruiseRoyaleOnBoardingDone)
                    {
                        SetStatScreen(Global.cityID);
                        GetCityIDForEnableChallenge();
                    }
                    else
                    {
                        ShowCruiseRoyaleOnBoarding();
                    }
                }
                else
                {
                    SetStatScreen(Global.cityID);
                    GetCityIDForEnableChallenge();
                }
            }
            else if (GameManager.TC >= Global.unlockCityCoinsRequired[Global.cityID] && GameManager.TG < Global.unlockCityGemsRequired[Global.cityID])
            {
                string noMoneyText = Localization.Get("notEnoughGems");
                storeID = 1;
                MainMenuState.instance.DisplayTextPopUp(true, noMoneyText, true, 0);
                storeOkButton.SetActive(true);
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            }
            else
            {
                string noMoneyText = Localization.Get("notEnoughCoins");
                storeID = 0;
                MainMenuState.instance.DisplayTextPopUp(true, noMoneyText, true, 0);
                storeOkButton.SetActive(true);
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            }
        }
    }
    /// <summary>
    /// Opens the store on the tab chosen by the last failed purchase, 0 for coins and 1 for gems,
    /// unless a level-up is in progress.
    /// </summary>
    public void OnStoreClick()
    {
        if (Global.isPlayerLevelUp)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        // The store state opens before the tab is chosen.
        MenuSystem.instance.GetComponent<StoreMenuState>().OnClickStoreState();
        MenuSystem.instance.GetComponent<StoreMenuState>().OnClickChooseInApp(storeID);
        storeOkButton.SetActive(false);
    }
    /// <summary>
    /// Shows or hides the fortune wheel and the cruise ship together.
    /// </summary>
    void SetFortuneWheel(bool isActive)
    {
        fortuneWheelGameObject.SetActive(isActive);
        cruiseRoyalShip.SetActive(isActive);
    }
    /// <summary>
    /// Once per second while the street's challenge is unlocked and not completed, counts down from
    /// the trigger time over challangeElapsedTime hours, updates the visible timers, and ends the
    /// challenge on time-out or on 15 starred levels. Elapsed time uses server time when online,
    /// device time otherwise.
    /// </summary>
    public IEnumerator StartChallangeTimer(int cityID)
    {
        // Either end condition breaks the loop at the next check, once completion is set or the
        // unlock is cleared.
        while (Global.isChallangeUnlocked[cityID] && !Global.isChallangeCompleted[cityID])
        {
            // With no trigger time the loop waits without counting.
            if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime))
            {
                // Set here rather than by the caller, so the started flag turns true only after a
                // trigger time exists.
                isChallangedtimerstarted = true;
                Global.IsChallengeTimerStarted = true;
                DateTime startTime = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
                // CalculateChallengeEnableDate sets the duration to 96 hours, four days.
                TimeSpan totalTime = TimeSpan.FromHours(Global.challangeElapsedTime);
                TimeSpan elapsedTime;

                if (MenuSystem.CheckInternetConnection())
                {
                    // Server time from the session handler, so device clock changes do not shift
                    // the countdown while online.
                    elapsedTime = SessionHandler.instance.currentTimeFromServer - startTime;
                }
                else
                {
                    elapsedTime = DateTime.Now - startTime;;
                }
                // Only the hours part, 0 to 23, of the elapsed time is kept for analytics.
                timeFromChallengeUnlockedForAnalytic = elapsedTime.Hours;
                // Trigger Thursday 14:00 and now Saturday 20:30 give 2d 6h 30m elapsed and 1d 17h
                // 30m remaining, shown as 1d:17h:30m.
                TimeSpan timeRemaining = totalTime - elapsedTime;
                int days = timeRemaining.Days;
                int hour = timeRemaining.Hours;
                int min = timeRemaining.Minutes;
                int sec = timeRemaining.Seconds;
                string timetxt = days + "d:" + hour + "h:" + min + "m";
                // Built from the remaining hours, minutes and seconds; days are left out.
                float elapsedTimeInSeconds = (hour * 3600) + (min * 60) + sec;
                float remainingTimeInSecs = Global.challangeElapsedTime * 3600;
                // Card and stat-screen texts update in city selection; level and upgrade screens
                // read the text through a static field.
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    stats.challangeTimer.text = timetxt;
                    cities[Global.cityID].TimeText.text = timetxt;
                    stats.challangeTimerProgressBar.fillAmount = (elapsedTimeInSeconds / remainingTimeInSecs);
                }
                if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState)
                {
                    LevelSelection.challengeTimeRemaining = timetxt;
                }
                // Counts consecutive starred challenge levels from the block start, as the stat
                // screen does.
                int challengeStarsAchieved = 0;
                int startIndex = cityID * Global.totalChallengeLevelsPerCity[cityID];
                int endIndex = startIndex + Global.totalChallengeLevelsPerCity[cityID];
                for (int i = startIndex; i < endIndex; i++)
                {
                    if (Global.starsAchievedPerChallangeLevel[i] > 0)
                    {
                        challengeStarsAchieved = challengeStarsAchieved + 1;
                    }
                    else
                    {
                        break;
                    }
                }
                // Time-out and 15 starred levels both end the loop; only the star case marks the
                // challenge completed.
                if ((days <= 0 && hour <= 0 && min <= 0 && sec <= 0) || challengeStarsAchieved >= 15)
                {
                    isChallengeTimerEnd = true;
                    Global.IsChallengeTimerStarted = false;
                    // Completion sends one analytics event as the loop ends.
                    if (challengeStarsAchieved >= 15)
                    {
                        Global.isChallangeCompleted[cityID] = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_completed);
                    }
                    else
                    {
                        Debug.Log("Timer Ends Here if challenge started");
                        // On time-out in city selection the challenge is reset and the over popup
                        // opens; in level, upgrade or exterior screens the popup opens without the
                        // reset.
                        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                        {
                            ChallengeTimerEnd();
                            ChallengeOverPopUp();
                        }
                        else if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState
                            || MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState
                            || MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState)
                        {
                            ChallengeOverPopUp();
                        }
                    }
                    // Saves completion or reset flags on both paths.
                    Global.SaveChallengeCityDetails();
                }
            }
            // One-second polling interval.
            yield return new WaitForSeconds(1f);
        }
    }
    /// <summary>
    /// Ends the active challenge: clears its unlocked, joined and started flags, hides its button
    /// and image, restores the level counter, marks the timer ended, remembers the street as the
    /// previous one, clears its notification date and active id, and saves. Exceptions are logged
    /// and swallowed.
    /// </summary>
    public void ChallengeTimerEnd()
    {
        Debug.Log("CHALLENGE TIMER END CALLED");
        if (Global.cityIDForEnableChallenge != -1)
        {
            Debug.Log("Global.challangeTimer[Global.cityIDForEnableChallenge] = " + Global.challangeTimer[Global.cityIDForEnableChallenge]);
            Debug.Log("Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = " + Global.isChallangeUnlocked[Global.cityIDForEnableChallenge]);
        }
        // Any exception in the reset is logged and the method returns normally.
        try
        {
            Debug.Log("Timer End Called");
            if (Global.cityIDForEnableChallenge != -1)
            {
                // Nothing happens without an active challenge street.
                timeFromChallengeUnlockedForAnalytic = 0;
                Global.IsChallengeTimerStarted = false;
                Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
                Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;
                if (cities[Global.cityIDForEnableChallenge].challangeButton.activeSelf)
                {
                    cities[Global.cityIDForEnableChallenge].challangeButton.SetActive(false);
                }
                // The ended flag is what CheckChallengeTrigger later tests for the previous
                // street.
                Global.isChallangedtimerEnd[Global.cityIDForEnableChallenge] = true;
                Global.SaveChallangedtimerEnd(Global.cityIDForEnableChallenge);
                stats.challangestatScreen.SetActive(false);
                cities[Global.cityIDForEnableChallenge].challangeImage.SetActive(false);
                cities[Global.cityIDForEnableChallenge].totalLevelsText.transform.parent.transform.gameObject.SetActive(true);
                // Must run before the active id is cleared two lines below.
                Global.preCityIDForEnableChallenge = Global.cityIDForEnableChallenge;
                Global.notificationDateForChallenge[Global.cityIDForEnableChallenge] = string.Empty;
                // -1 marks that no street has an active challenge.
                Global.cityIDForEnableChallenge = -1;
                // Lets the challenge notifications fire again for the next challenge.
                NotificationManager.firedChallengeNotification1 = false;
                NotificationManager.firedChallengeNotification2 = false;
                Global.SaveChallangeTimer();
                Global.SaveChallengeCityDetails();
            }
        }
        catch (Exception e)
        {
            Debug.Log("Exception:  " + e.Message);
        }
    }
    /// <summary>
    /// Drops the active challenge without recording it as finished: runs in city or level
    /// selection, while Global.cityID is 0, and while the challenge is not completed.
    /// </summary>
    public void ResetChallenge()
    {
        Debug.Log("RESET CHALLENGE CALLED");
        // Other states leave the challenge untouched.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState || MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
        {
            // Requires an active challenge street and current street 0.
            if (Global.cityIDForEnableChallenge != -1 && Global.cityID == 0 && !Global.isChallangeCompleted[Global.cityIDForEnableChallenge])
            {
                Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
                Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;
                cities[Global.cityIDForEnableChallenge].challangeButton.SetActive(false);
                cities[Global.cityIDForEnableChallenge].challangeModepopup.SetActive(false);
                cities[Global.cityIDForEnableChallenge].challangeModepopupProducts.SetActive(false);
                cities[Global.cityIDForEnableChallenge].challangeImage.SetActive(true);
                LocalizeChallangeText(-1);
                // Saves the timer-end flag of the street before the active id is cleared.
                Global.SaveChallangedtimerEnd(Global.cityIDForEnableChallenge);
                stats.challangestatScreen.SetActive(false);
                cities[Global.cityIDForEnableChallenge].challangeImage.SetActive(false);
                cities[Global.cityIDForEnableChallenge].totalLevelsText.transform.parent.transform.gameObject.SetActive(true);
                Global.cityIDForEnableChallenge = -1;
                NotificationManager.firedChallengeNotification1 = false;
                NotificationManager.firedChallengeNotification2 = false;
                Global.SaveChallangeTimer();
                Global.SaveChallengeCityDetails();
                // Refreshes timers and buttons after the reset.
                settingChallengeUI();
            }
        }
    }
    /// <summary>
    /// Opens the challenge popup for a street with entry cost, reward, description and the
    /// participate button state, and starts the challenge timer if none runs and the street has a
    /// saved timer.
    /// </summary>
    public void OnClickCookOffButton(int cityid)
    {
        // Later handlers such as OnClickPaticipate read Global.cityID.
        Global.cityID = cityid;
        cities[cityid].challangeModepopup.SetActive(true);
        cities[cityid].challangeModepopupProducts.SetActive(true);
        cities[cityid].coincost.text = Global.challengeCoinCost[cityid].ToString();
        cities[cityid].gemcost.text = Global.challengeGemCost[cityid].ToString();
        cities[cityid].coinreward.text = Global.challengeCoinRewarded[cityid].ToString();
        cities[cityid].gemreward.text = Global.challengeGemRewarded[cityid].ToString();
        cities[cityid].complete15LevelText.text = Localization.Get("complete15SpecialLvls") + " " + Localization.Get(cityNames[cityid]) + " " + Localization.Get("andearn");
        // Same level requirement as in OnEnter.
        if (Global.latestLevelUnlocked[cityid] > Global.Lfirebase_allproductUnlockedIncity[cityid])
        {
            cities[cityid].challangeModeParticipateButtonEnabled.SetActive(true);
            cities[cityid].challangeModeParticipateButtonDisabled.SetActive(false);
        }
        else
        {
            cities[cityid].challangeModeParticipateButtonDisabledText.text = Localization.Get("carnivalRequirementComplete") + " " + Global.Lfirebase_allproductUnlockedIncity[cityid] + " " + Localization.Get("carnivalRequirementLevelsOf") + " " + Localization.Get(cityKeys[cityid]) + " " + Localization.Get("carnivalRequirementToParticipate");
            cities[cityid].challangeModeParticipateButtonEnabled.SetActive(false);
            cities[cityid].challangeModeParticipateButtonDisabled.SetActive(true);
        }
        // A started timer or a missing timer string skips the coroutine.
        if (!isChallangedtimerstarted && !string.IsNullOrEmpty(Global.challangeTimer[cityid]))
        {
            isChallangedtimerRunning = true;
            StartCoroutine(StartChallangeTimer(cityid));
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    }
    /// <summary>
    /// Closes the challenge popup of the current street if it is open.
    /// </summary>
    public void closechallangeModepopup()
    {
        if (cities[Global.cityID].challangeModepopup.activeSelf)
        {
            cities[Global.cityID].challangeModepopup.SetActive(false);
            cities[Global.cityID].challangeModepopupProducts.SetActive(false);
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        }
    }
    /// <summary>
    /// Joins the challenge of the current street when coins, gems and the level requirement all
    /// pass: marks it joined, charges both costs, updates the spent totals, sends analytics, and
    /// opens the stat screen and redraws the cards.
    /// </summary>
    public void OnClickPaticipate()
    {
        // All three conditions must hold; the message branches below look at currencies.
        if (GameManager.TC >= Global.challengeCoinCost[Global.cityID] && GameManager.TG >= Global.challengeGemCost[Global.cityID] && Global.latestLevelUnlocked[Global.cityID] > Global.Lfirebase_allproductUnlockedIncity[Global.cityID])
        {
            Global.isChallengeEnabled[Global.cityID] = true;
            cities[Global.cityID].challangeButton.SetActive(false);
            cities[Global.cityID].challangeModepopup.SetActive(false);
            cities[Global.cityID].challangeModepopupProducts.SetActive(false);
            Global.SaveChallengeCityDetails();
            // The joined flag is saved before the currencies change.
            GameManager.TC -= Global.challengeCoinCost[Global.cityID];
            GameManager.TG -= Global.challengeGemCost[Global.cityID];
            MainMenuState.instance.UpdateTreasury();
            Global.totalCoinsSpent += Global.challengeCoinCost[Global.cityID];
            Global.totalGemsSpent += Global.challengeGemCost[Global.cityID];
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_bought_in);
            CheckAchievement();
            // The stat screen then shows the challenge panel, since the challenge is now unlocked
            // and joined.
            SetStatScreen(Global.cityID);
            CheckCities();
        }
        else
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            string no_coins_text;
            // Coins enough but gems short opens the gems prompt; coins at or below the cost open
            // the coins prompt.
            if (GameManager.TC >= Global.challengeCoinCost[Global.cityID] && GameManager.TG < Global.challengeGemCost[Global.cityID])
            {
                no_coins_text = "Not Enough Gems. Visit Store?";
                storeID = 1;
                MainMenuState.instance.DisplayTextPopUp(true, no_coins_text, true, 0);
            }
            else if (GameManager.TC <= Global.challengeCoinCost[Global.cityID])
            {
                no_coins_text = "Not Enough Coins. Visit Store?";
                storeID = 0;
                MainMenuState.instance.DisplayTextPopUp(true, no_coins_text, true, 0);
            }
            // The store button is shown after either prompt.
            storeOkButton.SetActive(true);
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        }
    }
    /// <summary>
    /// Checks the gem-spending achievements after a purchase.
    /// </summary>
    private void CheckAchievement()
    {
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend50Gems);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
    }
    /// <summary>
    /// Schedules the next challenge start at 2 PM on a Thursday, stored as a month-first trigger
    /// string. The reference date is server time, 14 days ahead when this week's challenge was
    /// closed as finished, or device time offline. It then adjusts against the stored trigger and
    /// writes the notification date for the active street.
    /// </summary>
    public void CalculateChallengeEnableDate()
    {
        // Challenge length in hours read by StartChallangeTimer.
        Global.challangeElapsedTime = 96;
        Global.SaveElapsedTime();
        DateTime targetDate = DateTime.Now;
        DateTime challengeStartTime;
        // Online without a cached server time, a server time request is made and the method
        // returns; the 96-hour length above is already saved.
        if (MenuSystem.CheckInternetConnection())
        {
            // Online branch picks the reference date from server time.
            if (!string.IsNullOrEmpty(Global.ServerTime))
            {
                DateTime currentTime, nextTime;
                currentTime = new DateTime();
                nextTime = currentTime;
                // After the finished popup was closed, the reference moves 14 days past server
                // time.
                if (isChallengeForCurrentWeekCompleted)
                {
                    currentTime = Convert.ToDateTime(Global.ServerTime);
                    nextTime = currentTime.AddDays(14);
                }
                else
                {
                    nextTime = Convert.ToDateTime(Global.ServerTime);
                }

                // Days 1 to 7 search from day 1, days 15 to 21 and 8 to 14 from day 15, and days
                // after 21 from day 1 of next month, each moving forward to the first Thursday.
                // Day 10 searches from day 15.
                if (nextTime.Day <= 7)
                {
                    targetDate = new DateTime(nextTime.Year, nextTime.Month, 1);
                    while (targetDate.DayOfWeek != DayOfWeek.Thursday)
                    {
                        targetDate = targetDate.AddDays(1);
                    }
                }
                else if (nextTime.Day > 14 && nextTime.Day <= 21)
                {
                    // Days 15 to 21 take the first Thursday on or after day 15.
                    targetDate = new DateTime(nextTime.Year, nextTime.Month, 15);
                    while (targetDate.DayOfWeek != DayOfWeek.Thursday)
                    {
                        targetDate = targetDate.AddDays(1);
                    }
                }
                else if (nextTime.Day > 21)
                {
                    // Days 22 and later take the first Thursday of next month.
                    targetDate = new DateTime(nextTime.Year, nextTime.Month, 1).AddMonths(1);
                    while (targetDate.DayOfWeek != DayOfWeek.Thursday)
                    {
                        targetDate = targetDate.AddDays(1);
                    }
                }
                else
                {
                    // Days 8 to 14 also take the first Thursday on or after day 15.
                    targetDate = new DateTime(nextTime.Year, nextTime.Month, 15);
                    while (targetDate.DayOfWeek != DayOfWeek.Thursday)
                    {
                        targetDate = targetDate.AddDays(1);
                    }
                }
            }
            else
            {
                // The schedule is computed later, once server time is known.
                SessionHandler.instance.GetServerTime();
                return;
            }
        }
        else
        {
            // Offline the same windows use the device date.
            if (DateTime.Now.Day <= 7)
            {
                targetDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                while (targetDate.DayOfWeek != DayOfWeek.Thursday)
                {
                    targetDate = targetDate.AddDays(1);
                }
            }
            else if (DateTime.Now.Day > 14 && DateTime.Now.Day <= 21)
            {
                targetDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 15);
                while (targetDate.DayOfWeek != DayOfWeek.Thursday)
                {
                    targetDate = targetDate.AddDays(1);
                }
            }
            else if (DateTime.Now.Day > 21)
            {
                targetDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1);
                while (targetDate.DayOfWeek != DayOfWeek.Thursday)
                {
                    targetDate = targetDate.AddDays(1);
                }
            }
            else
            {
                targetDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 15);
                while (targetDate.DayOfWeek != DayOfWeek.Thursday)
                {
                    targetDate = targetDate.AddDays(1);
                }
            }
        }
        // Zero means the target month is used as it stands.
        int challengeStartMonth = 0;
        // A stored trigger can move the start month or shift the target.
        if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime))
        {
            // Read with the invariant culture to match the month-first string written below.
            DateTime storedDate = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
            // If the stored trigger is in a later month of the same year than the new target, that
            // stored month is kept for the start date.
            if (targetDate.Year == storedDate.Year && targetDate.Month < storedDate.Month)
            {
                challengeStartMonth = storedDate.Month;
            }

            // A target on the same day number as the stored trigger moves 14 days on: day 5
            // becomes day 19 and stays; day 15 becomes day 29, which is 21 or later, so the first
            // Thursday of next month is used.
            if (targetDate.Day == storedDate.Day)
            {
                targetDate = targetDate.AddDays(14);
                if (targetDate.Day >= 21)
                {
                    targetDate = new DateTime(targetDate.Year, targetDate.Month, 1).AddMonths(1);
                    while (targetDate.DayOfWeek != DayOfWeek.Thursday)
                    {
                        targetDate = targetDate.AddDays(1);
                    }
                }
            }
        }
        // Day 1 here only carries year and month; the day comes from the target below.
        if (challengeStartMonth != 0)
        {
            challengeStartTime = new DateTime(targetDate.Year, challengeStartMonth, 1);
        }
        else
        {
            challengeStartTime = new DateTime(targetDate.Year, targetDate.Month, 1);
        }
        // The start year is saved before the rest of the schedule.
        Global.challangeStartYear = challengeStartTime.Year;
        Global.SaveYear();
        Global.challangeStartDate = targetDate.Day;
        Global.challangeStartMonth = challengeStartTime.Month;
        // Fixed start time of 2:0:0 PM.
        Global.challangeStartTime = (2 + ":" + 0 + ":" + 0 + " " + "PM").ToString();
        Global.SaveTime();
        // Stored as "M/D/YYYY h:m:s PM" and read back with the invariant culture, which reads
        // month-first dates.
        Global.ChallengeTriggerTime = (Global.challangeStartMonth + "/" + Global.challangeStartDate + "/" + Global.challangeStartYear + " " + Global.challangeStartTime).ToString();
        Debug.Log("Global.ChallengeTriggerTime = " + Global.ChallengeTriggerTime);
        Global.SaveDate();
        Global.SaveMonth();
        Global.SaveYear();
        settingChallengeUI();
        // With an active challenge street, its notification date is rewritten when empty or when
        // the finished case is pending.
        if (Global.cityIDForEnableChallenge != -1)
        {
            // The finished case is judged on Global.cityID flags, and the notification date of the
            // active street is cleared.
            if (Global.SettingChallengeFnshPopup && !Global.isChallangeCompleted[Global.cityID] && Global.isChallangedtimerEnd[Global.cityID] && !string.IsNullOrEmpty(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge]))
            {
                Global.notificationDateForChallenge[Global.cityIDForEnableChallenge] = string.Empty;
            }
            // An empty date gets the new start string, the timer-end flag is cleared, and the
            // finished-popup flag resets.
            if (string.IsNullOrEmpty(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge]))
            {
                Global.isChallangedtimerEnd[Global.cityIDForEnableChallenge] = false;
                // Same month-first string as the trigger time.
                Global.notificationDateForChallenge[Global.cityIDForEnableChallenge] = (Global.challangeStartMonth + "/" + Global.challangeStartDate + "/" + Global.challangeStartYear + " " + Global.challangeStartTime).ToString();
                Global.SavenotificationDateForChallenge(Global.cityIDForEnableChallenge);
                Global.SettingChallengeFnshPopup = false;
            }
        }
    }
    /// <summary>
    /// Stores the seconds until the active street's notification date; online it measures from
    /// server time, offline from device time. A past date gives a negative value.
    /// </summary>
    public static void CalculateTimeForEnableCookOffButton()
    {
        if (Global.cityIDForEnableChallenge != -1)
        {
            // With no notification date nothing is written.
            if (!string.IsNullOrEmpty(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge]))
            {
                // Read with the invariant culture that matches the month-first string.
                DateTime Date = Convert.ToDateTime(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge], CultureInfo.InvariantCulture);
                TimeSpan countdown;
                // Online the server time string is parsed with the current culture.
                if (MenuSystem.CheckInternetConnection())
                {
                    countdown = Date - Convert.ToDateTime(Global.ServerTime);
                }
                else
                {
                    countdown = Date - DateTime.Now;
                }

                // Days, hours, minutes and seconds folded into seconds: 1d 2h 3m 4s gives 86400 +
                // 7200 + 180 + 4 = 93784.
                Global.challangeRemaingTimeForNotifiInSec[Global.cityIDForEnableChallenge] = (countdown.Days * 86400) + (countdown.Hours * 3600) + (countdown.Minutes * 60) + countdown.Seconds;
            }
        }
    }
    /// <summary>
    /// Opens the challenge-over popup unless it is open or was closed earlier in this process.
    /// </summary>
    public void ChallengeOverPopUp()
    {
        if (!ChallangeModeFineshPopup.activeSelf)
        {
            if (!isChallengeOverPopUpShown)
            {
                ChallangeModeFineshPopup.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Closes the challenge-over popup, marks this week's challenge finished so the next schedule
    /// moves 14 days ahead, and either re-checks challenges in city selection or runs the cloud
    /// transition in level selection.
    /// </summary>
    public void closeChallengeOverPopUp()
    {
        // Read by CalculateChallengeEnableDate to add 14 days.
        isChallengeForCurrentWeekCompleted = true;
        // Static, so the popup stays closed for the rest of the process.
        isChallengeOverPopUpShown = true;
        ChallangeModeFineshPopup.SetActive(false);
        if (Global.preCityIDForEnableChallenge != -1)
        {
            cities[Global.preCityIDForEnableChallenge].challangeModepopup.SetActive(false);
        }
        // In city selection an ended offer with a running starter pack or available offer is
        // announced and both flags are cleared.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            if ((PitchSystem.IsStarterPackTimerEnded) == false || PitchSystem.IsOfferAvailable)
            {
                if (PitchSystem.isOfferTimerEnded)
                {
                    MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("limitedOfferExpired") + "\n" + Localization.Get("whenNextOfferAvailable"), true, 2);
                    PitchSystem.IsOfferAvailable = false;
                    PitchSystem.IsStarterPackTimerEnded = true;
                }
            }
            // Re-runs the trigger check and timers now that the popup is handled.
            CheckChallengeTrigger();
            settingChallengeUI();
        }
        else if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
        {
            // In level selection the transition goes through the cloud screen.
            MenuSystem.instance.CloudStateTransition(0);
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    }
    /// <summary>
    /// Refreshes challenge timers and buttons. For an active street it shows the cook-off button
    /// while the challenge is open but not joined, and restarts saved daily bonus timers; then it
    /// fills missing timers of unlocked challenges and starts their countdowns. Exceptions are
    /// logged and swallowed.
    /// </summary>
    public void settingChallengeUI()
    {
        // An exception stops the remaining steps and is logged.
        try
        {
            // The button and daily bonus steps need an active challenge street.
            if (Global.cityIDForEnableChallenge != -1)
            {
                TimeSpan elapsedTime;
                DateTime startTime = new DateTime();
                // Same start source rule as CheckChallengeTrigger, without the start year check.
                if (string.IsNullOrEmpty(Global.ChallengeTriggerTime) && !string.IsNullOrEmpty(Global.challangeTimer[Global.cityIDForEnableChallenge]))
                {
                    startTime = Convert.ToDateTime(Global.challangeTimer[Global.cityIDForEnableChallenge], CultureInfo.InvariantCulture);
                }
                else if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime))
                {
                    startTime = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
                }
                // Year 1 means neither source held a start time.
                if (startTime.Year != 1)
                {

                    // Server time is used when online and cached, device time otherwise.
                    if (MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.ServerTime))
                    {
                        elapsedTime = Convert.ToDateTime(Global.ServerTime) - startTime;
                    }
                    else
                    {
                        elapsedTime = DateTime.Now - startTime;
                    }
                    // The button shows inside the first four days when the challenge is unlocked
                    // and not yet joined.
                    if (elapsedTime.TotalDays >= 0 && elapsedTime.TotalDays < 4 && Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] && !Global.isChallengeEnabled[Global.cityIDForEnableChallenge])
                    {
                        // The button is shown in city selection; the reset below runs in any
                        // state.
                        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                        {
                            cities[Global.cityIDForEnableChallenge].challangeButton.SetActive(true);
                        }
                        // Runs on every call inside that window, so challenge progress stored
                        // under those keys stays zero until the player joins.
                        resettingChallengeDate();
                    }
                }

                // Only streets past level 1 with a saved stamp and no started timer get a
                // countdown.
                for (int i = 0; i < Global.citiesUnlocked.Length; i++)
                {
                    // Restarts daily-bonus timers for streets that have a saved start and are past
                    // level 1.
                    if (!isDailyBonustimerstarted[i] && !string.IsNullOrEmpty(Global.dailyBonusTimer[i]) && Global.latestLevelUnlocked[i] > 1)
                    {
                        isDailyBonustimerRunning[i] = true;
                        StartCoroutine(StartDailyBonusTimer(i));
                    }
                }
            }
            // Runs even when no street has an active challenge.
            for (int i = 0; i < Global.isChallangeUnlocked.Length; i++)
            {
                if (Global.isChallangeUnlocked[i])
                {
                    // A missing timer for an unlocked challenge is filled from the computed start
                    // date.
                    if (string.IsNullOrEmpty(Global.challangeTimer[i]))
                    {
                        Global.challangeTimer[i] = (Global.challangeStartMonth + "/" + Global.challangeStartDate + "/" + Global.challangeStartYear + " " + Global.challangeStartTime).ToString();
                        Global.SaveChallangeTimer(i);
                    }
                    // Starts a countdown when none has started and a timer string exists.
                    if (!isChallangedtimerstarted && !string.IsNullOrEmpty(Global.challangeTimer[i]))
                    {
                        isChallangedtimerRunning = true;
                        StartCoroutine(StartChallangeTimer(i));
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("Exception:  " + e.Message);
        }
    }
    /// <summary>
    /// Writes the cruise texts, then, for any index other than -1, rewrites the carnival texts of
    /// the street in Global.cityIDForEnableChallenge; the index value is not used for lookup.
    /// </summary>
    public void LocalizeChallangeText(int index)
    {
        // Element 0 guards writes to elements 0 and 1.
        if (cruiseRoyaltext[0] != null)
        {
            cruiseRoyaltext[0].text = Localization.Get("cruiseRoyale");
            cruiseRoyaltext[1].text = Localization.Get("cruiseRoyale");
        }
        // The texts go to the active challenge street, whatever index is passed.
        if (index != -1)
        {
            cities[Global.cityIDForEnableChallenge].challengeText.text = Localization.Get("challenge1");
            cities[Global.cityIDForEnableChallenge].carnivalText.text = Localization.Get("carnival1");
            cities[Global.cityIDForEnableChallenge].carnivalChallangeText1.text = Localization.Get("carnival1") + "\n" + Localization.Get("challenge1");
            cities[Global.cityIDForEnableChallenge].carnivalChallangeText2.text = Localization.Get("carnival1") + "\n" + Localization.Get("challenge1");
        }
    }
    /// <summary>
    /// Picks the next challenge street. It first sets LatestUnlockedCityID to the count of unlocked
    /// streets other than 0, then, for player level 3 or more with challenges left, clears a stale
    /// trigger, recomputes the date, and with no active street chooses one by the first-time rule
    /// or round robin over the eligible list. Eligible streets also get one-time analytics
    /// segments.
    /// </summary>
    public void GetCityIDForEnableChallenge()
    {
        // Streets 0, 1 and 2 unlocked give a count of 2.
        int count = 0;
        for (int i = 0; i < Global.citiesUnlocked.Length; i++)
        {
            if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
            {
                cities[i].cityHighlight.SetActive(false);
            }
            if (i != 0 && Global.citiesUnlocked[i])
            {
                count++;
            }
        }
        // This count, not the last bought street id, becomes the latest unlocked id.
        Global.LatestUnlockedCityID = count;
        // Below player level 3 or with every eligible challenge completed, no street is chosen.
        if (PlayerExperience.PL >= 3 && !AreAllCityChallengesComplete())
        {
            // Comma-separated candidate ids with a trailing comma, such as "0,1,2,".
            string strChallengeModeCityIDs = string.Empty;
            string strChallengeModeCityIDsFroAnalytcis = string.Empty;
            // Candidates are unlocked, not completed, not joined, and within the challenge-mode or
            // implemented limit.
            for (int i = 0; i < Global.citiesUnlocked.Length; i++)
            {
                if (Global.citiesUnlocked[i] && !Global.isChallangeCompleted[i] && !Global.isChallengeEnabled[i] && i <= Global.totalCitiesImplementedForChallengeMode)
                {
                    strChallengeModeCityIDs = strChallengeModeCityIDs + i + ",";
                }
                if (Global.citiesUnlocked[i] && !Global.isChallangeCompleted[i] && !Global.isChallengeEnabled[i] && i <= Global.totalCitiesImplemented)
                {
                    strChallengeModeCityIDsFroAnalytcis = strChallengeModeCityIDsFroAnalytcis + i + ",";
                }
                // When the current street's challenge is joined, the enabled analytics flag of
                // each street in the loop is set and saved.
                if (Global.isChallengeEnabled[Global.cityID])
                {
                    if (!Global.Lfirebase_Enabled[i])
                    {
                        Global.Lfirebase_Enabled[i] = true;
                        Global.SaveLFiredEnable();
                    }
                }
            }
            Debug.Log("strChallengeModeCityIDs : " + strChallengeModeCityIDs);
            Debug.Log("strChallengeModeCityIDsFroAnalytcis : " + strChallengeModeCityIDsFroAnalytcis);
            // A trigger more than six days old is cleared when the button is not showing, so a
            // fresh date is computed below.
            if (Global.cityIDForEnableChallenge != -1)
            {
                if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime) && cities[Global.cityIDForEnableChallenge].challangeButton != null && !cities[Global.cityIDForEnableChallenge].challangeButton.activeSelf)
                {
                    DateTime triggerTimer = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
                    TimeSpan span = SessionHandler.instance.currentTimeFromServer - triggerTimer;
                    // Six days are measured from the session handler's server time.
                    if (span.TotalDays > 6)
                    {
                        Global.ChallengeTriggerTime = string.Empty;
                    }
                }
            }
            // A missing trigger with an active street gets a new date.
            if (string.IsNullOrEmpty(Global.ChallengeTriggerTime))
            {
                if (Global.cityIDForEnableChallenge != -1)
                {
                    CalculateChallengeEnableDate();
                }
            }
            // No candidates means no street is chosen.
            if (!string.IsNullOrEmpty(strChallengeModeCityIDs))
            {
                if (Global.cityIDForEnableChallenge == -1)
                {
                    // Split leaves an empty last entry from the trailing comma; the analytics loop
                    // skips empty entries.
                    string[] citynamestrarry = strChallengeModeCityIDs.Split(new[] { ',' });
                    string[] citynamestrarryAnalytcis = strChallengeModeCityIDsFroAnalytcis.Split(new[] { ',' });
                    int cityID = -1;
                    // The first-time rule applies until DisableCityNameOnCityChallenge clears
                    // ChallengeFirstTime.
                    if (Global.ChallengeFirstTime)
                    {
                        // A street unlocked through customer support makes street 0 the first
                        // challenge street.
                        if (CustSupport.isCityUnlockedUsingCustomerSupport)
                        {
                            Global.RoundRobinIndexForChallenge = 0;
                            cityID = 0;
                        }
                        else
                        {
                            // The latest unlocked id wins when it is eligible; otherwise street 0
                            // and round robin index 0.
                            bool isLatestUnlockedCityChallengeImplemented = false;
                            for (int i = 0; i < citiesEligibleForChallengeArray.Length; i++)
                            {
                                if (citiesEligibleForChallengeArray[i] == Global.LatestUnlockedCityID)
                                {
                                    isLatestUnlockedCityChallengeImplemented = true;
                                    break;
                                }
                            }
                            if (isLatestUnlockedCityChallengeImplemented)
                            {
                                cityID = Global.LatestUnlockedCityID;
                            }
                            else
                            {
                                Global.RoundRobinIndexForChallenge = 0;
                                cityID = citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge];
                            }
                        }
                    }
                    else
                    {
                        // A completed or locked street at the current index moves the index on,
                        // with wrap-around, and the method calls itself to try again. With
                        // eligible list 0, 1, 6, 2, 3 and index 2 on locked street 6, the retry
                        // takes street 2 and leaves the index at 4.
                        if (Global.isChallangeCompleted[citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge]] || !Global.citiesUnlocked[citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge]])
                        {
                            Global.RoundRobinIndexForChallenge++;
                            if (Global.RoundRobinIndexForChallenge == citiesEligibleForChallengeArray.Length)
                            {
                                Global.RoundRobinIndexForChallenge = 0;
                            }
                            // The recursive call redoes the whole method; returning prevents this
                            // call from going on.
                            GetCityIDForEnableChallenge();
                            return;
                        }
                        else
                        {
                            // The chosen street is taken, then the index moves on and wraps to 0
                            // after the last entry.
                            cityID = citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge];
                            Global.RoundRobinIndexForChallenge++;
                            if (Global.RoundRobinIndexForChallenge == citiesEligibleForChallengeArray.Length)
                            {
                                Global.RoundRobinIndexForChallenge = 0;
                            }
                        }
                    }
                    Debug.Log("Global.RoundRobinIndexForChallenge:\t" + Global.RoundRobinIndexForChallenge);
                    // Only ids within the challenge-mode limit are accepted; the date is then
                    // computed.
                    if (cityID <= Global.totalCitiesImplementedForChallengeMode && cityID >= 0)
                    {
                        Global.cityIDForEnableChallenge = cityID;
                        if (Global.cityIDForEnableChallenge != -1)
                        {
                            CalculateChallengeEnableDate();
                        }
                    }
                    Debug.Log("Global.cityIDForEnableChallenge:\t" + Global.cityIDForEnableChallenge);
                    // Street 6 maps to segment slot 23; other streets use their own id as the
                    // slot.
                    int seg_city_index = 0;
                    for (int i = 0; i < citynamestrarryAnalytcis.Length; i++)
                    {
                        // Skips the empty entry left by the trailing comma.
                        if (!string.IsNullOrEmpty(citynamestrarryAnalytcis[i]))
                        {
                            int cityIDsforSegment = int.Parse(citynamestrarryAnalytcis[i]);
                            if (cityIDsforSegment >= 0 && Global.cityIDForEnableChallenge != -1)
                            {
                                // Street 6 uses slot 23 of the segment arrays.
                                if (cityIDsforSegment == 6)
                                {
                                    seg_city_index = 23;
                                }
                                else
                                {
                                    seg_city_index = cityIDsforSegment;
                                }
                                // The segment event fires once per street, guarded by the saved
                                // and temporary segment flags.
                                if (!Global.Lfirebase_Unlocked[cityIDsforSegment] && !Global.seg_container[seg_city_index])
                                {
                                    Global.seg_container[seg_city_index] = true;
                                    Global.seg_temp_container[seg_city_index] = true;
                                    switch (cityIDsforSegment)
                                    {
                                        case 0:
                                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city1);
                                            break;
                                        case 1:
                                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city2);
                                            break;
                                        case 2:
                                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city3);
                                            break;
                                        case 3:
                                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city4);
                                            break;
                                        case 4:
                                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city5);
                                            break;
                                        case 5:
                                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city6);
                                            break;
                                        case 6:
                                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city7);
                                            break;
                                    }
                                }
                                // The unlocked analytics flag is saved for each candidate, even
                                // when the event was sent earlier.
                                Global.Lfirebase_Unlocked[cityIDsforSegment] = true;
                                Global.SaveLFiredUnlock(cityIDsforSegment);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// True when each street in the eligible list has completed its challenge; an empty list also
    /// returns true.
    /// </summary>
    private bool AreAllCityChallengesComplete()
    {
        int count = 0;
        for (int i = 0; i < citiesEligibleForChallengeArray.Length; i++)
        {
            if (Global.isChallangeCompleted[citiesEligibleForChallengeArray[i]])
            {
                count++;
            }
        }
        // Counting completed entries and comparing with the list length.
        if (count == citiesEligibleForChallengeArray.Length)
            return true;
        return false;
    }
    /// <summary>
    /// Zeroes saved challenge stars and per-location challenge coins and gems in PlayerPrefs, one
    /// key per index; the in-memory Global arrays are not touched.
    /// </summary>
    public void resettingChallengeDate()
    {
        // Key names are the prefix plus the index, for example starsChallangeAchievedPerLevel3.
        for (int i = 0; i < Global.starsAchievedPerChallangeLevel.Length; i++)
        {
            PlayerPrefs.SetInt("starsChallangeAchievedPerLevel" + i, 0);
        }
        for (int j = 0; j < Global.totalCoinsEarnedPerChallengeLocation.Length; j++)
        {
            PlayerPrefs.SetInt("totalCoinsEarnedPerChallengeLocation" + j, 0);
        }
        for (int j = 0; j < Global.totalGemsEarnedPerChallengeLocation.Length; j++)
        {
            PlayerPrefs.SetInt("totalGemsEarnedPerChallengeLocation" + j, 0);
        }
    }
    /// <summary>
    /// Opens settings unless a transition or level-up is in progress; during onboarding only the
    /// listed steps allow it. Open notification and text popups are closed and emptied first.
    /// </summary>
    public void OnClickSettingButton()
    {
        if (MenuSystem.isBackDisabled)
        {
            return;
        }
        // A sorted friend list is reset to its current index in city selection.
        if (FacebookFriendDisplaySorter.instance != null)
        {
            if (FacebookFriendDisplaySorter.instance.isSort)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    FacebookFriendDisplaySorter.instance.ReSet(FacebookFriendDisplaySorter.instance.currentIndex);
                }
            }
        }
        // Settings open when no onboarding plays, or during the achievement step (if not done) or
        // the mission and upgrade tap steps.
        if (!OnBoarding.instance.onBoardingPlaying || (OnBoarding.instance.onBoardingPlaying
            && ((OnBoarding.instance.currentBoardingID == InGameBoardingIDs.achievementTapOnMissionBtn && !Global.isAchievementOnBoardingDone) ||
            (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg1 || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForUpgrade || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForExteriorUpgrade))))
        {
            // Blocked during the level-up flow.
            if (!Global.isPlayerLevelUp)
            {
                if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
                {
                    MainMenuState.instance.notificationPopUp.SetActive(false);
                    MainMenuState.instance.notificationText.text = string.Empty;
                    MainMenuState.instance.notificationTitleText.text = string.Empty;
                }
                if (MainMenuState.instance.textPopUp.activeInHierarchy)
                {
                    MainMenuState.instance.textPopUp.SetActive(false);
                    MainMenuState.instance.popupText.text = string.Empty;
                }

                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                // Enabling the settings component is what shows settings; OnBack then routes
                // Escape to it.
                MenuSystem.instance.GetComponent<SettingScript>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Flags the interior upgrade screen as the next screen and starts the cloud transition.
    /// </summary>
    public void LoadInteriorUpgradeScreen()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        // Exactly one of the four screen flags is set true.
        Global.loadInteriorUpgradeScreen = true;
        Global.loadLevelSelectionScreen = false;
        Global.loadCitySelectionState = false;
        Global.loadExteriorUpgradeScreen = false;
        MenuSystem.instance.CloudStateTransition(0);
    }
    /// <summary>
    /// Flags the exterior upgrade screen as the next screen and starts the cloud transition.
    /// </summary>
    public void LoadExteriorUpgradeScreen()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        Global.loadExteriorUpgradeScreen = true;
        Global.loadLevelSelectionScreen = false;
        Global.loadCitySelectionState = false;
        Global.loadInteriorUpgradeScreen = false;
        MenuSystem.instance.CloudStateTransition(0);
    }
    /// <summary>
    /// Sets level selection as the next screen without starting a transition; ChangeCity starts it
    /// right after.
    /// </summary>
    public void LoadLevelSelectionScreen()
    {
        Global.loadLevelSelectionScreen = true;
        Global.loadCitySelectionState = false;
        Global.loadExteriorUpgradeScreen = false;
        Global.loadInteriorUpgradeScreen = false;
    }
    /// <summary>
    /// Loads a scene by name: index 0 loads "City1".
    /// </summary>
    public void LoadNextScene(int cityIndex)
    {
        // The scene must be in the build settings under that name.
        SceneManager.LoadScene("City" + (cityIndex + 1));
    }
    /// <summary>
    /// Turns the exterior indicator on when an exterior item below max level is affordable in both
    /// currencies and the upgrade onboarding is done or the street is past level 1; turns it off
    /// when nothing is affordable or everything is maxed.
    /// </summary>
    public void SetExteriorUpgradeButtonIndicatorOnStatScreen()
    {
        int count = 0;
        bool isAllUpgraded = true;
        // The loop stops at the first affordable item.
        for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; j++)
        {
            InteriorUpgrade exteriorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[j];
            int exteriorUpgradeLevel = exteriorUpgrade.upgradeLevel;
            int exteriorMaxUpgradeLevel = exteriorUpgrade.maxUpgradeLevel;
            if (exteriorUpgradeLevel < exteriorMaxUpgradeLevel)
            {
                isAllUpgraded = false;
                // Reads the cost of the next level, so cost arrays need max level plus one
                // entries: level 2 of 5 reads index 3.
                if ((exteriorUpgrade.upgradeCostCoins[exteriorUpgradeLevel + 1] <= GameManager.TC) && (exteriorUpgrade.upgradeCostGolds[exteriorUpgradeLevel + 1] <= GameManager.TG))
                {
                    count = count + 1;
                    break;
                }
            }
        }
        // With an affordable item but neither gate met, the indicator keeps its current state.
        if (count == 0)
        {
            stats.exteriorUpgradeIndicator.SetActive(false);
            stats.exteriorUpgradeButtonAnimator.enabled = false;
        }
        else
        {
            // Gate: upgrade onboarding done or the street past level 1.
            if (Global.isUpgradeScreenOnBoardingDone || Global.latestLevelUnlocked[Global.cityID] > 1)
            {
                stats.exteriorUpgradeIndicator.SetActive(true);
                stats.exteriorUpgradeButtonAnimator.enabled = true;
            }
        }
        // A fully maxed street hides the indicator whatever the checks above set.
        if (isAllUpgraded)
        {
            stats.exteriorUpgradeIndicator.SetActive(false);
            stats.exteriorUpgradeButtonAnimator.enabled = false;
        }
    }
    /// <summary>
    /// Same rule as the exterior indicator, applied over ingredients, products and appliances; each
    /// group's loop stops at its first affordable item, and only a zero or non-zero count matters.
    /// </summary>
    public void SetFoodUpgradeButtonIndicatorOnStatScreen()
    {
        int count = 0;
        bool isAllUpgraded = true;
        for (int j = 0; j < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; j++)
        {
            IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[j];
            int ingredientUpgradeLevel = ingredientUpgrade.upgradeLevel;
            int ingredientMaxUpgradeLevel = ingredientUpgrade.maxUpgradeLevel;

            if (ingredientUpgradeLevel < ingredientMaxUpgradeLevel)
            {
                isAllUpgraded = false;
                if ((ingredientUpgrade.upgradeCostCoins[ingredientUpgradeLevel + 1] <= GameManager.TC) && (ingredientUpgrade.upgradeCostGolds[ingredientUpgradeLevel + 1] <= GameManager.TG))
                {
                    count = count + 1;
                    break;
                }
            }
        }
        // The break above ends the ingredient loop only, so products and appliances are still
        // checked.
        for (int j = 0; j < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length; j++)
        {
            int getIndex = j;
            // On street 0 products 2, 3 and 4 are skipped.
            if (Global.cityID == 0)
            {
                if (j == 2 || j == 3 || j == 4)
                {
                    getIndex = -1;
                }
            }
            if (getIndex != -1)
            {
                ProductUpgrade productUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[getIndex];
                int productUpgradeLevel = productUpgrade.upgradeLevel;
                int productMaxUpgradeLevel = productUpgrade.maxUpgradeLevel;
                if (productUpgradeLevel < productMaxUpgradeLevel)
                {
                    isAllUpgraded = false;
                    if ((productUpgrade.upgradeCostCoins[productUpgradeLevel + 1] <= GameManager.TC) && (productUpgrade.upgradeCostGolds[productUpgradeLevel + 1] <= GameManager.TG))
                    {
                        count = count + 1;
                        break;
                    }
                }
            }
        }
        // Appliances are checked the same way.
        for (int j = 0; j < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; j++)
        {
            ApplianceUpgrade applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[j];
            int applianceUpgradeLevel = applianceUpgrade.upgradeLevel;
            int applianceMaxUpgradeLevel = applianceUpgrade.maxUpgradeLevel;
            if (applianceUpgradeLevel < applianceMaxUpgradeLevel)
            {
                isAllUpgraded = false;
                if ((applianceUpgrade.upgradeCostCoins[applianceUpgradeLevel + 1] <= GameManager.TC) && (applianceUpgrade.upgradeCostGolds[applianceUpgradeLevel + 1] <= GameManager.TG))
                {
                    count = count + 1;
                    break;
                }
            }
        }
        // No affordable item in any group hides the indicator.
        if (count == 0)
        {
            stats.foodUpgradeIndicator.SetActive(false);
            stats.foodUpgradeButtonAnimator.enabled = false;
        }
        else
        {
            if (Global.isUpgradeScreenOnBoardingDone || Global.latestLevelUnlocked[Global.cityID] > 1)
            {
                stats.foodUpgradeIndicator.SetActive(true);
                stats.foodUpgradeButtonAnimator.enabled = true;
            }
        }
        // Everything maxed hides the indicator.
        if (isAllUpgraded)
        {
            stats.foodUpgradeIndicator.SetActive(false);
            stats.foodUpgradeButtonAnimator.enabled = false;
        }
    }
    /// <summary>
    /// After finishing every level of the current street, sends a one-time completion segment event
    /// and opens a celebration popup: one message when first completed with fewer than three stars
    /// everywhere, another when every level has three stars. Each message is shown once per street.
    /// </summary>
    public void ShowAllLevelsCompletePopUp()
    {
        // Skipped while the daily reward, level-up or an onboarding is active.
        if (Global.allLevelComplete && !Global.isShowingDailyReward && !Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying)
        {
            // Same equal-block level layout as CalculateStarsAchieved.
            int index = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
            int threeStars = 0;
            int totalLevelsComplete = 0;
            // Counts levels with one to three stars and, separately, three-star levels.
            for (int i = index; i < index + Global.totalLevelsPerCity[Global.cityID]; i++)
            {
                switch (Global.starsAchievedPerLevel[i])
                {
                    case 0:
                        break;
                    case 1:
                    case 2:
                        totalLevelsComplete++;
                        break;
                    case 3:
                        threeStars++;
                        totalLevelsComplete++;
                        break;
                    default:
                        break;
                }
            }
            // 15 of 15 levels done triggers the checks below.
            if (totalLevelsComplete == Global.totalLevelsPerCity[Global.cityID])
            {
                // Streets 0 to 5 use segment slots 6 to 11 and street 6 slot 24; streets 7 to 11
                // send nothing.
                switch (Global.cityID)
                {
                    case 0:
                        if (!Global.seg_container[6])
                        {
                            Global.seg_container[6] = true;
                            Global.seg_temp_container[6] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_1);
                        }
                        break;
                    case 1:
                        if (!Global.seg_container[7])
                        {
                            Global.seg_container[7] = true;
                            Global.seg_temp_container[7] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_2);
                        }
                        break;
                    case 2:
                        if (!Global.seg_container[8])
                        {
                            Global.seg_container[8] = true;
                            Global.seg_temp_container[8] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_3);
                        }
                        break;
                    case 3:
                        if (!Global.seg_container[9])
                        {
                            Global.seg_container[9] = true;
                            Global.seg_temp_container[9] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_4);
                        }
                        break;
                    case 4:
                        if (!Global.seg_container[10])
                        {
                            Global.seg_container[10] = true;
                            Global.seg_temp_container[10] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_5);
                        }
                        break;
                    case 5:
                        if (!Global.seg_container[11])
                        {
                            Global.seg_container[11] = true;
                            Global.seg_temp_container[11] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_6);
                        }
                        break;
                    // Street 6 uses slot 24.
                    case 6:
                        if (!Global.seg_container[24])
                        {
                            Global.seg_container[24] = true;
                            Global.seg_temp_container[24] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_7);
                        }
                        break;
                    case 7:
                        break;
                    case 8:
                        break;
                    case 9:
                        break;
                    case 10:
                        break;
                    case 11:
                        break;
                    default:
                        break;

                }
                // First message: not yet shown, not all three-star, and the three-star message not
                // shown either. 15 done with 12 three-star qualifies.
                if (!Global.lastLevelPopUpShowedPerCity[Global.cityID] && threeStars != Global.totalLevelsPerCity[Global.cityID] && !Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[Global.cityID])
                {
                    allLevelsCompletePopUpStars[0].SetActive(false);
                    // The character animations start 0.2 seconds after the popup opens.
                    Invoke("SetAllLevelCompletePopUpGirlAnimation", 0.2f);
                    allLevelsCompletePopUpText.text = Localization.ReplaceLocalize("onboarding106", "[City Name]", Localization.Get(cityKeys[Global.cityID]));
                    allLevelsCompletedPopUp.SetActive(true);
                    SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
                    Global.lastLevelPopUpShowedPerCity[Global.cityID] = true;
                    Global.SaveCityDetails();
                    Global.SaveChallengeCityDetails();
                    SoundManager.instance.PlaySFX(SoundState.SFX_GREAT_WIN);
                    SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
                }
                else if (!Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[Global.cityID] && threeStars == Global.totalLevelsPerCity[Global.cityID])
                {
                    // Three-star message: shown once per street when every level has three stars.
                    allLevelsCompletePopUpText.text = Localization.ReplaceLocalize("onboarding110", "[City Name]", Localization.Get(cityKeys[Global.cityID]));
                    Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[Global.cityID] = true;
                    SoundManager.instance.PlaySFX(SoundState.SFX_GREAT_WIN);
                    Invoke("SetAllLevelCompletePopUpGirlAnimation", 0.2f);
                    allLevelsCompletedPopUp.SetActive(true);
                    Global.SaveCityDetails();
                    Global.SaveChallengeCityDetails();
                    SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
                    SoundManager.instance.PlaySFX(SoundState.SFX_GREAT_WIN);
                }
            }
        }
    }
    /// <summary>
    /// Triggers the celebration animations on both popup characters.
    /// </summary>
    void SetAllLevelCompletePopUpGirlAnimation()
    {
        allLevelCompletePopUpPizzaGirlAnimator.SetTrigger("IsLevelComplete");
        allLevelCompletePopUpPizzaBoyAnimator.SetTrigger("AllLevelComplete");
    }
    /// <summary>
    /// Closes the celebration popup, clears the all-levels flag, and offers the cruise onboarding.
    /// </summary>
    public void DisableAllLevelComplete()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (allLevelsCompletedPopUp.activeSelf)
        {
            allLevelsCompletedPopUp.SetActive(false);
        }
        // Cleared here so OnEnter does not reopen the popup.
        Global.allLevelComplete = false;
        ShowCruiseRoyaleOnBoarding();
    }
    /// <summary>
    /// Resets a sorted friend list in city selection, then opens the Google Play achievements view.
    /// </summary>
    public void OnClickAchievementButton()
    {
        if (FacebookFriendDisplaySorter.instance != null)
        {
            if (FacebookFriendDisplaySorter.instance.isSort)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    FacebookFriendDisplaySorter.instance.ReSet(FacebookFriendDisplaySorter.instance.currentIndex);
                }
            }
        }
        // The view is shown by GooglePlayServices.
        GooglePlayServices.instance.DisplayAchievement();
    }
    /// <summary>
    /// Google Play login, or the no-internet popup when offline.
    /// </summary>
    public void OnClickGooglePlayLogin()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (!MenuSystem.CheckInternetConnection())
        {
            MainMenuState.instance.ShowNoInternetPopup();
        }
        else
        {
            GooglePlayServices.instance.LogIn();
        }
    }
    /// <summary>
    /// Closes customer support; in level selection re-runs its OnEnter, and in city selection
    /// offers the cruise onboarding at player level 7 or above, then checks the offer pack and the
    /// street 6 discount.
    /// </summary>
    public void DisableCustomerSupportPopup()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        // Level selection is refreshed through its own OnEnter when that component exists.
        if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
        {
            if (MenuSystem.instance.gameObject.GetComponent<LevelSelection>())
            {
                MenuSystem.instance.gameObject.GetComponent<LevelSelection>().OnEnter();
            }
        }
        customerSupportPopup.SetActive(false);
        // Player level 7 is the threshold used here.
        if (PlayerExperience.PL >= 7 && MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            ShowCruiseRoyaleOnBoarding();
        }
        // The offer and discount checks follow in city selection.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            PitchSystem.instance.CheckOfferPackTriggerCondition();
            ShowLocationDiscount(6);
        }
    }
    /// <summary>
    /// Opens customer support; in city selection the for-sale labels are re-localized.
    /// </summary>
    public void EnableCustomerSupportPopup()
    {
        customerSupportPopup.SetActive(true);
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            LocalLizeForSaletext();
        }
    }
    /// <summary>
    /// Opens the career state unless a transition is in progress.
    /// </summary>
    public void OnClickFBButton()
    {
        if (MenuSystem.isBackDisabled)
        {
            return;
        }

        if (FacebookFriendDisplaySorter.instance != null)
        {
            if (FacebookFriendDisplaySorter.instance.isSort)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    FacebookFriendDisplaySorter.instance.ReSet(FacebookFriendDisplaySorter.instance.currentIndex);
                }
            }
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        // The second argument is passed to the menu system as true.
        MenuSystem.instance.changeState(StateID.CareerState, true);
    }
    /// <summary>
    /// Redraws friend pictures on the cards when online and leaderboard entries are cached.
    /// </summary>
    private void SetFriendsUI()
    {
        if (MenuSystem.CheckInternetConnection())
        {
            if (FacebookManager.playerLeaderBoardList.Count > 0)
            {
                FacebookManager.instance.SetCityFriendsUI();
            }
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Opens the welcome back popup once per process when the previous week-day session started 17
    /// or more days ago: 18 days qualifies, 16 does not.
    /// </summary>
    private void CheckWelcomeBackReward()
    {
        // Without a stored session start nothing happens.
        if (!string.IsNullOrEmpty(SessionHandler.instance.previousWeekDaySessionData.sessionStartTime))
        {
            // The stored start is parsed with the current culture.
            if ((DateTime.Now - Convert.ToDateTime(SessionHandler.instance.previousWeekDaySessionData.sessionStartTime)).TotalDays >= 17)
            {
                // The static flag stops the popup from opening again in this process.
                if (!isFifteenDayRewardChecked)
                {
                    isFifteenDayRewardChecked = true;
                    welcomeBackRewardPopUp.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Closes the welcome back popup and adds the reward to gems.
    /// </summary>
    public void OnClickClaimWelcomeBackReward()
    {
        // Lets the HUD update again before the treasury refresh.
        MainMenuState.dontUpdateHUD = false;
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        welcomeBackRewardPopUp.SetActive(false);
        // The reward is in gems.
        GameManager.TG += Global.welcomeBackRewardAmount;
        MainMenuState.instance.UpdateTreasury();
    }
    /// <summary>
    /// Re-localizes each card's labels: unlocked streets their unlocked names, locked streets their
    /// locked names, plus the discount tag.
    /// </summary>
    public void ReLocalizeCityNames()
    {
        for (int i = 0; i < cities.Length; i++)
        {
            if (Global.citiesUnlocked[i])
            {
                cities[i].unlockedCityName.CheckLocalization();
                cities[i].unlockedStreetName.CheckLocalization();
            }
            else
            {
                cities[i].lockedCityName.CheckLocalization();
                cities[i].lockedStreetName.CheckLocalization();
            }
        }
        // The discount tag text is refreshed too.
        discountTagOffText.CheckLocalization();
    }
    /// <summary>
    /// Opens the carnival announcement popup.
    /// </summary>
    public void DisplayCarnivalAnnouncementPopup()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        carnivalAnouncementTimerPopup.SetActive(true);
    }
    public void CloseCarnivalAnnouncementPopup()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        carnivalAnouncementTimerPopup.SetActive(false);
    }
    /// <summary>
    /// Persisted flag, default true, that makes the announcement popup open once per announcement
    /// window; the countdown sets it false on first display and true again when the window ends.
    /// </summary>
    public static bool isAnnouncingFirstTimeForTheMonth
    {
        get
        {
            // PlayerPrefsX returns true when the key is missing.
            return PlayerPrefsX.GetBool("isAnnouncingFirstTimeForTheMonth", true);
        }
        set
        {
            PlayerPrefsX.SetBool("isAnnouncingFirstTimeForTheMonth", value);
        }
    }
    /// <summary>
    /// Starts the carnival announcement countdown when the current time falls in the three days
    /// before the next challenge start; online it compares against server time, offline against the
    /// device clock.
    /// </summary>
    public void LoadAnnouncementStartTime()
    {
        Global.LoadDate();
        Global.LoadMonth();
        Global.LoadYear();
        Global.LoadTime();
        // Same month-first string as the trigger time, rebuilt from the saved parts.
        string startTime = (Global.challangeStartMonth + "/" + Global.challangeStartDate + "/" + Global.challangeStartYear + " " + Global.challangeStartTime).ToString();
        // Needs an active challenge street and saved month, day and year.
        if (Global.cityIDForEnableChallenge != -1 && !string.IsNullOrEmpty(startTime) && Global.challangeStartMonth != 0 && Global.challangeStartDate != 0 && Global.challangeStartYear != 0)
        {
            // The window opens three days before the start: start day 17 2 PM opens it on day 14 2
            // PM.
            startDateCarnivalAnnouncement = Convert.ToDateTime(startTime).AddDays(-3);
            endDateCarnivalAnnouncement = Convert.ToDateTime(startTime);
            // Online the session handler's server time is compared with the window.
            if (MenuSystem.CheckInternetConnection())
            {
                if (startDateCarnivalAnnouncement <= SessionHandler.instance.currentTimeFromServer && SessionHandler.instance.currentTimeFromServer < endDateCarnivalAnnouncement)
                {
                    canShowAnnouncementTimer = true;
                    StartCoroutine(CheckForAnnouncementPopupAndTimer());
                }
            }
            else
            {
                // Offline the device clock is compared with the window.
                if (startDateCarnivalAnnouncement <= DateTime.Now && DateTime.Now < endDateCarnivalAnnouncement)
                {
                    canShowAnnouncementTimer = true;
                    StartCoroutine(CheckForAnnouncementPopupAndTimer());
                }
            }
        }
    }
    /// <summary>
    /// Shows the announcement button, opens the popup the first time in the window, and updates the
    /// countdown five times a second until the start time; at zero it hides the button and, when
    /// online, unlocks the challenge of the active street.
    /// </summary>
    IEnumerator CheckForAnnouncementPopupAndTimer()
    {
        // The button shows for the whole window.
        carnivalAnouncementTimerButton.SetActive(true);
        // The persisted flag makes the popup open once per window.
        if (isAnnouncingFirstTimeForTheMonth)
        {
            carnivalAnouncementTimerPopup.SetActive(true);
            isAnnouncingFirstTimeForTheMonth = false;
        }
        // The loop ends when the countdown reaches zero.
        while (canShowAnnouncementTimer)
        {
            // Waits 0.2 seconds before each update, so the first text appears after that delay.
            yield return new WaitForSeconds(.2f);
            TimeSpan remaingTime;
            // Online remaining time uses server time, offline the device clock.
            if (MenuSystem.CheckInternetConnection())
            {
                remaingTime = endDateCarnivalAnnouncement - SessionHandler.instance.currentTimeFromServer;
            }
            else
            {
                remaingTime = endDateCarnivalAnnouncement - DateTime.Now;
            }
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            // Format like 1d:3h:20m; seconds are not shown.
            string timeRemaining = day + "d:" + hour + "h:" + min + "m";
            carnivalAnouncementTimerText.text = timeRemaining;
            carnivalAnouncementTimerTextForPopup.text = timeRemaining;
            // Zero or negative in every part means the start has passed.
            if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0)
            {
                canShowAnnouncementTimer = false;
                // The popup is allowed again for the next announcement window.
                isAnnouncingFirstTimeForTheMonth = true;
                carnivalAnouncementTimerButton.SetActive(false);
                // The challenge unlocks here only when online; offline it waits for the other
                // checks.
                if (Global.cityIDForEnableChallenge != -1 && MenuSystem.CheckInternetConnection())
                {
                    Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = true;
                    Global.SaveChallengeCityDetails();
                    settingChallengeUI();
                }
            }
        }
    }
    /// <summary>
    /// Counts down the 8-hour street discount once per second from the saved start stamp; at expiry
    /// it clears the stamp, which ends the loop, hides the discount UI and marks the discount
    /// expired.
    /// </summary>
    IEnumerator LocationDiscountTimer()
    {
        // The loop ends once the stamp is cleared at expiry.
        while (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew))
        {
            yield return new WaitForSeconds(1);
            // The stamp is parsed with the current culture it was written in.
            DateTime expiryTime = Convert.ToDateTime(Global.LocationDiscountStartTimeNew).AddHours(8f);
            TimeSpan remaingTime = expiryTime - DateTime.Now;
            int day = remaingTime.Days;
            int hour = remaingTime.Hours;
            int min = remaingTime.Minutes;
            int sec = remaingTime.Seconds;
            string timeRemaining = day + "d:" + hour + "h:" + min + "m";
            cityUnlockPopUpDiscountTimer.text = timeRemaining;
            // Start 09:00 and now 14:15:30 leave 2h 44m 30s, shown as 0d:2h:44m; within 8 hours
            // the days part is 0.
            if (hour <= 0 && min <= 0 && sec <= 0)
            {
                forSaleDiscountTag.SetActive(false);
                // Clearing the stamp ends this loop and removes the discount from the unlock popup
                // and purchase checks.
                Global.LocationDiscountStartTimeNew = string.Empty;
                cityUnlockPopUpDiscountTimerObject.SetActive(false);
                Global.IsLocationDiscountTimerExpiredNew = true;
            }
        }
    }
    /// <summary>
    /// Opens the not-available popup with the hot air balloon description and no name.
    /// </summary>
    public void OnClickHotAirBalloon()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        cityNotImplementedName.text = string.Empty;
        cityNotImplementedDesc.text = Localization.Get("hotAirBaloonDesc");
        cityNotUnlockedPopUp.SetActive(true);
    }

    #endregion
    #region Other Variables
    private string downloadAbleSize = string.Empty;
    public Text downloadPopupHeader = null;
    public GameObject fortuneWheel = null;
    public GameObject fortuneWheelGameObject = null;
    public GameObject cruiseRoyalShip = null;
    public Image cruiseRoyaleShipImage = null;
    public GameObject cruiseRoyalePlayButton = null;
    public GameObject cruiseRoyaleLockButton = null;
    public Camera mainCamera = null;
    private bool isAudioOn;
    #region Private Variables
    public CityUnlockInfoObjects cityUnlockInfoObjects = null;
    public Sprite cityAvailableLockImage = null;
    /// <summary>
    /// Static, so every instance shares the chosen street state.
    /// </summary>
    static CityStateID cityState;
    /// <summary>
    /// Double-press exit state: 0 before the first Escape, 1 for the 3 seconds after it.
    /// </summary>
    int exitValue = 0;
    /// <summary>
    /// Per street, the number of levels with at least one star; written by CalculateStarsAchieved.
    /// </summary>
    private int[] levelUnlockCount = null;
    /// <summary>
    /// Localization keys for the unlock popup description, indexed by street id; streets 0 and 9 to
    /// 11 have empty keys.
    /// </summary>
    string[] unlockPopUpText = { string.Empty, "moreChLvlToGo", "authFromMexStreet", "hotChocoGoodness", "sandwichStDesc", "orientalStreetDesc", "BBQStreetDesc", "breakfastStreetDesc", "waffleStreetDesc", string.Empty, string.Empty, string.Empty };
    /// <summary>
    /// Localization keys of street names, indexed by street id, used in the challenge popup text.
    /// </summary>
    public string[] cityNames = { "pastaStreet", "pizzaStreet", "texMexStreet", "bakerStreet", "sandwichStreet", "orientalStreet", "bbqStreet", "breakfastStreet", "waffleStreet", string.Empty, string.Empty, string.Empty };
    /// <summary>
    /// Localization keys of street names, indexed by street id, used for headers, popups and
    /// requirement texts.
    /// </summary>
    string[] cityKeys = { "pastaStreet", "pizzaStreet", "texMexStreet", "bakerStreet", "sandwichStreet", "orientalStreet", "bbqStreet", "breakfastStreet", "waffleStreet", string.Empty, string.Empty, string.Empty };
    /// <summary>
    /// Streets that can host a challenge; the order is the round-robin order used by
    /// GetCityIDForEnableChallenge.
    /// </summary>
    private int[] citiesEligibleForChallengeArray = new int[] { 0, 1, 6, 2, 3 };
    public GameObject storeOkButton = null;
    public GameObject ChallangeModeFineshPopup = null;
    public GameObject downloadCityPopup = null;
    public Text downloadCityNameText = null;
    public GameObject noInternetDownloadCityPopup = null;
    public GameObject internetDownloadCityPopup = null;
    /// <summary>
    /// Set by OnBack when it consumed the press; Update reads and resets it.
    /// </summary>
    bool back = false;
    public Sprite[] coloredCitySprites = null;
    public Sprite coloredCasinoShip = null;
    public GameObject allLevelsCompletedPopUp = null;
    public GameObject[] allLevelsCompletePopUpStars = null;
    public Text allLevelsCompletePopUpText = null;
    /// <summary>
    /// Store tab for the last failed purchase: 0 coins, 1 gems; read by OnStoreClick.
    /// </summary>
    public int storeID;
    public Animator allLevelCompletePopUpPizzaGirlAnimator = null;
    public Animator allLevelCompletePopUpPizzaBoyAnimator = null;
    /// <summary>
    /// Asked to schedule notifications just before the process exits.
    /// </summary>
    public NotificationManager notificationManager = null;
    public FbFriendUI fbFriendUI = null;
    /// <summary>
    /// Static: the login analytics event is sent once per process.
    /// </summary>
    private static bool isGplayEventFired = false;
    /// <summary>
    /// Static: the welcome back check runs once per process.
    /// </summary>
    private static bool isFifteenDayRewardChecked = false;
    public GameObject welcomeBackRewardPopUp = null;
    /// <summary>
    /// Set when the challenge-over popup closes; CalculateChallengeEnableDate then schedules from
    /// 14 days past server time.
    /// </summary>
    [HideInInspector]
    public static bool isChallengeForCurrentWeekCompleted = false;
    public static bool isChallengeTimerEnd = false;
    public GameObject carnivalAnouncementTimerButton = null;
    public GameObject carnivalAnouncementTimerPopup = null;
    public Text carnivalAnouncementTimerText = null;
    public Text carnivalAnouncementTimerTextForPopup = null;
    /// <summary>
    /// Announcement window start, three days before the challenge start.
    /// </summary>
    private DateTime startDateCarnivalAnnouncement;
    /// <summary>
    /// Announcement window end, the challenge start itself.
    /// </summary>
    private DateTime endDateCarnivalAnnouncement;
    /// <summary>
    /// Loop condition of the announcement countdown; cleared when it reaches zero.
    /// </summary>
    private bool canShowAnnouncementTimer = false;
    public Text cityNotImplementedName = null;
    public Text cityNotImplementedDesc = null;
    public GameObject cruiseRoyaleInfoPopUp = null;
    public Text cruiseRoyaleUnlockInfo = null;
    public GameObject forSaleDiscountTag = null;
    public UiLocalize discountTagOffText = null;
    /// <summary>
    /// Discount countdown inside the unlock popup; shown for street 6 while the discount runs.
    /// </summary>
    public GameObject cityUnlockPopUpDiscountTimerObject = null;
    public Text cityUnlockPopUpDiscountTimer = null;
    public Text cityUnlockPopUpDiscountCoinAmount = null;
    public Text cityUnlockPopUpDiscountGemAmount = null;


    #endregion
    #region Challenge City
    /// <summary>
    /// Hours part of the time since the challenge started; reset to 0 when the challenge ends.
    /// </summary>
    public static double timeFromChallengeUnlockedForAnalytic = 0;
    /// <summary>
    /// Set when the discount coroutine starts, so later calls to ShowLocationDiscount do not start
    /// it again.
    /// </summary>
    private bool isLocationDiscountUI;
    #endregion
    #endregion
}
