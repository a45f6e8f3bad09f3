/*
 * Drives the main gameplay screen for a level: it reads the level data, fills the HUD, plays a
 * level-goal intro and only then switches on the customer and game managers that run the level.
 * Start loads the level, resets the per-level statistics, resolves city-specific sprites and
 * launches DisplayLevelGoals. That intro runs in two passes: with true it shows the goal panel and
 * starts a 2-second unscaled timer in PlayDisableLevelGoalAnimation, and with false it hides the
 * panel, starts customers, kitchens and in-game onboarding, and records the attempt. OnEnter,
 * OnExit and OnBack are the menu-state hooks, and Update sends the Escape key to OnBack.
 * ComputeSize sets the camera zoom and onboarding hand positions from the screen's aspect ratio.
 */
#region using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
#endregion

//Controls main gameplay,

public class InGameState : MenuState
{
    #region common

    public GameObject gamePlay;           //Gameplay
    public GameObject refillPopup;        //Used for displaying refill popup.
    public GameObject refillButton;       //The refill button.
    public Text refillButtonGemCostText;   //Cost of the refill button.
    public Transform refillPopupPos;
    public GameObject gameManager;        //Holds GameManager
    public GameObject customerHandler;    //Holds CustomerHandler
    public GameObject refillSpecialItem2; //Refill special item2
    public GameObject inGameHUD;          //Holds all InGame HUD
    public GameObject missionButton;      //Holds mission button
    public GameObject levelGoalDisplay;   //Holds level goal display object.
    /// <summary>
    /// Start switches this overlay on and DisplayLevelGoals switches it off once the level begins,
    /// so OnBack uses it to tell whether the level-goal intro is still running.
    /// </summary>
    public GameObject bgOverlay;          //Background overlay
    public Text levelNoText;              //Shows level no
    public Text levelGoalText;            //Shows level goal
    public Text totalCustomerRemainingLabel;//Shows total customer remaining
    public Text remainingTimeLabel;       //shows remaining time
    public GameObject pauseBtn;            //Main pause button(in gameplay)
    public GameObject StarHUD;             //Holds star HUD
    public GameObject TicketHUD;           //Holds Ticket HUD
    public Animator tomatoAnimator;        //Animator for tomato animation
    public Animator cheeseAnimator;        //Animator for cheese animation
    public Animator oliveAnimator;         //Animator for olive animation
    public static bool isFromGamePlay;
    public Transform mainGamePlayObject;
    /// <summary>
    /// Handle of the most recent DisplayLevelGoals coroutine. PlayDisableLevelGoalAnimation
    /// replaces it with the hiding pass, and that pass stops whatever it refers to.
    /// </summary>
    Coroutine displayGoal;                 //Display goals
    /// <summary>
    /// Filled from Screen.width in ComputeSize, together with targetHeight, and used only there to
    /// build the aspect-ratio string.
    /// </summary>
    float targetWidth;                     //Gets current targetWidth.
    float targetHeight;                    //Gets current targetHeight.
    // Singleton
    static InGameState _instance;
    /// <summary>
    /// Receives the "IsCelebrate" trigger 0.2 seconds after the game-start sound, while the goal
    /// panel is showing.
    /// </summary>
    public Animator levelGoalPizzaGirl;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static InGameState instance
    {
        // Lazily resolves the singleton. If Awake has not stored an instance yet, the getter
        // searches the scene once and caches the result. When no InGameState exists, it returns
        // null on every call.
        get
        {
            if (_instance == null)
            {
                // FindObjectOfType scans the loaded scene, so the result is cached to avoid
                // repeating that search on later accesses.
                _instance = FindObjectOfType<InGameState>();
            }
            return _instance;
        }
    }

    #endregion

    #region Awake
    /// <summary>
    /// Registers this component as the singleton only if none is set yet, so an instance found
    /// earlier by the getter is kept. It also puts the gameplay objects into an idle state before
    /// any state transition.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        // Keeps Update, and with it the Escape-key polling, off until Start or OnEnter switches
        // the component back on.
        enabled = false;
        stateID = StateID.InGameState;

