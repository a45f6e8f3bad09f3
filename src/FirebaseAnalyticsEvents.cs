/*
 * Initialises Firebase analytics and messaging for an Android Unity app and keeps one persistent
 * instance. Start checks or repairs Firebase dependencies, then calls InitializeFirebase. That
 * method sets the user id and caches player and install strings. It also subscribes the message
 * and token handlers, which OnDestroy removes again. Incoming push data is flattened into
 * Global.FirebaseMessage and can trigger challenge notification events. Update polls the
 * customer-support flag each frame to save data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Firebase;
using Firebase.Messaging;
using System;
using Firebase.Analytics;
using Firebase.Extensions;

public class FirebaseAnalyticsEvents : MonoBehaviour
{
    /// <summary>
    /// This is the character cap for logText. DebugLog drops the oldest lines until the text fits.
    /// </summary>
    private const int kMaxLogSize = 16382;
    private Vector2 scrollViewVector = Vector2.zero;
    private string logText = string.Empty;
    FirebaseMessage message;
    public static string playerStatus;
    public static string installSource;
    DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;
    KeyValuePair<string, string> value;
    IDictionary<string, string> data = new Dictionary<string, string>();
    public static FirebaseAnalyticsEvents instance;
    public static bool isFirebaseInitialized = false;
    public static string FirebaseToken;
    int cityid = -1;
    private void Start()
    {
        
        // The first instance becomes the static reference, and this object survives scene loads.
        if (instance == null)
        {
            instance = this;
        }
        DontDestroyOnLoad(this);

        try
        {
            // Nothing is set up, and isFirebaseInitialized stays false, unless analytics is
            // enabled. Only failures thrown synchronously here reach the catch block; failures
            // inside the async continuation do not.
            if (AnalyticsManager.enableFirebaseAnalytics)
            {
                dependencyStatus = FirebaseApp.CheckDependencies();
                if (dependencyStatus != DependencyStatus.Available)
                {
                    // The continuation runs on Unity's main thread and re-checks dependencies. It
                    // initialises only if the repair succeeded, otherwise it logs the status.
                    FirebaseApp.FixDependenciesAsync().ContinueWithOnMainThread(task =>
                    {
                        dependencyStatus = FirebaseApp.CheckDependencies();

                        if (dependencyStatus == DependencyStatus.Available)
                        {
                            InitializeFirebase();
                        }
                        else
                        {
                            Debug.LogError(
                              "Could not resolve all Firebase dependencies: " + dependencyStatus);
                        }
                    });
                }
                else
                {
                    // When dependencies are already available, initialisation also requires the
                    // native Android check to allow calls.
                    if (CanMakeCalls())
                    {
                        InitializeFirebase();
                    }
                }
            }
        }

        catch (Exception e)
        {

            Debug.Log("Firebase Exception:  " + e.Message);
        }
    }


    private bool CanMakeCalls()
    {

        bool canMakeCalls = false;
        // This makes a static Java call into the native plugin class, so it only works on Android.
        AndroidJavaClass jc = new AndroidJavaClass("com.solvalor.android.AndroidNative");
        canMakeCalls = jc.CallStatic<bool>("CanMakeCalls");
        Debug.Log("canMakeCalls B :" + canMakeCalls);
        return canMakeCalls;
    }
    void Update()
    {
        // This is polled each frame; the save happens once CustSupport.canGo is set, for example
        // after CheckSavePlayerLostData runs in OnMessageReceived.
        if (CustSupport.canGo)
        {
            CustSupport.SavePlayerLostData();
        }
    }
    void InitializeFirebase()
    {
            Firebase.Analytics.FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        Firebase.Analytics.FirebaseAnalytics.SetUserProperty(
                                          Firebase.Analytics.FirebaseAnalytics.UserPropertySignUpMethod,
                                         "Google");
        // Set the user ID.
        Firebase.Analytics.FirebaseAnalytics.SetUserId(SystemInfo.deviceUniqueIdentifier);
        // The cached strings join their parts with "|", the same separator Param1.PlayerState
        // uses.
        playerStatus = SystemInfo.deviceModel + "|" + Global.NetworkType;
        installSource = AndroidNative.instance.acquisitionSource + "|" + AndroidNative.instance.medium;
        FirebaseMessaging.MessageReceived += OnMessageReceived;
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        isFirebaseInitialized = true;
    }
    public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
        if (e.Message.From.Length > 0)
        {
            Debug.Log("from: " + e.Message.From);

        }
        Debug.Log("Message  = " + e.Message);
        if (e.Message.Data.Count > 0)
        {

            message = e.Message;
            foreach (KeyValuePair<string, string> val in message.Data)
            {
                // Keys are compared case-insensitively, so "Profile" and "NOTIFICATION_ID" are
                // skipped too. For example, data {notification_id: 7, type: challenge} appends
                // "type|challenge|".
                if (!val.Key.ToLower().Equals("profile") && !val.Key.ToLower().Equals("notification_id"))
                {
                    Global.FirebaseMessage += val.Key + "|" + val.Value + "|";
                }
            }
            CustSupport.CheckSavePlayerLostData();

        }
        // A payload with two or more data keys sends both the received and tapped challenge
        // events, and keeps the payload in data.
        if (e.Message.Data.Keys.Count > 1)
        {
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_notification_recieved);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_notification_tapped);
            data = e.Message.Data;
        }
    }


    public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
        UnityEngine.Debug.Log("Received Registration Token: " + token.Token);
        FirebaseToken = "" + token.Token;
    }

    /*
     * SHOW MESSAGE
     */
    public void DebugLog(string s)
    {
        print(s);
        logText += s + "\n";

        // Every entry ends in a newline, so IndexOf always finds one. An entry longer than the cap
        // is removed whole.
        while (logText.Length > kMaxLogSize)
        {
            int index = logText.IndexOf("\n");
            logText = logText.Substring(index + 1);
        }

        scrollViewVector.y = int.MaxValue;
    }

    private void OnDestroy()
    {
        FirebaseMessaging.MessageReceived -= OnMessageReceived;
        FirebaseMessaging.TokenReceived -= OnTokenReceived;
    }

    public void AnalyticsLevelUp()
    {
        // Logs a level_up event with fixed values: level 5, a character name and a float accuracy.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(
            Firebase.Analytics.FirebaseAnalytics.EventLevelUp,
            new Firebase.Analytics.Parameter[] {
                new Firebase.Analytics.Parameter(
                    Firebase.Analytics.FirebaseAnalytics.ParameterLevel, 5),
                new Firebase.Analytics.Parameter(
                    Firebase.Analytics.FirebaseAnalytics.ParameterCharacter, "mrspoon"),
                new Firebase.Analytics.Parameter(
                    "hit_accuracy", 3.14f),
                });
    }
}
