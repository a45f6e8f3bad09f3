/*
 * Queues analytics events in two parallel lists, stores them in PlayerPrefs as JSON under indexed
 * keys, and replays them to Facebook App Events and Amazon Mobile Analytics once the device is
 * online. Awake starts the Facebook SDK, reloads the stored events and flushes them if a
 * connection and an initialized SDK are both present, and regaining focus tries the flush again.
 * The persisted numberOfEventsSaved count bounds both the load and flush loops. Index i in both
 * lists must describe the same event. FireSavedData resets the count to zero after sending.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using Amazon.MobileAnalytics;

public class FacebookAnalytics : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the getter falls back to a scene search when another script asks before Awake
    /// has run.
    /// </summary>
    private static FacebookAnalytics _instance;
    public static FacebookAnalytics instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<FacebookAnalytics> ();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Kept aligned by index: FireSavedData reads the event name, keys and string values from the
    /// Facebook entry and the numeric metric values from the Amazon entry at the same i.
    /// </summary>
    public List<LoggedFBData> saveFBAnalyticsData = new List<LoggedFBData>();
    public List<logAmazonData> saveAmazonAnalyticsData = new List<logAmazonData>();
    /// <summary>
    /// Both stay null until GetReferrerData runs, one second after Awake.
    /// </summary>
    public static string playerStatus;
    public static string installSource;

    /// <summary>
    /// Passes true as the fallback, so a device that never stored the key reads as true.
    /// </summary>
    public static bool logData {
        get {
            return PlayerPrefsX.GetBool("logData", true);
        }
        set {
            PlayerPrefsX.SetBool("logData", value);
        }
    }


    /// <summary>
    /// Wi-Fi/LAN or mobile data count as online; NotReachable returns false. Reachability only
    /// reports an available network path, not that a request will succeed.
    /// </summary>
    public static bool CheckInternetConnection() {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
            Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) 
            return true;
        else
            return false;
    }

    /// <summary>
    /// Defaults to 0 when never stored, which makes the load and flush loops do nothing.
    /// </summary>
    public static int numberOfEventsSaved {
        get {
            return PlayerPrefs.GetInt("numberOfEventsSaved", 0);
        }

        set {
            PlayerPrefs.SetInt("numberOfEventsSaved", value);
        }
    }

    /// <summary>
    /// Reused field, replaced by a new event for every entry sent in FireSavedData.
    /// </summary>
    private Amazon.MobileAnalytics.MobileAnalyticsManager.CustomEvent customEvent;

    private Dictionary<string, object> param = new Dictionary<string, object>();

    void Awake() {
        DontDestroyOnLoad(this);

        // Delayed by one second, so playerStatus and installSource are still null during this
        // Awake.
        Invoke("GetReferrerData", 1.0f);

        if (_instance == null) {
            _instance = this;
        }

        // FB.Init completes asynchronously, so FB.IsInitialized can still be false at the check
        // below on a cold start. In that case the flush is skipped here and is left to
        // OnApplicationFocus.
        if (AnalyticsManager.enableFacebookAnalytics)
        {
            if (FB.IsInitialized)
            { 
                FB.ActivateApp ();
            }
            else {
                FB.Init (() => {
                    FB.ActivateApp ();
                }, null);
            }



            // Loads before the flush so the lists hold the stored events that FireSavedData
            // indexes.
            LoadAnalyticsData();
            if (CheckInternetConnection() && FB.IsInitialized)
            {
                FireSavedData();
            }
        }
    }

    private void GetReferrerData()
    {
        // Joins the two values with "|", e.g. model "M1" and network type "wifi" give "M1|wifi".
        playerStatus = SystemInfo.deviceModel + "|" + Global.NetworkType;
        installSource = AndroidNative.instance.acquisitionSource + "|" + AndroidNative.instance.medium;
    }

    /// <summary>
    /// Loads the analytics data.
    /// </summary>
    public void LoadAnalyticsData() {
        // For each slot below the saved count, reads both JSON strings. It then appends the parsed
        // entries to the end of the lists, after anything already in them. With a count of 2 and
        // both slots filled, each list gains two entries.
        for (int i = 0; i < numberOfEventsSaved; i++) {
            var data = PlayerPrefs.GetString("saveFBData" + i, string.Empty);
            var amazonData = PlayerPrefs.GetString("saveAmazonData" + i, string.Empty);
            // An empty slot is refilled from the in-memory entry at i. This requires the list to
            // already hold an entry at that index before it is appended to.
            if (string.IsNullOrEmpty(data))
            {
                data = JsonUtility.ToJson(saveFBAnalyticsData[i]);
                PlayerPrefs.SetString("saveFBData" + i, data);
            }


            if (string.IsNullOrEmpty(amazonData))
            {
                amazonData = JsonUtility.ToJson(saveAmazonAnalyticsData[i]);
                PlayerPrefs.SetString("saveAmazonData" + i, amazonData);
            }

            saveFBAnalyticsData.Add(JsonUtility.FromJson<LoggedFBData>(data));
            saveAmazonAnalyticsData.Add(JsonUtility.FromJson<logAmazonData>(amazonData));
        }
    }

    /// <summary>
    /// Saves the analytics data.
    /// </summary>
    public void SaveAnalyticsData() {
        // Writes each non-null entry under its own list index and overwrites that slot. A null
        // entry leaves its old slot value in place. numberOfEventsSaved is not changed here.
        if (saveFBAnalyticsData != null)
        {
            for (int i = 0; i < saveFBAnalyticsData.Count; i++)
            {
                if (saveFBAnalyticsData[i] != null)
                {
                    string data = JsonUtility.ToJson (saveFBAnalyticsData [i]);
                    PlayerPrefs.SetString ("saveFBData" + i, data);
                }
            }
        }

        if (saveAmazonAnalyticsData != null)
        {
            for (int i = 0; i < saveAmazonAnalyticsData.Count; i++)
            {
                if (saveAmazonAnalyticsData[i] != null)
                {
                    string data = JsonUtility.ToJson (saveAmazonAnalyticsData [i]);
                    PlayerPrefs.SetString ("saveAmazonData" + i, data);
                }
            }
        }

        // Flushes the queued PlayerPrefs writes to disk.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Uses the same guards as Awake, so events queued while offline are retried whenever the app
    /// returns to the foreground.
    /// </summary>
    public void OnApplicationFocus(bool isFocused) {
        if (isFocused)
        {
            if (CheckInternetConnection() && FB.IsInitialized && AnalyticsManager.enableFacebookAnalytics)
            {
                FireSavedData();
            }
        }
    }

    /// <summary>
    /// Fires the saved data.
    /// </summary>
    public void FireSavedData() {
        // Loops to the persisted count rather than the list lengths, so both lists must hold at
        // least that many entries.
        if (numberOfEventsSaved>0) {
            for (int i = 0; i < numberOfEventsSaved; i++) {
                // Only events whose name contains "seg_" go to Facebook. Each param_N stores the
                // key at [0] and the value at [1].
                if (saveFBAnalyticsData[i].eventName.Contains("seg_"))
                {
                    string args1 = (string)saveFBAnalyticsData[i].eventName;
                    float? args2 = null;
                    // Dictionary.Add throws on a repeated key, so the param keys of one event must
                    // be distinct.
                    Dictionary<string, object> param = new Dictionary<string, object>();

                    // Adds pairs 1 to 17 and 19 to 25, 24 pairs in all.
                    param.Add(saveFBAnalyticsData[i].param_1[0], saveFBAnalyticsData[i].param_1[1]);
                    param.Add(saveFBAnalyticsData[i].param_2[0], saveFBAnalyticsData[i].param_2[1]);
                    param.Add(saveFBAnalyticsData[i].param_3[0], saveFBAnalyticsData[i].param_3[1]);
                    param.Add(saveFBAnalyticsData[i].param_4[0], saveFBAnalyticsData[i].param_4[1]);
                    param.Add(saveFBAnalyticsData[i].param_5[0], saveFBAnalyticsData[i].param_5[1]);
                    param.Add(saveFBAnalyticsData[i].param_6[0], saveFBAnalyticsData[i].param_6[1]);
                    param.Add(saveFBAnalyticsData[i].param_7[0], saveFBAnalyticsData[i].param_7[1]);
                    param.Add(saveFBAnalyticsData[i].param_8[0], saveFBAnalyticsData[i].param_8[1]);
                    param.Add(saveFBAnalyticsData[i].param_9[0], saveFBAnalyticsData[i].param_9[1]);
                    param.Add(saveFBAnalyticsData[i].param_10[0], saveFBAnalyticsData[i].param_10[1]);
                    param.Add(saveFBAnalyticsData[i].param_11[0], saveFBAnalyticsData[i].param_11[1]);
                    param.Add(saveFBAnalyticsData[i].param_12[0], saveFBAnalyticsData[i].param_12[1]);
                    param.Add(saveFBAnalyticsData[i].param_13[0], saveFBAnalyticsData[i].param_13[1]);
                    param.Add(saveFBAnalyticsData[i].param_14[0], saveFBAnalyticsData[i].param_14[1]);
                    param.Add(saveFBAnalyticsData[i].param_15[0], saveFBAnalyticsData[i].param_15[1]);
                    param.Add(saveFBAnalyticsData[i].param_16[0], saveFBAnalyticsData[i].param_16[1]);
                    param.Add(saveFBAnalyticsData[i].param_17[0], saveFBAnalyticsData[i].param_17[1]);
                    param.Add(saveFBAnalyticsData[i].param_19[0], saveFBAnalyticsData[i].param_19[1]);
                    param.Add(saveFBAnalyticsData[i].param_20[0], saveFBAnalyticsData[i].param_20[1]);
                    param.Add(saveFBAnalyticsData[i].param_21[0], saveFBAnalyticsData[i].param_21[1]);
                    param.Add(saveFBAnalyticsData[i].param_22[0], saveFBAnalyticsData[i].param_22[1]);
                    param.Add(saveFBAnalyticsData[i].param_23[0], saveFBAnalyticsData[i].param_23[1]);
                    param.Add(saveFBAnalyticsData[i].param_24[0], saveFBAnalyticsData[i].param_24[1]);
                    param.Add(saveFBAnalyticsData[i].param_25[0], saveFBAnalyticsData[i].param_25[1]);

                    // A null value to sum logs the event with only its parameters and no numeric
                    // value.
                    FB.LogAppEvent(args1, args2, param);
                }

                // This check does not depend on the "seg_" test, so every saved event is sent to
                // Amazon when it is enabled and initialized.
                if(AnalyticsManager.enableAmazonAnalytics==true && AWSAnalytics.isAmazonInitialized)
                {
                    customEvent = new Amazon.MobileAnalytics.MobileAnalyticsManager.CustomEvent(saveFBAnalyticsData[i].eventName);
                    // Pairs 1, 2, 17 and 22 to 25 become string attributes. Pairs 3 to 16 and 18
                    // to 21 become metrics whose values are the doubles from the aligned Amazon
                    // entry, which gives 7 attributes and 18 metrics.
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_1[0], saveFBAnalyticsData[i].param_1[1]);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_2[0], saveFBAnalyticsData[i].param_2[1]);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_3[0], saveAmazonAnalyticsData[i].param_3_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_4[0], saveAmazonAnalyticsData[i].param_4_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_5[0], saveAmazonAnalyticsData[i].param_5_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_6[0], saveAmazonAnalyticsData[i].param_6_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_7[0], saveAmazonAnalyticsData[i].param_7_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_8[0], saveAmazonAnalyticsData[i].param_8_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_9[0], saveAmazonAnalyticsData[i].param_9_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_10[0], saveAmazonAnalyticsData[i].param_10_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_11[0], saveAmazonAnalyticsData[i].param_11_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_12[0], saveAmazonAnalyticsData[i].param_12_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_13[0], saveAmazonAnalyticsData[i].param_13_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_14[0], saveAmazonAnalyticsData[i].param_14_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_15[0], saveAmazonAnalyticsData[i].param_15_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_16[0], saveAmazonAnalyticsData[i].param_16_double);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_17[0], saveFBAnalyticsData[i].param_17[1]);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_18[0], saveAmazonAnalyticsData[i].param_18_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_19[0], saveAmazonAnalyticsData[i].param_19_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_20[0], saveAmazonAnalyticsData[i].param_20_double);
                    customEvent.AddMetric(saveFBAnalyticsData[i].param_21[0], saveAmazonAnalyticsData[i].param_21_double);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_22[0], saveFBAnalyticsData[i].param_22[1]);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_23[0], saveFBAnalyticsData[i].param_23[1]);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_24[0], saveFBAnalyticsData[i].param_24[1]);
                    customEvent.AddAttribute(saveFBAnalyticsData[i].param_25[0], saveFBAnalyticsData[i].param_25[1]);

                    AWSAnalytics.instance.SendAmazonEvent(customEvent);
                }
            }

            

            // Both lists are cleared here, so no entries remain in memory after a flush.
            saveFBAnalyticsData.Clear();
            saveAmazonAnalyticsData.Clear();

            // With the count at zero, later loads and flushes ignore the saveFBData/saveAmazonData
            // slots still held in PlayerPrefs until they are overwritten.
            numberOfEventsSaved = 0;
        }
    }
}
