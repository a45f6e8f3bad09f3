/*
 * Schedules local reminders through AndroidNative.instance.SendNotification and sends them again
 * under the same IDs, driven by Unity's pause, focus and quit callbacks. When the app is paused,
 * SetNotifications chooses which daily-reward, onboarding, limited-event, nudge, upgrade and hours
 * reminders to queue from Global and OnBoarding state, and most delays pass through
 * SessionHandler.instance.CalculateOptimalTime. On resume, CalculateDifferenceInLaunchDate
 * compares a start stamp kept in PlayerPrefs with the clock to set Param3.notificationType, and
 * CancelAllNotification then sends the known IDs again with one fixed delay. The notificationID
 * counter is shared between those passes and is left at 0 after each. The serializable classes at
 * the top hold the inspector-filled texts and times for each reminder kind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector-editable reminder whose hours value SetNotifications turns into a delay with
/// ConvertTimeToSeconds and "Hours", so 6 gives 21,600 seconds; its ID comes from its position
/// after the nudge sets.
/// </summary>
[System.Serializable]
public class HoursNotification
{
    public int hours;
    public string notificationName;
    public string notificationTitle;
    public string notificationMessage;
    public string notificationImageName;
    public string notificationId;
}

/// <summary>
/// Inspector-editable reminder texts; CancelAllNotification sends these entries after the hours
/// entries, each taking the next value of the running notificationID counter.
/// </summary>
[System.Serializable]
public class MinutesNotification
{
    public int minutes;
    public string notificationName;
    public string notificationTitle;
    public string notificationMessage;
    public string notificationImageName;
    public string notificationId;
}

/// <summary>
/// In CancelAllNotification the plain texts go with Global.upgradeDoneNotificationID and the
/// 1-suffixed texts with Global.upgradeDoneNotificationID1; SetExteriorUpgradeNotification uses the
/// 1-suffixed name and title with a random description entry.
/// </summary>
[System.Serializable]
public class UpgradeNotification
{
    public int seconds;
    public string notificationName;
    public string notificationTitle;
    public string notificationMessage;

    public string notificationName1;
    public string notificationTitle1;
    public string notificationMessage1;

    public string notificationImageName;
    public string[] notificationDescription;
    public string notificationId;
}

/// <summary>
/// Only element 0 is read: minutes sets both the first onboarding reminder's delay and, on resume,
/// the elapsed-time threshold that selects "Local_IncompleteOnboarding"; notificationDescription
/// supplies a random message body.
/// </summary>
[System.Serializable]
public class IncompleteOnboardingNotification
{
    public int minutes;
    public string notificationName;
    public string notificationTitle;
    public string notificationMessage;
    public string notificationImageName;
    public string[] notificationDescription;
    public string notificationId;
}

/// <summary>
/// Shared by challengeNotification and autoCookerNotification; only element 0 of each is read, and
/// scheduled messages come from a random notificationDescription entry rather than
/// notificationMessage.
/// </summary>
[System.Serializable]
public class LimitedEventNotification
{
    public int cityID;
    public string notificationName;
    public string notificationTitle;
    public string notificationMessage;
    public string notificationImageName;
    public string[] notificationDescription;
    public string notificationId;
}

/// <summary>
/// Element 0's day count becomes a delay through "Days", so 1 gives 86,400 seconds;
/// SetOnBoardingNotification reuses the same value for its second reminder.
/// </summary>
[System.Serializable]
public class DailyRewardNotification
{
    public int day;
    public string notificationName;
    public string notificationTitle;
    public string notificationMessage;
    public string notificationImageName;
    public string[] notificationDescription;
    public string notificationId;
}


public class NotificationManager : MonoBehaviour
{
    /// <summary>
    /// Passed unchanged as the activity argument of every SendNotification call in this class.
    /// </summary>
    private string activity = "com.unity3d.player.UnityPlayerNativeActivity";
    private string data = "Nothing";
    private AndroidJavaObject nativeObj;

    /// <summary>
    /// Each DaysNotification set is sent by index under the matching Global ID array
    /// (nudgeOnboardingIDs, nudgeGemsIDs, nudgeLocationIDs, nudgeLevelIDs), so each of those arrays
    /// needs at least as many entries as its set; the day values go through ConvertTimeToSeconds
    /// with "Days".
    /// </summary>
    public DaysNotification[] nudgeOnboardingNotification;
    public DaysNotification[] nudgeGemsNotification;
    public DaysNotification[] nudgeLocationNotification;
    public DaysNotification[] nudgeLevelNotification;
    public UpgradeNotification[] upgradeNotification;
    public IncompleteOnboardingNotification[] incompleteOnboardingNotification;
    public LimitedEventNotification[] challengeNotification;
    public LimitedEventNotification[] autoCookerNotification;
    public DailyRewardNotification[] dailyRewardNotification;
    public HoursNotification[] hoursNotification;
    public MinutesNotification[] minutesNotification;

    /// <summary>
    /// Sound argument for every SendNotification call in this class.
    /// </summary>
    public string notificationSound;

    int regularPlayerTime = 15;
    int maxNotificationID;
    /// <summary>
    /// Running counter for IDs assigned by position; SetNotifications and CancelAllNotification
    /// both leave it at 0 so the next pass starts the same numbering.
    /// </summary>
    int notificationID;

    private string consecutiveChallengeID = "challenge_1_3";
    private int[] challengeNotificationID = new int[] { 1, 2, 3, 4 };
    /// <summary>
    /// Kept in PlayerPrefs so it survives restarts; written with DateTime.ToString and read back
    /// with Convert.ToDateTime, both in the current culture, whereas the challenge dates are parsed
    /// with the invariant culture.
    /// </summary>
    private static string notificationStartDate
    {
        get { return PlayerPrefs.GetString("notificationStartDate"); }
        set { PlayerPrefs.SetString("notificationStartDate", value); }
    }

    /// <summary>
    /// Static, so once SetLimitedEventNotification sets it the challenge reminders are not queued
    /// again for the rest of the process, across instances; nothing in this class sets it back to
    /// false.
    /// </summary>
    public static bool firedChallengeNotification1 = false;
    public static bool firedChallengeNotification2 = false;
    private bool isGameFirstLaunch;
    /// <summary>
    /// Set when a challenge date string exists for the enabled city; nothing in this class sets it
    /// back to false, so later pauses still see it true.
    /// </summary>
    private bool isTriggerChallange;
    /// <summary>
    /// Time from now until the challenge date; it stays at zero length until a date is found, so
    /// until then the daily-reward test depends on cityIDForEnableChallenge alone.
    /// </summary>
    private TimeSpan challangeDate;

    /// <summary>
    /// Filled from PlayerPrefs by LoadDate and LoadDateTexMex when a stored value exists; otherwise
    /// they keep whatever they held before.
    /// </summary>
    public System.DateTime startDateAutoCookerAvailableForPasta;
    public System.DateTime startDateAutoCookerAvailableForTexMex;
    private DateTime endDate;
    private DateTime endDateTexMex;

    // Use this for initialization
    void Start()
    {
        if (!isGameFirstLaunch)
        {
            isGameFirstLaunch = true;
        }

        //Setting initial launch date of the app to now when this notification method is called for the very first time
        if (string.IsNullOrEmpty(notificationStartDate))
        {
            notificationStartDate = System.DateTime.Now.ToString();
        }
        maxNotificationID = nudgeOnboardingNotification.Length + hoursNotification.Length + minutesNotification.Length + upgradeNotification.Length + incompleteOnboardingNotification.Length + dailyRewardNotification.Length + challengeNotification.Length;

        // Runs the same check as a resume, so a cold launch after a long absence also sets
        // Param3.notificationType.
        CalculateDifferenceInLaunchDate();
    }

    //Condition to check if next day has arrivet, if yes send notification of specific day

    void CalculateDifferenceInLaunchDate()
    {
        // Branches are tried in priority order and only the first that applies runs: onboarding in
        // progress, then a pending upgrade time, then whole calendar days away. A branch that
        // fires sets Param3.notificationType and restarts the stamp at now; if none fires, both
        // stay unchanged. Because of that restart, a second call straight after one that fired
        // sees almost no elapsed time, so when OnApplicationPause and OnApplicationFocus both run
        // it on resume, the second call picks no new type.
        if (!string.IsNullOrEmpty(notificationStartDate))
        {
            // Parsed in the current culture, matching how Start and the branches below write it;
            // nothing in this method catches a stamp that fails to parse.
            DateTime notificationStartDateD = System.Convert.ToDateTime(notificationStartDate);

            // Whole calendar days between the two dates. For example, a start stamp on the
            // 10th and a resume on the 13th give 3, which selects "Local_Nudge_3" below.
            int differenceInDaysD = (DateTime.Now.Date - notificationStartDateD.Date).Days;
            // Unlike the day count this is exact elapsed time: a stamp at 23:50 and a resume at
            // 00:10 the next day give 1 calendar day but only 1,200 seconds.
            TimeSpan ts = (DateTime.Now) - notificationStartDateD;

            // While onboarding is playing the later branches are never reached, even when this
            // threshold has not passed yet; this needs at least one
            // incompleteOnboardingNotification entry.
            if (OnBoarding.instance.onBoardingPlaying)
            {
                // A minutes value of 30 gives 1,800 seconds, so the type is set only after half an
                // hour since the stamp.
                int onboardingNotification = ConvertTimeToSeconds(incompleteOnboardingNotification[0].minutes, "Minutes");
                if (ts.TotalSeconds > onboardingNotification)
                {


                    Param3.notificationType = "Local_IncompleteOnboarding";
                    // Restarting the stamp means the next onboarding type needs another full
                    // threshold of elapsed time.
                    notificationStartDate = System.DateTime.Now.ToString();
                }
            }
            else if (Global.upgradeNotificationTime != 0)
            {
                // Global.upgradeNotificationTime is compared as seconds since the stamp and zeroed
                // once it fires, so this type is set once per scheduled upgrade.
                if (ts.TotalSeconds > Global.upgradeNotificationTime)
                {
                    Param3.notificationType = "Local_ExteriorUpgradeComplete";
                    notificationStartDate = System.DateTime.Now.ToString();
                    Global.upgradeNotificationTime = 0;
                }
            }
            else if (differenceInDaysD > 0)
            {
                // 1 day gives the daily-reward type, 2 gives Nudge_1, 3 to 6 Nudge_3, 7 to 14
                // Nudge_7, 15 to 29 Nudge_15, 30 to 49 Nudge_30, and 50 or more Nudge_50; every
                // positive count matches one branch, so this is never left empty.
                string notificationType = string.Empty;
                if (differenceInDaysD == 1)
                {
                    notificationType = "Local_DailyRewardReady";
                }
                else if (differenceInDaysD == 2)
                {
                    notificationType = "Local_Nudge_1";
                }
                else if (differenceInDaysD > 2 && differenceInDaysD <= 6)
                {
                    notificationType = "Local_Nudge_3";
                }
                else if (differenceInDaysD > 6 && differenceInDaysD <= 14)
                {
                    notificationType = "Local_Nudge_7";
                }
                else if (differenceInDaysD > 14 && differenceInDaysD <= 29)
                {
                    notificationType = "Local_Nudge_15";
                }
                else if (differenceInDaysD > 29 && differenceInDaysD <= 49)
                {
                    notificationType = "Local_Nudge_30";
                }
                else if (differenceInDaysD > 49)
                {
                    notificationType = "Local_Nudge_50";
                }
                Param3.notificationType = notificationType;
                notificationStartDate = System.DateTime.Now.ToString();
            }

        }
    }

    public static void CheckForChallengeNotification() { }
    /// <summary>
    /// Sends each kind again under the IDs the scheduling methods use, all with the same fixed
    /// delay in sec, then walks the four nudge sets and the hours and minutes sets. The nudge loops
    /// use Global ID arrays but still advance notificationID, so the hours entries get IDs from the
    /// total nudge count onward, matching SetNotifications, and the minutes entries follow. Each
    /// element-0 lookup needs a non-empty array, and nothing here catches, so an empty one stops
    /// the method partway.
    /// </summary>
    public void CancelAllNotification()
    {
        // 24 * 3600 * 1000 = 86,400,000, passed as the delay in every call below; it fits in int,
        // whose maximum is 2,147,483,647.
        int sec = 24 * 3600 * 1000;
        AndroidNative.instance.SendNotification(upgradeNotification[0].notificationName, upgradeNotification[0].notificationTitle, upgradeNotification[0].notificationMessage, sec, Global.upgradeDoneNotificationID, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
        AndroidNative.instance.SendNotification(upgradeNotification[0].notificationName1, upgradeNotification[0].notificationTitle1, upgradeNotification[0].notificationMessage1, sec, Global.upgradeDoneNotificationID1, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
        AndroidNative.instance.SendNotification(incompleteOnboardingNotification[0].notificationName, incompleteOnboardingNotification[0].notificationTitle, incompleteOnboardingNotification[0].notificationMessage, sec, Global.incompleteOnboardingNotificationID1, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
        AndroidNative.instance.SendNotification(incompleteOnboardingNotification[0].notificationName, incompleteOnboardingNotification[0].notificationTitle, incompleteOnboardingNotification[0].notificationMessage, sec, Global.incompleteOnboardingNotificationID2, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
        AndroidNative.instance.SendNotification(challengeNotification[0].notificationName, challengeNotification[0].notificationTitle, challengeNotification[0].notificationMessage, sec, Global.limitedEventNotificationID1, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
        AndroidNative.instance.SendNotification(challengeNotification[0].notificationName, challengeNotification[0].notificationTitle, challengeNotification[0].notificationMessage, sec, Global.limitedEventNotificationID2, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
        // The auto-cooker texts go out under the same two limited-event IDs as the challenge texts
        // just above.
        AndroidNative.instance.SendNotification(autoCookerNotification[0].notificationName, autoCookerNotification[0].notificationTitle, autoCookerNotification[0].notificationMessage, sec, Global.limitedEventNotificationID1, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
        AndroidNative.instance.SendNotification(autoCookerNotification[0].notificationName, autoCookerNotification[0].notificationTitle, autoCookerNotification[0].notificationMessage, sec, Global.limitedEventNotificationID2, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);

        // The daily-reward ID is included only when the first daily bonus amount differs from
        // CitySelectionState's default.
        if (Global.dailyBonusAmount[0] != CitySelectionState.defaultDailyBonusAmount[0])
        {
            AndroidNative.instance.SendNotification(dailyRewardNotification[0].notificationName, dailyRewardNotification[0].notificationTitle, dailyRewardNotification[0].notificationMessage, sec, Global.dailyRewardNotificationID, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
        }

        for (int i = 0; i < nudgeOnboardingNotification.Length; i++)
        {
            AndroidNative.instance.SendNotification(nudgeOnboardingNotification[i].notificationName, nudgeOnboardingNotification[i].notificationTitle, nudgeOnboardingNotification[i].notificationMessage, sec, Global.nudgeOnboardingIDs[i], activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
            notificationID++;
        }

        for (int i = 0; i < nudgeGemsNotification.Length; i++)
        {
            AndroidNative.instance.SendNotification(nudgeGemsNotification[i].notificationName, nudgeGemsNotification[i].notificationTitle, nudgeGemsNotification[i].notificationMessage, sec, Global.nudgeGemsIDs[i], activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
            notificationID++;
        }

        for (int i = 0; i < nudgeLevelNotification.Length; i++)
        {
            AndroidNative.instance.SendNotification(nudgeLevelNotification[i].notificationName, nudgeLevelNotification[i].notificationTitle, nudgeLevelNotification[i].notificationMessage, sec, Global.nudgeLevelIDs[i], activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
            notificationID++;
        }

        for (int i = 0; i < nudgeLocationNotification.Length; i++)
        {
            AndroidNative.instance.SendNotification(nudgeLocationNotification[i].notificationName, nudgeLocationNotification[i].notificationTitle, nudgeLocationNotification[i].notificationMessage, sec, Global.nudgeLocationIDs[i], activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
            notificationID++;
        }

        for (int i = 0; i < hoursNotification.Length; i++)
        {
            AndroidNative.instance.SendNotification(hoursNotification[i].notificationName, hoursNotification[i].notificationTitle, hoursNotification[i].notificationMessage, sec, notificationID, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
            notificationID++;
        }

        for (int i = 0; i < minutesNotification.Length; i++)
        {
            AndroidNative.instance.SendNotification(minutesNotification[i].notificationName, minutesNotification[i].notificationTitle, minutesNotification[i].notificationMessage, sec, notificationID, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
            notificationID++;
        }
        // Reset so the next SetNotifications or CancelAllNotification pass numbers from the same
        // base.
        notificationID = 0;
    }

    /// <summary>
    /// Entry point used by OnApplicationPause when the app goes to the background.
    /// </summary>
    public void SetNotifications()
    {
        // Priority-based reminders are scheduled first. The hours entries that follow are
        // numbered after all four nudge sets, as in CancelAllNotification.
        SetNotificationAccordingToOverallPriority();
        notificationID = nudgeOnboardingNotification.Length + nudgeGemsNotification.Length + nudgeLevelNotification.Length + nudgeLocationNotification.Length;

        for (int i = 0; i < hoursNotification.Length; i++)
        {
            // An hours value of 6 gives 21,600 seconds, sent as-is without the
            // CalculateOptimalTime adjustment most other reminders get.
            int sec = ConvertTimeToSeconds(hoursNotification[i].hours, "Hours");
            AndroidNative.instance.SendNotification(hoursNotification[i].notificationName, hoursNotification[i].notificationTitle, hoursNotification[i].notificationMessage, sec, notificationID, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
            notificationID++;
        }

        notificationID = 0;
    }

    /// <summary>
    ///  Check the notification ID and return the message...
    /// </summary>
    /// <returns>The notification message.</returns>
    public string GetNotificationMessage()
    {
        // The switch runs on the decimal text of the ID from AndroidNative: "-1" comes back
        // unchanged, 0 to 5 map to the nudge tags, and any other ID falls through and is returned
        // as its own digits, so 2 gives "day7_nudge" and 9 gives "9".
        string message = null;
        message = AndroidNative.instance.GetNotificationID().ToString();


        switch (message)
        {
            case "-1":
                return message;

            case "0":
                message = "day1_nudge";
                break;

            case "1":
                message = "day3_nudge";
                break;

            case "2":
                message = "day7_nudge";
                break;

            case "3":
                message = "day15_nudge";
                break;

            case "4":
                message = "day30_nudge";
                break;

            case "5":
                message = "day50_nudge";
                break;
        }
        return message;
    }

    public void CallNotification()
    {
    }

    /// <summary>
    /// Calls the Cancel Notification
    /// </summary>
    void CancelNotification()
    {
        // Does nothing while nativeObj is null.
        if (nativeObj != null)
        {
            nativeObj.CallStatic("cancelNotification");
        }
    }

    /// <summary>
    /// Converts time to seconds, If the string is other than Days, hours and of minutes it just passes the time.
    /// </summary>
    /// <returns>The time to seconds.</returns>
    /// <param name="time">Time.</param>
    /// <param name="timeFormat">Time format.</param>
    int ConvertTimeToSeconds(int time, string timeFormat)
    {
        // Multiplies in int, so results fit only up to 24,855 days, 596,523 hours or 35,791,394
        // minutes; beyond that the product overflows. The format match is case-sensitive, so
        // "hours" falls to the default and returns the number unchanged, while "Days" with 2 gives
        // 172,800.
        int timeInSeconds = 0;
        switch (timeFormat)
        {
            case "Days":
                timeInSeconds = time * 86400;
                break;

            case "Hours":
                timeInSeconds = time * 3600;
                break;

            case "Minutes":
                timeInSeconds = time * 60;
                break;

            default:
                timeInSeconds = time;
                break;
        }
        return timeInSeconds;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Going to the background saves the session before queuing reminders; coming back runs the
        // launch-date check first and then sends the known IDs again with the fixed delay from
        // CancelAllNotification.
        if (pauseStatus)
        {
            SessionHandler.instance.SaveSessionData();
            SetNotifications();
            Debug.Log("Paused");
        }
        else
        {
            CalculateDifferenceInLaunchDate();
            CancelAllNotification();
        }
    }

    /// <summary>
    /// Unity passes true here when the app gains focus, so false saves the session and true runs
    /// the same resume steps as OnApplicationPause(false); on a resume where both callbacks fire,
    /// those steps run twice.
    /// </summary>
    private void OnApplicationFocus(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            SessionHandler.instance.SaveSessionData();
        }
        else
        {
            CalculateDifferenceInLaunchDate();
            CancelAllNotification();
        }
    }

    void OnApplicationQuit()
    {
        // Quitting only saves the session; no reminders are queued from here.
        SessionHandler.instance.SaveSessionData();
    }

    IEnumerator startnotification(float time)
    {
        // WaitForSeconds uses scaled time, so a Time.timeScale of 0 keeps this coroutine waiting.
        yield return new WaitForSeconds(time);
        CalculateDifferenceInLaunchDate();
    }

    IEnumerator lodChallengeCityDetails(float time)
    {
        // After the delay, reloads the challenge city details into Global.
        yield return new WaitForSeconds(time);
        Global.LoadChallengeCityDetails();
    }

    void SetNotificationAccordingToOverallPriority()
    {
        // Two passes: the first rebuilds the enabled challenge city's date string from Global's
        // start fields, and the second parses it into challangeDate and marks isTriggerChallange.
        // Then the daily reward may be queued, then either onboarding or limited-event reminders
        // but never both, and finally nudges and the exterior upgrade reminder are attempted on
        // every call.
        Global.LoadnotificationDateForChallenge();
        if (Global.cityIDForEnableChallenge != -1)
        {
            if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime))
            {
                // Month, date and year must all be non-zero; otherwise any string already stored
                // for this city is kept and used below.
                if (Global.challangeStartMonth != 0 && Global.challangeStartDate != 0 && Global.challangeStartYear != 0)
                {
                    if (!string.IsNullOrEmpty(Global.challangeStartTime))
                    {
                        // Built as "M/D/YYYY time" for Convert.ToDateTime. It is read back with
                        // the invariant culture, which reads month first.
                        Global.notificationDateForChallenge[Global.cityIDForEnableChallenge] = (Global.challangeStartMonth + "/" + Global.challangeStartDate + "/" + Global.challangeStartYear + " " + Global.challangeStartTime).ToString();
                    }
                }
            }
        }
        if (Global.cityIDForEnableChallenge != -1)
        {
            if (!string.IsNullOrEmpty(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge]))
            {
                // Negative when the challenge date has already passed.
                challangeDate = Convert.ToDateTime(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge], CultureInfo.InvariantCulture) - DateTime.Now;
                isTriggerChallange = true;
            }
        }

        // With a challenge city set, the daily reward is queued only when the challenge is more
        // than a day away: 36 hours ahead gives TotalDays 1.5 and queues it, 20 hours ahead gives
        // about 0.83 and skips it, and a past date skips it too.
        if (challangeDate.TotalDays > 1 || (Global.cityIDForEnableChallenge == -1))
        {
            SetDailyRewardNotification();
        }

        // Onboarding wins while it plays in city 0 below level 5; otherwise limited events are
        // queued if an auto-cooker is unlocked but not bought, or a challenge is unlocked or
        // pending.
        if (OnBoarding.instance.onBoardingPlaying && Global.cityID == 0 && Global.latestLevelUnlocked[Global.cityID] < 5)
        {
            SetOnBoardingNotification();
        }
        else if ((Global.isAutoCookerUnlockedForPasta && !(Global.isAutoCookerPurchased)) ||
            (Global.isAutoCookerUnlockedForMaxicon && !(Global.isAutoCookerPurchasedForMaxicon)) ||
            (Global.cityIDForEnableChallenge != -1 && Global.isChallangeUnlocked[Global.cityIDForEnableChallenge]) || isTriggerChallange)
        {
            SetLimitedEventNotification();
        }
        // Both run regardless of the branches above, each inside its own try/catch.
        SetNudgeNotification();
        SetExteriorUpgradeNotification();
    }

    void SetDailyRewardNotification()
    {
        // The delay is day × 86,400 seconds, handed to CalculateOptimalTime as a target time; its
        // return value, not sec, is what gets sent.
        try
        {
            Debug.Log("Daily Reward Called");
            int sec = ConvertTimeToSeconds(dailyRewardNotification[0].day, "Days");
            int timeInSec = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds(sec));
            Debug.Log("Daily Reward optimal Time = " + System.DateTime.Now.AddSeconds(timeInSec));

            AndroidNative.instance.SendNotification(dailyRewardNotification[0].notificationName, dailyRewardNotification[0].notificationTitle, dailyRewardNotification[0].notificationMessage, timeInSec, Global.dailyRewardNotificationID, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
        }
        catch (Exception e) { }
    }

    void SetNudgeNotification()
    {
        // Chooses exactly one nudge set: onboarding while it plays in city 0 below level 5, else
        // gems, else location, else level.
        try
        {
            // Counts unlocked cities anywhere in the array; the count minus one indexes the
            // per-city pop-up flags below, so with no city unlocked the index is -1, the lookup
            // throws, and the catch leaves no nudge queued.
            int totalCitiesUnlocked = 0;
            for (int i = 0; i < Global.citiesUnlocked.Length; i++)
            {
                if (Global.citiesUnlocked[i])
                {
                    totalCitiesUnlocked += 1;
                }
            }

            if (OnBoarding.instance.onBoardingPlaying && Global.cityID == 0 && Global.latestLevelUnlocked[0] < 5)
            {
                for (int i = 0; i < nudgeOnboardingNotification.Length; i++)
                {
                    int sec = ConvertTimeToSeconds(nudgeOnboardingNotification[i].day, "Days");
                    int timeInSec = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds(sec));

                    AndroidNative.instance.SendNotification(nudgeOnboardingNotification[i].notificationName, nudgeOnboardingNotification[i].notificationTitle, nudgeOnboardingNotification[i].notificationMessage, timeInSec, Global.nudgeOnboardingIDs[i],
                        activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                    notificationID++;
                }

            }
            else
            {
                // With 2 cities unlocked, this checks the pop-up flags at index 1 and compares
                // GameManager.TG with unlockCityGemsRequired[2].
                if ((Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[totalCitiesUnlocked - 1] || Global.lastLevelPopUpShowedPerCity[totalCitiesUnlocked - 1])
                    && GameManager.TG < Global.unlockCityGemsRequired[totalCitiesUnlocked])
                {
                    for (int i = 0; i < nudgeGemsNotification.Length; i++)
                    {
                        int sec = ConvertTimeToSeconds(nudgeGemsNotification[i].day, "Days");
                        int timeInSec = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds(sec));

                        AndroidNative.instance.SendNotification(nudgeGemsNotification[i].notificationName, nudgeGemsNotification[i].notificationTitle, nudgeGemsNotification[i].notificationMessage, timeInSec, Global.nudgeGemsIDs[i],
                            activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                        notificationID++;
                    }
                }
                else if (totalCitiesUnlocked < Global.totalCitiesImplemented
                    && (Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[totalCitiesUnlocked - 1] || Global.lastLevelPopUpShowedPerCity[totalCitiesUnlocked - 1])
                    && !Global.citiesUnlocked[totalCitiesUnlocked])
                {
                    for (int i = 0; i < nudgeLocationNotification.Length; i++)
                    {
                        int sec = ConvertTimeToSeconds(nudgeLocationNotification[i].day, "Days");
                        int timeInSec = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds(sec));

                        AndroidNative.instance.SendNotification(nudgeLocationNotification[i].notificationName, nudgeLocationNotification[i].notificationTitle, nudgeLocationNotification[i].notificationMessage, timeInSec, Global.nudgeLocationIDs[i],
                            activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                        notificationID++;
                    }
                }
                else
                {
                    // Fallback when neither the gems nor the location condition holds.
                    for (int i = 0; i < nudgeLevelNotification.Length; i++)
                    {
                        int sec = ConvertTimeToSeconds(nudgeLevelNotification[i].day, "Days");
                        int timeInSec = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds(sec));

                        AndroidNative.instance.SendNotification(nudgeLevelNotification[i].notificationName, nudgeLevelNotification[i].notificationTitle, nudgeLevelNotification[i].notificationMessage, timeInSec, Global.nudgeLevelIDs[i],
                            activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                        notificationID++;
                    }
                }
            }
        }
        catch (Exception e) { }
    }

    void LoadDate()
    {
        // With no stored value the field keeps its current value, and endDate is still derived
        // from it.
        string startTimeString = PlayerPrefs.GetString("startDateAutoCookerTimer", string.Empty);
        if (!string.IsNullOrEmpty(startTimeString))
        {
            startDateAutoCookerAvailableForPasta = System.Convert.ToDateTime(startTimeString);
        }
        // 72 goes to AddHours, so the end is three days after the start: a start at 10:00 ends at
        // 10:00 three days later.
        double timeInSeconds = 1 * 72;
        endDate = startDateAutoCookerAvailableForPasta.AddHours(timeInSeconds);
    }

    void LoadDateTexMex()
    {
        string startTimeString = PlayerPrefs.GetString("startDateAutoCookerTimerTexMex", string.Empty);
        if (!string.IsNullOrEmpty(startTimeString))
        {
            startDateAutoCookerAvailableForTexMex = System.Convert.ToDateTime(startTimeString);
        }
        double timeInSeconds = 1 * 72;
        endDateTexMex = startDateAutoCookerAvailableForTexMex.AddHours(timeInSeconds);
    }

    void SetLimitedEventNotification()
    {
        // Refreshes both auto-cooker end dates first, because an expiry clears the Global unlock
        // flags that the choice below depends on. Auto-cooker reminders take precedence over
        // challenge reminders, and any exception, such as an empty description array, ends the
        // method quietly with whatever was already sent.
        try
        {
            LoadDate();
            LoadDateTexMex();
            TimeSpan difference = endDate - DateTime.Now;
            TimeSpan differenceTexMex = endDateTexMex - DateTime.Now;
            if (difference.TotalSeconds <= 0)
            {
                Global.isAutoCookerUnlockedForPasta = false;
            }
            if (differenceTexMex.TotalSeconds <= 0)
            {
                Global.isAutoCookerUnlockedForMaxicon = false;
            }
            if ((Global.isAutoCookerUnlockedForPasta && !(Global.isAutoCookerPurchased)) ||
                (Global.isAutoCookerUnlockedForMaxicon && !(Global.isAutoCookerPurchasedForMaxicon)))
            {
                // Uses the TexMex start time when its unlock flag is still set after the expiry
                // check, otherwise the Pasta start time.
                if (Global.isAutoCookerUnlockedForMaxicon)
                {
                    // The delay from now is the start's time of day plus one day: a start at 18:30
                    // gives 66,600 + 86,400 = 153,000 seconds, so with now at 09:00 the target is
                    // 03:30 two days later, before CalculateOptimalTime adjusts it.
                    TimeSpan timeInSeconds = TimeSpan.FromSeconds(startDateAutoCookerAvailableForTexMex.TimeOfDay.TotalSeconds + TimeSpan.FromDays(1).TotalSeconds);
                    int notificationID1 = Global.limitedEventNotificationID1;
                    string name1 = autoCookerNotification[0].notificationName;
                    string title = autoCookerNotification[0].notificationTitle;
                    // Random.Range with int bounds excludes the upper bound, so any description
                    // index can be picked; an empty array throws into the catch.
                    string message1 = autoCookerNotification[0].notificationDescription[UnityEngine.Random.Range(0, autoCookerNotification[0].notificationDescription.Length)];
                    int timeInSec = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds((int)timeInSeconds.TotalSeconds));
                    AndroidNative.instance.SendNotification(name1, title, message1, timeInSec, notificationID1, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                    int notificationID2 = Global.limitedEventNotificationID2;
                    message1 = autoCookerNotification[0].notificationDescription[UnityEngine.Random.Range(0, autoCookerNotification[0].notificationDescription.Length)];
                    // Same rule with two days: 66,600 + 172,800 = 239,400 seconds for the 18:30
                    // example.
                    TimeSpan timeInSeconds2 = TimeSpan.FromSeconds(startDateAutoCookerAvailableForTexMex.TimeOfDay.TotalSeconds + TimeSpan.FromDays(2).TotalSeconds);
                    int timeInSec2 = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds((int)timeInSeconds2.TotalSeconds));
                    AndroidNative.instance.SendNotification(name1, title, message1, timeInSec2, notificationID2, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                }
                else
                {
                    // Mirrors the TexMex path, differing only in the start time it reads.
                    TimeSpan timeInSeconds = TimeSpan.FromSeconds(startDateAutoCookerAvailableForPasta.TimeOfDay.TotalSeconds + TimeSpan.FromDays(1).TotalSeconds);
                    int notificationID1 = Global.limitedEventNotificationID1;
                    string name1 = autoCookerNotification[0].notificationName;
                    string title = autoCookerNotification[0].notificationTitle;
                    string message1 = autoCookerNotification[0].notificationDescription[UnityEngine.Random.Range(0, autoCookerNotification[0].notificationDescription.Length)];
                    int timeInSec = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds((int)timeInSeconds.TotalSeconds));
                    AndroidNative.instance.SendNotification(name1, title, message1, timeInSec, notificationID1, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                    int notificationID2 = Global.limitedEventNotificationID2;
                    message1 = autoCookerNotification[0].notificationDescription[UnityEngine.Random.Range(0, autoCookerNotification[0].notificationDescription.Length)];
                    TimeSpan timeInSeconds2 = TimeSpan.FromSeconds(startDateAutoCookerAvailableForPasta.TimeOfDay.TotalSeconds + TimeSpan.FromDays(2).TotalSeconds);
                    int timeInSec2 = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds((int)timeInSeconds2.TotalSeconds));
                    AndroidNative.instance.SendNotification(name1, title, message1, timeInSec2, notificationID2, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                }
            }
            else if (!firedChallengeNotification1 && isTriggerChallange)
            {
                // Reached only when no auto-cooker reminder applies, a challenge date has been
                // found, and this process has not queued challenge reminders yet; one random
                // description is shared by all four reminders.
                string title = challengeNotification[0].notificationTitle;
                string message1 = challengeNotification[0].notificationDescription[UnityEngine.Random.Range(0, challengeNotification[0].notificationDescription.Length)];
                // Four targets: the challenge date, two days later, 14 days later, and 16 days
                // later (the second target plus 14).
                DateTime notificationDate1 = Convert.ToDateTime(Global.notificationDateForChallenge[Global.cityIDForEnableChallenge], CultureInfo.InvariantCulture);
                TimeSpan differenc1 = notificationDate1 - DateTime.Now;
                int notificationDate1Sec = (int)differenc1.TotalSeconds;
                DateTime notificationDate2 = notificationDate1.AddDays(2); // 1st Saturday of the month
                TimeSpan difference2 = notificationDate2 - DateTime.Now;
                int notificationDate2Sec = (int)difference2.TotalSeconds;
                DateTime notificationDate3 = notificationDate1.AddDays(14); // 3rd Thuersday of the month
                TimeSpan difference3 = notificationDate3 - DateTime.Now;
                int notificationDate3Sec = (int)difference3.TotalSeconds;
                DateTime notificationDate4 = notificationDate2.AddDays(14); // 3rd Saturday of the month
                TimeSpan difference4 = notificationDate4 - DateTime.Now;
                int notificationDate4Sec = (int)difference4.TotalSeconds;
                
                Debug.Log("notificationDate1stThursday:\t" + DateTime.Now.AddSeconds((double) notificationDate1Sec));
                Debug.Log("notificationDate1stSaturday:\t" + DateTime.Now.AddSeconds((double) notificationDate2Sec));
                Debug.Log("notificationDate3rdThursday:\t" + DateTime.Now.AddSeconds((double) notificationDate3Sec));
                Debug.Log("notificationDate3rdSaturday:\t" + DateTime.Now.AddSeconds((double) notificationDate4Sec));
                // Setting name on a component renames its GameObject; the sends below pass this
                // same name property.
                this.name = challengeNotification[0].notificationName;
                
                // Compares now plus the offset with a fresh now, which in effect skips any target
                // with a negative offset: with the challenge date five days back, the first two
                // targets are skipped and the ones 9 and 11 days ahead are sent.
                if(DateTime.Now.AddSeconds(notificationDate1Sec)>=DateTime.Now){
                    Debug.Log("optimalTime1stThursday");
                    int sec1 = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds((int)differenc1.TotalSeconds));
                    AndroidNative.instance.SendNotification(name, title, message1, sec1, Global.limitedEventNotificationID3, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                }
                
                if(DateTime.Now.AddSeconds(notificationDate2Sec)>=DateTime.Now){
                    Debug.Log("optimalTime1stSaturday");
                    int sec2 = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds((int)difference2.TotalSeconds));
                    AndroidNative.instance.SendNotification(name, title, message1, sec2, Global.limitedEventNotificationID4, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                }
                
                if(DateTime.Now.AddSeconds(notificationDate3Sec)>=DateTime.Now){
                    Debug.Log("optimalTime3rdThursday");
                    int sec5 = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds((int)difference3.TotalSeconds));
                    AndroidNative.instance.SendNotification(name, title, message1, sec5, Global.limitedEventNotificationID5, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                }
                
                if(DateTime.Now.AddSeconds(notificationDate4Sec)>=DateTime.Now){
                    Debug.Log("optimalTime3rdSaturday");
                    int sec6 = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds((int)difference4.TotalSeconds));
                    AndroidNative.instance.SendNotification(name, title, message1, sec6, Global.limitedEventNotificationID6, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
                }

                // Set even when every target was already past, so none are retried later in this
                // process.
                firedChallengeNotification1 = true;
            }
        }
        catch (Exception e) { }
    }

    void SetOnBoardingNotification()
    {
        try
        {
            // The first reminder uses the raw minute delay, so 30 minutes gives 1,800 seconds with
            // no optimal-time adjustment; the second reuses the daily-reward day count, adjusted
            // by CalculateOptimalTime.
            int sec = ConvertTimeToSeconds(incompleteOnboardingNotification[0].minutes, "Minutes");
            int timeInSec = ConvertTimeToSeconds(dailyRewardNotification[0].day, "Days");
            int sec2 = SessionHandler.instance.CalculateOptimalTime(System.DateTime.Now.AddSeconds(timeInSec));

            AndroidNative.instance.SendNotification(incompleteOnboardingNotification[0].notificationName, incompleteOnboardingNotification[0].notificationTitle, incompleteOnboardingNotification[0].notificationDescription[UnityEngine.Random.Range(0, incompleteOnboardingNotification[0].notificationDescription.Length)], sec, Global.incompleteOnboardingNotificationID1, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
            AndroidNative.instance.SendNotification(incompleteOnboardingNotification[0].notificationName, incompleteOnboardingNotification[0].notificationTitle, incompleteOnboardingNotification[0].notificationDescription[UnityEngine.Random.Range(0, incompleteOnboardingNotification[0].notificationDescription.Length)], sec2, Global.incompleteOnboardingNotificationID2, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
        }
        catch (Exception e) { }
    }

    void SetExteriorUpgradeNotification()
    {
        try
        {
            // Global.upgradeNotificationTime is read right after this call and sent directly as
            // the delay in seconds, with no optimal-time adjustment; zero queues nothing.
            // CalculateDifferenceInLaunchDate compares the same value with elapsed time on resume.
            UpgradeManager.CalculateUpgradeNotificationTime();
            if (Global.upgradeNotificationTime != 0)
            {
                string name;
                string title;
                string message;
                int index = Global.upgradeDoneNotificationID1;
                // Only the 1-suffixed name and title are used here, under
                // upgradeDoneNotificationID1.
                name = upgradeNotification[0].notificationName1;
                title = upgradeNotification[0].notificationTitle1;
                message = upgradeNotification[0].notificationDescription[UnityEngine.Random.Range(0, upgradeNotification[0].notificationDescription.Length)];
                index = Global.upgradeDoneNotificationID1;
                AndroidNative.instance.SendNotification(name, title, message, Global.upgradeNotificationTime, index, activity, string.Empty, "notify_icon_small", notificationSound, string.Empty, true);
            }
        }
        catch (Exception e) { }
    }
}
