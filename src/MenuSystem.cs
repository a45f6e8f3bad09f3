/*
 * Runs the menu state machine for the game's scenes: it keeps a list of MenuState components,
 * tracks the current one and switches between them through changeState, which calls OnExit on the
 * old state and OnEnter on the new. On Start it reads one-shot Global flags, set before a scene
 * load, to choose the state to open, and clears each flag it uses so later loads fall back to the
 * main menu. It also counts sessions, sends first-launch and app-launch analytics once per
 * process, mirrors the sound settings onto the settings toggles and plays the cloud animation that
 * covers scene changes. When the app loses or regains focus, it pauses play or refreshes services.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuSystem : MonoBehaviour {
    public delegate void UpdateHandler ();

    /// <summary>
    /// Raised once per frame from Update. Because the event is static, handlers stay subscribed
    /// across scene loads until they remove themselves.
    /// </summary>
    public static event UpdateHandler OnUpdate;

    private static MenuSystem _instance;
    /// <summary>
    /// Filled in the Inspector and searched by ID in changeState. Start takes element 0 as the
    /// starting state, so the list must not be empty.
    /// </summary>
    public List<MenuState> states;
    private StateID currentStateID;
    private MenuState currentState;
    public static float gameTimer;
    public Animator cloudAnimator;
    public GameObject tipsObj;
    public GameObject loadingObj;
    public static bool isLevelClicked;
    public GameObject cloudObject;
    public GameObject closedCloudObject;
    public Image loadingTruckImage;
    /// <summary>
    /// Set by every CloudStateTransition call. When Start runs during gameplay, a true value makes
    /// the cloud cover start closed and show the truck sprite.
    /// </summary>
    public static bool isBackDisabled;

    /// <summary>
    /// Returns the cached instance, or searches the scene on first access. This works even before
    /// this object's Awake has assigned the field.
    /// </summary>
    public static MenuSystem instance {
        get {
            if (_instance == null) // If _instance is not assigned, then find the object of type MenuSystem
			{
				_instance = FindObjectOfType<MenuSystem>();
            }

            return _instance;
        }
    }
    public Sprite truckImages;
    /// <summary>
    /// Static, so its value survives scene reloads. The session bookkeeping in Start therefore runs
    /// only for the first MenuSystem of the process.
    /// </summary>
    public static bool firstRun = true;
    bool isTablet;
    public StateID CurrentStateID {
        get { return currentStateID; }
    }

    public MenuState CurrentState {
        get { return currentState; }
    }

    /// <summary>
    /// Keeps the first instance it sees and does not remove later duplicates.
    /// </summary>
    void Awake () {
        if (_instance == null) // If _instance is not assigned assign this instance to it
        {
            _instance = this;
        }
        Global.LoadPlayerLevelUpDay ();

        // Awake runs before Start, and Start clears IsFirstLaunch. The launch date is therefore
        // stamped only on the first run.
        if (Global.IsFirstLaunch) {
            DailyRewardSystem.firstLaunchDate = DateTime.Now;
        }
    }

    /// <summary>
    /// Converts pixels to inches with Screen.dpi. Example: 1536 by 2048 pixels at 264 dpi gives
    /// 5.82 and 7.76 inches, so sqrt(33.85 + 60.18) is about 9.70.
    /// </summary>
    public static float DeviceDiagonalSizeInInches () {
        float screenWidth = Screen.width / Screen.dpi;
        float screenHeight = Screen.height / Screen.dpi;
        float diagonalInches = Mathf.Sqrt (Mathf.Pow (screenWidth, 2) + Mathf.Pow (screenHeight, 2));

        return diagonalInches;
    }

    /// <summary>
    /// Static, so the launch-source detection and the app_launch event run once per process, not
    /// once per scene load.
    /// </summary>
    private static bool isAppLaunchCalled = false;

    // Use this for initialization
    void Start () {
        Global.canShowPitchingSystem = true;
        // Adds the previous session's length to the lifetime total and restarts the count.
        // OnApplicationQuit stores CurrentSessionTime.
        if (firstRun == true) {
            firstRun = false;
            Global.SessionCount++;
            Global.LifeTimeSessionTime += Global.CurrentSessionTime;
            Global.CurrentSessionTime = 0f;
        }

        if (Global.IsFirstLaunch) {
            Global.IsFirstLaunch = false;
            Global.ftue_temp_container[0] = false;
            // Only the handheld branch sets isTablet. Console, desktop and unknown devices send
            // the unknown segment event and leave isTablet unchanged.
            switch (SystemInfo.deviceType) {
                case DeviceType.Handheld:
                    // A device counts as a tablet only on iOS with a screen diagonal above 6.5
                    // inches. Other handhelds, including all Android devices, take the phone
                    // branch.
                    if (Application.platform == RuntimePlatform.IPhonePlayer &&
                        DeviceDiagonalSizeInInches () > 6.5) { //for Ipad
                        Global.isTablet = true;
                        // Each seg_container slot guards one segment event, so the event is sent
                        // only while its slot is false. The matching seg_temp_container slot is
                        // set alongside it.
                        if (!Global.seg_container[12]) {
                            Global.seg_container[12] = true;
                            Global.seg_temp_container[12] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(
                                AnalyticsManager.AnalyticsEventName.Seg_deviceType_tablet);
                        }
                    } else {
                        Global.isTablet = false;
                        if (!Global.seg_container[13]) {
                            Global.seg_container[13] = true;
                            Global.seg_temp_container[13] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(
                                AnalyticsManager.AnalyticsEventName.Seg_deviceType_phone);
                        }
                    }
                    break;
                case DeviceType.Console:
                case DeviceType.Desktop:
                case DeviceType.Unknown:
                    if (!Global.seg_container[14]) {
                        Global.seg_container[14] = true;
                        Global.seg_temp_container[14] = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(
                            AnalyticsManager.AnalyticsEventName.Seg_deviceType_unknown);
                    }
                    break;
            }

            AnalyticsManager.instance.SendAnalyticsEvent (
                AnalyticsManager.AnalyticsEventName.ftue_l1_app_start);
            AnalyticsManager.instance.SendAnalyticsEvent (
                AnalyticsManager.AnalyticsEventName.ftue_l1_ui_first_prompt);
        }

        Input.multiTouchEnabled = false;

        // Restores normal time, because the pause menu sets timeScale to 0 and a scene can load
        // while it is still zero.
        Time.timeScale = 1f;

        // currentState already points at states[0] while the ID is NullStateID. The first
        // changeState below therefore calls states[0].OnExit before entering the chosen state.
        currentStateID = StateID.NullStateID;

        currentState = states[0];
        // Picks the opening state from the flags in priority order. Each non-gameplay branch
        // clears its own flag, shows the closed cloud and opens the cloud half a second later.
        if (Global.isGamePlayState) {
            if (isBackDisabled) {
                loadingTruckImage.sprite = truckImages;
                cloudObject.SetActive (true);
                closedCloudObject.SetActive (true);
            }

            changeState (StateID.InGameState);
            // If loadDelay held an earlier realtimeSinceStartup reading, it now holds elapsed
            // seconds. For example, a stamp of 12.0 read at 15.5 gives 3.5.
            Global.loadDelay = Time.realtimeSinceStartup - Global.loadDelay;
        }else if (Global.loadInteriorUpgradeScreen) {
            Global.loadInteriorUpgradeScreen = false;
            cloudObject.SetActive (true);
            closedCloudObject.SetActive (true);

            changeState (StateID.UpgradeMenuState);
            // Invoke finds the method by its name string, so renaming OpenCloud silently stops the
            // cloud from opening.
            Invoke ("OpenCloud", 0.5f);
        } else if (Global.loadExteriorUpgradeScreen) {
            Global.loadExteriorUpgradeScreen = false;
            cloudObject.SetActive (true);
            closedCloudObject.SetActive (true);

            changeState (StateID.ExteriorUpgradeState);
            Invoke ("OpenCloud", 0.5f);
        } else if (Global.loadLevelSelectionScreen) {
            Global.loadLevelSelectionScreen = false;
            cloudObject.SetActive (true);
            closedCloudObject.SetActive (true);

            changeState (StateID.LevelSelectionState);
            Invoke ("OpenCloud", 0.5f);
        } else if (Global.loadCitySelectionState)
        {
            Global.loadCitySelectionState = false;
            cloudObject.SetActive (true);
            closedCloudObject.SetActive (true);
            changeState (StateID.CitySelectionState);
            Invoke ("OpenCloud", 0.5f);
        }else if (Global.loadCitySelectionStateFromIngame)
        {
            Global.loadCitySelectionStateFromIngame = false;
            cloudObject.SetActive (true);
            closedCloudObject.SetActive (true);
            changeState (StateID.CitySelectionState);
            Invoke ("OpenCloud", 0.5f);
        }else if (Global.loadLevelResetScreen)
        {
            Global.loadLevelResetScreen = false;
            cloudObject.SetActive (true);
            closedCloudObject.SetActive (true);

            changeState (StateID.CitySelectionState);
            Invoke ("OpenCloud", 0.5f);
        }
        else {
            changeState (StateID.MainMenuState);
        }
        // Runs after the state is chosen, so the sound toggles and the XP HUD are set for
        // whichever screen opened.
        SoundCheck ();
        PlayerExperience.CalculatePlayerExperience ();
        PlayerExperience.SetHUDValue ();

        if (!isAppLaunchCalled) {
            isAppLaunchCalled = true;
            string cgpID="null";
			int NotificationID = AndroidNative.instance.GetNotificationID ();

			// Offsets the returned ID by the selected language index times 30 before testing it.
			// For example, language 0 and a return value of -1 give "-1", which is treated as a
			// launch from the launcher.
			NotificationID -= ((int)SettingScript.languageSelected * 30);
            cgpID = NotificationID.ToString();
            if (cgpID != "-1" && cgpID != "null") {
                Global.launchSource = "Notification";
            } else {
                Global.launchSource = "Launcher";
            }  
            // The same string is passed on as the notification type for the app_launch event sent
            // next.
            Param3.notificationType = cgpID;
            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.app_launch);
        }
    }

    /// <summary>
    /// Target of the Invoke calls in Start. Index 2 plays the plain open animation.
    /// </summary>
    void OpenCloud () {
        CloudStateTransition (2);
    }
    /// <summary>
    /// Applies the saved music and effects flags to the two audio sources and shows the matching on
    /// or off button. AudioListener.pause is cleared whenever either flag is on.
    /// </summary>
    public void SoundCheck () {
        if (Global.isBGMusicOn == true) {
            AudioListener.pause = false;

            SoundManager.instance.bgMusicSource.mute = false;
            instance.GetComponent<SettingScript> ().bgMusicOn.SetActive (true);
            instance.GetComponent<SettingScript> ().bgMusicOff.SetActive (false);
        } else {
            SoundManager.instance.bgMusicSource.mute = true;
            instance.GetComponent<SettingScript> ().bgMusicOn.SetActive (false);
            instance.GetComponent<SettingScript> ().bgMusicOff.SetActive (true);
        }

        if (Global.isSfxOn == true) {
            AudioListener.pause = false;

            SoundManager.instance.sfxSource.mute = false;
            instance.GetComponent<SettingScript> ().sfxOn.SetActive (true);
            instance.GetComponent<SettingScript> ().sfxOff.SetActive (false);
        } else {
            SoundManager.instance.sfxSource.mute = true;
            instance.GetComponent<SettingScript> ().sfxOn.SetActive (false);
            instance.GetComponent<SettingScript> ().sfxOff.SetActive (true);
        }
    }

    /// <summary>
    /// Returns true for Wi-Fi or LAN and for mobile data. NotReachable gives false.
    /// </summary>
    public static bool CheckInternetConnection () {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
            Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
            return true;
        }
        return false;
    }

    //Add `s` game state
    public void AddState (MenuState s) {
        if (s == null) {
            Debug.LogError ("FSM ERROR: Null reference is not allowed");
            return;
        }

        //First State inserted is also the Initial state 
        //  and the state the machine is in by default
        if (states.Count == 0) {
            states.Add (s);
            currentState = s;
            currentStateID = s.ID;
            return;
        }
        //Add the state to the List if it's not inside it
        foreach (MenuState state in states) {
            if (state.ID == s.ID) {
                Debug.LogError ("FSM ERROR: Impossible to add state " +
                    s.ID.ToString () +
                    " because state has already been added");
                return;
            }
        }

        states.Add (s);
    }

    //Delete the state with the 'id' given
    public void DeleteState (StateID id) {
        if (id == StateID.NullStateID) {
            Debug.LogError ("FSM ERROR: NullStateID is not allowed for a real state");
            return;
        }

        //Search the List and delete the state if it's inside it
        foreach (MenuState state in states) {
            if (state.ID == id) {
                // Returning right after Remove stops the foreach from advancing over the changed
                // list, which would otherwise throw.
                states.Remove (state);
                return;
            }
        }

        Debug.LogError ("FSM ERROR: Impossible to delete state " +
            id.ToString () + ". It was not on the list of states");
    }

    // Changed the state according to `id` given
    public void changeState (StateID id, bool fromback = false) {
        // Records a screen name for the target state. IDs not listed here, such as MainMenuState,
        // keep the previous screen name.
        switch (id) {
            case StateID.AchievementState:
                Global.invokedFromState = "AchievementScreen";
                break;
            case StateID.CareerState:
                Global.invokedFromState = "CareerScreen";
                break;
            case StateID.CitySelectionState:
                Global.invokedFromState = "CitySelectionScreen";
                break;
            case StateID.ExteriorUpgradeState:
                Global.invokedFromState = "ExteriorUpgradeScreen";
                break;
            case StateID.InGameState:
                Global.invokedFromState = "GamePlayScreen";
                break;
            case StateID.LevelResultState:
                Global.invokedFromState = "GameOverScreen";
                break;
            case StateID.LevelSelectionState:
                Global.invokedFromState = "LevelSelectionScreen";
                break;
            case StateID.PauseMenuState:
                Global.invokedFromState = "PauseMenuScreen";
                break;
            case StateID.SlotMachineState:
                Global.invokedFromState = "SlotMachineScreen";
                break;
            case StateID.UpgradeMenuState:
                Global.invokedFromState = "KitchenUpgradeScreen";
                break;
        }
        //Check if the state is in the List, and if it is, change the current_state value
        foreach (MenuState state in states) {
            if (state.ID == id) {
                if (currentState != null) {
                    currentState.OnExit ();
                    // Saves data on every successful switch, right after the old state has
                    // finished its exit work.
                    GoogleCloudSave.instance.OnClickSaveDataButton();
                }
                if (fromback) {
                    state.backID = currentState.ID;
                }

                //Set the state as current state
                currentState = state;
                currentStateID = state.ID;
                currentState.OnEnter ();
                break;
            }
        }
    }

    public void onBackClicked () {
        currentState.OnBack ();
    }

    /// <summary>
    /// Besides raising OnUpdate, starts the XP bar coroutine when requested. The flag is cleared
    /// first, so each request starts exactly one coroutine.
    /// </summary>
    void Update () {
        if (OnUpdate != null) {
            OnUpdate ();
        }
        if (PlayerExperience.doUpdate) {
            PlayerExperience.doUpdate = false;
            StartCoroutine (PlayerExperience.PlayerXPProgressBar ());
        }
    }
    //Cloud Transition
    public void CloudStateTransition (int stateIndex) {
        switch (stateIndex) {
            //Close Cloud
            case 0:
                cloudObject.SetActive (true);
                cloudAnimator.SetTrigger ("CloudClose");
                SoundManager.instance.PlaySFX (SoundState.SFX_CLOUD_WOOSH);
                break;
                //Zoom Open Cloud
            case 1:
                closedCloudObject.SetActive (false);
                cloudAnimator.SetTrigger ("CloudZoomOpen");
                SoundManager.instance.PlaySFX (SoundState.SFX_CLOUD_WOOSH);
                break;
                //Open Cloud
            case 2:
                closedCloudObject.SetActive (false);
                cloudAnimator.SetTrigger ("CloudOpen");
                SoundManager.instance.PlaySFX (SoundState.SFX_CLOUD_WOOSH);
                break;
        }
        isBackDisabled = true;
    }

    public void StartStateTransition () {
        StartCoroutine (StateTransitionInProgress ());
    }

    /// <summary>
    /// Stops the sounds and waits one second of scaled time. It then loads a scene chosen by the
    /// current state; other states load nothing.
    /// </summary>
    IEnumerator StateTransitionInProgress () {
        SoundManager.instance.RemoveAllSFXFromList ();
        SoundManager.instance.StopBGSound ();
        yield return new WaitForSeconds (1f);

        if (CurrentStateID == StateID.CitySelectionState) {
            CitySelectionState.instance.LoadNextScene (Global.cityID);
        } else if (CurrentStateID == StateID.LevelSelectionState) {
            if (Global.isGamePlayState) // to retry in same city.
            {
                if (Global.isBGMusicOn) {
                    // With music on, waits until the music volume reaches 0 before loading. This
                    // assumes something else is fading the volume down.
                    yield return new WaitUntil (() => SoundManager.instance.bgMusicSource.volume <= 0);
                }
                GetComponent<LevelSelection> ().menuHUD.SetActive (false);
                GetComponent<LevelSelection> ().levelSelectScreen.SetActive (false);
                GetComponent<LevelSelection> ().levelSelectChallangeScreen.SetActive (false);

                // City scenes are numbered from 1, so cityID 0 loads "City1".
                SceneManager.LoadScene ("City" + (Global.cityID + 1));
            } else {
                // Sets the flags that MenuSystem.Start reads after the reload, so MainMenu opens
                // at city selection rather than the main menu.
                Global.loadCitySelectionState = true;
                Global.loadLevelSelectionScreen = false;
                Global.loadExteriorUpgradeScreen = false;
                Global.loadInteriorUpgradeScreen = false;
                SceneManager.LoadScene ("MainMenu");
            }
        } else if (CurrentStateID == StateID.LevelResultState || CurrentStateID == StateID.PauseMenuState) {
            SceneManager.LoadScene ("MainMenu");
        }
    }

    /// <summary>
    /// On focus loss during play, pauses the game unless the overlay is showing or the game manager
    /// marks it as not interruptable. On regaining focus, refreshes server time, offers and
    /// challenges when online, then Facebook and the Twitter follow check.
    /// </summary>
    public void OnApplicationFocus (bool isFocused) {
        if (isFocused == false) {
            if (CurrentStateID == StateID.InGameState 
                && !instance.GetComponent<InGameState> ().bgOverlay.activeSelf 
                && GameManager.instance.isInterruptable) { //for pausing game when is warning on screen
                instance.GetComponent<InGameState>().OnClickPauseButton();
            }
        } else {
            if (CheckInternetConnection ()) {
                SessionHandler.instance.GetServerTime ();
                if (CurrentStateID == StateID.CitySelectionState && !PitchSystem.IsOfferAvailable) { //to pitch the offerpack when re-enter the app when not get the pitching system
                    PitchSystem.instance.CheckOfferPackTriggerCondition();
                }
                //for challenge enable checking
                if (Global.cityIDForEnableChallenge != -1 && CurrentStateID == StateID.CitySelectionState
                    && Global.cityIDForEnableChallenge != -1 
                    && !Global.isChallengeEnabled[Global.cityIDForEnableChallenge]) {
                    CitySelectionState.instance.CheckChallengeTrigger();
                    CitySelectionState.instance.settingChallengeUI();
                }
            }
            // Initialises Facebook if it is not ready yet; otherwise it records an app activation
            // and checks the like popup.
            if (InitPlugins.instance.initFB)
            {
                if (!Facebook.Unity.FB.IsInitialized) {
                    Facebook.Unity.FB.Init(FacebookManager.instance.OnInitComplete, FacebookManager.instance.OnHideUnity);
                }
                else
                {
                    Facebook.Unity.FB.ActivateApp();
                    FacebookManager.instance.CheckFacebookLikedPopup ();
                }
                
            }
            instance.GetComponent <StoreMenuState> ().CheckTwitterFollowed ();
        }
    }
    void OnApplicationQuit () {
        // realtimeSinceStartup is seconds since launch. Start adds this value to the lifetime
        // total on the next process's first run.
        Global.CurrentSessionTime = Time.realtimeSinceStartup;
        // Quitting mid-level counts as an attempt. The challenge event is sent when the current
        // city's challenge is both unlocked and enabled.
        if(instance.CurrentStateID == StateID.InGameState){
            //level_attempt_challange OR level_attempt
            if(Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID]){
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
            }else{
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.level_attempt);
            }
            Debug.Log("attemptResult" + Param4.attemptResult);
        }
    }
}
