/*
 * Runs a seven-day reward cycle whose dates and day number live in PlayerPrefs. StartCustom calls
 * SetStartDate, which compares now with the stored cycle start and the last arrival, advances or
 * resets userCurrentDayInGame, and at once adds that day's claimAmount entry to GameManager.TC,
 * GameManager.TG and the Global totals. SetUI then opens the popup showing the totals minus that
 * reward, and ClaimAmount only animates and records the claim. ParseDailyRewardData must fill
 * claimAmount before any day is granted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day's slot in the popup. SetUI indexes dailyRewardUI by day with index 0 for day 1, and on
/// day 6 it already touches index 6, so seven entries are needed.
/// </summary>
[System.Serializable]
public class DailyRewardUI {
	public GameObject	unlockImage;
	public GameObject	claimedButton;
	public GameObject	lockImage;
	public GameObject   tommorowImage;
    public Animator claimAnimator;
}

[System.Serializable]
public class DailyRewardAmount {
	public int coins;
	public int golds;
}

public class DailyRewardSystem : MonoBehaviour {
    public static DailyRewardSystem instance;
    public bool rewardRecieved = false;
    /// <summary>
    /// Static and filled once by ParseDailyRewardData. Entry day minus one is that day's reward, so
    /// seven entries are needed before day 7 is granted.
    /// </summary>
    public static DailyRewardAmount[] claimAmount;
    public GameObject dailyRewardPopUp;
    static DateTime startDate;
    /// <summary>
    /// Every GetDays* call overwrites this, and IsUserArrivingSameDay compares against it.
    /// GetDaysPassed therefore has to run first, as it does in SetStartDate's first condition.
    /// </summary>
    public static DateTime today;
    [HideInInspector]
    public bool isDaySkipped;
    /// <summary>
    /// Set when SetStartDate grants a new day and cleared by ClaimAmount. StartCustom shows the
    /// popup while this is set or the reward is unclaimed.
    /// </summary>
    bool showUI;
    public DailyRewardUI[] dailyRewardUI;
    public Transform[] coinStartPos;
    public Transform coinTargetPos;
	public Transform goldStartPos;
	public Transform goldTargetPos;
	int currentTC;
	int currentTG;

	public Text menuHUDCoins;
	public Text menuHUDGold;

    public static DateTime firstLaunchDate {
        get {
            return Convert.ToDateTime(PlayerPrefs.GetString("firstLaunchDate"));
        }
        set {
            PlayerPrefs.SetString("firstLaunchDate", value.ToString());
        }
    }

    /// <summary>
    /// Defaults to now when nothing is stored, so the first comparison sees a gap of zero days.
    /// </summary>
    public DateTime lastTimeUserArrived {
        get {
            return Convert.ToDateTime(PlayerPrefs.GetString("LastTimeUserArrived", DateTime.Now.ToString()));
        }
        set {
            PlayerPrefs.SetString("LastTimeUserArrived", value.ToString());
        }
    }

    public static int userCurrentDayInGame {
        get {
            return PlayerPrefs.GetInt("UserCurrentDayInGame",0);
        }
        set {
            PlayerPrefs.SetInt("UserCurrentDayInGame", value);
        }
    }

    public static bool isRewardClaimed {
        get {
            return PlayerPrefsX.GetBool("isRewardClaimed",false			);
        }
        set {
            PlayerPrefsX.SetBool("isRewardClaimed", value);
        }
    }

    void Awake() {
        if (instance == null) {
            instance = this;
        }
    }

    /// <summary>
    /// SetStartDate must run first, since it may grant a new day and set showUI, which the branch
    /// below reads.
    /// </summary>
    public void StartCustom() {
        rewardRecieved = false;
        SetStartDate();

        if(showUI || !isRewardClaimed) {
            SetUI();
        } else {
            PitchSystem.instance.StartPitchTimer();
        }
    }

	/// <summary>
	/// Example: with onboarding not playing, latestLevelUnlocked[0] of 5 and noOfDaysPlayerPlayed
	/// of 0 leave the flag alone. The same level with one day played, or any level from 19 up, sets
	/// it.
	/// </summary>
	void ShowOfferPopup() {
        if (!OnBoarding.instance.onBoardingPlaying) {
            if (Global.latestLevelUnlocked[0] > 1) {
                if (Global.latestLevelUnlocked[0] >= 19 || Global.noOfDaysPlayerPlayed >= 1) {
                    PitchSystem.canShowStarterPack = true;
                }
            }
        }
    }

    void SetStartDate() {
        if(PlayerPrefs.HasKey("DateInitialized")) {
            startDate = Convert.ToDateTime(PlayerPrefs.GetString("DateInitialized"));
        } else {
            startDate = DateTime.Now;
            PlayerPrefs.SetString("DateInitialized",startDate.ToString());
        }

        // GetDaysPassed rounds to whole days, so 0.4 days counts as 0. With no day granted yet,
        // this records the arrival and grants nothing.
        if(int.Parse(GetDaysPassed()) == 0 && userCurrentDayInGame == 0) {
            //first launch
            userCurrentDayInGame = 0;
            lastTimeUserArrived = DateTime.Now;
            ResetDailyRewardUI();

        } else if(!IsUserArrivingSameDay()) {
            // Reached on a new calendar day since the last arrival. The check that leads here also
            // sets isDaySkipped when two or more days have passed.
            Global.noOfLevelCompletedInADay = 0;

            // After more than seven rounded days of the cycle, a skip restarts at day 1 with a
            // fresh cycle start. Within the first seven days, a skip still just advances by one.
            if(int.Parse(GetDaysPassed()) > 7) {
                //reset and increament daily reward days
                if(isDaySkipped) {
                    //Reset to day 1
                    userCurrentDayInGame = 1;
                    lastTimeUserArrived = DateTime.Now;
                    ResetDailyRewardUI();
                    startDate = DateTime.Now;
                    PlayerPrefs.SetString("DateInitialized", startDate.ToString());

                } else {
                    //increament by 1
                    if (userCurrentDayInGame < 6) {
                        // The advance is capped at 7: day 3 becomes 4, and day 6 or 7 becomes 7,
                        // so day 7's reward is granted again on each later new day.
                        userCurrentDayInGame++;
                    } else {
                        userCurrentDayInGame = 7;
                    }

                    lastTimeUserArrived = DateTime.Now;

                }
            } else {
                //increament by 1
                if(userCurrentDayInGame < 6) {
                    userCurrentDayInGame++;
                } else {
                    userCurrentDayInGame = 7;
                }

                lastTimeUserArrived = DateTime.Now;
                
            }

            showUI = true;
			// The reward is added here, when the new day is detected, before the popup opens or
			// ClaimAmount runs. The day is at least 1 on every path that reaches this line.
			Global.totalCoinsEarnedThroughoutTheGame += claimAmount [userCurrentDayInGame - 1].coins;
            Global.totalGemsEarnedThroughoutTheGame += claimAmount[userCurrentDayInGame - 1].golds;
			GameManager.TC += claimAmount[userCurrentDayInGame - 1].coins;
			GameManager.TG += claimAmount[userCurrentDayInGame - 1].golds;
			Global.totalCoinsCollectedFromDailyReward += claimAmount[userCurrentDayInGame - 1].coins;
			Global.totalGemsCollectedFromDailReward += claimAmount[userCurrentDayInGame - 1].golds;

			//Google Play Achievements
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn5000CoinsFromDailyReward);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.collect10GemsFromDailyRewards);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);

            //if day is not skipped than increment noOfDaysPlayerPlayed
            if(!isDaySkipped)
                Global.noOfDaysPlayerPlayed ++;
            else {
                // A skip restarts the consecutive-days count at 0; otherwise the count grows by
                // one.
                Global.noOfDaysPlayerPlayed = 0;
            }

            //Google Play Games Achievement
            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.playTheGame10DaysInARow);

        }
    }

    /// <summary>
    /// Gives whole days since startDate as a rounded string. Example: a start at 10:00 one day and
    /// now at 20:00 the next is 1.42 days, which gives "1".
    /// </summary>
    public static string GetDaysPassed() {
        today = DateTime.Now;
        return today.Subtract(startDate).TotalDays.ToString("0");
    }

    public static double GetDaysPassedDouble()
    {
        today = DateTime.Now;
        TimeSpan daysPassed = today.Subtract(startDate);
        return daysPassed.TotalDays;
    }

    public static string GetDaysRetained()
    {
        today = DateTime.Now;
        return today.Subtract(firstLaunchDate).TotalDays.ToString("0");
    }

    /// <summary>
    /// Compares dates without times, so a launch at 23:00 yesterday and a call at 01:00 today give
    /// 1. With nothing stored, it saves now and returns 0.
    /// </summary>
    public static double GetDaysRetainedDouble()
    {
        today = DateTime.Now.Date;

        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("firstLaunchDate")))
        {
            TimeSpan daysPassed = today.Subtract(firstLaunchDate.Date);
            return daysPassed.TotalDays;
        }
        else
        {
            firstLaunchDate = DateTime.Now;
            return 0;
        }
    }

    /// <summary>
    /// Rounds the calendar-day gap between today and the last arrival. Last arrival Monday and
    /// today Wednesday gives 2, which marks a skip and returns false. Tuesday gives 1 and returns
    /// false without a skip, and the same day returns true. This method does not update
    /// lastTimeUserArrived.
    /// </summary>
    public bool IsUserArrivingSameDay() {
        TimeSpan daysBetween = today.Date.Subtract(lastTimeUserArrived.Date);
        int daysPassedSinceLastVisit =
            Int32.Parse(daysBetween.TotalDays.ToString("0"));

        if(daysPassedSinceLastVisit > 1) {
            isDaySkipped = true;
        }

        if(daysPassedSinceLastVisit > 0) {
            return false;
        }

        return true;
    }

    void SetUI() {
		ResetDailyRewardUI ();

        if(userCurrentDayInGame > 0) {
            //when 1st reward has collected claimAmount[0] will hit
            currentTC = GameManager.TC - claimAmount[userCurrentDayInGame - 1].coins;
            currentTG = GameManager.TG - claimAmount[userCurrentDayInGame - 1].golds;
            menuHUDCoins.text = string.Empty + currentTC;
            menuHUDGold.text = string.Empty + currentTG;

            // The sound plays only when the popup is not already open, so a repeat call while it
            // is open stays silent.
            if (!dailyRewardPopUp.activeSelf) {
                SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
            }

            dailyRewardPopUp.SetActive(true);

            Global.gcSourced = claimAmount[userCurrentDayInGame-1].coins.ToString();
            Global.pcSourced = claimAmount[userCurrentDayInGame-1].golds.ToString();
            Global.gcSourcedDouble = (double)claimAmount[userCurrentDayInGame - 1].coins;
            Global.pcSourcedDouble = (double)claimAmount[userCurrentDayInGame - 1].golds;

            // Set here and cleared in ClaimAmount, which then calls UpdateTreasury.
            MainMenuState.dontUpdateHUD = true;

            MainMenuState.instance.menuHudTotalCoins.text = currentTC.ToString();
            MainMenuState.instance.menuHudTotalGolds.text = currentTG.ToString();

            if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                MainMenuState.instance.refillPopupTotalGolds.text = currentTG.ToString();

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.daily_reward_shown);
            Global.isShowingDailyReward = true;
            isRewardClaimed = false;

            // Unlocks the slots from day 1 through the current day. The next slot gets the
            // tomorrow marker, except on day 7, which has no next slot.
            for (int i = 0; i <= userCurrentDayInGame-1; i++) {
                dailyRewardUI[i].unlockImage.SetActive(true);
            }
            if(userCurrentDayInGame < 7)
            dailyRewardUI[userCurrentDayInGame].tommorowImage.SetActive(true);

            dailyRewardUI[userCurrentDayInGame - 1].claimedButton.SetActive(true);
            if(dailyRewardUI[userCurrentDayInGame - 1].claimAnimator != null)
            dailyRewardUI[userCurrentDayInGame - 1].claimAnimator.SetTrigger("ClaimAnim");
        } else{
            // Day 0 means there is nothing to show, so the popup is hidden and the onboarding,
            // offer and pitch-timer steps run directly.
            dailyRewardPopUp.SetActive(false);

            Global.isShowingDailyReward = false;
            CitySelectionState.instance.ShowOnBoarding();
            CitySelectionState.instance.ShowCruiseRoyaleOnBoarding();
            ShowOfferPopup();
            PitchSystem.instance.StartPitchTimer();
        }
    }

    /// <summary>
    /// Grants nothing itself, because SetStartDate already added the reward. It plays the coin
    /// animation, records the claim, and hides the claim button so the slot cannot be claimed again
    /// from the same popup.
    /// </summary>
    public void ClaimAmount() {
        SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
        rewardRecieved = true;

        ShowCoinLerp();
        isRewardClaimed = true;
        showUI = false;
        dailyRewardUI[userCurrentDayInGame - 1].claimedButton.SetActive(false);
        PitchSystem.instance.CheckOfferPackTriggerCondition();
        PitchSystem.instance.StartPitchTimer();

        MainMenuState.dontUpdateHUD = false;
        MainMenuState.instance.UpdateTreasury();

        if (!OnBoarding.instance.onBoardingPlaying)
        {
            // Start the announcement time when onboarding is not playing.
            CitySelectionState.instance.LoadAnnouncementStartTime();
        }
    }

	public void UpdateDailyRewardRecieved() {
		currentTC = GameManager.TC;
		currentTG = GameManager.TG;
		menuHUDCoins.text = string.Empty + currentTC;
		menuHUDGold.text = string.Empty + currentTG;
	}

    /// <summary>
    /// Days 1 to 4 send 7 coins and days 5 to 7 send 10, since day minus one is above 3; day 7 also
    /// sends 2 golds. Start points come from coinStartPos at day minus one.
    /// </summary>
    void ShowCoinLerp() {
        GenerateCollectableCoins.instance.isMenuHUD = true;
        int coinCount = 7;
        if(userCurrentDayInGame - 1 > 3) {
            coinCount = 10;
        }
        GenerateCollectableCoins.instance.GenerateCoins(coinCount,coinStartPos[userCurrentDayInGame-1].position,coinTargetPos.position);
		if (userCurrentDayInGame == 7) {
			GenerateCollectableCoins.instance.GenerateGolds(2, goldStartPos.position, goldTargetPos.position);
		}
    }

	void ResetDailyRewardUI() {
		for (int i = 0; i < dailyRewardUI.Length; i++) {
			dailyRewardUI[i].unlockImage.SetActive(false);
			dailyRewardUI[i].claimedButton.SetActive(false);
			dailyRewardUI[i].tommorowImage.SetActive(false);
			dailyRewardUI[i].lockImage.SetActive(true);
		}
	}

    public void OnClickCloseButton() {
        if(dailyRewardPopUp.activeSelf) {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            dailyRewardPopUp.SetActive(false);
            Global.isShowingDailyReward = false;
        }
    }

    public void DisablePopup() {
        // Invoke finds the method by name, so renaming InvokeDisableDailyRewardPopup means
        // changing this string too.
        Invoke("InvokeDisableDailyRewardPopup", 0.75f);
    }

    public void InvokeDisableDailyRewardPopup() {
        dailyRewardPopUp.SetActive(false);
        Global.isShowingDailyReward = false;
        CitySelectionState.instance.ShowOnBoarding();
        CitySelectionState.instance.ShowCruiseRoyaleOnBoarding();
        // Either the level-up coroutine or the liked-popup check runs, never both.
        if (Global.isPlayerLevelUp)
        {
            StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
        }
        else
        {
            FacebookManager.instance.CheckFacebookLikedPopup();
        }
        ShowOfferPopup();

    }

    /// <summary>
    /// Parses only while claimAmount is null, so later calls change nothing. Each element of the
    /// "Daily reward" list becomes one entry; "Coins" and "Gems" values go through int.Parse, and
    /// other keys are ignored. Example: [{"Coins":100,"Gems":1},{"Coins":200}] gives entries (100,
    /// 1) and (200, 0).
    /// </summary>
    public static void ParseDailyRewardData(string jsonString)
    {
        Dictionary<string, object> parsedResults = MiniJSON.Json.Deserialize(jsonString) as Dictionary<string, object>;

        List<object> Tmp_List = new List<object>();

        if (claimAmount == null)
        {
            if (parsedResults["Daily reward"] != null)
            {
                Tmp_List = parsedResults["Daily reward"] as List<object>;
            }

            claimAmount = new DailyRewardAmount[Tmp_List.Count];

            int i = 0;
            if (parsedResults["Daily reward"] != null)
            {
                foreach (var item in Tmp_List)
                {
                    Dictionary<string, object> storeSourceDict = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> pair in storeSourceDict)
                    {
                        switch (pair.Key)
                        {
                            case "Coins":
                                // Entries are created on the first recognised key, so an element
                                // with neither key stays null.
                                if (claimAmount[i] == null)
                                {
                                    claimAmount[i] = new DailyRewardAmount();
                                }
                                claimAmount[i].coins = int.Parse(pair.Value.ToString());
                                break;

                            case "Gems":
                                if (claimAmount[i] == null)
                                {
                                    claimAmount[i] = new DailyRewardAmount();
                                }
                                claimAmount[i].golds = int.Parse(pair.Value.ToString());
                                break;
                        }
                    }
                    i++;
                }
            }
        }
    }
}
