/*
 * Runs the settings screen. The component disables itself in Awake. While another script keeps it
 * enabled, Update copies the Facebook and Social login states onto paired login/logout buttons
 * each frame. Button handlers toggle music and sound effects, close the screen, start social login
 * or logout, open a prefilled support mail, and change the language; language changes write the
 * static languageSelected and Global.oldLanguageSelected and relocalize other open screens. A
 * confirmed reset sets the time scale back to 1 and calls OnClickReset a second later.
 * OnClickReset wipes PlayerPrefs and static game state, puts back the values it saved first, and
 * reloads the MainMenu scene.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using Facebook.Unity;
using Facebook.MiniJSON;
using System.Collections.Generic;
using System.Linq;



/// <summary>
/// Holds the settings panel's inspector references and the handlers its buttons call by index; most
/// game state it touches lives in static fields of other classes.
/// </summary>
public class SettingScript : MonoBehaviour
{
    public NotificationManager notificationManager;
    public GameObject settingScreen;
    public GameObject resetConfirmScreen;
    public GameObject fbLogIn;
    public GameObject fbLogOut;
    public GameObject gpsLogIn;
    public GameObject gpsLogOut;
    public Slider musicSlider;
    public Slider sfxSlider;
	public Dropdown localizationOption;
	/// <summary>
	/// Static, so every instance and later scene loads share it; its integer value indexes
	/// languageSelectionSprites and is compared with 5 to place the scroll grid, so the enum order
	/// has to match the order of the sprites.
	/// </summary>
	public static Languages languageSelected = Languages.ENGLISH;
    public GameObject bgMusicOn;
    public GameObject bgMusicOff;
    public GameObject sfxOn;
    public GameObject sfxOff;
    public string mailSubject;
    public Text bundleVersionCodeText;
    private float prevMusicVal = 1f;
    private float prevSfxValue = 1f;
    /// <summary>
    /// Recipient of the support mail built in SocialEvents case 2; it is URL-escaped before it goes
    /// into the mailto link.
    /// </summary>
    private string sendMailTo = "support@gamestudio.example";

    public GameObject languageSelectPopup;
    public GameObject settingCloseButton;
    public Text settingtext;
    public Sprite blueButtonSprite, greyButtonSprite;
    public Image[] languageSelectionSprites;
    public RectTransform languageSelectScrollBarGrid;
    /// <summary>
    /// Set to true when a reset is confirmed; no code in this class sets it back to false.
    /// </summary>
    public static bool isReset = false;
    /// <summary>
    /// Names compared with Application.systemLanguage.ToString() in ResettingLanguage, so each
    /// entry must match a SystemLanguage member name exactly; the two Chinese variants do not match
    /// "Chinese" and are handled separately.
    /// </summary>
    private string[] totalLanguages = { "English", "Chinese", "German", "Spanish", "French", "Indonesian", "Italian","Japanese", "Korean", "Portuguese", "Russian"};

    void Awake()
    {
		// Keeps Update and its per-frame login polling off until another script sets enabled to
		// true, which also runs OnEnable; closing the screen through OnClickSettingEvents(3) turns
		// it off again.
		this.enabled = false;
    }

	void Update()
	{
        // Escape closes the language popup here; all other back handling goes through
        // OnSettingsBack.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(languageSelectPopup.activeSelf)
                languageSelectPopup.SetActive(false);
        }
        // Each branch checks activeSelf first, so SetActive and CorrectImagePositions run only on
        // the frame when the login state actually changes, not on every frame.
        if (FB.IsLoggedIn)
        {
            if (fbLogIn.activeSelf)
            {
                ScriptLocalize.info.CorrectImagePositions();
                fbLogIn.SetActive(false);
            }

            if (!(fbLogOut.activeSelf))
            {
                ScriptLocalize.info.CorrectImagePositions();
                fbLogOut.SetActive(true);
            }
        }
        else
        {
            if (!(fbLogIn.activeSelf))
            {
                ScriptLocalize.info.CorrectImagePositions();
                fbLogIn.SetActive(true);
            }
            if (fbLogOut.activeSelf)
            {
                fbLogOut.SetActive(false);
                ScriptLocalize.info.CorrectImagePositions();
            }
        }

        // Same pattern for the platform social user: the GPS login button is shown while not
        // authenticated and the logout button while authenticated.
        if (Social.localUser.authenticated)
        {
            if (gpsLogIn.activeSelf)
            {
                ScriptLocalize.info.CorrectImagePositions();
                gpsLogIn.SetActive(false);
            }
            if (!(gpsLogOut.activeSelf))
            {
                ScriptLocalize.info.CorrectImagePositions();
                gpsLogOut.SetActive(true);
            }

        }
        else
        {
            if (!(gpsLogIn.activeSelf))
            {
                ScriptLocalize.info.CorrectImagePositions();
                gpsLogIn.SetActive(true);
            }
            if (gpsLogOut.activeSelf)
            {
                ScriptLocalize.info.CorrectImagePositions();
                gpsLogOut.SetActive(false);
            }

        }

        // Called every frame while this component is enabled, not just when the login state
        // changes.
        InitPlugins.instance.CheckGoogleplayLoggIn();
    }
    /// <summary>
    /// Each time the screen is enabled, it hides the language popup, shows the panel, writes the
    /// current version code, records where the screen was opened from, and sends the shown
    /// analytics event.
    /// </summary>
    public void OnEnable()
    {
        languageSelectPopup.SetActive(false);
        settingScreen.SetActive(true);
        bundleVersionCodeText.text = ServerDataHandler.instance.applicationCurrentVersionCode.ToString();

        // City selection and the pause menu get fixed screen names; any other state is stored by
        // its enum name, for example StateID.MainMenuState becomes "MainMenuState".
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            Global.invokedFromState = "CitySelectionScreen";
        }
        else if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
        {
            Global.invokedFromState = "PauseMenuScreen";
        }
        else
        {
            Global.invokedFromState = MenuSystem.instance.CurrentStateID.ToString();
        }

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.settings_screen_shown);

        // Sprite i is blue when i equals the integer value of languageSelected and grey otherwise,
        // so exactly one button is highlighted if the value falls within the array.
        for (int i = 0; i < languageSelectionSprites.Length; i++)
        {
            if (i == (int)languageSelected)
            {
                languageSelectionSprites[i].sprite = blueButtonSprite;
            }
            else
            {
                languageSelectionSprites[i].sprite = greyButtonSprite;
            }
        }

        // Enum values 0 to 4 put the grid at y -105 and every higher value at y 105, so the
        // highlighted language starts in view.
        if ((int)languageSelected < 5)
        {
            languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, -105);
        }
        else
        {
            languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, 105);
        }

        // After the labels are relocalized, languageSelected is parsed again from the stored
        // language name.
        ScriptLocalize.info.OnLocalize();
        // The stored name is uppercased and parsed as a Languages member, for example "Portuguese"
        // becomes "PORTUGUESE"; Enum.Parse throws ArgumentException if the name matches no member.
        languageSelected = (Languages)(Enum.Parse(typeof(Languages), Global.oldLanguageSelected.ToUpper()));
    }

	/// <summary>
	/// Button index 0 opens the reset confirmation, 1 toggles music, 2 toggles sound effects and 3
	/// closes the screen; any other index does nothing.
	/// </summary>
	public void OnClickSettingEvents(int buttonIndex)
	{
        switch (buttonIndex)
        {
            case 0:
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    resetConfirmScreen.SetActive(true);
                }
                break;
            case 1:
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    // The Global flag, the music source's mute and the on/off icons are flipped
                    // together so the three stay in step.
                    if (Global.isBGMusicOn)
                    {
                        Global.isBGMusicOn = false;
                        SoundManager.instance.bgMusicSource.mute = true;
                        bgMusicOn.SetActive(false);
                        bgMusicOff.SetActive(true);
                    }
                    else
                    {
                        Global.isBGMusicOn = true;
                        SoundManager.instance.bgMusicSource.mute = false;
                        bgMusicOn.SetActive(true);
                        bgMusicOff.SetActive(false);
                    }
                    break;
                }
            case 2:
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    if (Global.isSfxOn)
                    {
                        Global.isSfxOn = false;
                        SoundManager.instance.sfxSource.mute = true;
                        // Besides the main effects source, the sources kept in the SoundManager
                        // list are muted as well.
                        SoundManager.instance.MuteAllSFXFromList(true);
                        sfxOn.SetActive(false);
                        sfxOff.SetActive(true);
                    }
                    else
                    {
                        Global.isSfxOn = true;
                        SoundManager.instance.sfxSource.mute = false;
                        // When unmuting from the pause menu state, only the main effects source is
                        // unmuted and the listed sources stay muted.
                        if (MenuSystem.instance.CurrentStateID != StateID.PauseMenuState)
                        {
                            SoundManager.instance.MuteAllSFXFromList(false);
                        }
                        
                        sfxOn.SetActive(true);
                        sfxOff.SetActive(false);
                    }
                    break;
                }
            case 3:
                {
                    // No tap sound plays while the StoreMenuState component is enabled.
                    if (MenuSystem.instance.gameObject.GetComponent<StoreMenuState>().enabled == false)
                    {
                       SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    }
                    if (resetConfirmScreen.activeSelf)
                    {
                        resetConfirmScreen.SetActive(false);
                    }
                    // Closing hides the reset confirmation first if it is open, so it cannot stay
                    // visible on its own.
                    settingScreen.SetActive(false);
                    // Rebind puts the Animator back in its default state, so the next opening
                    // plays the panel animation from the start.
                    settingScreen.GetComponent<Animator>().Rebind();
                    // During gameplay the pause menu is shown again, because settings were opened
                    // from it.
                    if (Global.isGamePlayState)
                    {
                        MenuSystem.instance.gameObject.GetComponent<PauseMenuState>().pauseMenu.SetActive(true);
                    }
                    // Turns off per-frame login polling until the screen is enabled again.
                    this.enabled = false;
                    break;
                }
        }
	}

    /// <summary>
    /// Plays the tap sound at once and hands the actual action to a coroutine that waits for that
    /// sound to finish.
    /// </summary>
    public void SocialButtonClick(int index)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        StartCoroutine(SocialEvents(index));
    }
    private IEnumerator SocialEvents(int buttonIndex)
    {
        // Waits until the effects source stops playing before starting a login, logout or mail, so
        // the tap sound is not cut off.
        yield return new WaitUntil(() => !SoundManager.instance.sfxSource.isPlaying);
        Debug.Log("out side  switch");
        // Every index marks the settings screen as the origin before the switch, including index
        // 2.
        Global.invokedFromState = "SettingsScreen";
        switch (buttonIndex)
        {

            // Google Play button: if not authenticated it either shows the no-internet popup or
            // starts a login; if authenticated it signs out.
            case 0:
                {
                    Debug.Log("out side ");
                    if (!Social.localUser.authenticated)
                    {
                        Debug.Log("in side  auth");
                        if (!MenuSystem.CheckInternetConnection())
                        {
                            Debug.Log("in side  internet");
                            MainMenuState.instance.ShowNoInternetPopup();
                        }
                        else
                        {
                            Debug.Log("in side  login");
                            GooglePlayServices.instance.LogIn();
                            ScriptLocalize.info.CorrectImagePositions();
                        }
                    }
                    else
                    {
                        Debug.Log("in side  logout");
                        GooglePlayServices.instance.SignOut();
                    }

                }
                break;

            // Facebook button: when logged out it starts the login with source "SettingFBLogin",
            // then plays the main menu music when offline or stops background music when online;
            // when logged in it logs out.
            case 1:
	             {
                if (!FB.IsLoggedIn)
                {
                    Global.sourceType = "SettingFBLogin";
                    FacebookManager.instance.CallFBLogin(0);
                    ScriptLocalize.info.CorrectImagePositions();

                        if (!MenuSystem.CheckInternetConnection())
                        {
                            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
                        }
                        else
                        {
                            SoundManager.instance.StopBGSound();
                        }
                    }
                else
                {
                    FacebookManager.instance.Logout();
                }
			     break;
	            }

            // Builds a support mail from the MailText resource with device and account details
            // filled in, then hands it to the mail client through a mailto URL.
            case 2:
                {
                    // The load is tried a second time if the first returns null; if both fail,
                    // reading .text throws NullReferenceException.
                    TextAsset txtAsset = Resources.Load(@"MailText") as TextAsset;
                    if (txtAsset == null)
                    {
                        txtAsset = Resources.Load(@"MailText") as TextAsset;
                    }
                    string txt = txtAsset.text;

                    // Keeps only the digit characters of the device identifier, in order; letters
                    // and dashes are dropped.
                    string sof = new string(SystemInfo.deviceUniqueIdentifier.ToCharArray().Where(c => char.IsDigit(c)).ToArray());

                    // The digit string is split into groups of 8 by inserting '|' separators.
                    int chunkSize = 8;

                    int stringLength = sof.Length;

                    int forLoopCondition = stringLength / chunkSize;

                    for (int tempInt = 0; tempInt < forLoopCondition; tempInt++)
                    {
                        // Each earlier insert shifts the string right by one, hence the + tempInt;
                        // with 20 digits the loop runs twice and inserts at 8 and then 17, giving
                        // groups of 8, 8 and 4.
                        int insertPosition = chunkSize * (tempInt + 1) + tempInt;

                        // Keeps a separator off the end: with exactly 16 digits the second insert
                        // would land at 17 in a 17-character string, so it is skipped and no empty
                        // last group is made.
                        if (insertPosition < sof.Length)
                        {
                            sof = sof.Insert(insertPosition, "|");
                        }

                    }

                    // With no digits at all, Split returns one empty string and double.Parse
                    // throws FormatException.
                    string[] myArrary = sof.Split('|');

                    for (int i = 0; i < myArrary.Length; i++)
                    {
                        double tempDigit = double.Parse(myArrary[i]);
                        // Only the first four groups are stored; with more than 32 digits the rest
                        // are parsed and then dropped.
                        switch (i)
                        {
                            case 0:
                                Global.udidForAmazonaPart1 = tempDigit;
                                break;
                            case 1:
                                Global.udidForAmazonaPart2 = tempDigit;
                                break;
                            case 2:
                                Global.udidForAmazonaPart3 = tempDigit;
                                break;
                            case 3:
                                Global.udidForAmazonaPart4 = tempDigit;
                                break;
                        }
                    }

                    // Joins the four parts through double.ToString, so leading zeros in a group
                    // are lost; a group "00123456" is written as "123456".
                    string newClintID = Global.udidForAmazonaPart1.ToString() +
                                        Global.udidForAmazonaPart2.ToString() +
                                        Global.udidForAmazonaPart3.ToString() +
                                        Global.udidForAmazonaPart4.ToString();

                    // Each token in the template is replaced with a live value; String.Replace
                    // matches case-sensitively, and a token missing from the template is simply
                    // left out.
                    txt = txt.Replace("ReplaceTime", DateTime.Now.ToString());
                    txt = txt.Replace("ReplaceGameVersion", ServerDataHandler.instance.buildVersionNumber.ToString());
                    txt = txt.Replace("ReplacePlatform", "" + SystemInfo.operatingSystem); //It will return 'iPhone OS 10.2.1'
                    txt = txt.Replace("ReplaceDevice", "" + SystemInfo.deviceModel);
                    txt = txt.Replace("ReplaceUIID", "" + newClintID);
                    txt = txt.Replace("ReplaceFBID", "" + FacebookManager.userId);
                    txt = txt.Replace("ReplaceGoogleID", "" + Social.localUser.id);
                    txt = txt.Replace("ReplaceFCMRegisterationID", "" + FirebaseAnalyticsEvents.FirebaseToken);
                    txt = txt.Replace("ReplaceOSVersion", "" + SystemInfo.operatingSystem);

                    Debug.Log("clintID :" + newClintID);

                    string subject = mailSubject;
                    string body = txt;

                    // Session data is saved before the optimal time is worked out from it.
                    SessionHandler.instance.SaveSessionData();
                    DateTime time;

                    time = DateTime.Now;
                    // The notification time is now plus CalculateOptimalTime seconds for one day
                    // ahead; the next lines turn this back into a span from the current time and
                    // add it again, which gives the same moment apart from the small drift between
                    // DateTime.Now reads.
                    time = time.AddSeconds(SessionHandler.instance.CalculateOptimalTime(DateTime.Now.AddDays(1)));

                    TimeSpan offset = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
                    double totalOffsetSeconds = offset.TotalSeconds;

                    TimeSpan ts2 = time - DateTime.Now;
                    double timeToSeconds = ts2.TotalSeconds;
                    // This token is replaced in body, the copy made from the already filled
                    // template.
                    body = body.Replace("ReplaceOptimalTime", "" + Convert.ToString(DateTime.Now.AddSeconds(timeToSeconds)));

                    string me = WWW.EscapeURL(sendMailTo);
                    // The address, subject and body are escaped before they go into the mailto URL.
                    Application.OpenURL("mailto:" + me + "?subject=" + WWW.EscapeURL(subject).Replace("+", "%20") + "&body=" + WWW.EscapeURL(body).Replace("+", "%20"));

                    break;
                }
                
        }
        // Runs after every case, including an unknown index.
        ScriptLocalize.info.CorrectImagePositions(); 
    }
    /// <summary>
    /// Called through Invoke one second after the reset is confirmed; it wipes saved and static
    /// progress, keeps a few values that must survive, saves the fresh state and reloads the main
    /// menu scene.
    /// </summary>
    public void OnClickReset()
    {
        // The permission state is folded into one flag before PlayerPrefs is wiped: it is true
        // when both storage and accounts are either granted or set to never ask, and it is read
        // again near the end to set both grant flags.
        if (NukePermissionGranter.isGrantedWriteExternalStoragePermission || NukePermissionGranter.isNeverAskWriteExternalStoragePermission)
        {
            if (NukePermissionGranter.isGrantedGetAccountsPermission || NukePermissionGranter.isNeverAskGetAccountsPermission)
            {
                ServerDataHandler.isPermissionGranted = true;
            }
        }
        // Values that must survive the reset are copied into locals here, before DeleteAll clears
        // them.
        bool loggedIN = Global.isGoogleplayLoggedinOnce;
        bool SetLangaugeOnce = Global.setlanguageOnce;
        MenuSystem.gameTimer = 0.0f; // Resetting MenuGameTimer
        // Cloned so the saved copy is not the same array that is rewritten below.
        bool[] citiesDownloadedTemp = (bool[])Global.citiesDownloaded.Clone();
        // Removes every PlayerPrefs key; the loop then writes the downloaded-city flags back, so
        // downloaded cities stay downloaded after a reset.
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < citiesDownloadedTemp.Length; i++)
        {
            PlayerPrefsX.SetBool("citiesDownloaded" + i, citiesDownloadedTemp[i]);
            Global.citiesDownloaded[i] = PlayerPrefsX.GetBool("citiesDownloaded" + i);
        }

        // Puts the language back to the device language.
        ResettingLanguage();//reset languge

        Global.setlanguageOnce = SetLangaugeOnce;
        Global.isGoogleplayLoggedinOnce = loggedIN;
        Global.allLevelComplete = false;


        // Achievement progress is cleared in memory before LoadCustomAchievements runs against the
        // wiped prefs.
        for (int i = 0; i < CustomAchievementsManager.noOfAchievements ; i++)
        {
            CustomAchievementsManager.customAchievements[i].isUnlocked = false;
            CustomAchievementsManager.customAchievements[i].isClaimed = false;
            CustomAchievementsManager.customAchievements[i].currentProgress = 0;
        }

  

        CustomAchievementsManager.instance.LoadCustomAchievements();
        NotificationManager.firedChallengeNotification1 = false;
        NotificationManager.firedChallengeNotification2 = false;

        // Cloud saves are deleted only when a connection is available; offline, the local reset
        // still goes ahead.
        if (MenuSystem.CheckInternetConnection())
        {
            GoogleCloudSave.instance.DeleteAllCloudGames();
            GooglePlayServices.isLoadCalled = true;
        }

        GooglePlayServices.isResetDone = true;
        Global.isGamePlayState = false;
        SessionHandler.isServerTimeFetched = false;

        FacebookManager.instance.Logout(); // here user logout from application if user logged in with FB. if he is not logged in then user continue game normally.

        // Set to the text "null", not a null reference, so code comparing against that string sees
        // no user.
        FacebookManager.userId = "null";

        FacebookManager.initialFriendsCount = 0;

        // Player experience restarts at level 1 with 0 points and the first level target.
        PlayerExperience.PX = 0;
        PlayerExperience.PL = 1;
        PlayerExperience.lastTarget = UpgradeManager.playerXP.initialTarget;

        //upgrades
        Global.noOfPastaServedInALevel = 0;
        // Each counter and flag in this block goes back to its starting value; most become 0 or
        // false, and some appear more than once with the same value.
        Global.totalNoOfRedPastaServed = 0;
        Global.noOfCheeseCakeServedInALevel = 0;
        Global.noOfCustomerWhoPayedTipInALevel = 0;
        Global.isCustomerLost = false;
        Global.noOfCoffeeServedIn3Seconds = 0;
        Global.noOfCoffeeServedIn5Seconds = 0;
        Global.noOfCustomersLostInALevel = 0;
        Global.totalTipRecievedInALevel = 0;
        Global.totalNumberOfRedPastaSauceBurnt = 0;
        Global.discardDishesIntoDustbinInALevel = 0;
        Global.noOfLevelCompletedInADay = 0;
        Global.isDishBurned = false;
        UpgradeManager.extraTipAmount = 0;
        Global.noOfHappyCustomer = 0;
        Global.isEarningDifferenceFromTargetIs200 = false;
        Global.isEarnedFromStoreFreeSection = false;
        Global.noOfLevelsClearedWithoutLosingCustomerConsecutively = 0;
        Global.noOfCustomerServedWearingGlasses = 0;
        //BBQ

        Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;
        Global.totalNoOfCoffeeServed = 0;
        Global.totalNoCustomersLost = 0;
        Global.totalNoOfDishesBurned = 0;
        Global.totalCoinsEarnedThroughoutTheGame = 0;
        Global.totalTipsEarned = 0;
        Global.noOfDaysPlayerPlayed = 0;
        Global.totalCoinsSpent = 0;
        Global.totalGemsSpent = 0;
        Global.totalNoOfTimesLevelFailed = 0;
        Global.totalCoinsCollectedFromDailyReward = 0;
        Global.totalGemsCollectedFromDailReward = 0;
        Global.totalNoOfDrinksServed = 0;
        Global.totalNoOfChickenWingsServed = 0;
        Global.totalNoOfCustomersServed = 0;
        Global.noOfLevelClearedWithoutBurningDishInARow = 0;
        Global.totalCoinsCollectedByCompletingTask = 0;
        Global.noOfAnyLevelClearedWithoutLosingCustomer = 0;
        Global.isdifferentPizzaOnTableTop = false;
        Global.noOfLemonIcedTeaServedIn7Seconds = 0;
        Global.upgradeCostForMission = 0;
        Global.isPastasInAllPlates = false;
        Global.isMainDishMadeInKitchen = false;
        Global.isDishDumpInDustbinWhileEarningZero = false;
        Global.noOfPizzaServedIn5Seconds = 0;
        Global.noOfPizzaServedIn10Seconds = 0;
        Global.noOfChickenWingsServedIn8Seconds = 0;
        Global.TotalNoOfPeachIcedTeaServed = 0;
        Global.noOfChocolateTruffleServedInALevel = 0;
        Global.noOfChocolateTruffleOrderedInALevel = 0;
        Global.totalNoOfChocolateTruffleServed = 0;
        Global.noOfQuesadillaServedIn4Seconds = 0;
        Global.noOfSmoothiesServedIn7Seconds = 0;
        Global.noOfQuesadillaServedIn10Seconds = 0;
        Global.noOfChimichangaServedIn6Seconds = 0;
        Global.isCollectMoneyOf4PeopleFromLeftToRight = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 = false;
        Global.isFillTheTabletopWithDifferentDishes = false;
        Global.isFillTheTabletopWithDifferentAsianDishes = false;
        Global.isCollectTipFromEveryCustomer = false;
        Global.isCollectTipFromEveryCustomerInMexican = false;
        Global.leaveBurntMealMoreThanAMinute = false;
        Global.noOfCustomersGaveTipInALevel = 0;
        Global.isCustomerWentSad = false;
        Global.noOfKidServedInALevel = 0;
        Global.isEveryBakeryAppUpgrdToLv1 = false;
        Global.noOfCakeServedIn5Seconds = 0;
        Global.noOfHotCholteServedIn5sec = 0;
        Global.TotalNoOfCoinsCollectedFromRTtoLT = 0;
        Global.TotalNoOfCakesServedIn8Sec = 0;
        Global.isdifferentCakeOnTableTop = false;
        Global.isdifferentCakeOnTableTop = false;
        Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
        Global.TotalNoOfSandWichServedIn3Sec = 0;
        Global.totalNoOfDrinksServed = 0;
        Global.noOfKidServedInALevel = 0;
        Global.TotalNoOfSandWichServedIn3Sec = 0;
        Global.isGrillEmptyFor5Sec = false;
        Global.is4CoinsPickedInASec = false;
        Global.isSandwichMadewithAllIngredients = false;
        // Unlike the counters around it, the cookie count starts at 8, not 0.
        Global.CookiesCount = 8;
        Global.noOfCookiesServed = 0;
        Global.NoOfMainDishesServedInSandwichStreet = 0;
        Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
        Global.noOfKidServedInSandwichStreetALevel = 0;
        Global.totalNoOfDrinksServedInSandwichStreet = 0;
        Global.isCustomerWentSad = false;
        Global.waffleKeepOnTableTimeInSec = 0;
        Global.noOfKidServedInALevel = 0;
        Global.totalNoOfWaffleServed = 0; 
        Global.totalNoOfCakeBaked = 0;
        Global.RepetALevelRightAfterPlayingIt = 0;
        Global.noOfCakeServedWithCherry = 0;
        Global.noOfGreenTeaServedIn8Seconds = 0;
        Global.noOfTofuServedIn7Seconds = 0;
        Global.noOfPuddingServedIn2Seconds = 0;
        Global.customersComingOrederInAsianStreat = 0;
        Global.isCollectTipFromEveryCustomerInAsian = false;

        // Starts at 1, so city 0 stays unlocked and every later city is locked again.
        for (int i = 1; i < Global.citiesUnlocked.Length; i++)
        {
            Global.citiesUnlocked[i] = false;
        }

        Global.isCollectTipFromEveryCustomerInBBQ = false;
        Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;
        Global.NoOfBBQPorkChopServed = 0;
        Global.noOfBBQCornDogsServe3In6Seconds = 0;
        Global.noOfBBQPork_N_ZucchiniServedIn10Seconds = 0;
        Global.noOfBBQRootBeersServe3In6Seconds = 0;
        Global.noOfBBQMac_N_CheeseServe3In6Seconds = 0;

        //Breakfast
        Global.noOfBreakfastCustomerServeIn1Seconds = 0;
        Global.noOfBreakfast2EggsServeIn3Seconds = 0;
        Global.noOfBreakfast2PancakeServeIn7Seconds = 0;
        Global.noOfBreakfast2JuiceServeIn2Seconds = 0;
        Global.noOfBreakfast4SausageServeIn6Seconds = 0;
        Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds = 0;
        Global.noOfWomenServedInALevelBreakFast = 0;
        Global.isFillTheTabletopWithDifferentDishesInBreakfastCity = false;
        Global.isBreakfastEggPanEmptyFor6Sec = false;
        Global.sausageKeepOnTableTimeInSec = 0;
        Global.NoOfBreakfastPanCakeServed = 0;
        Global.NoOfBreakfastIngredientsServed = 0;
        Global.BreakfastDanishPastryUnlock = 0;
        Global.BreakfastDanishPastryCount = 0;
        Global.PancakeUnlocked = 0;
        Global.BaconUnlocked = 0;
        Global.SausageUnlocked = 0;
        Global.BakedBeanUnlocked = 0;
        Global.NoOfCornPancakeServed = 0;
        Global.NoOfCustomersServedInBreakfast = 0;
        Global.isAutoCookerEnabledForBreakfast = false;
        Global.isAutoCookerPurchasedForBreakFast = false;
        Global.isAutoCookerUnlockedForBreakFast = false;
        Global.isAutoCookerPurchasedTimerEndBreakFast = false;
        

        CustSupport.isCityUnlockedUsingCustomerSupport = false;

        for (int i = 1; i < Global.citiesUnlocked.Length; i++)
        {
            Global.citiesUnlocked[i] = false;
        }

        // Star ratings for all levels are dropped.
        Global.levelAllStars.Clear();

        Global.ResetFlurryData(); // here i reset all data in flurry
        Global.isSfxOn = true;
        Global.isBGMusicOn = true;

        PitchSystem.canShowStarterPack = false;
        PitchSystem.CanShowCityUnlockedPitch = false;
        PitchSystem.IsStarterPackTimerEnded = false;
        PitchSystem.IsStarterPackTimerStarted = false;
        PitchSystem.IsStarterPackShown = false;
        PauseMenuState.isGamePause = false;
        CitySelectionState.isChallengeTimerEnd = false;
        CitySelectionState.isChallengeOverPopUpShown = false;

        // Switches the menu state to the main menu and stops background music before the upgrade
        // data is cleared.
        MenuSystem.instance.changeState(StateID.MainMenuState, false);
        SoundManager.instance.StopBGSound();

		// Flat upgrade levels for ingredients, appliances and products go back to 0 across their
		// whole length.
		for (int i = 0; i<UpgradeManager.ingredientUpgradeLevel.Length; i++)
		{
			UpgradeManager.ingredientUpgradeLevel[i] = 0;        
		}
		
		for (int i = 0; i<UpgradeManager.applianceUpgradeLevel.Length; i++)
		{
			UpgradeManager.applianceUpgradeLevel[i] = 0;
		}
		
		for (int i = 0; i <UpgradeManager.productUpgradeLevel.Length; i++)
		{
			UpgradeManager.productUpgradeLevel[i] = 0;
		}


        // Goes over at most totalNumberOfCities - 1 cities and stops after index
        // totalCitiesImplemented; with 8 cities and totalCitiesImplemented 3, cities 0 to 3 are
        // cleared and the loop ends at 4.
        for (int i = 0; i < Global.totalNumberOfCities - 1; i++)
        {
            if (i > Global.totalCitiesImplemented)
            {
                break;
            }
            // The 2D level tables are cleared over a fixed 10 columns per city, while the per-city
            // arrays below use their own lengths.
            for (int j = 0; j < 10; j++)
            {
                UpgradeManager.newCitiesApplianceUpgradeLevel[i, j] = 0;
            }

            for (int j = 0; j < 10; j++)
            {
                UpgradeManager.newCitiesIngredientUpgradeLevel[i, j] = 0;
            }

            for (int j = 0; j < 10; j++)
            {
                UpgradeManager.newCitiesProductUpgradeLevel[i, j] = 0;
            }

            for (int j = 0; j < UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade.Length; j++)
            {
                UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].upgradeLevel = 0;
            }

            for (int j = 0; j < UpgradeManager.productUpgradePerCity[i].productUpgrade.Length; j++)
            {
                UpgradeManager.productUpgradePerCity[i].productUpgrade[j].upgradeLevel = 0;
            }

            for (int j = 0; j < UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade.Length; j++)
            {
                UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].upgradeLevel = 0;
            }

            for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
            {
                // A timed upgrade is cleared in full: level, progress, started flag and both time
                // strings, so no timer resumes after the reload.
                UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel = 0;
                UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].timeProgress = 0f;
                UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].isUpgradeStarted = false;

                UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].startDate = string.Empty;
                UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].timeRemaining = string.Empty;
            }
        }

        //Reset Mission System
        for (int i = 0; i < MissionSystemManager.missionSet1.Length; i++)
        {
            // Each of the six mission sets is locked, unclaimed and set back to zero progress.
            MissionSystemManager.missionSet1[i].isUnlocked = false;
            MissionSystemManager.missionSet1[i].isClaimed = false;
            MissionSystemManager.missionSet1[i].currentProgress = 0;


        }
        for (int i = 0; i < MissionSystemManager.missionSet2.Length; i++)
        {
            MissionSystemManager.missionSet2[i].isUnlocked = false;
            MissionSystemManager.missionSet2[i].isClaimed = false;
            MissionSystemManager.missionSet2[i].currentProgress = 0;

        }
        for (int i = 0; i < MissionSystemManager.missionSet3.Length; i++)
        {
            MissionSystemManager.missionSet3[i].isUnlocked = false;
            MissionSystemManager.missionSet3[i].isClaimed = false;
            MissionSystemManager.missionSet3[i].currentProgress = 0;
        }
        for (int i = 0; i < MissionSystemManager.missionSet4.Length; i++)
        {
            MissionSystemManager.missionSet4[i].isUnlocked = false;
            MissionSystemManager.missionSet4[i].isClaimed = false;
            MissionSystemManager.missionSet4[i].currentProgress = 0;
        }
        for (int i = 0; i < MissionSystemManager.missionSet5.Length; i++)
        {
            MissionSystemManager.missionSet5[i].isUnlocked = false;
            MissionSystemManager.missionSet5[i].isClaimed = false;
            MissionSystemManager.missionSet5[i].currentProgress = 0;
        }
        for (int i = 0; i < MissionSystemManager.missionSet6.Length; i++)
        {
            MissionSystemManager.missionSet6[i].isUnlocked = false;
            MissionSystemManager.missionSet6[i].isClaimed = false;
            MissionSystemManager.missionSet6[i].currentProgress = 0;
        }
        for (int i = 0; i < Global.latestLevelUnlocked.Length; i++)
        {
            // Every city's latest unlocked level goes back to 1.
            Global.latestLevelUnlocked[i] = 1;
        }

        ResettingLanguage();
        // Upgrade levels are saved after they are zeroed, so the cleared values go into the
        // freshly wiped prefs.
        UpgradeManager.SaveUpgradeLevel();
        UpgradeManager.SaveObject();
        resetConfirmScreen.SetActive(false);
        settingScreen.SetActive(false);
        

        // City level state is reloaded after the wipe and the save.
        Global.LoadCurrentLevelOfCities();
        PauseMenuState.isGamePause = false;


        // Restores the permission grants decided before the wipe, so the permission prompts are
        // not shown again after the reset.
        if (ServerDataHandler.isPermissionGranted)
        {
            NukePermissionGranter.isGrantedWriteExternalStoragePermission = true;
            NukePermissionGranter.isGrantedGetAccountsPermission = true;
        }


        // First-launch and tutorial flags are copied back from ftue_temp_container entries 0 to 3
        // rather than left at their wiped defaults.
        Global.IsFirstLaunch = Global.ftue_temp_container[0];
        Global.IsFTUE028_WhiteSaucePastaFTUEDone = Global.ftue_temp_container[1];
        Global.IsFTUE029_L2_FTUETapOnPizzaBase_Done = Global.ftue_temp_container[2];
        Global.IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done= Global.ftue_temp_container[3];
        // The daily reward count starts again from this moment.
        DailyRewardSystem.firstLaunchDate = System.DateTime.Now;

        // seg_container is filled back from seg_temp_container element by element.
        for (int i = 0; i < Global.seg_container.Length; i++)
        {
            Global.seg_container[i] = Global.seg_temp_container[i];
        }

        // The scene is loaded last, so it starts from the fully reset static state.
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
    }
    /// <summary>
    /// Confirmation dialog buttons: index 0 starts the reset, index 1 closes the dialog.
    /// </summary>
    public void OnClickResetConfirmEvent(int buttonIndex)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        switch (buttonIndex)
        {
            case 0:
                {
                    isReset = true;
                    // When the game is paused, the in-game HUD and gameplay objects are hidden
                    // first so they do not show during the cloud transition.
                    if (PauseMenuState.isGamePause)
                    {
                        MenuSystem.instance.gameObject.GetComponent<InGameState>().inGameHUD.SetActive(false);
                        MenuSystem.instance.gameObject.GetComponent<InGameState>().gamePlay.SetActive(false);
                    }

                    CitySelectionState.instance.menuHUD.SetActive(false);

                    MenuSystem.instance.cloudObject.SetActive(true);
                    MenuSystem.instance.CloudStateTransition(0);

                    // Tells the next load to open the reset screen and none of the other screens.
                    Global.loadLevelResetScreen = true;
                    Global.loadExteriorUpgradeScreen = false;
                    Global.loadLevelSelectionScreen = false;
                    Global.loadCitySelectionState = false;
                    Global.loadInteriorUpgradeScreen = false;
                    // Invoke runs on scaled time, so a paused game with a time scale of 0 would
                    // never reach OnClickReset; the scale is set back to 1 first.
                    Time.timeScale = 1.0f;

                    // OnClickReset runs one second later, while the cloud transition started above
                    // is on screen.
                    Invoke("OnClickReset", 1f);
                    break;
                }
            case 1:
                {
                    resetConfirmScreen.SetActive(false);
                    break;
                }

        }
    }
    /// <summary>
    /// Maps a popup index from 0 to 10 to a language, updates the highlight and stored name,
    /// relocalizes the open screens, and closes the popup again at the end.
    /// </summary>
    public void OnClickLocalizationOption(int index)
    {
        languageSelectPopup.SetActive(true);
	    settingCloseButton.SetActive(false);

        string savedUserLanguage = "English";
        Languages newLanguageSelected = languageSelected;
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        switch (index)
        {
            case 0: {
                    // Only index 0 sets Localization.language directly in this method; the other
                    // cases update languageSelected and the stored name.
                    Localization.language = "English";
                    savedUserLanguage = "English";
                    languageSelected = Languages.ENGLISH;

                    break;
			    }
            case 1: {
                    savedUserLanguage = "Chinese";
                    languageSelected = Languages.CHINESE;
                    break;
			    }
            case 2: {
                    savedUserLanguage = "German";
                    languageSelected = Languages.GERMAN;
                    break;
			    }
            case 3: {
                    savedUserLanguage = "Spanish";
                    languageSelected = Languages.SPANISH;
                    break;
			    }
            case 4: {
                    savedUserLanguage = "French";
				    languageSelected = Languages.FRENCH;
                    break;
			    }
            case 5: {
                    savedUserLanguage = "Indonesian";
				    languageSelected = Languages.INDONESIAN;
                    break;
			    }
            case 6: {
                    savedUserLanguage = "Italian";
				    languageSelected = Languages.ITALIAN;
                    break;
			    }
            case 7: {
                    savedUserLanguage = "Japanese";
				    languageSelected = Languages.JAPANESE;
                    break;
			    }
            case 8: {
                    savedUserLanguage = "Korean";
				    languageSelected = Languages.KOREAN;
                    break;
			    }
            case 9: {
                    savedUserLanguage = "Portuguese";
				    languageSelected = Languages.PORTUGUESE;
                    break;
			    }
            case 10: {
                    savedUserLanguage = "Russian";      
				    languageSelected = Languages.RUSSIAN;
                    break;
			    }
        }


        // Same highlight rule as OnEnable: the sprite whose index equals the new enum value turns
        // blue.
        for (int i = 0; i < languageSelectionSprites.Length; i++)
        {

            if (i == (int)languageSelected)
            {
                languageSelectionSprites[i].sprite = blueButtonSprite;
            }
            else
            {
                languageSelectionSprites[i].sprite = greyButtonSprite;
            }

        }

        // This stored name is what OnEnable parses back into languageSelected.
        Global.oldLanguageSelected = savedUserLanguage;


        ScriptLocalize.info.OnLocalize();
		// The language tab position and tab are both set from the enum value.
		ScriptLocalize.info.EnableCurrentLanguageTabPosition((int)languageSelected);
        ScriptLocalize.info.EnableCurrentLanguageTab((int)languageSelected);
        // City names, sale text, challenge text and city states are built from localized strings,
        // so they are rebuilt when city selection is the current state.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            CitySelectionState.instance.ReLocalizeCityNames();
            CitySelectionState.instance.LocalLizeForSaletext();
            CitySelectionState.instance.LocalizeChallangeText(Global.cityIDForEnableChallenge);
            CitySelectionState.instance.CheckCities();
        }

        // Scheduled notifications are cancelled here and are not scheduled again in this method.
        notificationManager.CancelAllNotification();
        if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
        {
            OnBoarding.instance.LocalizeAgainOnboarding();
        }

        // The popup was opened at the top of the method, so here it is closed and the close button
        // comes back.
        if(languageSelectPopup.activeSelf)
        {
            languageSelectPopup.SetActive(false);
            settingCloseButton.SetActive(true);
        }
              
    }
    /// <summary>
    /// Handles a tap on one of the language popup entries: each index from 0 to 10 sets
    /// Localization.language, languageSelected and Global.userSelectedLanguage, then the open
    /// screens are relocalized and notifications rescheduled.
    /// </summary>
    public void OnClickLanguageSelect(int localizationValue)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
	    settingCloseButton.SetActive(true);
        notificationManager.CancelAllNotification();
        string savedUserLanguage = "English";
        switch (localizationValue)
        {
            case 0:
                {
                    Localization.language = "English";
                    savedUserLanguage = "English";
                    languageSelected = Languages.ENGLISH;
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
            case 1:
                {
                    Localization.language = "Chinese";
                    savedUserLanguage = "Chinese";
                    languageSelected = Languages.CHINESE;
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
            case 2:
                {
                    savedUserLanguage = "German";
                    Localization.language = "German";
                    languageSelected = Languages.GERMAN;
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
            case 3:
                {
                    savedUserLanguage = "Spanish";
                    Localization.language = "Spanish";
                    languageSelected = Languages.SPANISH;
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
            case 4:
                {
                    Localization.language = "French";
                    languageSelected = Languages.FRENCH;
                    savedUserLanguage = "French";
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
            case 5:
                {
                    Localization.language = "Indonesian";
                    languageSelected = Languages.INDONESIAN;
                    savedUserLanguage = "Indonesian";
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
            case 6:
                {
                    Localization.language = "Italian";
                    languageSelected = Languages.ITALIAN;
                    savedUserLanguage = "Italian";
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
            case 7:
                {
                    Localization.language = "Japanese";
                    languageSelected = Languages.JAPANESE;
                    savedUserLanguage = "Japanese";
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
            case 8:
                {
                    Localization.language = "Korean";
                    languageSelected = Languages.KOREAN;
                    savedUserLanguage = "Korean";
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
            case 9:
                {
                    Localization.language = "Portuguese";
				    languageSelected = Languages.PORTUGUESE;
                    savedUserLanguage = "Portuguese";
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
            case 10:
                {
                    Localization.language = "Russian";
				    languageSelected = Languages.RUSSIAN;
                    savedUserLanguage = "Russian";
                    Global.userSelectedLanguage = savedUserLanguage;
                    break;
                }
        }
        languageSelectPopup.SetActive(false);

        // Keeps the stored name in step with the choice, so reopening settings parses the same
        // language back in.
        Global.oldLanguageSelected = savedUserLanguage;

        // if user change language in outgame state, below method will be execute.
        ScriptLocalize.info.OnLocalize();
        // The next-reward text is refreshed apart from the general OnLocalize pass.
        MainMenuState.instance.nextRewardText.CheckLocalization();
		// The tab is chosen from the raw popup index, which works only while the popup order
		// matches the Languages enum order.
		ScriptLocalize.info.EnableCurrentLanguageTab(localizationValue);

		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) 
		{
            CitySelectionState.instance.ReLocalizeCityNames();
            CitySelectionState.instance.LocalLizeForSaletext();
            CitySelectionState.instance.LocalizeChallangeText(Global.cityIDForEnableChallenge);
            CitySelectionState.instance.CheckCities();
		}

        if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
        {
            OnBoarding.instance.LocalizeAgainOnboarding();
        }

        // Cancelling before SetNotifications clears notifications queued in the old language
        // before new ones are queued.
        notificationManager.CancelAllNotification();
        notificationManager.SetNotifications();

        // PitchSystem and its text may not exist in the current scene, so both are null-checked
        // before the best-value label is relocalized.
        if(PitchSystem.instance != null)
        {
            if(PitchSystem.instance.bestoffertext != null)
            {
                PitchSystem.instance.bestoffertext.text = Localization.Get("bestValue");
            }

        }
        Debug.Log("Set Notification On language change");
    }
    /// <summary>
    /// Back priority: the main menu notification popup first, then the language popup, then the
    /// reset confirmation, and otherwise the settings screen closes as if button 3 were pressed.
    /// </summary>
    public void OnSettingsBack()
    {
        if (MainMenuState.instance.notificationPopUp.activeSelf)
        {
            MainMenuState.instance.DisableNotificationPopUp();
        }
        else
        {
            if (languageSelectPopup.activeSelf)
            {
                OnCloseLanguageSelectionPopUp();
            }
            else if (resetConfirmScreen.activeInHierarchy)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                resetConfirmScreen.SetActive(false);
            }
            else
            {
                if (languageSelectPopup.activeSelf)
                {
                    OnCloseLanguageSelectionPopUp();
                }
                else
                {
                    OnClickSettingEvents(3);
                }
            }
        }
    }
    /// <summary>
    /// Picks the language from the device setting: a name found in totalLanguages is used as is,
    /// either Chinese variant becomes "Chinese", and anything else falls back to "English"; the
    /// name then sets languageSelected.
    /// </summary>
    public void ResettingLanguage()
    {
        // The SystemLanguage enum name, for example Dutch gives "Dutch", which is not listed and
        // so falls back to English.
        string lang = Application.systemLanguage.ToString();

        if (totalLanguages.Contains(lang))
        {
            Global.oldLanguageSelected = lang;
            Localization.language = lang;
        }
        else if (lang == "ChineseTraditional" || lang == "ChineseSimplified")
        {
            Global.oldLanguageSelected = "Chinese";
            Localization.language = "Chinese";
        }
        else
        {
            Global.oldLanguageSelected = "English";
            Localization.language = "English";
        }
        // Every name the branches above can produce has a matching case here, so languageSelected
        // is set each time this runs.
        switch (Global.oldLanguageSelected)
        {
            case "English":
                languageSelected = Languages.ENGLISH;
                break;
            case "Chinese":
                languageSelected = Languages.CHINESE;
                break;
            case "German":
                languageSelected = Languages.GERMAN;
                break;
            case "Spanish":
                languageSelected = Languages.SPANISH;
                break;
            case "French":
                languageSelected = Languages.FRENCH;
                break;
            case "Indonesian":
                languageSelected = Languages.INDONESIAN;
                break;
            case "Italian":
                languageSelected = Languages.ITALIAN;
                break;
            case "Japanese":
                languageSelected = Languages.JAPANESE;
                break;
            case "Korean":
                languageSelected = Languages.KOREAN;
                break;
            case "Portuguese":
                languageSelected = Languages.PORTUGUESE;
                break;
            case "Russian":
                languageSelected = Languages.RUSSIAN;
                break;
        }

        // Stores the raw device language name, for example "ChineseSimplified", not the mapped
        // "Chinese".
        Global.SystemOldlanguage = lang;
    }

    /// <summary>
    /// Places the scroll grid by the same below-5 rule as OnEnable, then opens the popup with the
    /// current language in view.
    /// </summary>
    public void OnClickLanguageChange()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if ((int)languageSelected < 5)
        {
            languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, -105);
        }
        else
        {
            languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, 105);
        }
        languageSelectPopup.SetActive(true);
    }

    /// <summary>
    /// Closes the language popup and restores the settings close button that
    /// OnClickLocalizationOption hides.
    /// </summary>
    public void OnCloseLanguageSelectionPopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        languageSelectPopup.SetActive(false);
        settingCloseButton.SetActive(true);
    }

}
