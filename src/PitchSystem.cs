/*
 * Runs a limited-time starter pack and a later recurring offer in the menu, keeping its flags in
 * PlayerPrefs (bools through PlayerPrefsX) so they survive restarts.
 * CheckOfferPackTriggerCondition decides when an offer opens: the starter pack once
 * PlayerExperience.PL reaches 3, and afterwards a monthly offer timed from server time. Either
 * path writes Global.OfferTriggerTime and starts StartStarterPackTimer. That coroutine counts 96
 * hours down from the trigger time once a second and on expiry hides the popups and extra-amount
 * labels. It then flips IsStarterPackTimerEnded so the next offer uses the recurring popup.
 * CheckIAPPriceLocalised shows loading indicators until store prices are filled in.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

public class PitchSystem : MonoBehaviour
{
    /// <summary>
    /// Cached singleton, set by the first Awake or lazily by FindObjectOfType in the getter.
    /// </summary>
    private static PitchSystem _instance = null;

    public static PitchSystem instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<PitchSystem>();
            }

            return _instance;
        }
    }

    public static bool canShowStarterPack;

    /// <summary>
    /// Set true when a countdown reaches zero and reset to false each time a countdown is started.
    /// </summary>
    public static bool isOfferTimerEnded;
    public GameObject citySelectionOfferButton;
    public GameObject starterPack;
    public GameObject offerPopup;
    public Text starterCoinPackValue;
    public Text starterGemPackValue;
    public Text starterCoinPackPrice;
    public Text starterGemPackPrice;

    public Text[] offerPackCoinValue;
    public Text[] offerPackGemValue;
    public Text[] offerPackCoinPrice;
    public Text[] offerPackGemPrice;
    public Text starterPackTimerText;
    public Text pitchPopupTimerText;
    public Text bestoffertext;
    public Text offerButtonNotificationText;
    public IAPMenuUIElements iAPMenuUIElements;
    /// <summary>
    /// Shown while localized prices are still loading and hidden once they arrive.
    /// </summary>
    public GameObject[] pitchPriceLoadingIndicator;
    public int IAPIndex = -1;
    /// <summary>
    /// Each of these properties reads or writes PlayerPrefs on every access, so values persist
    /// across sessions, and the bool flags default to false.
    /// </summary>
    public static bool IsAllLevelCompletedInAnyCity
    {
        get
        {
            return PlayerPrefsX.GetBool("IsAllLevelCompletedInAnyCity", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsAllLevelCompletedInAnyCity", value);
        }
    }
    public static bool IsStarterPackShown
    {
        get
        {
            return PlayerPrefsX.GetBool("IsStarterPackShown", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsStarterPackShown", value);
        }
    }
    public static bool IsOfferAvailable
    {
        get
        {
            return PlayerPrefsX.GetBool("IsOfferAvailable", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsOfferAvailable", value);
        }
    }
    public static bool IsStarterPackTimerStarted
    {
        get
        {
            return PlayerPrefsX.GetBool("IsStarterPackTimerStarted", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsStarterPackTimerStarted", value);
        }
    }
    /// <summary>
    /// Selects the phase: false means the starter pack popup and local-clock countdown, true means
    /// the recurring offer popup. Only the expiry branch of StartStarterPackTimer sets it to true.
    /// </summary>
    public static bool IsStarterPackTimerEnded
    {
        get
        {
            return PlayerPrefsX.GetBool("IsStarterPackTimerEnded", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsStarterPackTimerEnded", value);
        }
    }
    public static bool IsPurchasedHigherThanStarterPack
    {
        get
        {
            return PlayerPrefsX.GetBool("IsPurchasedHigherThanStarterPack", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsPurchasedHigherThanStarterPack", value);
        }
    }
    /// <summary>
    /// Returns -1 when nothing has been stored.
    /// </summary>
    public static int PurchasedIAP_ID
    {
        get
        {
            return PlayerPrefs.GetInt("PurchasedIAP_ID", -1);
        }
        set
        {
            PlayerPrefs.SetInt("PurchasedIAP_ID", value);
        }
    }

    public static bool ShouldShowCityUnlockedPitch
    {
        get
        {
            return PlayerPrefsX.GetBool("ShouldShowCityUnlockedPitch", false);
        }
        set
        {
            PlayerPrefsX.SetBool("ShouldShowCityUnlockedPitch", value);
        }
    }

    public static bool CanShowCityUnlockedPitch
    {
        get
        {
            return PlayerPrefsX.GetBool("CanShowCityUnlockedPitch", false);
        }
        set
        {
            PlayerPrefsX.SetBool("CanShowCityUnlockedPitch", value);
        }
    }

    public static bool LockedCityTappedNotEnoughCurrency
    {
        get
        {
            return PlayerPrefsX.GetBool("LockedCityTappedNotEnoughCurrency", false);
        }
        set
        {
            PlayerPrefsX.SetBool("LockedCityTappedNotEnoughCurrency", value);
        }
    }

    public static bool IsPurchasedStarterPack
    {
        get
        {
            return PlayerPrefsX.GetBool("IsPurchasedStarterPack");
        }
        set
        {
            PlayerPrefsX.SetBool("IsPurchasedStarterPack", value);
        }
    }

    public static string CityIDStr
    {
        get
        {
            return PlayerPrefs.GetString("CityIDStr", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("CityIDStr", value);
        }
    }

    /// <summary>
    /// Keeps the first instance, so a later copy does not replace an already cached singleton.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
            _instance = this;
    }

    /// <summary>
    /// Loop condition for StartStarterPackTimer. EnableOfferPopup also checks it so that it does
    /// not start a second countdown.
    /// </summary>
    public bool isTimerRunning;
    public bool isTimerStarted;

    /// <summary>
    /// Starts a countdown only if either the stored starter start time or the current trigger time
    /// is non-empty.
    /// </summary>
    public void StartPitchTimer()
    {
        if (!string.IsNullOrEmpty(StarterPackStartTime) || !(string.IsNullOrEmpty(Global.OfferTriggerTime)))
        {
            isTimerRunning = true;
            isOfferTimerEnded = false;
            StartCoroutine(StartStarterPackTimer());
        }
    }

    public IEnumerator StartStarterPackTimer()
    {
        if (citySelectionOfferButton != null)
        {
            if (Global.canShowPitchingSystem && IsOfferAvailable)
            {
                citySelectionOfferButton.SetActive(true);
            }
        }

        // Ticks once per second. If OfferTriggerTime is empty, the tick only waits and the loop
        // keeps running.
        while (isTimerRunning)
        {

            if (!string.IsNullOrEmpty(Global.OfferTriggerTime))
            {
                isTimerRunning = true;
                // The string is parsed with the current culture, matching the DateTime.ToString
                // calls that write it.
                DateTime timerDate = Convert.ToDateTime(Global.OfferTriggerTime);
                // The starter phase measures elapsed time against the device clock. The offer
                // phase uses server time when online and the device clock otherwise.
                TimeSpan timeDiff = (IsStarterPackTimerEnded == false) ? (DateTime.Now - timerDate) : (MenuSystem.CheckInternetConnection() ? SessionHandler.instance.currentTimeFromServer : DateTime.Now) - timerDate;
                TimeSpan timeDuration = TimeSpan.FromHours(96.0f);
                // Example: 26 hours after the trigger, cycle is 96h - 26h = 70h, which gives 2
                // days, 22 hours and 0 minutes.
                TimeSpan cycle = timeDuration - timeDiff;
                int days = cycle.Days;
                int hours = cycle.Hours;
                int minute = cycle.Minutes;
                int secs = cycle.Seconds;
                
                // Seconds are left out of the label, so the example above shows "2d:22h:0m".
                string tempText = days + "d" + ":" + hours + "h" + ":" + minute + "m";

                // Writes to the starter pack label while that popup is open, otherwise to the
                // offer popup label.
                if (starterPack.activeSelf)
                {
                    starterPackTimerText.text = tempText;
                }
                else
                {
                    pitchPopupTimerText.text = tempText;
                }
                // All four components are zero or negative only once the 96 hours have passed.
                // Expiry is deferred while the daily reward popup is open.
                if (days <= 0 && hours <= 0 && minute <= 0 && secs <= 0 && !DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
                {
                    // Hides the popup that belongs to the current phase.
                    if (!IsStarterPackTimerEnded)
                    {
                        starterPack.SetActive(false);
                    }
                    else
                    {
                        offerPopup.SetActive(false);
                    }
                    isOfferTimerEnded = true;
                    isTimerRunning = false;
                    // Clearing the trigger time keeps later ticks from re-expiring and lets a new
                    // trigger time be written.
                    Global.OfferTriggerTime = string.Empty;

                    // When any challenge is enabled, the expiry message and the flag changes below
                    // are skipped.
                    if (!IsChallengeEnabled())
                    {
                        if (!IsStarterPackTimerEnded || IsOfferAvailable)
                        {
                            if (isOfferTimerEnded)
                            {
                                MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("limitedOfferExpired") + "\n" +
                                                            Localization.Get("whenNextOfferAvailable"), true, 2);
                                // Clearing IsOfferAvailable lets CheckOfferPackTriggerCondition
                                // evaluate again, and setting IsStarterPackTimerEnded moves on to
                                // the recurring-offer phase.
                                IsOfferAvailable = false;
                                IsStarterPackTimerEnded = true;
                            }
                        }
                    }
                    // disable city selection offer button
                    if (citySelectionOfferButton != null)
                    {
                        citySelectionOfferButton.SetActive(false);
                    }
                    // Removes the offer-ends and extra-amount labels. Both offer label arrays need
                    // at least two entries.
                    iAPMenuUIElements.coinTabOfferEnds.SetActive(false);
                    iAPMenuUIElements.gemTabOfferEnds.SetActive(false);
                    iAPMenuUIElements.starterPackExtraCoinLabel.SetActive(false);
                    iAPMenuUIElements.starterPackExtraGemLabel.SetActive(false);
                    iAPMenuUIElements.offerPackExtraCoinLabel[0].SetActive(false);
                    iAPMenuUIElements.offerPackExtraCoinLabel[1].SetActive(false);
                    iAPMenuUIElements.offerPackExtraGemLabel[0].SetActive(false);
                    iAPMenuUIElements.offerPackExtraGemLabel[1].SetActive(false);
                }

            }
            yield return new WaitForSeconds(1);
        }

    }

    /// <summary>
    /// Written from the trigger time when the starter pack is first shown, and used as the base for
    /// the 25-day check in the offer phase.
    /// </summary>
    public static string StarterPackStartTime
    {
        get
        {
            return PlayerPrefs.GetString("StarterPackStartTime", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("StarterPackStartTime", value);
        }
    }

    /// <summary>
    /// Opens the popup for the current phase from the offer button, refreshes prices when online
    /// and starts a countdown if none is running.
    /// </summary>
    public void EnableOfferPopup()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (MenuSystem.CheckInternetConnection())
        {
            StartCoroutine(CheckIAPPriceLocalised());
        }

        if (!IsStarterPackTimerEnded)
        {
            if (!isTimerRunning)
            {
                isTimerRunning = true;
                StartCoroutine(StartStarterPackTimer());
                isOfferTimerEnded = false;
            }

            offerButtonNotificationText.text = "2";
            starterPack.SetActive(true);
        }
        else
        {
            if (!isTimerRunning)
            {
                isTimerRunning = true;
                StartCoroutine(StartStarterPackTimer());
                isOfferTimerEnded = false;
            }
            offerButtonNotificationText.text = "4";
            offerPopup.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the current phase's popup, runs the challenge checks, and then reports the dismissal.
    /// </summary>
    public void CloseOfferPopup()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        if (!IsStarterPackTimerEnded)
        {
            starterPack.SetActive(false);
        }
        else
        {
            offerPopup.SetActive(false);
        }
		CitySelectionState.instance.CheckChallengeTrigger ();
		CitySelectionState.instance.settingChallengeUI ();

        // These Global fields act as parameters for the analytics event, so they must be set
        // before SendAnalyticsEvent. Three of them are reset to "null" afterwards.
        Global.dismissType = "close_button";
        Global.pitchID = "city_select";
        Global.pitchResult = "cancelled";
        Global.offerID = "double";
        Global.skuOfProduct = "null";
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
        Global.offerID = "null";
        Global.pitchResult = "null";
        Global.pitchID = "null";
    }

    public void CheckOfferPackTriggerCondition()
    {
        Debug.Log("StarterPackStartTime = " + PitchSystem.StarterPackStartTime);

		// An offer that is already available only re-shows the city selection button.
		if (!IsOfferAvailable)
        {
			// Below the trigger level the method returns without logging.
			if (IsTriggerConditionReached ())
            {
                if (!IsStarterPackTimerEnded)
                {
					IsOfferAvailable = true;
                    citySelectionOfferButton.SetActive(true);

                    if (MenuSystem.CheckInternetConnection())
                    {
                        StartCoroutine(CheckIAPPriceLocalised());
                    }

                    // Runs once per install because IsStarterPackShown is persisted, and an
                    // existing trigger time is reused rather than overwritten.
                    if (!IsStarterPackShown)
                    {
                        if (string.IsNullOrEmpty(Global.OfferTriggerTime))
                        {
                            Global.OfferTriggerTime = DateTime.Now.ToString();
                        }
                        PitchSystem.StarterPackStartTime = Global.OfferTriggerTime;
                        IsStarterPackTimerStarted = true;
                        PitchSystem.IsStarterPackShown = true;
                        starterPack.SetActive(true);
                        offerButtonNotificationText.text = "2";
                        isTimerRunning = true;
                        isOfferTimerEnded = false;
                        StartCoroutine(StartStarterPackTimer());
                    }
                }
                else if (!string.IsNullOrEmpty(StarterPackStartTime) && Global.isOfferEnableFromServer &&
                         MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.ServerTime))
                {
					DateTime currentDate = SessionHandler.instance.currentTimeFromServer;
                    DateTime firstMondayOfTheMonth = new DateTime();
                    DateTime startedDate = Convert.ToDateTime(StarterPackStartTime);
                    TimeSpan difference = currentDate - startedDate;

                    // Requires at least 25 days since the starter start and a current date within
                    // the first seven days of the month.
                    if (difference.TotalDays >= 25 && currentDate.Day <= 7)
                    {
                        firstMondayOfTheMonth = new DateTime(currentDate.Year, currentDate.Month, 1);

                        // The first seven days hold exactly one Thursday. Example: if the 1st is a
                        // Monday, the loop stops on the 4th and the trigger becomes the 4th at
                        // 14:00.
                        while (firstMondayOfTheMonth.DayOfWeek != DayOfWeek.Thursday)
                            firstMondayOfTheMonth = firstMondayOfTheMonth.AddDays(1);

                        Global.OfferTriggerTime = null;
                        Global.OfferTriggerTime = firstMondayOfTheMonth.AddHours(14).ToString();

                        TimeSpan isWeeklyOfferTime = SessionHandler.instance.currentTimeFromServer - Convert.ToDateTime(Global.OfferTriggerTime);

                        // Opens the offer only within four days after the trigger, which matches
                        // the 96-hour countdown. If the current day is still before the trigger
                        // Thursday, the difference is negative and nothing opens on this call.
                        if (isWeeklyOfferTime.TotalDays >= 0 && isWeeklyOfferTime.TotalDays < 4)
                        {
                            // Closes any open text popup, such as the expiry message, before the
                            // offer popup is shown.
                            if (MainMenuState.instance.textPopUp.activeSelf)
                            {
                                MainMenuState.instance.DisplayTextPopUp(false, string.Empty, false, 0);
                            }
                            IsOfferAvailable = true;
                            citySelectionOfferButton.SetActive(true);
                            offerPopup.SetActive(true);
                            offerButtonNotificationText.text = "4";

                            if (MenuSystem.CheckInternetConnection())
                            {
                                StartCoroutine(CheckIAPPriceLocalised());
                            }

                            isTimerRunning = true;
                            isOfferTimerEnded = false;
                            StartCoroutine(StartStarterPackTimer());
                        }
                    }
                    else
                    {
                        // Outside the monthly window the method returns before the final log.
                        return;
                    }
                }

            }
            else
            {
                return;
            }
        }
        else
        {
            citySelectionOfferButton.SetActive(true);
        }
        Debug.Log("Global.OfferTriggerTime = " + Global.OfferTriggerTime);
    }

    /// <summary>
    /// Returns true if any entry is true, and false for an empty array.
    /// </summary>
    bool IsChallengeEnabled()
    {
        for (int i = 0; i < Global.isChallengeEnabled.Length; i++)
        {
            if (Global.isChallengeEnabled[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Hides the six price labels and shows the indicators first, so stale prices are not visible
    /// while waiting.
    /// </summary>
    IEnumerator CheckIAPPriceLocalised()
    {
        for (int i = 0; i < pitchPriceLoadingIndicator.Length; i++)
        {
            pitchPriceLoadingIndicator[i].SetActive(true);
        }
        starterCoinPackPrice.gameObject.SetActive(false);
        starterGemPackPrice.gameObject.SetActive(false);
        offerPackCoinPrice[0].gameObject.SetActive(false);
        offerPackCoinPrice[1].gameObject.SetActive(false);
        offerPackGemPrice[0].gameObject.SetActive(false);
        offerPackGemPrice[1].gameObject.SetActive(false);

        // WaitUntil rechecks every frame, so the coroutine stays suspended while entry 0 holds the
        // string "null".
        yield return new WaitUntil(() => InAppPurchaseScript.localizedPriceValue[0] != "null");
        for (int i = 0; i < pitchPriceLoadingIndicator.Length; i++)
        {
            pitchPriceLoadingIndicator[i].SetActive(false);
        }
        starterCoinPackPrice.gameObject.SetActive(true);
        starterGemPackPrice.gameObject.SetActive(true);
        offerPackCoinPrice[0].gameObject.SetActive(true);
        offerPackCoinPrice[1].gameObject.SetActive(true);
        offerPackGemPrice[0].gameObject.SetActive(true);
        offerPackGemPrice[1].gameObject.SetActive(true);

        // Entries 14 to 19 map in order to the starter coin pack, the starter gem pack, the two
        // offer coin packs and the two offer gem packs.
        starterCoinPackPrice.text = InAppPurchaseScript.localizedPriceValue[14];
        starterGemPackPrice.text = InAppPurchaseScript.localizedPriceValue[15];
        offerPackCoinPrice[0].text = InAppPurchaseScript.localizedPriceValue[16];
        offerPackCoinPrice[1].text = InAppPurchaseScript.localizedPriceValue[17];
        offerPackGemPrice[0].text = InAppPurchaseScript.localizedPriceValue[18];
        offerPackGemPrice[1].text = InAppPurchaseScript.localizedPriceValue[19];
    }

    /// <summary>
    /// True once PlayerExperience.PL is at least 3.
    /// </summary>
    bool IsTriggerConditionReached()
    {
        if (PlayerExperience.PL >= 3)
        {
            return true;
        }
        return false;
    }
}
