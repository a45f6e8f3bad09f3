/*
 * Runs the pause screen as a menu state: entering it freezes time, mutes effects and shows the
 * pause panel, and leaving it hides and resets the panel. Its component is kept disabled except
 * between OnEnter and OnExit, so Escape is only polled while paused. Back requests first close the
 * notification popup or settings before resuming play through MenuSystem.changeState. Button
 * handlers resume, retry, open settings or quit to city selection. isMenuButtonClicked locks out
 * further input once a retry or quit has begun.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenuState : MenuState {

    public GameObject pauseMenu;
    public static bool isGamePause;
    bool isMenuButtonClicked;

    /// <summary>
    /// Starts disabled so Update does not poll Escape until the state is entered.
    /// </summary>
    void Awake () {
        enabled = false;
        stateID = StateID.PauseMenuState;
    }
    public override void OnEnter () {
        enabled = true;
        // Clears the lock left by an earlier retry or quit, so the buttons work again on each
        // pause.
        isMenuButtonClicked = false;
        Global.isGamePlayState = true;

        Time.timeScale = 0;
        pauseMenu.SetActive (true);
        isGamePause = true;

        SoundManager.instance.MuteAllSFXFromList (true);
        CitySelectionState.instance.menuHUD.SetActive (true);

        //close communication screens.
        if(GenerateCollectableCoins.instance.parentObj != null && GenerateCollectableCoins.instance.parentObj.childCount > 0){
            GenerateCollectableCoins.instance.parentObj.gameObject.SetActive(false);
        }

    }

    public override void OnExit () {
        enabled = false;
        Global.isGamePlayState = false;

        pauseMenu.SetActive (false);
        // Rebind resets the animator to its default pose, so the next pause plays its opening
        // animation from the start.
        pauseMenu.GetComponent<Animator> ().Rebind ();

        // Effects are unmuted only when they are enabled in settings and isGamePause has been
        // cleared by the resume, retry or quit paths.
        if (Global.isSfxOn && !isGamePause) {
            SoundManager.instance.MuteAllSFXFromList (false);
        }
    }

    /// <summary>
    /// Closes the topmost layer first: the notification popup, then the language popup or settings.
    /// Only when none of these is open does it restore time and return to InGameState.
    /// </summary>
    public override void OnBack () {
        if (isMenuButtonClicked) {
            return; //Do nothing
        }

        if (MainMenuState.instance.notificationPopUp.activeSelf) {
            MainMenuState.instance.DisableNotificationPopUp ();
        } else
        if (MenuSystem.instance.GetComponent<SettingScript> ().enabled) {
            if (MenuSystem.instance.GetComponent<SettingScript> ().languageSelectPopup.activeSelf) {
                MenuSystem.instance.GetComponent<SettingScript> ().OnCloseLanguageSelectionPopUp ();
            } else {
                GetComponent<SettingScript> ().OnSettingsBack ();
            }
        } else {
            Time.timeScale = 1;
            isGamePause = false;
            SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
            MenuSystem.instance.changeState (StateID.InGameState);
        }
    }

    void Start () {

    }

    void Update () {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            OnBack ();
        }
    }

    public void OnClickPauseScreenEvents (int buttonIndex) {
        if (isMenuButtonClicked) {
            return;
        }

        switch (buttonIndex) {
            // Button indices are assigned by the pause menu buttons. City 6 also gets its own
            // background track after resuming.
            case 0:
                OnBack ();
                if (Global.cityID == 6)
                    SoundManager.instance.PlayBGSound (SoundState.SFX_BBQ_BG);
                break; //resume
            case 4:
                OnBack ();
                break;; //home
            // Locks input, then hands off to LevelResultState.Retry.
            case 1: //Retry
                if (OnBoarding.instance.onBoardingPlaying) {
                    OnBoarding.instance.HideInGameOnBoarding (OnBoarding.instance.currentBoardingID);
                    OnBoarding.instance.onBoardingPlaying = false;
                }
                isGamePause = false;
                pauseMenu.SetActive (false);
                isMenuButtonClicked = true;
                MenuSystem.instance.GetComponent<LevelResultState> ().Retry ();
                break;;
            case 2: //setting
                pauseMenu.SetActive (false);
                SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
                // Enabling SettingScript makes OnBack route to the settings back handler instead
                // of resuming.
                MenuSystem.instance.GetComponent<SettingScript> ().enabled = true;
                break;
            case 3:
                if (OnBoarding.instance.onBoardingPlaying) {
                    OnBoarding.instance.HideInGameOnBoarding (OnBoarding.instance.currentBoardingID);
                    OnBoarding.instance.onBoardingPlaying = false;
                }
                isMenuButtonClicked = true;
                if(Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID]){
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
                }else{
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.level_attempt);
                }
                Debug.Log("attemptResult" + Param4.attemptResult);
                Time.timeScale = 1;
                isGamePause = false;
                MenuSystem.instance.GetComponent<InGameState> ().inGameHUD.SetActive (false);
                MenuSystem.instance.GetComponent<InGameState> ().gamePlay.SetActive (false);
                // MenuSystem.Start reads this flag after the next load to open city selection. The
                // closing cloud starts that transition.
                Global.loadCitySelectionStateFromIngame = true;
                Global.isGamePlayState = false;
                MenuSystem.instance.CloudStateTransition(0);
                break;
        }

    }
}