        // The customer and game managers stay inactive until the hiding pass of DisplayLevelGoals
        // turns them on, so no customer arrives during the goal intro. Both are null-checked
        // because either reference may be left unassigned.
        if (customerHandler != null)
        {
            customerHandler.SetActive(false);
        }
        if (gameManager != null)
        {
            gameManager.SetActive(false);
        }
    }

    #endregion Awake

    #region OnEnter
    /// <summary>
    /// Runs each time the menu system switches into gameplay. It resets the level-click flag,
    /// recomputes the screen layout, picks the challenge or star HUD, shows or hides the mission
    /// button, activates the gameplay and HUD objects while hiding the city-selection HUD, and
    /// marks onboarding as playing for specific city and level combinations.
    /// </summary>
    public override void OnEnter()
    {
        MenuSystem.isLevelClicked = false;
        //Close Indiactor when enter the game. This is mainly for ios.
        Handheld.StopActivityIndicator();
        // Re-evaluates the refill plus button at entry, so a special item that already reached
        // zero shows its refill button from the start.
        EnableRefillPlusButton();

        // Runs before the onboarding flags below are set. Its hand repositioning applies only to
        // onboarding objects that are already active at this moment.
        ComputeSize();
        Global.isGrillEmptyFor5Sec = false;
        //Sets checking variable to false.

        // Check if challenge is activated.
        if (Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID])
        {
            // In a challenge every star HUD child is hidden and only the first ticket child is
            // shown. Both checks index per-city arrays with Global.cityID, so cityID must be
            // within their bounds.
            for (int i = 0; i < StarHUD.transform.childCount; i++)
            {
                StarHUD.transform.GetChild(i).gameObject.SetActive(false);
            }
            TicketHUD.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            // Outside a challenge, the ticket indicator is turned off only if it is currently on.
            if (TicketHUD.transform.GetChild(0).gameObject.activeSelf)
            {
                TicketHUD.transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        // Mission button only active once achievement OnBoarding and mission OnBoarding is done.
        if (!Global.isMissionOnBoardingDone || !Global.isAchievementOnBoardingDone)
        {
            missionButton.SetActive(false);
        }

        //Enables this state.
        enabled = true;

        // Called when gameplay is to be enabled
        Global.isGamePlayState = true;

        gamePlay.SetActive(true);
        inGameHUD.SetActive(true);
        // The city-selection menu HUD and the in-game HUD are swapped, so only one of them is
        // visible during play.
        CitySelectionState.instance.menuHUD.SetActive(false);

        //Collectibles coin should be active while playing
        if (GenerateCollectableCoins.instance.parentObj != null && GenerateCollectableCoins.instance.parentObj.childCount > 0)
        {
            // The collectible-coin parent is reactivated only when it exists and still has
            // children, meaning coins were generated. An empty parent stays as it is.
            if (!GenerateCollectableCoins.instance.parentObj.gameObject.activeSelf)
            {
                GenerateCollectableCoins.instance.parentObj.gameObject.SetActive(true);
            }
        }

        //If sfx muted, unmute it.
        if (Global.isSfxOn)
        {
            SoundManager.instance.MuteAllSFXFromList(false);
        }
        #region OnBoarding
        // With neither the pasta nor the coffee tutorial finished, the onboarding flag is raised
        // regardless of city. The city checks below can only raise it further, since nothing in
        // this method clears it.
        if (!Global.isPastaOnBoardingDone && !Global.isCoffeeOnBoardingDone)
        {
            OnBoarding.instance.onBoardingPlaying = true;
        }
        switch (Global.cityID)
        {
            case 0:
                // Garlic-bread onboarding is flagged only on the exact level stored as the unlock
                // level of product upgrade index 1 for the current city. A later level does not
                // match.
                if (!Global.isGarlicBreadOnBoardingDone && Global.levelNumber == UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].unlockLevel)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                }
                break;

            case 6:
            Debug.Log("Global.isGrilledCornOnBoardingDone:\t" + Global.isGrilledCornOnBoardingDone);
            // For city 6 the checks run in order and the first match wins. Mash potato is checked
            // on level 1, then mac and cheese at the unlock level of ingredient upgrade 6, then
            // corn dog at the unlock level of ingredient upgrade 9.
            if (!Global.isMashPotatoOnBoardingDone && Global.levelNumber == 1)
            {
                OnBoarding.instance.onBoardingPlaying = true;
            }
            else if (!Global.isMacNCheeseOnBoardingDone && Global.levelNumber == UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].unlockLevel)
            {
                OnBoarding.instance.onBoardingPlaying = true;
            }
            else if (!Global.isCornDogOnBoardingDone && Global.levelNumber == UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[9].unlockLevel)
            {
                OnBoarding.instance.onBoardingPlaying = true;
            }
            break;
        }

        #endregion
        //Updates achievement and mission left corner UI(bottom UI)
        GetComponent<AchievementsState>().UpdateUI();

        // Takes a copy of the running XP total as it stands when gameplay starts.
        Param8.earnedXP = Global.totalXPEarned;
    }
    #endregion OnEnter

    #region OnExit
    /// <summary>
    /// Reverses the gameplay flags set in OnEnter and hides the in-game HUD. The gameplay root and
    /// the managers are left active.
    /// </summary>
    public override void OnExit()
    {
        enabled = false;
        // Called when gameplay is to be disabled
        Global.isGamePlayState = false;
        inGameHUD.SetActive(false);
    }
    #endregion OnExit

    #region OnBack
    /// <summary>
    /// Handles the back key, from Update's Escape check or from elsewhere, as a chain of checks
    /// where the first match consumes the press. The order is: back disabled, skippable onboarding,
    /// notification popup, text popup, refill popup, intro overlay, and finally pause.
    /// </summary>
    public override void OnBack()
    {
        //Used for validating back key
        if (MenuSystem.isBackDisabled)
        {
            return;
        }
        //Check for onBoardingIsSkippable to skip any onboarding.
        if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.onBoardingIsSkippable)
        {
            // While skippable onboarding is playing, back is turned into a tap signal so the
            // onboarding code can advance, and nothing else is closed.
            Global.isTapped = true;
            return;
        }
        //If notification popup is open.
        if (MainMenuState.instance.notificationPopUp.activeSelf)
        {
            MainMenuState.instance.DisableNotificationPopUp();
            return;
        }
        //Disables and pauses text popup.
        if (MainMenuState.instance.textPopUp.activeInHierarchy)
        {
            // The text popup is cleared and time is restored to normal speed. This means the popup
            // is expected to have set timeScale to 0, and without the reset the level would stay
            // frozen.
            MainMenuState.instance.textPopUp.SetActive(false);
            MainMenuState.instance.popupText.text = string.Empty;
            Time.timeScale = 1;
            if (Global.isSfxOn)
            {
                SoundManager.instance.MuteAllSFXFromList(false);
            }
            return;
        }
        //Disables refill popup if back key pressed.
        if (refillPopup.activeSelf)
        {
            // Closing the refill popup with back takes the same "not purchased" path as declining
            // it, which also restores the refill button and the dustbin colliders.
            DisableRefillPopupNotPurchased();
            return;
        }
        //if achievements unlocked banner is showing, ignore back otherwise will jump out level goal screen directly
        if (bgOverlay.activeInHierarchy)
        {
            // Back is ignored while the intro overlay is up, so the goal screen cannot be left
            // before the level has started.
            return;
        }
        else if (!OnBoarding.instance.onBoardingPlaying || (OnBoarding.instance.onBoardingPlaying && !OnBoarding.instance.onBoardingIsSkippable))
        {
            //Used for onclick pause in gameplay.
            if (GameManager.instance.isInterruptable)
            {
                // Pausing is allowed only when the game manager reports that it is interruptable.
                // Otherwise a back press at this point does nothing.
                OnClickPauseButton();
            }
        }
    }
    #endregion OnBack

    #region Start
    /// <summary>
    /// Runs once when the component starts, before the first Update. It loads the level file, fills
    /// the level number, customer count and timer labels, starts gameplay music, zeroes the
    /// per-level achievement and mission counters, and then starts sprite assignment and the
    /// level-goal intro.
    /// </summary>
    void Start()
    {
        enabled = true;

        //Show background overlay
        bgOverlay.SetActive(true);

        //For mission doing related . It must be last after complete loading a level or going back to MainMenu.
        MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession = true;

        // Read level data
        LevelData.ReadFromFile();
        // LevelData.ReadFromFile must run first, because the goal label reads the first entry of
        // levelTarget from the freshly loaded data.
        levelGoalText.text = LevelData.levelTarget[0].ToString();

        #region try
        // Any exception while filling the labels is only logged. Setup continues, and the music,
        // counter resets and intro still run.
        try
        {
            //Sets level data values. Like level no, goal, stars, customer , time.
            if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID])
            {
                // A challenge shows the challenge level number, and a normal run shows the regular
                // level number. Both use the localized "level" prefix.
                levelNoText.text = Localization.Get("level") + " " + Global.challangeLevelNumber;
            }
            else
            {
                levelNoText.text = Localization.Get("level") + " " + Global.levelNumber;
            }

            Debug.Log("LevelData.maxCustomer\t:" + LevelData.maxCustomer);
            totalCustomerRemainingLabel.text = LevelData.maxCustomer.ToString();

            // The timer label is formatted as mm:ss. For example, 125.7 is cast to 125, giving 2
            // minutes and 5 seconds, shown as "02:05". A negative timer value leaves the label
            // untouched.
            float remainingTimeValue = LevelData.levelTimer;
            if (remainingTimeValue >= 0)
            {
                // The cast truncates before dividing. Fractional seconds are dropped rather than
                // rounded, so 59.9 shows as "00:59".
                int minutes = (int)remainingTimeValue / 60;
                int seconds = (int)remainingTimeValue % 60;
                Debug.Log("min\t:" + minutes + "Sec\t:" + seconds);
                remainingTimeLabel.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
        }
        catch (Exception e)
        {
            Debug.Log("Exception:  " + e);
        }
        #endregion try
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_GAMEPLAY);

        // These counters track per-level feats for achievements and missions. They are zeroed here
        // so that values from a previous level do not carry over.
        Global.noOfPastaServedInALevel = 0;
        Global.noOfCustomerWhoPayedTipInALevel = 0;
        Global.isCustomerLost = false;
        Global.noOfCoffeeServedIn3Seconds = 0;
        Global.noOfCoffeeServedIn5Seconds = 0;
        Global.noOfCustomersLostInALevel = 0;
        Global.noOfGreenTeaServedIn8Seconds = 0;
        Global.discardDishesIntoDustbinInALevel = 0;
        //For Achievements:
        Global.isDishBurned = false;
        //Asian cuisine
        Global.noOfTofuServedIn7Seconds = 0;
        Global.noOfPuddingServedIn2Seconds = 0;
        Global.isDishBurned = false;
        // When back is disabled, the level was reached through the cloud transition. The clouds
        // are cleared after 0.5 seconds through SceneDisplay, and the goal panel waits 3 seconds
        // so it appears after them.
        if (MenuSystem.isBackDisabled)
        {
            StartCoroutine(AssignSprites());
            Invoke("SceneDisplay", 0.5f);
            displayGoal = StartCoroutine(DisplayLevelGoals(true, 3f));
        }
        else
        {
            StartCoroutine(AssignSprites());
            MenuSystem.instance.cloudObject.SetActive(false);
            // Without a pending cloud transition, the cloud object is hidden at once and the goal
            // panel appears after only 0.5 seconds.
            displayGoal = StartCoroutine(DisplayLevelGoals(true, 0.5f));
        }
    }

    #endregion Start

    /// <summary>
    /// Invoked by name from Start, 0.5 seconds after loading, to run cloud transition step 1 of the
    /// menu system.
    /// </summary>
    void SceneDisplay()
    {
        MenuSystem.instance.CloudStateTransition(1);
    }

    #region Update
    void Update()
    {
        // Only runs while the component is enabled, which Awake, Start, OnEnter and OnExit toggle.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
    }

    #endregion Update

    #region DisplayLevelGoals
    /// <summary>
    /// A two-pass coroutine. With isDisplay true it shows the goal panel, sends first-time
    /// analytics, plays the start sound, triggers the celebration animation and starts the 2-second
    /// hide timer. With false it hides the panel and actually starts the level. Both passes first
    /// wait waitTime in scaled time.
    /// </summary>
    IEnumerator DisplayLevelGoals(bool isDisplay, float waitTime)
    {
        // WaitForSeconds uses scaled time, so if timeScale is 0 this wait does not finish until
        // time runs again.
        yield return new WaitForSeconds(waitTime);
        // The same call shows the panel in the first pass and hides it in the second.
        levelGoalDisplay.SetActive(isDisplay);
        if (!isDisplay)
        {
            // Acts as a gate within the city switch. Each onboarding that is shown sets it to
            // false, which blocks every later check in the chain, so at most one special-item
            // onboarding opens per level start.
            bool isAllSpecialItemOnBoardingDone = true;

            if (isAllSpecialItemOnBoardingDone)
            {
                // The managers were kept inactive since Awake. Activating them before StartLevel
                // ensures their objects are live when customers begin arriving.
                customerHandler.SetActive(true);
                gameManager.SetActive(true);
                CustomerHandler.instance.StartLevel();
                //For Special item:
                switch (Global.cityID)
                {
                    case 0:
                        // White-sauce pasta onboarding stops the onboarding timer and disables the
                        // dustbin's BoxCollider, so the dish cannot be thrown away during the
                        // tutorial.
                        if (Global.WhiteSaucePastaUnlocked == 1 && !Global.isWhitePastaOnBoardingDone && isAllSpecialItemOnBoardingDone)
                        {
                            OnBoarding.instance.disableTimer = true;
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.youCanServeWhiteSaucePasta);
                            KitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                        }
                        // For city 0 the order of these checks sets priority: basil, cheese,
                        // olives, cheesecake, peach tea, then bruschetta. Only the first unlocked
                        // item whose tutorial is not finished is shown.
                        if (Global.isBasilUnlocked && !Global.isBasilUnlockedOnBoardingDone && isAllSpecialItemOnBoardingDone)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.basilIntro);
                            isAllSpecialItemOnBoardingDone = false;
                        }

                        if (Global.Ingredient2Unlocked == 1 && !Global.isCheeseUnlockedOnBoardingDone && isAllSpecialItemOnBoardingDone)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.canAddCheese);
                            isAllSpecialItemOnBoardingDone = false;
                        }

                        if (Global.Ingredient3Unlocked == 1 && !Global.isOlivesUnlockedOnBoardingDone && isAllSpecialItemOnBoardingDone)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.canAddOlives);
                            isAllSpecialItemOnBoardingDone = false;
                        }
                        // Cheesecake and bruschetta each check whether the other's tutorial is
                        // finished. If it is, a short "once" message is shown instead of the full
                        // introduction sequence.
                        if (Global.IsSpecialItem_2_Unlocked == 1 && !Global.isCheeseCakeOnBoardingDone && isAllSpecialItemOnBoardingDone)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            //this if condition is used for not displaying whole onboarding Sequence even at second time
                            if (Global.isBruschettaOnBoardingDone)
                            {
                                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.onceCheeseCakeMsg);
                            }
                            else
                            {
                                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.youCanServeCheeseCake);
                            }
                            isAllSpecialItemOnBoardingDone = false;
                        }
                        if (Global.SideBeverage2Unlocked == 1 && !Global.isPeachTeaOnBoardingDone && isAllSpecialItemOnBoardingDone)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.peachTeaUnlocked);
                            isAllSpecialItemOnBoardingDone = false;
                        }
                        if (Global.IsSpecialItem_1_Unlocked == 1 && !Global.isBruschettaOnBoardingDone && isAllSpecialItemOnBoardingDone)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            if (Global.isCheeseCakeOnBoardingDone)
                            {
                                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.onceBruschettaMsg);
                            }
                            else
                            {
                                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.youCanServeBruschetta);
                            }
                            isAllSpecialItemOnBoardingDone = false;
                        }
                        // The main beverage only starts preparing automatically after the coffee
                        // tutorial is finished. The auto cooker starts only when it is enabled for
                        // pasta.
                        if (Global.isCoffeeOnBoardingDone)
                        {
                            KitchenManager.instance.StartPreparingMainBeverage();
                        }
                        if (Global.isAutoCookerEnabledForPasta)
                        {
                            AutoCookerManager.instance.StartBoth();
                        }
                        break;
                    // The other cities each start their own kitchen manager's main beverage. Some
                    // also start the auto cooker when it is enabled for that city. Cities 8 to 11
                    // have no start-up work.
                    case 1:
                        PizzaKitchenManager.instance.StartPreparingMainBeverage();
                        if (Global.levelNumber == 1 && !Global.isPizzaFirstOrderOnBoardingDone)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                        }
                        break;
                    case 2:
                        MaxiconKitchenManager.instance.StartPreparingMainBeverage();
                        if (Global.isAutoCookerEnabledForMaxicon)
                        {
                            AutoCookerManager.instance.StartBoth();
                        }
                        break;
                    case 3:
                        BakeryKitchenManager.instance.StartPreparingMainBeverage();
                        break;
                    case 4:
                        SandwichKitchenManager.instance.StartPreparingMainBeverage();
                        break;
                    case 5:
                        AsianKitchenManager.instance.StartPreparingMainBeverage();
                        if (Global.isAutoCookerEnabledForAsian)
                        {
                            AutoCookerManager.instance.StartBoth();
                        }
                        break;
                    case 6:
                        BBQKitchenManager.instance.StartPreparingMainBeverage();
                        // Grilled-corn onboarding is shown on any level at or after the unlock
                        // level of ingredient upgrade 3, and not only on that exact level, as long
                        // as no other onboarding has already been shown.
                        if (!Global.isGrilledCornOnBoardingDone && Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].unlockLevel && isAllSpecialItemOnBoardingDone)
                        {
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.grilledCornIntro);
                            isAllSpecialItemOnBoardingDone = false;
                        }

                        // The automatic mac-and-cheese preparation runs as its own coroutine on
                        // this component. It therefore stops if this component is disabled or
                        // destroyed.
                        if (Global.isAutoOvenEnabledForBBQ)
                        {
                            StartCoroutine(BBQKitchenManager.instance.MacNCheeseManager.PrepareMacNCheeseAuto());
                        }

                        break;
                    case 7:
                        BreakfastKitchenManager.instance.StartPreparingMainBeverage();
                        if (Global.isAutoCookerEnabledForBreakfast)
                        {
                            AutoCookerManager.instance.StartBoth();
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
            }
            // From here on, the intro state is cleared. Hiding the overlay lets OnBack pause
            // again, tap tracking is reset, and the pause and mission buttons become usable.
            bgOverlay.SetActive(false);
            Global.tapCount = 0;
            Global.tappedInside = false;
            Global.levelPlayedSincePlayerLevelUp++;
            // This stops the coroutine recorded in displayGoal, which at this point is the hiding
            // pass itself, started by PlayDisableLevelGoalAnimation.
            StopCoroutine(displayGoal);
            levelGoalDisplay.GetComponent<Animator>().Rebind();
            // The pause and mission buttons are enabled only once the level is running. The
            // mission button's Button is on its first child.
            pauseBtn.GetComponent<Button>().interactable = true;
            missionButton.transform.GetChild(0).GetComponent<Button>().interactable = true;
            // Attempt counts are kept only for cities that already have an entry. The index is the
            // level number minus the city's offset. For example, with cityID 2 and 40 levels per
            // city, level 85 maps to 85 - 2*40 = 5.
            if (Global.levelAttemptCountPerCity.ContainsKey(Global.cityID))
            {
                if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID])
                {
                    Global.levelAttemptCountPerCity[Global.cityID][GameManager.challangeLevelNumber - Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID]]++;
                }
                else
                {
                    // Uses GameManager.levelNumber, while the challenge branch above uses
                    // GameManager.challangeLevelNumber with the per-city challenge total as its
                    // offset.
                    Global.levelAttemptCountPerCity[Global.cityID][GameManager.levelNumber - Global.cityID * Global.totalLevelsPerCity[Global.cityID]]++;
                }
            }
            Global.SaveCityDetails();
            Global.SaveChallengeCityDetails();
            // The daily bonus timer is stamped with the current local time only when it is still
            // empty for this city. Later levels keep the first stamp.
            if (string.IsNullOrEmpty(Global.dailyBonusTimer[Global.cityID]))
            {
                Global.dailyBonusTimer[Global.cityID] = DateTime.Now.ToString();
                Global.SaveDailyBonus(Global.cityID);
            }
        }
        else
        {
            // The first-level-start and first-prompt analytics events are sent only once, guarded
            // by a persistent flag.
            if (!Global.IsFTUEGoaLShownEventRegistered)
            {
                Global.IsFTUEGoaLShownEventRegistered = true;
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_level_start);
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_first_prompt);
            }
            // The second-level-start event fires only on level 2 and only once.
            if (Global.levelNumber == 2 && !Global.IsFTUE021_SecondLevelStart)
            {
                Global.IsFTUE021_SecondLevelStart = true;
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_second_level_start);
            }

            SoundManager.instance.PlaySFX(SoundState.SFX_GAME_START);
            // A short scaled-time pause between the start sound and the celebration trigger.
            yield return new WaitForSeconds(0.2f);
            levelGoalPizzaGirl.SetTrigger("IsCelebrate");
            // Hiding is driven by an unscaled 2-second timer rather than another WaitForSeconds,
            // so the panel still goes away if timeScale has been set to 0.
            StartCoroutine(PlayDisableLevelGoalAnimation(2.0f));
        }
    }
    #endregion DisplayLevelGoals

    /// <summary>
    /// Accumulated unscaled seconds for PlayDisableLevelGoalAnimation. It is a field rather than a
    /// local because every frame runs in a new coroutine instance, and it must be returned to 0
    /// when the timer ends.
    /// </summary>
    private float counter = 0.0f;
    /// <summary>
    /// A frame-by-frame timer. Each run waits for the end of the frame, adds that frame's unscaled
    /// delta to counter, and either starts a fresh copy of itself or fires the hide. At 60 fps, 2.0
    /// seconds takes about 120 chained runs.
    /// </summary>
    IEnumerator PlayDisableLevelGoalAnimation(float delay)
    {
        // Waiting one frame before sampling the delta ensures each run adds exactly one frame's
        // time.
        yield return new WaitForEndOfFrame();

        // Using unscaledDeltaTime keeps the timer counting even when timeScale is 0.
        counter += Time.unscaledDeltaTime;
        if (counter < delay)
        {
            // The next tick runs as a new coroutine instead of looping here. The shared counter is
            // what carries the elapsed time across the chain.
            StartCoroutine(PlayDisableLevelGoalAnimation(delay));
        }
        else
        {
            // The "disable" trigger starts the panel's exit animation. The hiding pass of
            // DisplayLevelGoals runs 0.3 scaled seconds later, and its handle replaces
            // displayGoal.
            levelGoalDisplay.GetComponent<Animator>().SetTrigger("disable");
            displayGoal = StartCoroutine(DisplayLevelGoals(false, 0.3f));

            // The counter is cleared so a later intro starts timing from zero.
            counter = 0.0f;
            // City 6 switches to its own background sound once the intro ends, and
            // OnClickPauseButton stops it again for that city.
            if (Global.cityID == 6)
            {
                SoundManager.instance.PlayBGSound(SoundState.SFX_BBQ_BG);
            }
        }
    }
	
	#region OnClickPauseButton
    /// <summary>
    /// Stops the city 6 background sound before pausing, plays the tap sound and pushes the pause
    /// menu state.
    /// </summary>
    public void OnClickPauseButton()
    {
        if (Global.cityID == 6)
        {
            SoundManager.instance.StopBBQBG();
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        // The true argument is passed through to MenuSystem.changeState together with the pause
        // menu state ID.
        MenuSystem.instance.changeState(StateID.PauseMenuState, true);
    }

    #endregion OnClickPauseButton

    #region OnClickStartLevel
    /// <summary>
    /// Called from the goal screen's tap targets. It counts taps and records whether the last one
    /// landed inside, and DisplayLevelGoals resets both when the level starts.
    /// </summary>
    public void OnClickStartLevel(bool tapInside)
    {
        Global.tapCount++;
        Global.tappedInside = tapInside;
    }

    #endregion OnClickStartLevel

    #region OnClickMissionButton
    /// <summary>
    /// Opens the achievements and missions screen. While onboarding is playing, the tap can be
    /// refused with the disabled-tap sound, depending on the text of the current onboarding ID.
    /// </summary>
    public void OnClickMissionButton()
    {
        if (OnBoarding.instance.onBoardingPlaying)
        {
            if (!(OnBoarding.instance.currentBoardingID).ToString().Contains("achievement")
                || !(OnBoarding.instance.currentBoardingID).ToString().Contains("mission"))
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                return;
            }
        }

        // With no onboarding in the way, the tap sound plays and the menu switches to the
        // achievement state.
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        MenuSystem.instance.changeState(StateID.AchievementState, true);
    }
    #endregion OnClickMissionButton

    #region EnableRefillPlusButton

    /// <summary>
    /// Shows the refill plus button for the current city's special item once its stock is zero or
    /// below. It only ever activates the button and never hides it. City 3 and cities above 7 have
    /// no case, so nothing changes for them.
    /// </summary>
    public void EnableRefillPlusButton()
    {
        switch (Global.cityID)
        {
            case 0:
                // Each case checks the stock counter that belongs to that city's item, and also
                // skips the call when the button is already active.
                if (Global.SI_2_Count <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 1:
                if (Global.ChocolateTruffleCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;

            case 2:
                if (Global.ChurrosCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 4:
                if (Global.CookiesCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 5:
                if (Global.AsianPuddingCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 6:
                if (Global.BBQKeyLimePieCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 7:
                if (Global.BreakfastDanishPastryCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
        }
    }

    #endregion EnableRefillPlusButton

    #region DisableRefillPopupNotPurchased

    /// <summary>
    /// The path taken when the refill popup is closed without buying, whether by button or by
    /// OnBack. It hides the popup, re-checks the refill button, and re-enables the dustbin collider
    /// of the current city's kitchen.
    /// </summary>
    public void DisableRefillPopupNotPurchased()
    {
        refillPopup.SetActive(false);
        // A stock of zero after declining still leaves the plus button visible, so the refill can
        // be opened again later.
        EnableRefillPlusButton();
        switch (Global.cityID)
        {
            case 0:
                break;
            case 1:
                break;

            case 2:
                // Each kitchen manager is null-checked because only the current city's manager may
                // exist in the scene. Cities 0 and 1 need no collider restore here.
                if (MaxiconKitchenManager.instance != null)
                {
                    MaxiconKitchenManager.instance.EnableDustBinCollider();
                }
                break;

            case 3:
                if (BakeryKitchenManager.instance != null)
                {
                    BakeryKitchenManager.instance.EnableDustBinCollider();
                }
                break;

            case 4:
                if (SandwichKitchenManager.instance != null)
                {
                    SandwichKitchenManager.instance.EnableDustBinCollider();
                }
                break;

            case 5:
                if (AsianKitchenManager.instance != null)
                {
                    AsianKitchenManager.instance.EnableDustBinCollider();
                }
                break;

            case 6:
                if (BBQKitchenManager.instance != null)
                {
                    BBQKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 7:
                if (BreakfastKitchenManager.instance != null)
                {
                    BreakfastKitchenManager.instance.EnableDustBinCollider();
                }
                break;
        }
    }
    #endregion DisableRefillPopupNotPurchased

    #region Size Computation
    /// <summary>
    /// Chooses the camera's orthographic size, and for cities 0 and 1 the tapping-hand offsets of
    /// certain active onboarding panels, by matching the screen's width-to-height ratio as a short
    /// string. Each reference ratio is formatted and cut to its first four characters, and so is
    /// the screen's ratio. The first matching branch wins.
    /// </summary>
    public void ComputeSize()
    {
        targetHeight = Screen.height;
        targetWidth = Screen.width;

        // The reference ratios are turned into strings with the current culture's formatting, the
        // same formatting used for the live aspect ratio below, so both sides are compared in the
        // same form.
        string iPad = 1.3333334f.ToString();
        string iPho4 = 1.5f.ToString();
        string iPho5 = 1.7066667f.ToString();
        string nexus4 = 1.6f.ToString();
        string nexus5 = 1.7777778f.ToString();
        string nexus6 = 1.6666666f.ToString();
        string nexus10 = 1.6f.ToString();
        string x10 = "1.59";
        string jio = "1.50";
        string galaxyS6 = "1.42";
        string galaxyS5 = 1.7777778f.ToString();
        float defaultScreen = 1.7777778f;
        float screenRatioDifference = (targetWidth / targetHeight) / defaultScreen;
        // Only strings longer than three characters are cut to four. For example, 1.3333334
        // becomes "1.33", while 1.5 stays "1.5" because it is already three characters.
        if (iPad.Length > 3)
        {
            iPad = iPad.Substring(0, 4);
        }

        if (iPho4.Length > 3)
        {
            iPho4 = iPho4.Substring(0, 4);
        }

        if (iPho5.Length > 3)
        {
            iPho5 = iPho5.Substring(0, 4);
        }

        if (nexus4.Length > 3)
        {
            nexus4 = nexus4.Substring(0, 4);
        }

        if (nexus5.Length > 3)
        {
            nexus5 = nexus5.Substring(0, 4);
        }

        if (nexus6.Length > 3)
        {
            nexus6 = nexus6.Substring(0, 4);
        }

        if (nexus10.Length > 3)
        {
            nexus10 = nexus10.Substring(0, 4);
        }

        if (galaxyS6.Length > 3)
        {
            galaxyS6 = galaxyS6.Substring(0, 4);
        }

        if (galaxyS5.Length > 3)
        {
            galaxyS5 = galaxyS5.Substring(0, 4);
        }

        // For example, a 1920x1080 screen gives 1.7777778, which is cut to "1.77". That equals the
        // cut nexus5 and galaxyS5 strings, so it selects size 5.3 in the chain below and also the
        // galaxyS5 hand offsets for cities 0 and 1.
        string aspectRatio = ((float)targetWidth / (float)targetHeight).ToString();

        if (aspectRatio.Length > 3)
        {
            aspectRatio = aspectRatio.Substring(0, 4);
        }

        // This block is separate from the camera chain, so for city 0 on a matching screen it sets
        // the hand offset on both panels 70 and 78 if they are active. The chain below can
        // overwrite panel 70 again.
        if (Global.cityID == 0 && aspectRatio.Equals(galaxyS5))
        {
            if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
            {
                OnBoarding.instance.inGameOnBoardingObjs[70].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(335, -70);
            }

            if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
            {
                OnBoarding.instance.inGameOnBoardingObjs[78].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(335, -70);
            }
        }

        // City 1 always gets a hand offset for whichever of panels 92, 103 or 112 is active first.
        // Screens that do not match the galaxyS5 ratio get the -202, -137 offset by default.
        if (Global.cityID == 1)
        {
            if (aspectRatio.Equals(galaxyS5))
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[92].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[92].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-185, -133);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[103].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[103].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-185, -133);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[112].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[112].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-185, -133);
                }
            }
            else
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[92].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[92].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-202, -137);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[103].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[103].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-202, -137);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[112].activeSelf)
                {
                    // Panel 112 takes a slightly different offset on screens matching the nexus10
                    // or nexus6 strings.
                    if (aspectRatio.Equals(nexus10) || aspectRatio.Equals(nexus6))
                    {
                        OnBoarding.instance.inGameOnBoardingObjs[112].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-196, -140);
                    }
                    else
                    {
                        OnBoarding.instance.inGameOnBoardingObjs[112].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-202, -137);
                    }
                }
            }
        }

        // This chain sets the camera and, for city 0, the first active panel among 70, 78 and 32
        // to 35. A screen ratio that matches none of the branches leaves the camera's current size
        // unchanged.
        if (aspectRatio.Equals(iPho4) || aspectRatio.Equals(jio))
        {
            // For example, a 960x640 screen gives 1.5, formatted as "1.5", which matches iPho4 and
            // sets size 5.9.
            Camera.main.orthographicSize = 5.9f;
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(57, 45);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(57, 45);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(57, 45);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(57, 45);
                }
            }
        }
        else if (aspectRatio.Equals(nexus4) || aspectRatio.Equals(x10) || aspectRatio.Equals("1.60"))
        {
            // Matches the nexus4 string, the literal "1.59", or the literal "1.60". A 1280x800
            // screen gives 1.6, formatted as "1.6", which matches nexus4.
            Camera.main.orthographicSize = 5.6f;
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(62, 34);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(62, 34);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(62, 34);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(62, 34);
                }
            }
        }
        else if (aspectRatio.Equals(nexus5))
        {
            // Also the branch taken by 16:9 screens, because nexus5 and galaxyS5 hold the same
            // value.
            Camera.main.orthographicSize = 5.3f;
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(335, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(335, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(74, 20);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(74, 20);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(74, 20);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(74, 20);
                }
            }
        }
        else if (aspectRatio.Equals(iPad))
        {
            // For example, a 2048x1536 screen gives 1.3333334, cut to "1.33", which matches iPad
            // and gives the largest size of the chain, 6.65. This branch has no case for panel 78.
            Camera.main.orthographicSize = 6.65f;
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(360, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
            }
        }
        else if (aspectRatio.Equals(iPho5))
        {
            // Reached only when the screen string matches the cut form of 1.7066667 and no earlier
            // branch matched first.
            Camera.main.orthographicSize = 5.2f;
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(55, 14);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(55, 14);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(55, 14);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(55, 14);
                }
            }
        }
        else if (aspectRatio.Equals(nexus6))
        {
            // Uses the same camera size as nexus5, but with different hand offsets for city 0.
            Camera.main.orthographicSize = 5.3f;
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
            }
        }
        else if (aspectRatio.Equals(nexus10))
        {
            Camera.main.orthographicSize = 5.3f;
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(360, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(360, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
            }
        }
        else if (aspectRatio.Equals(galaxyS6))
        {
            // Matches the literal "1.42". Here panels 70 and 78 use the Tapping_Hand_Right child
            // with the same offset as the left-hand panels.
            Camera.main.orthographicSize = 6.5f;
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.FindChild("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.FindChild("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
            }
        }
    }
    #endregion

    #region Assign Sprite
    /// <summary>
    /// Resolves sprite references for the current city by looking each stored name up in
    /// Game.spriteDict for that city and writing the result into the kitchen, fryer, beverage and
    /// special-item arrays. Only cities 2 to 5 have branches. All assignments run in the first
    /// step, and the coroutine then ends after the end of the frame.
    /// </summary>
    IEnumerator AssignSprites()
    {
        #region Maxican
        // This check stands alone, while cities 3, 4 and 5 form a separate if/else-if chain below.
        // For any given cityID, at most one branch runs.
        if (Global.cityID == 2)
        {
            // Game.ChangeSprite is started as its own coroutine and is not awaited, so it runs
            // alongside the assignments below.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));
            // Each lookup uses the name held in the manager. The target sprite array must already
            // have at least as many slots as its name list.
            MaxiconKitchenManager.instance.shadowGlassSprites = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.shadowGlassSpritesName];
            MaxiconKitchenManager.instance.churrosShadowSprites = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.churrosShadowSpritesName];
            for (int i = 0; i < MaxiconKitchenManager.instance.foodWarmerSpritesNames.Length; i++)
            {
                MaxiconKitchenManager.instance.foodWarmerSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.foodWarmerSpritesNames[i]];

            }
            // The quesadilla combination length also drives the chimichanga and steak combinations
            // at the same index, so all three arrays need at least that many entries.
            for (int i = 0; i < MaxiconKitchenManager.instance.fryingPanQuesadillaCombination.Length; i++)
            {
                for (int j = 0; j < MaxiconKitchenManager.instance.fryingPanQuesadillaCombination[i].sprite.Length; j++)
                {
                    MaxiconKitchenManager.instance.fryingPanQuesadillaCombination[i].sprite[j] =
                        Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.fryingPanQuesadillaCombination[i].spriteName[j]];
                }
                // The inner loops run to each combination's own sprite length and read the
                // spriteName at the same position, so each name list must be at least as long as
                // its sprite array.
                for (int j = 0; j < MaxiconKitchenManager.instance.fryingPanChickenChimichangaCombination[i].sprite.Length; j++)
                {
                    MaxiconKitchenManager.instance.fryingPanChickenChimichangaCombination[i].sprite[j] =
                        Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.fryingPanChickenChimichangaCombination[i].spriteName[j]];
                }
                for (int j = 0; j < MaxiconKitchenManager.instance.fryingPanChickenSteakCombination[i].sprite.Length; j++)
                {
                    MaxiconKitchenManager.instance.fryingPanChickenSteakCombination[i].sprite[j] =
                        Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.fryingPanChickenSteakCombination[i].spriteName[j]];
                }

            }
            // The fixed count of 12 requires both fryingPanSprites and fryingPanSpritesNames to
            // hold at least 12 entries.
            for (int i = 0; i < 12; i++)
            {
                Debug.Log("Going In");
                MaxiconKitchenManager.instance.fryingPanSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.fryingPanSpritesNames[i]];
            }
            // Three churros delivery sprites are resolved by position, one per name.
            for (int i = 0; i < 3; i++)
            {
                MaxiconKitchenManager.instance.churrosDeliverySprite[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.churrosDeliverySpriteNames[i]];
            }
            // This fixed loop of four indexes every listed Mexican array, together with the fryer,
            // appetizer and cola entries, at positions 0 to 3, so each must have at least four
            // entries.
            for (int i = 0; i < 4; i++)
            {
                MaxiconKitchenManager.instance.cornDelivarySprite[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.cornDelivarySpriteNames[i]];
                MaxiconKitchenManager.instance.smoothieDeliverySprite[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.smoothieDeliverySpriteNames[i]];
                MaxiconKitchenManager.instance.plateSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.plateSpritesNames[i]];
                MaxiconKitchenManager.instance.quesadillaSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.quesadillaSpritesNames[i]];
                MaxiconKitchenManager.instance.chickensteakSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.chickensteakSpritesNames[i]];
                MaxiconKitchenManager.instance.chimichangaSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.chimichangaSpritesNames[i]];
                MaxiconKitchenManager.instance.sourcreamSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.sourcreamSpritesNames[i]];
                MaxiconKitchenManager.instance.saladSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.saladSpritesNames[i]];
                MaxiconKitchenManager.instance.riceSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.riceSpritesNames[i]];
                MaxiconKitchenManager.instance.foodWarmerSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.foodWarmerSpritesNames[i]];

                // Each fryer slot gets both its frying and its idle sprite, resolved from that
                // slot's own names.
                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];

                // Every sprite slot of an appetizer upgrade receives the same sprite, looked up
                // from that upgrade's single spriteName.
                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }
                // Cola sprite slots are filled by position from each cola entry's own name list.
                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }

            }

            // Every special-item-2 upgrade fills all of its sprite slots with the one sprite named
            // by that upgrade.
            for (int i = 0; i < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade.Length; i++)
            {
                string coffeeSpriteName = SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].spriteName;
                for (int j = 0; j < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].sprites.Length; j++)
                {
                    SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].sprites[j] = Game.spriteDict[Global.cityID][coffeeSpriteName];
                }
            }
            // The special item's renderers show the delivery sprite that matches the current
            // upgrade level of product index 2. For example, upgrade level 1 selects the second
            // churros delivery name.
            string b2_churrosDeliverySpriteName = MaxiconKitchenManager.instance.churrosDeliverySpriteNames[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][b2_churrosDeliverySpriteName];
        }
        #endregion
        //================================================================================//
        #region Bakery
        if (Global.cityID == 3)
        {
            // The bakery reads its sprite names from static fields of BakeryKitchenManager but
            // writes the sprites into the instance.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));
            BakeryKitchenManager.instance.donutShadowSprite = Game.spriteDict[Global.cityID][BakeryKitchenManager.donutShadowSpriteName];
            BakeryKitchenManager.instance.cupShadowSprite = Game.spriteDict[Global.cityID][BakeryKitchenManager.cupShadowSpriteName];
            // Only the burnt cake pair is guarded by a ContainsKey check on the square-cake name.
            // Both burnt sprites are skipped when that name is absent, and every other lookup
            // assumes its name is present.
            if (Game.spriteDict[Global.cityID].ContainsKey(BakeryKitchenManager.squareCakeBurntSpriteName))
            {
                BakeryKitchenManager.instance.squareCakeBurntSprite = Game.spriteDict[Global.cityID][BakeryKitchenManager.squareCakeBurntSpriteName];
                BakeryKitchenManager.instance.roundCakeBurntSprite = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundCakeBurntSpriteName];
            }
            // The donut loop follows the length of the name list, while the loop below follows the
            // length of the hot-chocolate sprite array. That length indexes every cake, glaze,
            // fruit, fryer, appetizer and cola array at the same positions.
            for (int i = 0; i < BakeryKitchenManager.donutDeliverySpriteName.Length; i++)
            {
                BakeryKitchenManager.instance.donutDeliverySprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.donutDeliverySpriteName[i]];
            }
            // Each cake layer has separate plain and "m" variants, and separate raw and cooked
            // variants, each filled from its matching name array.
            for (int i = 0; i < BakeryKitchenManager.instance.hotChocolateDeliverySprite.Length; i++)
            {
                BakeryKitchenManager.instance.hotChocolateDeliverySprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.hotChocolateDeliverySpriteName[i]];
                BakeryKitchenManager.instance.waffleDeliverySprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.waffleDeliverySpriteName[i]];
                BakeryKitchenManager.instance.squareCakeBaseSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.squareCakeBaseSpriteName[i]];
                BakeryKitchenManager.instance.mSquareCakeBaseSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mSquareCakeBaseSpriteName[i]];
                BakeryKitchenManager.instance.roundCakeBaseSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundCakeBaseSpriteName[i]];
                BakeryKitchenManager.instance.mRoundCakeBaseSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mRoundCakeBaseSpriteName[i]];
                BakeryKitchenManager.instance.squareCakeBaseCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.squareCakeBaseCookedSpriteName[i]];
                BakeryKitchenManager.instance.mSquareCakeBaseCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mSquareCakeBaseCookedSpriteName[i]];
                BakeryKitchenManager.instance.roundCakeBaseCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundCakeBaseCookedSpriteName[i]];
                BakeryKitchenManager.instance.mRoundCakeBaseCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mRoundCakeBaseCookedSpriteName[i]];
                BakeryKitchenManager.instance.butterCreamSquareSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.butterCreamSquareSpriteName[i]];
                BakeryKitchenManager.instance.mButterCreamSquareSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mButterCreamSquareSpriteName[i]];
                BakeryKitchenManager.instance.glazeSquareSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.glazeSquareSpriteName[i]];
                BakeryKitchenManager.instance.glazeSquareCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.glazeSquareCookedSpriteName[i]];
                BakeryKitchenManager.instance.mGlazeSquareSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mGlazeSquareSpriteName[i]];
                BakeryKitchenManager.instance.mGlazeSquareCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mGlazeSquareCookedSpriteName[i]];
                BakeryKitchenManager.instance.strawberrySquareSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.strawberrySquareSpriteName[i]];
                BakeryKitchenManager.instance.pineappleSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.pineappleSpriteName[i]];
                BakeryKitchenManager.instance.roundPineappleSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundPineappleSpriteName[i]];
                BakeryKitchenManager.instance.cherrySprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.cherrySpriteName[i]];
                BakeryKitchenManager.instance.kiwiSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.kiwiSpriteName[i]];
                BakeryKitchenManager.instance.roundKiwiSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundKiwiSpriteName[i]];
                BakeryKitchenManager.instance.butterCreamRoundSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.butterCreamRoundSpriteName[i]];
                BakeryKitchenManager.instance.mButterCreamRoundSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mButterCreamRoundSpriteName[i]];
                BakeryKitchenManager.instance.glazeRoundSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.glazeRoundSpriteName[i]];
                BakeryKitchenManager.instance.glazeRoundCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.glazeRoundCookedSpriteName[i]];
                BakeryKitchenManager.instance.mGlazeRoundSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mGlazeRoundSpriteName[i]];
                BakeryKitchenManager.instance.mGlazeRoundCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mGlazeRoundCookedSpriteName[i]];
                BakeryKitchenManager.instance.strawberryRoundSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.strawberryRoundSpriteName[i]];

                // The fryer, appetizer and cola steps here are the same as in the Mexican branch,
                // run once per bakery index.
                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];
                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }
                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }
            }

            for (int i = 0; i < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade.Length; i++)
            {
                string coffeeSpriteName = SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].spriteName;
                for (int j = 0; j < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].sprites.Length; j++)
                {
                    SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].sprites[j] = Game.spriteDict[Global.cityID][coffeeSpriteName];
                }
            }
            // As in the Mexican branch, the special-item renderers show the donut delivery sprite
            // chosen by the upgrade level of product index 2.
            string b3_donutDeliverySprite = BakeryKitchenManager.donutDeliverySpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][b3_donutDeliverySprite];

            // The four base-plate sprites are single values and are resolved once, after the
            // loops.
            BakeryKitchenManager.instance.squareCakeBasePlate = Game.spriteDict[Global.cityID][BakeryKitchenManager.squareCakeBasePlateSpriteName];
            BakeryKitchenManager.instance.mSquareCakeBasePlate = Game.spriteDict[Global.cityID][BakeryKitchenManager.mSquareCakeBasePlateSpriteName];
            BakeryKitchenManager.instance.roundCakeBasePlate = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundCakeBasePlateSpriteName];
            BakeryKitchenManager.instance.mRoundCakeBasePlate = Game.spriteDict[Global.cityID][BakeryKitchenManager.mRoundCakeBasePlateSpriteName];
        }
        #endregion
        //================================================================================//
        #region Sandwich
        else if (Global.cityID == 4)
        {
            // Cookies are resolved over their own name count. The colaDeliverySpriteName length
            // then drives every grill, bread, filling, fryer, appetizer and cola array below.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));
            SandwichKitchenManager.instance.basePlateSprite = Game.spriteDict[Global.cityID][SandwichKitchenManager.basePlateSpriteName];
            for (int i = 0; i < SandwichKitchenManager.cookiesDeliverySpriteName.Length; i++)
            {
                Debug.Log("SandwichKitchenManager.cookiesDeliverySpriteName [i]" + SandwichKitchenManager.cookiesDeliverySpriteName[i]);
                SandwichKitchenManager.instance.cookiesDeliverySprite[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.cookiesDeliverySpriteName[i]];
            }
            // Each sandwich ingredient has raw, cooked and burnt variants, filled by position from
            // three parallel name arrays.
            for (int i = 0; i < SandwichKitchenManager.colaDeliverySpriteName.Length; i++)
            {
                SandwichKitchenManager.instance.grillSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.grillSpritesName[i]];
                SandwichKitchenManager.instance.soupDeliverySprite[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.soupDeliverySpriteName[i]];
                SandwichKitchenManager.instance.colaDeliverySprite[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.colaDeliverySpriteName[i]];
                SandwichKitchenManager.instance.breadSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.breadSpritesName[i]];
                SandwichKitchenManager.instance.breadSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.breadSpritesCookedName[i]];
                SandwichKitchenManager.instance.breadSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.breadSpritesBurntName[i]];
                SandwichKitchenManager.instance.downBreadSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.downBreadSpritesName[i]];
                SandwichKitchenManager.instance.downBreadSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.downBreadSpritesCookedName[i]];
                SandwichKitchenManager.instance.downBreadSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.downBreadSpritesBurntName[i]];
                SandwichKitchenManager.instance.cheeseSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.cheeseSpritesName[i]];
                SandwichKitchenManager.instance.cheeseSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.cheeseSpritesCookedName[i]];
                SandwichKitchenManager.instance.cheeseSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.cheeseSpritesBurntName[i]];
                SandwichKitchenManager.instance.avocadoSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.avocadoSpritesName[i]];
                SandwichKitchenManager.instance.avocadoSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.avocadoSpritesCookedName[i]];
                SandwichKitchenManager.instance.avocadoSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.avocadoSpritesBurntName[i]];
                SandwichKitchenManager.instance.tomatoSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.tomatoSpritesName[i]];
                SandwichKitchenManager.instance.tomatoSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.tomatoSpritesCookedName[i]];
                SandwichKitchenManager.instance.tomatoSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.tomatoSpritesBurntName[i]];
                SandwichKitchenManager.instance.lettuceSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.lettuceSpritesName[i]];
                SandwichKitchenManager.instance.lettuceSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.lettuceSpritesCookedName[i]];
                SandwichKitchenManager.instance.lettuceSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.lettuceSpritesBurntName[i]];
                SandwichKitchenManager.instance.hamSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.hamSpritesName[i]];
                SandwichKitchenManager.instance.hamSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.hamSpritesCookedName[i]];
                SandwichKitchenManager.instance.hamSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.hamSpritesBurntName[i]];
                SandwichKitchenManager.instance.onionSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.onionSpritesName[i]];
                SandwichKitchenManager.instance.onionSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.onionSpritesCookedName[i]];
                SandwichKitchenManager.instance.onionSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.onionSpritesBurntName[i]];

                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];
                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }

                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }

                // The cup shadow is a single sprite, so reassigning it on every pass leaves the
                // same result.
                SandwichKitchenManager.instance.colaCupShadow = Game.spriteDict[Global.cityID][SandwichKitchenManager.colaCupShadowname];

            }

            for (int i = 0; i < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade.Length; i++)
            {
                string coffeeSpriteName = SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].spriteName;
                for (int j = 0; j < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].sprites.Length; j++)
                {
                    SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].sprites[j] = Game.spriteDict[Global.cityID][coffeeSpriteName];
                }
            }
            // The special-item renderers show the cookies delivery sprite chosen by the upgrade
            // level of product index 2.
            string b4_cookiesDeliverySprite = SandwichKitchenManager.cookiesDeliverySpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][b4_cookiesDeliverySprite];
        }
        #endregion
        //================================================================================//
        #region Asian
        else if (Global.cityID == 5)
        {
            // Frying-pan sprites follow the length of the static name list. The dish arrays
            // further down follow the lengths of the instance sprite arrays.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));
            AsianKitchenManager.instance.shadow = Game.spriteDict[Global.cityID][AsianKitchenManager.shadowName];
            for (int i = 0; i < AsianKitchenManager.fryingPanSpritesName.Length; i++)
            {
                AsianKitchenManager.instance.fryingPanSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.fryingPanSpritesName[i]];
            }
            // The tofu combination's index and name count also index the fish and steak
            // combinations, so all three must match in shape.
            for (int i = 0; i < AsianKitchenManager.instance.fryingPanTofuCombination.Length; i++)
            {
                for (int j = 0; j < AsianKitchenManager.instance.fryingPanTofuCombination[i].spriteName.Length; j++)
                {
                    AsianKitchenManager.instance.fryingPanTofuCombination[i].sprite[j] = Game.spriteDict[Global.cityID][AsianKitchenManager.instance.fryingPanTofuCombination[i].spriteName[j]];
                    AsianKitchenManager.instance.fryingPanFishCombination[i].sprite[j] = Game.spriteDict[Global.cityID][AsianKitchenManager.instance.fryingPanFishCombination[i].spriteName[j]];
                    AsianKitchenManager.instance.fryingPanSteakCombination[i].sprite[j] = Game.spriteDict[Global.cityID][AsianKitchenManager.instance.fryingPanSteakCombination[i].spriteName[j]];
                }
            }
            for (int i = 0; i < AsianKitchenManager.instance.dumplingDelivarySprite.Length; i++)
            {
                AsianKitchenManager.instance.dumplingDelivarySprite[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.dumplingDelivarySpriteName[i]];
                AsianKitchenManager.instance.greenTeaDeliverySprite[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.greenTeaDeliverySpriteName[i]];
                AsianKitchenManager.instance.plateSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.plateSpritesName[i]];
                AsianKitchenManager.instance.tofuSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.tofuSpritesName[i]];
                AsianKitchenManager.instance.fishSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.fishSpritesName[i]];
                AsianKitchenManager.instance.steakSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.steakSpritesName[i]];
                AsianKitchenManager.instance.teaPotSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.teaPotSpritesName[i]];
                AsianKitchenManager.instance.bokchoySprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.bokchoySpritesName[i]];
                AsianKitchenManager.instance.soygravySprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.soygravySpritesName[i]];
                AsianKitchenManager.instance.noodlesSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.noodlesSpritesName[i]];
            }
            for (int i = 0; i < AsianKitchenManager.instance.puddingDeliverySprite.Length; i++)
            {
                AsianKitchenManager.instance.puddingDeliverySprite[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.puddingDeliverySpriteName[i]];
            }
            // Here the loop length is the number of cola entries, and the same index reaches
            // fryerSprite and appetizerUpgrade, so those need at least as many entries as
            // colaSprites.
            for (int i = 0; i < BeverageManager.instance.colaSprites.Length; i++)
            {
                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }
                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];
                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }
            }
            // The name comes from puddingSpriteName indexed by the upgrade level of product index
            // 2. ChangeItemSpriteAccordingToUpgradeLevel is called after the renderer assignment
            // and works on the sprites resolved above.
            string b5_puddingDeliverySprite = AsianKitchenManager.puddingSpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][b5_puddingDeliverySprite];
            //== sprite to be changed accordin to upgradation level of product 2nd 2//
            AsianKitchenManager.instance.ChangeItemSpriteAccordingToUpgradeLevel();
        }
        #endregion
        // The only yield in the method. Everything above runs in the step where the coroutine
        // starts, and this yield just ends the coroutine after the frame.
        yield return new WaitForEndOfFrame();
    }
    #endregion
}
