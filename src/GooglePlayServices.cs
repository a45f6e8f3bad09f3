/*
 * Runs Google Play sign-in, shows the achievement and leaderboard screens, reports scores and
 * achievements, and runs the first cloud-data load that decides when ServerDataHandler moves to
 * the next scene. LogIn activates Play Games with saved games when online, then waits one frame
 * and calls Init. Init signs in if needed, opens any screen queued by DisplayAchievement or
 * DisplayLeaderboard, then calls LoadCloudData. LoadCloudData either moves on at once or starts
 * GoogleCloudSave's load under a repeating timeout timer. The flags stored through PlayerPrefsX
 * survive restarts; the static fields last only for the running session.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class GooglePlayServices : MonoBehaviour {

	static GooglePlayServices _instance;
	/// <summary>
	/// Queued by DisplayAchievement or DisplayLeaderboard, then used and cleared by Init once the
	/// user is signed in, so at most one screen opens per sign-in.
	/// </summary>
	private bool achievementButtonClicked = false;
	private bool leaderboardButtonClicked = false;

	public static GooglePlayServices instance
	{ 
		// Finds the instance lazily through FindObjectOfType, so this stays null while no
		// GooglePlayServices exists in the loaded scenes.
		get { if(_instance == null) { _instance = FindObjectOfType<GooglePlayServices>(); } return _instance; }
	}
	
	public bool Authenticated
	{
		get {
			// Reads whichever platform Social.Active is; after PlayGamesPlatform.Activate that is
			// Play Games.
			return Social.Active.localUser.authenticated;
		}
	}

	/// <summary>
	/// Each persisted flag uses its own name as the PlayerPrefsX key and reads false until it is
	/// set.
	/// </summary>
	public static bool syncSuccessShown {
		get{ return PlayerPrefsX.GetBool("syncSuccessShown",false);}
		set{ PlayerPrefsX.SetBool("syncSuccessShown", value);}
	}

	public static bool isResetDone{
		get{ return PlayerPrefsX.GetBool("isResetDone",false);}
		set{ PlayerPrefsX.SetBool("isResetDone",  value);}
	}

	public static bool isLoadCalled {
		get{ return PlayerPrefsX.GetBool("isLoadCalled",false);}
		set{ PlayerPrefsX.SetBool("isLoadCalled",  value);}
	}

	public static bool isNoSyncClicked
	{
		get{ return PlayerPrefsX.GetBool("isNoSyncClicked",false);}
		set{ PlayerPrefsX.SetBool("isNoSyncClicked",  value);}
	}

	public static bool userClickNoSave{
		get{ return PlayerPrefsX.GetBool("userClickNoSave",false);}
		set{ PlayerPrefsX.SetBool("userClickNoSave",  value);}
	}


	public static bool clickNoInternet
	{
		get{ return PlayerPrefsX.GetBool("clickNoInternet",false);}
		set{ PlayerPrefsX.SetBool("clickNoInternet",  value);}
	}


	void Awake(){
		// The first instance to wake claims the static slot; a later copy does not replace it but
		// is still kept across scene loads.
		if (_instance == null) {
			_instance = this;
		}
		
		// Sets this to not be destroyed when reloading scene
		DontDestroyOnLoad(gameObject);     
	}

	public static bool checkAuthentication{
		// Unlike the other flags this defaults to true; SignOut sets it false and a successful
		// Init sets it true.
		get{ return PlayerPrefsX.GetBool("checkAuthentication", true);  }
		set{ PlayerPrefsX.SetBool("checkAuthentication", value);}
	}

	void Start () {
	}

	/// <summary>
	/// This is compared against the tick count in GoogleCloudTimer, not against seconds.
	/// </summary>
	public static float cloudLoadingMaxWaitingTime = 10.0f;
	public static string cloudStatus = string.Empty;

	public void LogIn(){

		// An already signed-in user skips setup, DefineSize and Init entirely.
		if (Authenticated) {
			return;
		}
	
		if (MenuSystem.CheckInternetConnection ())
        {
            PlayGamesPlatform.DebugLogEnabled = false;
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
            PlayGamesPlatform.InitializeInstance(config);
			PlayGamesPlatform.Activate();
		}
        // These run whether or not the connection check passed, so Init is still attempted
        // offline.
        GameData.instance.DefineSize();
        StartCoroutine(DoInit());
	}

    IEnumerator DoInit()
    {
        // Delays Init to the end of the current frame.
        yield return new WaitForEndOfFrame();
        Init();
    }

	public void ClickOnLogin()
	{
		// Offline, only the disabled-tap sound plays and no login starts.
		if (MenuSystem.CheckInternetConnection ()) {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
			LogIn ();
		} else {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
		}
	}

	public void SignOut(){
		PlayGamesPlatform.Instance.SignOut ();
		checkAuthentication = false;
	}

	public bool checkPlayerLoggedIn(){
		// Asks PlayGamesPlatform directly, whereas Authenticated goes through Social.Active.
		return PlayGamesPlatform.Instance.IsAuthenticated();
	}

	public void Init(){
		
		// Both branches do the same post-login work, so a change to one must be made in the other.
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					checkAuthentication = true;
					Global.userGPlayID = Social.localUser.id;

					if (achievementButtonClicked) {
						ShowAchievementsUI ();
					}
					if (leaderboardButtonClicked) {
						ShowLeaderboardUI ();
					}

					achievementButtonClicked = false;
					leaderboardButtonClicked = false;

                    LoadCloudData();

				}else{
					// A failed sign-in skips the cloud load and advances the scene straight away.
					if (ServerDataHandler.instance != null)
					{
						ServerDataHandler.instance.LoadNextScene();
					}
				}
			});
		} else {
			checkAuthentication = true;
			Global.userGPlayID = Social.localUser.id;

			if (achievementButtonClicked) {
				ShowAchievementsUI ();
			}
			if (leaderboardButtonClicked) {
				ShowLeaderboardUI ();
			}

			achievementButtonClicked = false;
			leaderboardButtonClicked = false;

            LoadCloudData();
		}

	}

    private void LoadCloudData()
    {
        // Example: isLoadCalled true and userClickNoSave false skips the cloud load;
        // isiCloudLoadingFail, set by a timeout, skips it as well.
        if ((isLoadCalled && !userClickNoSave) || isiCloudLoadingFail)
        {
            if (ServerDataHandler.instance != null)
            {
                ServerDataHandler.instance.LoadNextScene();
            }
        }
        else {
            if (MenuSystem.CheckInternetConnection())
            {
                cloudStatus = "GoogleCloudTimer Start";
                // The first tick comes after 1 second, then one every 10 seconds while the load
                // runs.
                InvokeRepeating("GoogleCloudTimer", 1f, 10f);
                GoogleCloudSave.instance.OnClickLoadDataButton();
            }
            else {
                if (ServerDataHandler.instance != null)
                {
                    ServerDataHandler.instance.LoadNextScene();
                }
            }
        }
    }

	public void ReloadScene(){
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		CitySelectionState.instance.syncSuccess.SetActive (false);
		CitySelectionState.instance.loginPopup.SetActive (false);
		CitySelectionState.instance.loadingScreen.SetActive (true);
		// The half-second delay lets the loading screen show before SyncData runs.
		Invoke("Sync",0.5f);
	}

	void Sync(){
		GoogleCloudSave.instance.SyncData ();
	}

	public void OnClickCloseSync(){
		isNoSyncClicked = true;
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		CitySelectionState.instance.syncSuccess.SetActive (false);
		CitySelectionState.instance.loginPopup.SetActive (false);
		CitySelectionState.instance.loadingScreen.SetActive (false);


	}


	public void ReportAchievement(string id){

		if (Social.localUser.authenticated) {
			// A progress of 100 fully unlocks the achievement; the callback result is ignored, and
			// nothing is sent while signed out.
			Social.ReportProgress (id, 100.0, (bool success) => {
			});		
		}


	}

	public void ReportScore (int score, string leaderboardID) {
		if (Social.localUser.authenticated) {
			Social.ReportScore (score, leaderboardID, (bool success) => { 
			});
		}
	}

    /// <summary>
    /// isiCloudInitComplete is set by IOSBridge.initwithCloudData.
    /// </summary>
    public static bool isiCloudInitComplete = false;
    public static bool isiCloudLoadingFail = false;

	void ShowAchievementsUI(){
		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.gPlay_missions_and_achievements_shown);
		Social.ShowAchievementsUI ();
	}

	void ShowLeaderboardUI(){
		Social.ShowLeaderboardUI ();
	}


	public void DisplayAchievement(){
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

		if (!MenuSystem.CheckInternetConnection ())
        {
			MainMenuState.instance.ShowNoInternetPopup();
		}else{
			achievementButtonClicked = true;
			leaderboardButtonClicked = false;
            // Only the achievement path sets invokedFromState.
            Global.invokedFromState = "CitySelectionScreen";
            // Init runs by name after 0.15 seconds rather than directly.
            Invoke("Init", 0.15f);
		}
	}

	public void DisplayLeaderboard(){

		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

		if (!MenuSystem.CheckInternetConnection ()) {
			MainMenuState.instance.ShowNoInternetPopup();
		} else {
			achievementButtonClicked = false;
			leaderboardButtonClicked = true;
			Invoke("Init", 0.15f);
		}
	}

	public static float cloudLoadingTimer = 0f;

	void GoogleCloudTimer(){
		if (gameObject.activeSelf) {
            if(gameObject != null)
            {
                // Adds one per tick, so from 0 with the 10.0 limit the tenth tick, about 91
                // seconds after the start, ends the wait.
                cloudLoadingTimer = cloudLoadingTimer + 1f;
                if (cloudLoadingTimer >= cloudLoadingMaxWaitingTime)
                {
                    CancelInvoke("GoogleCloudTimer");
                    StopLoadingGoogleCloud();
                }
            }else{
                CancelInvoke("GoogleCloudTimer");
            }
        
		} else {
			CancelInvoke("GoogleCloudTimer");
		}
	}

	public void RestartGoogleCloudTimer(){
		// This does not reset cloudLoadingTimer, so counting resumes from its current value.
		InvokeRepeating("GoogleCloudTimer", 1f, 10f);
	}

	public void CancelGoogleCloudTimer(){
		CancelInvoke ("GoogleCloudTimer");
	}

	void StopLoadingGoogleCloud(){
        // The flag is set before the check, so LoadCloudData will skip cloud loading later even
        // when no scene change happens here.
        isiCloudLoadingFail = true;
            // If the last cloud callout already completed, the timeout only records the failure.
            if (ServerDataHandler.instance != null && !isLastCloudCalloutCompleted)
            {
                ServerDataHandler.instance.LoadNextScene();
            }
    }

    public static bool isLastCloudCalloutCompleted = false;

	}
