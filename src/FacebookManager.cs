/*
 * Handles Facebook sign-in for the game: it logs the player in, pays one-time rewards for logging
 * in and for a friend joining, posts the player's progress as a packed ten-digit score, and reads
 * friends' scores back to show their profile pictures on the city selection screen. A login runs
 * LoginCallback, which starts GetFriends and then either asks for publish permission or goes
 * straight on to CallAnalyticEvents and GetFriendScore. GetFriendScoreCallback fills
 * playerLeaderBoardList, SortFriendsAccordingToCity splits it into twelve per-city lists, and
 * SetCityFriendsUI starts one ConverUrlToTexture coroutine per picture slot. The user id, token,
 * first-launch flag and friend baseline are kept in PlayerPrefs so they survive restarts. The
 * leaderboard and city lists are static, and fbBusy blocks a second login or invite while one is
 * running.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using Facebook.MiniJSON;
using System.Linq;

/// <summary>
/// Scene component reached through the static instance property. Its static lists and
/// PlayerPrefs-backed properties are shared by every caller, not by each object.
/// </summary>
public class FacebookManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first FacebookManager to run Awake, or looked up lazily by the instance getter if
    /// some code asks before that.
    /// </summary>
    private static FacebookManager _instance;
    public StoreMenuState storeMenu;
    /// <summary>
    /// How many friends must be added on top of the baseline taken at first login before the
    /// one-time invite reward is paid in GetFriendsCallback. This class never assigns it.
    /// </summary>
    public static int friendsNeeded;
    public static int coinRewardedForInvite;
    public static int gemRewardedForInvite;
    /// <summary>
    /// True from the start of a login or invite request until its callback chain finishes.
    /// CallFBLogin and SendAppInvite do nothing while it is set.
    /// </summary>
    [HideInInspector]
    public bool fbBusy;
    /// <summary>
    /// Records which entry point started the login, so CallAnalyticEvents knows what to do
    /// afterwards. 0 shows the login reward popup, 1 continues into SendAppInvite and 2 calls
    /// storeMenu.FreeRewardSelector(3).
    /// </summary>
    private int serviceID;
    /// <summary>
    /// Static, so the split into city lists happens at most once per run. Later friend-score
    /// replies update playerLeaderBoardList but do not add to the city lists again.
    /// </summary>
    private static bool isFriendSortedAccordingToCity;
    /// <summary>
    /// Returns the cached instance, or searches the scene with FindObjectOfType the first time it
    /// is read before Awake has run.
    /// </summary>
    public static FacebookManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<FacebookManager>();
            }
            return _instance;
        }
    }
    public static string myName
    {
        get
        {
            return PlayerPrefs.GetString("myName");
        }
        set
        {
            PlayerPrefs.SetString("myName", value);
        }
    }
    /// <summary>
    /// The literal text "null" means no Facebook user has been stored yet. GetFriendsCallback and
    /// CallAnalyticEvents both compare against this exact string.
    /// </summary>
    public static string userId
    {
        get
        {
            return PlayerPrefs.GetString("userId", "null");
        }
        set
        {
            PlayerPrefs.SetString("userId", value);
        }
    }
    /// <summary>
    /// Holds the token text from the last successful login. ResetFBData empties it before each
    /// login and on logout.
    /// </summary>
    public static string accessToken
    {
        get
        {
            return PlayerPrefs.GetString("accessToken");
        }
        set
        {
            PlayerPrefs.SetString("accessToken", value);
        }
    }
    /// <summary>
    /// Friend count taken at the first login. The setter writes through Global.Shuffle and the
    /// getter reads through Global.GetSecureInt with default 0, so both sides have to stay paired
    /// for the stored value to round-trip.
    /// </summary>
    public static int initialFriendsCount
    {
        get
        {
            return Global.GetSecureInt("IFC", 0);
        }
        set
        {
            PlayerPrefs.SetInt("IFC", Global.Shuffle(value));
        }
    }
    /// <summary>
    /// Becomes true once the one-time login reward has been paid, so LoginCallback pays that reward
    /// once per install.
    /// </summary>
    public static bool launchedOnce
    {
        get
        {
            return PlayerPrefsX.GetBool("LO", false);
        }
        set
        {
            PlayerPrefsX.SetBool("LO", value);
        }
    }
    /// <summary>
    /// Becomes true once the invite reward has been paid. While it is false, a successful invite
    /// triggers another friend-count check.
    /// </summary>
    public static bool friendJoined
    {
        get
        {
            return PlayerPrefsX.GetBool("FJ", false);
        }
        set
        {
            PlayerPrefsX.SetBool("FJ", value);
        }
    }
    /// <summary>
    /// Merged leaderboard of friends and, when GetScoreCallback adds it, the current user. Entries
    /// are matched by id in GetFriendScoreCallback and by first and last name in GetScoreCallback.
    /// </summary>
    public static List<PlayerFbData> playerLeaderBoardList = new List<PlayerFbData>();
    /// <summary>
    /// One list per city index 0 to 11, filled by SortFriendsAccordingToCity and read by
    /// SetCityFriendsUI and ConverUrlToTexture. Logout clears every one of them.
    /// </summary>
    public static List<PlayerFbData> city1Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city2Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city3Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city4Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city5Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city6Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city7Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city8Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city9Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city10Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city11Friends = new List<PlayerFbData>();
    public static List<PlayerFbData> city12Friends = new List<PlayerFbData>();
    /// <summary>
    /// The signed-in player's own parsed score and profile, filled by GetScoreCallback.
    /// CheckUserAlreadyExist compares its id with the leaderboard entries.
    /// </summary>
    public static PlayerFbData currentUser = new PlayerFbData();
    /// <summary>
    /// Two-digit city field of the posted score, set by SetCityId.
    /// </summary>
    private string currentCityId;
    /// <summary>
    /// Zero padding put in front of each score field by SetPrefixString so that each field has a
    /// fixed width.
    /// </summary>
    private string playerLevelPrefix;
    private string levelReachedPrefix;
    private string starsEarnedPrefix;
    /// <summary>
    /// Also used as the slot count per city in ConverUrlToTexture's picIndex arithmetic. The slot
    /// choice there is hard-coded for indexes 0 to 2 with three slots per city, so changing this
    /// value alone would not change the layout.
    /// </summary>
    private int maxFriendsToBeShownPerCity = 3;
    private int latestCityUnlockedIndex;
    public static Texture currentUserPic = null;
    /// <summary>
    /// Last value drawn by GetMyrandomNum, kept between calls and returned as its result.
    /// </summary>
    private static int randomnum = 0;
    /// <summary>
    /// City-list indexes already picked for the city being filled. GetMyrandomNum clears it after
    /// the last slot of each city.
    /// </summary>
    private List<int> cityfriend = new List<int>();
    private List<int> textID = new List<int>();

    /// <summary>
    /// Keeps only the first instance as the singleton, but every instance still calls FB.Init.
    /// OnInitComplete then reports app activation.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        FB.Init(OnInitComplete, OnHideUnity);
    }
    public void OnInitComplete()
    {
        FB.ActivateApp();
    }
    public void OnHideUnity(bool isGameShown)
    {

    }
    /// <summary>
    /// Only the stored token is cleared here. The user id and friend baseline stay, so the next
    /// login can still tell whether the same account returned.
    /// </summary>
    private void ResetFBData()
    {
        accessToken = string.Empty;
    }
    /// <summary>
    /// Used when a different Facebook account logs in. It clears the id and baseline, then requests
    /// the profile again so GetFriendsCallback takes its first-login branch and stores the new
    /// account.
    /// </summary>
    private void ResetUserFBData()
    {
        userId = "null";
        initialFriendsCount = 0;
        GetFriends();
    }
    /// <summary>
    /// Starts a read-permission login, tagging it with service for CallAnalyticEvents. It does
    /// nothing while already logged in or while fbBusy is set, and shows the no-internet popup when
    /// offline.
    /// </summary>
    public void CallFBLogin(int service)
    {
        if (MenuSystem.CheckInternetConnection())
        {
            if (!FB.IsLoggedIn && !fbBusy)
            {
                try
                {
                    // The token is cleared before the request, so it stays empty unless
                    // LoginCallback gets a new one.
                    ResetFBData();
                    serviceID = service;
                    fbBusy = true;
                    var permissions = new List<string>() { "public_profile", "email", "user_friends" };
                    // The reply arrives in LoginCallback, which clears fbBusy on failure. On
                    // success it is cleared later, at the end of CallAnalyticEvents.
                    FB.LogInWithReadPermissions(permissions, LoginCallback);
                }
                catch (System.Exception e)
                {
                    // Reached only if starting the login throws. fbBusy has already been set at
                    // this point and this handler does not clear it.
                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("sorry"), Localization.Get("cantConnectToFB"));
                    if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
                    {
                        MenuSystem.instance.GetComponent<CareerState>().fbLoginPopUp.SetActive(true);
                    }
                }
            }
        }
        else
        {
            MainMenuState.instance.ShowNoInternetPopup();
        }

    }
    /// <summary>
    /// Failure and cancel both re-enable the store like button and show a popup; only cancel and
    /// error differ in the message and in refreshing the career city UI. Success gets the profile,
    /// pays the one-time login reward, saves the token, then either requests publish permission or
    /// starts CallAnalyticEvents and GetFriendScore directly.
    /// </summary>
    void LoginCallback(ILoginResult result)
    {
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        // A cancelled login is checked first inside this branch, so a result that is cancelled and
        // also has an error shows the cancel message.
        if (!string.IsNullOrEmpty(result.Error) || result.Cancelled)
        {
            if (result.Cancelled)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
                {
                    MenuSystem.instance.GetComponent<CareerState>().fbLoginPopUp.SetActive(true);
                }
                MenuSystem.instance.GetComponent<StoreMenuState>().likeButton.enabled = true;
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("yikes"), Localization.Get("FBloginCancelled"));
            }
            else
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
                {
                    MenuSystem.instance.GetComponent<CareerState>().fbLoginPopUp.SetActive(true);
                    MenuSystem.instance.GetComponent<CareerState>().SetCareerCityUI();
                }
                MenuSystem.instance.GetComponent<StoreMenuState>().likeButton.enabled = true;
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("sorry"), Localization.Get("cantConnectToFB"));
            }
            fbBusy = false;
        }
        else
        {
            // Requests the profile first. Its reply sets userId and gender, and CallAnalyticEvents
            // waits for both of those values.
            GetFriends();
            // The one-time login reward uses index 0 of the store's free pack values. It is added
            // both to the lifetime totals and to the GameManager.TC and TG balances.
            if (!launchedOnce)
            {
                Global.totalCoinsEarnedThroughoutTheGame += storeMenu.freePackCoinValues[0];
                Global.totalGemsEarnedThroughoutTheGame += storeMenu.freePackGemValues[0];
                GameManager.TC += storeMenu.freePackCoinValues[0];
                GameManager.TG += storeMenu.freePackGemValues[0];
                // The reward popup and the login segment event appear only for plain logins
                // (service 0). Logins started for an invite or a store reward still get the
                // currency, with no popup.
                if (serviceID == 0)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("youEarnForLogin") + "\n" + Localization.Get("youEarned") + " " + storeMenu.freePackCoinValues[0].ToString() + " " + Localization.Get("coins") + ", " + storeMenu.freePackGemValues[0].ToString() + " " + Localization.Get("singleGem"));
                    // Slot 18 of the segment flags makes the logged-in segment event fire once.
                    // The flag is also set in the temporary container.
                    if (!Global.seg_container[18])
                    {
                        Global.seg_container[18] = true;
                        Global.seg_temp_container[18] = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_facebook_loggedIn);
                    }
                }
                launchedOnce = true;
                MainMenuState.instance.UpdateTreasury();
                storeMenu.CheckFreePacksAvailibility();
                // Counts towards the store free-coins mission only when the login happened on the
                // store screen, and only once per isEarnedFromStoreFreeSection.
                if (MenuSystem.instance.CurrentStateID == StateID.StoreMenuState && !Global.isEarnedFromStoreFreeSection)
                {
                    Global.isEarnedFromStoreFreeSection = true;
                    MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore();
                }
            }
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
            // The token is saved only when the result carries one. Otherwise the value emptied by
            // ResetFBData stays.
            if (result.AccessToken != null)
            {
                accessToken = result.AccessToken.TokenString;
            }
            // Without publish_actions the publish request runs first, and its callback
            // PublishLoginCallback starts CallAnalyticEvents. So exactly one of the two branches
            // starts that coroutine.
            bool isPublishPermission = CheckPermission();
            if (!isPublishPermission)
            {
                AskForPublishPermission();
            }
            else
            {
                StartCoroutine(CallAnalyticEvents());
                GetFriendScore();
            }
        }
    }
    /// <summary>
    /// Coroutine that runs after every successful login. It records which screen started the login,
    /// sends the fb_login event, then carries out the pending service action and finally releases
    /// fbBusy.
    /// </summary>
    IEnumerator CallAnalyticEvents()
    {
        // Waits for GetFriendsCallback to store a real user id and set a gender. If that reply
        // never arrives, the coroutine stays here and fbBusy is never cleared.
        yield return new WaitUntil(() => userId != "null" && Global.userFBGender != "null");
        if (!launchedOnce)
        {
            launchedOnce = true;
        }
        switch (MenuSystem.instance.CurrentStateID)
        {
            case StateID.CitySelectionState:
                Global.invokedFromState = "CitySelectionScreen";
                break;
            case StateID.LevelSelectionState:
                Global.invokedFromState = "LevelSelectionScreen";
                break;
            case StateID.CareerState:
                Global.invokedFromState = "CareerScreen";
                break;
            case StateID.PauseMenuState:
                Global.invokedFromState = "PauseMenuScreen";
                break;
            case StateID.StoreMenuState:
                Global.invokedFromState = "StoreScreen";
                break;
        }
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.fb_login);
        // Any service value other than 1 or 2, including 0, only clears fbBusy. Both handled cases
        // first close an open notification popup so the follow-up action is not covered by it.
        switch (serviceID)
        {
            case 1:
                if (MainMenuState.instance.notificationPopUp.activeSelf)
                {
                    MainMenuState.instance.notificationPopUp.SetActive(false);
                    MainMenuState.instance.notificationText.text = string.Empty;
                    MainMenuState.instance.notificationTitleText.text = string.Empty;
                }
                SendAppInvite(false);
                break;
            case 2:
                if (MainMenuState.instance.notificationPopUp.activeSelf)
                {
                    MainMenuState.instance.notificationPopUp.SetActive(false);
                    MainMenuState.instance.notificationText.text = string.Empty;
                    MainMenuState.instance.notificationTitleText.text = string.Empty;
                }
                storeMenu.FreeRewardSelector(3);
                break;
        }
        // Cleared only after the follow-up action has started, so SendAppInvite under service 1
        // still sees fbBusy as true and skips its own request.
        fbBusy = false;
    }
    /// <summary>
    /// Asks for publish_actions as a separate login. The reply goes to PublishLoginCallback.
    /// </summary>
    public void AskForPublishPermission()
    {
        FB.LogInWithPublishPermissions(new List<string>() { "publish_actions" }, PublishLoginCallback);
    }
    /// <summary>
    /// Starts CallAnalyticEvents whatever the result, so fbBusy is released even when the publish
    /// request fails. Only success fetches friend scores and schedules PostScore.
    /// </summary>
    void PublishLoginCallback(ILoginResult result)
    {
        StartCoroutine(CallAnalyticEvents());
        if (!string.IsNullOrEmpty(result.Error))
        {
            if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
            {
                MenuSystem.instance.GetComponent<CareerState>().fbLoginPopUp.SetActive(true);
            }
        }
        else if (FB.IsLoggedIn)
        {
            // Stores the text returned by ToString of the current token object, not the
            // TokenString used in LoginCallback.
            accessToken = ((object)AccessToken.CurrentAccessToken).ToString();
            GetFriendScore();
            // PostScore is scheduled by name two seconds later, so renaming that method breaks
            // this call. CheckUserAlreadyExist can cancel the call before it runs.
            Invoke("PostScore", 2);
        }
    }
    /// <summary>
    /// If the current user's id is already in the leaderboard, the score fields are refreshed and
    /// the pending PostScore is cancelled. With no match it does nothing and the scheduled post
    /// still happens.
    /// </summary>
    public void CheckUserAlreadyExist()
    {
        for (int i = 0; i < playerLeaderBoardList.Count; i++)
        {
            if (playerLeaderBoardList[i].id == currentUser.id)
            {
                SetCityId();
                SetPrefixString();
                CancelInvoke("PostScore");
            }
        }
    }
    /// <summary>
    /// Logs out and clears every leaderboard and city list, the per-level career lists and the
    /// friend pictures on both screens, then clears the stored token. userId and the friend
    /// baseline are kept.
    /// </summary>
    public void Logout()
    {
        FB.LogOut();
        playerLeaderBoardList.Clear();
        city1Friends.Clear();
        city2Friends.Clear();
        city3Friends.Clear();
        city4Friends.Clear();
        city5Friends.Clear();
        city6Friends.Clear();
        city7Friends.Clear();
        city8Friends.Clear();
        city9Friends.Clear();
        city10Friends.Clear();
        city11Friends.Clear();
        city12Friends.Clear();
        // Entries in the career level list array may be null, so each one is checked before it is
        // cleared.
        for (int i = 0; i < CareerState.levelPlayerList.Length; i++)
        {
            if (CareerState.levelPlayerList[i] != null)
            {
                CareerState.levelPlayerList[i].Clear();
            }
        }
        if (MenuSystem.instance.GetComponent<CareerState>() != null)
        {
            for (int j = 0; j < MenuSystem.instance.GetComponent<CareerState>().fbFriendUI.profilePics.Length; j++)
            {
                MenuSystem.instance.GetComponent<CareerState>().fbFriendUI.profilePics[j].gameObject.SetActive(false);
            }
        }
        if (CitySelectionState.instance != null && CitySelectionState.instance.fbFriendUI != null && CitySelectionState.instance.fbFriendUI.picParent != null)
        {
            CitySelectionState.instance.fbFriendUI.picParent.SetActive(false);
        }
        // Lets the career screen sort players again after a new login.
        CareerState.isPlayerSortedAccordingToLevels = false;
        ResetFBData();
    }
    /// <summary>
    /// Opens the native invite dialog when logged in and not busy. When logged out it either logs
    /// in with service 1, which comes back here through CallAnalyticEvents, or shows a sign-in
    /// popup, depending on loginIfNot.
    /// </summary>
    public void SendAppInvite(bool loginIfNot)
    {
        if (MenuSystem.CheckInternetConnection())
        {
            if (FB.IsLoggedIn)
            {
                if (!fbBusy)
                {
                    try
                    {
                        fbBusy = true;
                        Uri uri = new Uri("https://invite.example/app");
                        Uri uri2 = new Uri("https://images.example/invite.jpg");
                        // fbBusy stays set until SendInviteCallback runs.
                        FB.Mobile.AppInvite(uri, uri2, SendInviteCallback);
                    }
                    catch (System.Exception e)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("ohNo"), Localization.Get("cantInviteFriends"));
                    }
                }
            }
            else
            {
                // A login started from here carries service 1, so CallAnalyticEvents calls
                // SendAppInvite(false) after login and cannot start another login.
                if (loginIfNot)
                {
                    CallFBLogin(1);
                }
                else
                {
                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("uhOh"), Localization.Get("FBcantSignIn"));
                }
            }
        }
        else
        {
            MainMenuState.instance.ShowNoInternetPopup();
        }
    }
    /// <summary>
    /// Releases fbBusy first, so an error still frees the flag. On success it counts the invite and
    /// may check again whether a friend has joined.
    /// </summary>
    public void SendInviteCallback(IResult result)
    {
        fbBusy = false;
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        if (!string.IsNullOrEmpty(result.Error))
        {
            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("ohNo"), Localization.Get("cantInviteFriends"));
        }
        else
        {
            // Until the invite reward has been paid, every successful invite asks for the friend
            // list again so GetFriendsCallback can compare it with the baseline.
            if (!friendJoined)
            {
                GetFriends();
            }
            // The invited segment event needs Global.isFbInviteDoneFirstTime set elsewhere, and
            // slot 19 of the segment flags makes it fire once.
            if (Global.isFbInviteDoneFirstTime)
            {
                if (!Global.seg_container[19])
                {
                    Global.seg_container[19] = true;
                    Global.seg_temp_container[19] = true;
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_facebook_invited);
                }
            }
            // Counted for every successful dialog result.
            Global.noOfInvitesUsed++;
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.fb_invite_send);
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        }
    }
    /// <summary>
    /// Silently does nothing when not logged in. The reply lands in GetFriendsCallback.
    /// </summary>
    public void GetFriends()
    {
        if (FB.IsLoggedIn)
            FB.API("/me?fields=id,name,gender,age_range,friends", HttpMethod.GET, GetFriendsCallback);
    }
    /// <summary>
    /// Saves profile details, then sorts the account into one of three cases against the stored
    /// userId: first login (store a baseline), same account (check for the invite reward) or
    /// different account (reset and ask again).
    /// </summary>
    void GetFriendsCallback(IResult result)
    {
        // This assumes the response holds id, age_range and friends.data. If any of those keys is
        // missing, the indexer throws before the remaining state is updated.
        var dict = Json.Deserialize(result.RawResult) as IDictionary;
        string username = dict["id"].ToString();
        // Gender is optional. A missing gender becomes the empty string, which still counts as set
        // for the wait in CallAnalyticEvents.
        string userGender = dict.Contains("gender") ? dict["gender"].ToString() : string.Empty;
        Dictionary<string, object> userAge = dict["age_range"] as Dictionary<string, object>;
        var friends = dict["friends"] as Dictionary<string, object>;
        var data = friends["data"] as List<object>;
        Global.FBFriendsCount = data.Count;
        Global.userFBGender = userGender;
        // Each end of the age range is filled only while it still holds the text "null", so the
        // first value received is kept. A missing key leaves it as "null".
        if (Global.UserFBAgeRange[0] == "null")
        {
            Global.UserFBAgeRange[0] = userAge.ContainsKey("min") ? userAge["min"].ToString() : "null";
        }
        if (Global.UserFBAgeRange[1] == "null")
        {
            Global.UserFBAgeRange[1] = userAge.ContainsKey("max") ? userAge["max"].ToString() : "null";
        }
        print(friends["data"]);
        // First login on this install: the current friend count becomes the baseline that later
        // invite checks subtract from.
        if (userId == "null")
        {
            myName = dict["name"].ToString();
            userId = username;
            initialFriendsCount = data.Count;
            Global.noOfFriendsInvited = initialFriendsCount;
        }
        else if (userId == username)
        {
            // Example: baseline 40, 43 friends now and friendsNeeded 3 gives newCount 3, which
            // pays the reward. A smaller friend list gives a negative count and no reward.
            int newCount = data.Count - initialFriendsCount;
            Global.noOfFriendsInvited = newCount;
            // friendJoined makes the reward a one-time payment. The lifetime totals and the popup
            // use index 1 of the free pack values, while the balances grow by
            // coinRewardedForInvite and gemRewardedForInvite.
            if (newCount >= friendsNeeded && !friendJoined)
            {
                Global.totalCoinsEarnedThroughoutTheGame += storeMenu.freePackCoinValues[1];
                Global.totalGemsEarnedThroughoutTheGame += storeMenu.freePackGemValues[1];
                GameManager.TC += coinRewardedForInvite;
                GameManager.TG += gemRewardedForInvite;
                MainMenuState.instance.UpdateTreasury();
                friendJoined = true;
                SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("grazie"), Localization.Get("friendJoinedGame") + "\n" + Localization.Get("youEarned") + " " + storeMenu.freePackCoinValues[1].ToString() + " " + Localization.Get("coins") + ", " + storeMenu.freePackGemValues[1].ToString() + " " + Localization.Get("gems"));
                storeMenu.CheckFreePacksAvailibility();
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.fb_invitee_join);
                if (!Global.isEarnedFromStoreFreeSection)
                {
                    Global.isEarnedFromStoreFreeSection = true;
                    MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore();
                }
            }
        }
        else
        {
            // A different account is logged in: its data is not stored. The reset clears the id
            // and starts GetFriends again, so the next reply takes the first-login branch.
            ResetUserFBData();
            return;
        }

    }
    /// <summary>
    /// Shows the thank-you popup for liking the page at most once, and only outside the main menu.
    /// It is held back while the daily reward popup is open or a level-up is pending, but the shown
    /// flag is still set.
    /// </summary>
    public void CheckFacebookLikedPopup()
    {
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        // All three conditions are static store and menu state: the like must be recorded, the
        // popup not shown yet, and the current screen not the main menu.
        if (StoreMenuState.isFBPageLiked && !StoreMenuState.fbLikePopShown && MenuSystem.instance.CurrentStateID != StateID.MainMenuState)
        {
            // When the daily reward popup object is missing, only the level-up check applies.
            if(DailyRewardSystem.instance.dailyRewardPopUp != null)
            {
                if(!DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
                {
                    if(Global.isPlayerLevelUp == false)
                    {
                        SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("tyForLikingUs") + "\n" + Localization.Get("youEarned") + " " + storeMenu.freePackCoinValues[3] + " " + Localization.Get("coins") + ", " + storeMenu.freePackGemValues[3] + " " + Localization.Get("gems"));
                        storeMenu.CheckFreePacksAvailibility();
                    }                    
                }
            }
            else
            {
                if(Global.isPlayerLevelUp == false)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("tyForLikingUs") + "\n" + Localization.Get("youEarned") + " " + storeMenu.freePackCoinValues[3] + " " + Localization.Get("coins") + ", " + storeMenu.freePackGemValues[3] + " " + Localization.Get("gems"));
                    storeMenu.CheckFreePacksAvailibility(); 
                }
            }
            // Set whenever the outer condition holds, including when the popup was held back, so
            // this method never shows it later.
            StoreMenuState.fbLikePopShown = true;
        }
        // Always cleared here, even when no popup was shown.
        fbBusy = false;        
    }
    /// <summary>
    /// Packs progress into ten digits: city id plus 10 (2), last level minus one (2), player level
    /// (3), stars (3). Example: city 2, latest level 5, level 7, 25 stars gives "12" + "04" + "007"
    /// + "025" = "1204007025".
    /// </summary>
    public void PostScore()
    {
        SetCityId();
        SetPrefixString();
        Dictionary<string, string> score = new Dictionary<string, string>();
        // The zero padding comes from SetPrefixString, which must run first. The level field is
        // padded by the length of the latest level but carries that level minus one.
        score["score"] = currentCityId + levelReachedPrefix + (Global.latestLevelUnlocked[Global.LatestUnlockedCityID] - 1).ToString() +
            playerLevelPrefix + PlayerExperience.PL.ToString() +
            starsEarnedPrefix + CitySelectionState.instance.CalculateStarsAchieved(Global.LatestUnlockedCityID);
        // A string of any other length is not sent and no callback runs. That happens, for
        // example, with a city id of 90 or more or a level or star count wider than its field.
        if (score["score"].ToString().Length == 10)
        {
            FB.API("/me/scores", HttpMethod.POST, PostScoreCallback, score);
        }
    }
    /// <summary>
    /// A successful post is followed by GetScore, so currentUser is refreshed from what the server
    /// now holds.
    /// </summary>
    void PostScoreCallback(IResult result)
    {
        if (!string.IsNullOrEmpty(result.Error))
        {
            print("Post Error=" + result.Error);
        }
        else if (FB.IsLoggedIn)
        {
            print("Post Success");
            GetScore();
        }
    }
    /// <summary>
    /// Asks for the player's own score along with the name, picture and id. Any exception while
    /// sending is swallowed, and the empty dictionary goes as form data.
    /// </summary>
    public void GetScore()
    {
        try
        {
            Dictionary<string, string> score = new Dictionary<string, string>();
            FB.API("/me?fields=scores.fields(score),first_name,last_name,picture,id", HttpMethod.GET, GetScoreCallback, score);
        }
        catch (System.Exception e)
        {
        }
    }
    /// <summary>
    /// Unpacks the player's own ten-digit score with the same layout PostScore writes. It then
    /// updates or adds the player's leaderboard entry and copies the values into currentUser.
    /// </summary>
    void GetScoreCallback(IGraphResult result)
    {
        string cityId;
        string playerLevel;
        string levelReached;
        string totalStars;
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
        Dictionary<string, object> score = dict["scores"] as Dictionary<string, object>;
        Dictionary<string, object> score1 = dict["picture"] as Dictionary<string, object>;
        var scoreList = score["data"] as List<object>;
        var entry = scoreList[0] as Dictionary<string, object>;
        var picData = score1["data"] as Dictionary<string, object>;
        // Offsets match PostScore: 0-1 city, 2-3 level, 4-6 player level, from 7 to the end stars.
        // For "1204007025" this gives "12", "04", "007" and "025".
        totalStars = entry["score"].ToString().Substring(7);
        playerLevel = entry["score"].ToString().Substring(4, 3);
        levelReached = entry["score"].ToString().Substring(2, 2);
        // The city field stays the raw two-digit value here, for example "12".
        // GetFriendScoreCallback stores city ids after subtracting 10.
        cityId = entry["score"].ToString().Substring(0, 2);
        // The player's own entry is found by first and last name taken from currentUser, which
        // this method fills only at its end, after the search.
        int index = playerLeaderBoardList.FindIndex(x => x.firstName == currentUser.firstName && x.lastName == currentUser.lastName);
        if (index >= 0)
        {
            // An existing entry only gets its city updated here; its level and star values stay as
            // they were.
            playerLeaderBoardList[index].cityID = cityId;
        }
        else
        {
            // Any parse or missing-key error while building the entry is swallowed, so no entry is
            // added and the method goes on to fill currentUser.
            try
            {
                playerLeaderBoardList.Add(new PlayerFbData()
                {
                    id = dict["id"].ToString(),
                    firstName = dict["first_name"].ToString(),
                    lastName = dict["last_name"].ToString(),
                    profilePicUrl = picData["url"].ToString(),
                    cityID = cityId,
                    playerLevel = int.Parse(playerLevel),
                    levelReached = int.Parse(levelReached),
                    totalStarsEarned = int.Parse(totalStars)
                });
            }
            catch (System.Exception e)
            {
            }
        }
        // The parsing below is not wrapped in a try, so a score that does not parse throws here
        // and currentUser is left partly updated.
        if (FB.IsLoggedIn)
        {
            currentUser.firstName = dict["first_name"].ToString();
            currentUser.lastName = dict["last_name"].ToString();
            currentUser.profilePicUrl = picData["url"].ToString();
            currentUser.cityID = cityId;
            currentUser.playerLevel = int.Parse(playerLevel);
            currentUser.levelReached = int.Parse(levelReached);
            currentUser.totalStarsEarned = int.Parse(totalStars);
            currentUser.id = dict["id"].ToString();
        }
    }
    /// <summary>
    /// Requests every friend's score, name and picture. Any exception while sending is swallowed,
    /// and the reply goes to GetFriendScoreCallback.
    /// </summary>
    public void GetFriendScore()
    {
        try
        {
            Dictionary<string, string> score = new Dictionary<string, string>();
            FB.API("me/friends?fields=scores.fields(score),first_name,last_name,picture", HttpMethod.GET, GetFriendScoreCallback, score);
        }
        catch (System.Exception e)
        {
        }
    }

    /// <summary>
    /// Walks the friend list, skipping friends without a score entry or whose score is not exactly
    /// ten characters. Each remaining score is merged into playerLeaderBoardList by id, and the
    /// list is split by city the first time it is not empty.
    /// </summary>
    void GetFriendScoreCallback(IResult result)
    {
        string levelString;
        string playerLevel;
        string levelReached;
        string totalStars;
        int cityIdNum;
        var dict = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
        var friends = dict["data"] as List<object>;
        for (int i = 0; i < friends.Count; i++)
        {
            var entry = friends[i] as Dictionary<string, object>;
            // Friends with no scores key are skipped. Only the first entry in each friend's score
            // data is read.
            if (entry.ContainsKey("scores"))
            {
                var scores = entry["scores"] as Dictionary<string, object>;
                var picData = entry["picture"] as Dictionary<string, object>;
                var profilePicData = picData["data"] as Dictionary<string, object>;
                var scoresList = scores["data"] as List<object>;
                var scoreEntry = scoresList[0] as Dictionary<string, object>;
                Debug.Log("Score=" + scoreEntry["score"].ToString());
                if (scoreEntry["score"].ToString().Length == 10)
                {
                    totalStars = scoreEntry["score"].ToString().Substring(7, 3);
                    playerLevel = scoreEntry["score"].ToString().Substring(4, 3);
                    levelReached = scoreEntry["score"].ToString().Substring(2, 2);
                    levelString = scoreEntry["score"].ToString().Substring(0, 2);
                    // Subtracting 10 turns the city field back into a zero-based city index. "12"
                    // becomes 2, which SortFriendsAccordingToCity puts into city3Friends.
                    cityIdNum = (int.Parse(levelString)) - 10;
                }
                else
                {
                    continue;
                }
                string entryId = entry["id"].ToString();
                // Known ids are updated in place and never added twice. The profile picture and
                // names of an existing entry are not refreshed.
                int index = playerLeaderBoardList.FindIndex(x => x.id == entryId);
                if (index >= 0)
                {
                    playerLeaderBoardList[index].cityID = cityIdNum.ToString();
                    playerLeaderBoardList[index].playerLevel = int.Parse(playerLevel);
                    playerLeaderBoardList[index].levelReached = int.Parse(levelReached);
                    playerLeaderBoardList[index].totalStarsEarned = int.Parse(totalStars);
                    continue;
                }
                else
                {
                    playerLeaderBoardList.Add(new PlayerFbData()
                    {
                        firstName = entry["first_name"].ToString(),
                        lastName = entry["last_name"].ToString(),
                        levelReached = int.Parse(levelReached),
                        profilePicUrl = profilePicData["url"].ToString(),
                        cityID = cityIdNum.ToString(),
                        playerLevel = int.Parse(playerLevel),
                        id = entry["id"].ToString(),
                        totalStarsEarned = int.Parse(totalStars),
                    });
                }
            }
        }
        // Runs only once per session because of the static flag. Friends whose scores arrive on
        // later replies reach playerLeaderBoardList but not the city lists.
        if (playerLeaderBoardList.Count > 0 && !isFriendSortedAccordingToCity)
        {
            isFriendSortedAccordingToCity = true;
            SortFriendsAccordingToCity();
        }
    }
    /// <summary>
    /// Appends each leaderboard entry to the list for its city index and then, when the city
    /// selection or career screen is showing, loads the pictures. It appends without clearing, so
    /// the static flag in GetFriendScoreCallback is what keeps it from adding duplicates.
    /// </summary>
    public void SortFriendsAccordingToCity()
    {
        int cityID = 0;
        for (int i = 0; i < playerLeaderBoardList.Count; i++)
        {
            // Entries whose city id is past the number of implemented cities are skipped.
            cityID = int.Parse(playerLeaderBoardList[i].cityID);
            if (cityID > Global.totalCitiesImplemented)
            {
                continue;
            }
            // Index 0 goes to city1Friends through to 11 in city12Friends. Any other value, such
            // as a negative one, matches no case and is left out.
            switch (cityID)
            {
                case 0:
                    city1Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 1:
                    city2Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 2:
                    city3Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 3:
                    city4Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 4:
                    city5Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 5:
                    city6Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 6:
                    city7Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 7:
                    city8Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 8:
                    city9Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 9:
                    city10Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 10:
                    city11Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 11:
                    city12Friends.Add(playerLeaderBoardList[i]);
                    break;
            }
        }
        // Pictures are loaded only for these two screens. Elsewhere the city lists are filled, but
        // no coroutine starts here.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState || MenuSystem.instance.CurrentStateID == StateID.CareerState)
        {
            //updating CitySelectionUI
            SetCityFriendsUI();
        }
    }
    /// <summary>
    /// For each of the twelve cities: with three friends or fewer all are shown in list order; with
    /// more, three distinct random ones are picked. Each picture slot gets its own download
    /// coroutine.
    /// </summary>
    public void SetCityFriendsUI()
    {
        // The first city's friends are skipped when the first challenge flag is set, and its slots
        // keep whatever they showed.
        if (!Global.isChallangeUnlocked[0])
        {
            // With zero friends the loop does not run and picParent is not activated for that
            // city.
            if (city1Friends.Count <= maxFriendsToBeShownPerCity)
            {
                for (int i = 0; i < city1Friends.Count; i++)
                {
                    CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                    StartCoroutine(ConverUrlToTexture(city1Friends[i].profilePicUrl, i, 0, i));
                }
            }
            else
            {
                // GetMyrandomNum stays distinct only while it is called once per slot, in order
                // from 0 to maxFriendsToBeShownPerCity minus 1, because its history is cleared on
                // the last slot.
                for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
                {
                    CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                    int randomIndex = GetMyrandomNum(city1Friends.Count, i, maxFriendsToBeShownPerCity);
                    StartCoroutine(ConverUrlToTexture(city1Friends[randomIndex].profilePicUrl, i, 0, randomIndex));
                }
            }
        }
        if (city2Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city2Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city2Friends[i].profilePicUrl, i, 1, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city2Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city2Friends[randomIndex].profilePicUrl, i, 1, randomIndex));
            }
        }
        if (city3Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city3Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city3Friends[i].profilePicUrl, i, 2, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city3Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city3Friends[randomIndex].profilePicUrl, i, 2, randomIndex));
            }
        }
        if (city4Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city4Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city4Friends[i].profilePicUrl, i, 3, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city4Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city4Friends[randomIndex].profilePicUrl, i, 3, randomIndex));
            }
        }
        if (city5Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city5Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city5Friends[i].profilePicUrl, i, 4, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city5Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city5Friends[randomIndex].profilePicUrl, i, 4, randomIndex));
            }
        }
        if (city6Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city6Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city6Friends[i].profilePicUrl, i, 5, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city6Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city6Friends[randomIndex].profilePicUrl, i, 5, randomIndex));
            }
        }
        if (city7Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city7Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city7Friends[i].profilePicUrl, i, 6, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city7Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city7Friends[randomIndex].profilePicUrl, i, 6, randomIndex));
            }
        }
        if (city8Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city8Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city8Friends[i].profilePicUrl, i, 7, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city8Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city8Friends[randomIndex].profilePicUrl, i, 7, randomIndex));
            }
        }
        if (city9Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city9Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city9Friends[i].profilePicUrl, i, 8, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city9Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city9Friends[randomIndex].profilePicUrl, i, 8, randomIndex));
            }
        }
        if (city10Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city10Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city10Friends[i].profilePicUrl, i, 9, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city10Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city10Friends[randomIndex].profilePicUrl, i, 9, randomIndex));
            }
        }
        if (city11Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city11Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city11Friends[i].profilePicUrl, i, 10, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city11Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city11Friends[randomIndex].profilePicUrl, i, 10, randomIndex));
            }
        }
        if (city12Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city12Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city12Friends[i].profilePicUrl, i, 11, i));
            }
        }
        else
        {
            for (int i = 0; i < maxFriendsToBeShownPerCity; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomIndex = GetMyrandomNum(city12Friends.Count, i, maxFriendsToBeShownPerCity);
                StartCoroutine(ConverUrlToTexture(city12Friends[randomIndex].profilePicUrl, i, 11, randomIndex));
            }
        }
    }
    /// <summary>
    /// Draws random indexes below cityfriendcount until one is not already in cityfriend, recording
    /// it. The loop ends after cityfriendcount draws at most, and the last draw is returned either
    /// way.
    /// </summary>
    private int GetMyrandomNum(int cityfriendcount, int index, int maxcityfrinds)
    {
        for (int i = 0; i < cityfriendcount; i++)
        {
            randomnum = UnityEngine.Random.Range(0, cityfriendcount);
            if (!cityfriend.Contains(randomnum))
            {
                cityfriend.Add(randomnum);
                break;
            }

        }


        // Clearing on the last slot index starts a fresh history for the next city, so picks are
        // unique within a city but can repeat across cities.
        if (index == maxcityfrinds - 1)
        {
            cityfriend.Clear();
        }

        return randomnum;


    }
    /// <summary>
    /// The offset of 10 keeps the city field two digits for city ids 0 to 89. Example: id 2 gives
    /// "12".
    /// </summary>
    private void SetCityId()
    {
        currentCityId = (Global.LatestUnlockedCityID + 10).ToString();
    }
    /// <summary>
    /// Looks for publish_actions in the current token's permission list. It expects a current token
    /// to exist, which holds after a successful login.
    /// </summary>
    public bool CheckPermission()
    {
        foreach (string perm in AccessToken.CurrentAccessToken.Permissions)
        {
            if (perm == "publish_actions")
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Picks zero padding from each value's digit count so the score fields in PostScore come out
    /// 2, 3 and 3 characters wide. A length not listed keeps the previous prefix, and before any
    /// assignment the null prefix adds nothing when joined.
    /// </summary>
    private void SetPrefixString()
    {
        // Padding is chosen from the digit count of the latest unlocked level, for example 5 gives
        // "0". PostScore then appends that level minus one.
        switch (Global.latestLevelUnlocked[Global.LatestUnlockedCityID].ToString().Length)
        {
            case 1:
                levelReachedPrefix = "0";
                break;
            case 2:
                levelReachedPrefix = string.Empty;
                break;
        }
        // Stars are padded to three digits: 7 becomes "007" and 25 becomes "025".
        // CalculateStarsAchieved is called again in PostScore, so both calls need to return the
        // same number.
        switch (CitySelectionState.instance.CalculateStarsAchieved(Global.LatestUnlockedCityID).ToString().Length)
        {
            case 1:
                starsEarnedPrefix = "00";
                break;
            case 2:
                starsEarnedPrefix = "0";
                break;
            case 3:
                starsEarnedPrefix = string.Empty;
                break;
        }
        // Player level is padded to three digits the same way: 7 gives "007". A four-digit level
        // adds no prefix and makes the score too long to post.
        switch (PlayerExperience.PL.ToString().Length)
        {
            case 1:
                playerLevelPrefix = "00";
                break;
            case 2:
                playerLevelPrefix = "0";
                break;
            case 3:
                playerLevelPrefix = string.Empty;
                break;
        }
    }
    /// <summary>
    /// Downloads one profile picture, builds a short display name, then fills one of the city's
    /// three picture slots. index is the slot order from SetCityFriendsUI and randomIndex is the
    /// position in the city list.
    /// </summary>
    public IEnumerator ConverUrlToTexture(string url, int index, int cityIndex, int randomIndex)
    {
        WWW www = new WWW(url);
        yield return www;
        int picIndex = index + (cityIndex * maxFriendsToBeShownPerCity);
        if (picIndex % maxFriendsToBeShownPerCity == 0)
        {
            picIndex += 2;
        }
        else if (picIndex % maxFriendsToBeShownPerCity == 2)
        {
            picIndex -= 2;
        }
        string name = string.Empty;
        // Each city owns three consecutive slots in the name and picture arrays, starting at 3
        // times the city index. For example, city index 2 uses slots 6, 7 and 8.
        int profilePicIndex = 3 * cityIndex;
        switch (cityIndex)
        {
            case 0:
                name = city1Friends[randomIndex].firstName + " " + city1Friends[randomIndex].lastName;
                // Names over 11 characters are cut to their first 7 plus "...". A 15-character
                // name therefore shows as 10 characters.
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 1:
                name = city2Friends[randomIndex].firstName + " " + city2Friends[randomIndex].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 2:
                name = city3Friends[randomIndex].firstName + " " + city3Friends[randomIndex].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 3:
                name = city4Friends[randomIndex].firstName + " " + city4Friends[randomIndex].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 4:
                name = city5Friends[randomIndex].firstName + " " + city5Friends[randomIndex].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 5:
                name = city6Friends[index].firstName + " " + city6Friends[index].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 6:
                name = city7Friends[index].firstName + " " + city7Friends[index].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 7:
                name = city8Friends[index].firstName + " " + city8Friends[index].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 8:
                name = city9Friends[index].firstName + " " + city9Friends[index].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 9:
                name = city10Friends[index].firstName + " " + city10Friends[index].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 10:
                name = city11Friends[index].firstName + " " + city11Friends[index].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
            case 11:
                name = city12Friends[index].firstName + " " + city12Friends[index].lastName;
                if (name.Length > 11)
                {
                    name = name.Substring(0, 7) + "...";
                }
                break;
        }

        // The order is reversed: index 2 fills the city's first slot, index 1 the middle and index
        // 0 the last. Any other index leaves every slot untouched.
        if (index == 2)
        {
            CitySelectionState.instance.fbFriendUI.name[profilePicIndex].text = name;
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex].transform.parent.gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex].gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex].texture = www.texture;
        }
        else if (index == 1)
        {
            CitySelectionState.instance.fbFriendUI.name[profilePicIndex + 1].text = name;
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex + 1].transform.parent.gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex + 1].gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex + 1].texture = www.texture;
        }
        else if (index == 0)
        {
            CitySelectionState.instance.fbFriendUI.name[profilePicIndex + 2].text = name;
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex + 2].transform.parent.gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex + 2].gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex + 2].texture = www.texture;
        }
    }
    private int GetRandomNo(int min, int max)
    {
        int rand = UnityEngine.Random.Range(min, max);
        if (!textID.Contains(rand))
        {
            textID.Add(rand);
        }
        else
        {
            if (textID.Count == max)
            {
                textID.Clear();
            }
            GetRandomNo(0, max);
        }
        return rand;
    }
}
