/*
 * Routes each analytics event to several providers, and also handles device-ID splitting, a local
 * CSV event log and startup language selection. The first instance to wake becomes the shared
 * singleton and sets the game language from the OS language. SendAnalyticsEvent sets the player
 * status, then calls the per-provider senders in a fixed order. localDBStringFormator turns a
 * "key:value;key:value" string into one CSV row through Savecsv. Savecsv records the file path
 * that MailTo later hands to an Android native mail call, so MailTo depends on Savecsv having run
 * first.
 */
using System.Linq;
using UnityEngine;
using Amazon.MobileAnalytics.MobileAnalyticsManager;
using Amazon;
using Facebook.Unity;
using System.Collections.Generic;
using System;
using Firebase.Analytics;


public partial class AnalyticsManager : MonoBehaviour
{
    public static AnalyticsManager instance;

    string[] totalLanguages = new string[]{"English", "Chinese", "German", "Spanish", "French", "Indonesian", "Italian", "Japanese", "Korean", "Portuguese", "Russian"};
    Dictionary<string, string> paramDict = new Dictionary<string, string>();
    Dictionary<string, string> paramDictFlurry = new Dictionary<string, string>();
    Dictionary<string, object> paramForFB = new Dictionary<string, object>();

    /// <summary>
    /// Only the first instance becomes the singleton and sets the language, but every instance,
    /// duplicates included, is kept across scene loads.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            ResettingLanguage();
        }
        DontDestroyOnLoad(this);
    }

	[HideInInspector]
	public string eventFired;

    //--------  Function for checking the event and firing it accordingly  ------------

    public void SendAnalyticsEvent(AnalyticsEventName eventName)
    {
        // This is set before any provider sender runs, so all of them see the current device
        // model.
        FacebookAnalytics.playerStatus = SystemInfo.deviceModel;
        SendAnalyticsEventForAmazon(eventName);
        SendAnalyticsEventForAppsflyer(eventName);
        SendAnalyticsEventForFacebook(eventName);
        SendFlurryEvent(eventName);
        SendFirebaseEvent(eventName);
    }

    /// <summary>
    /// Fixed-size array of 59 event slots.
    /// </summary>
    Amazon.MobileAnalytics.MobileAnalyticsManager.CustomEvent[] customEvent = new Amazon.MobileAnalytics.MobileAnalyticsManager.CustomEvent[59];
    string filePath = "/Saved_data.csv";
    string delimiter = ",";


    //------------ Calcualting Device unique identifier for identification as Android ID is unique to each publisher account
    // ---------- so facing a serious issue for tracking the user for the same application which is installed twice.
    // ----------- setting them in global variable to avoid unnecessary calculations

    void CalculateTrackerID()
    {
        // A zero first part means the ID has not been computed yet, so the parts are worked out
        // only once and kept in Global.
        if (Global.udidForAmazonaPart1 == 0)
        {
            // Only the digits of the device identifier are kept.
            string idString = new string(SystemInfo.deviceUniqueIdentifier.ToCharArray().Where(char.IsDigit).ToArray());
            int desireLength = 8;
            int len = idString.Length / desireLength;
            for (int nos = 0; nos < len; nos++)
            {
                // Each '|' already inserted shifts later positions by one, hence the added nos.
                // For 20 digits, len is 2, bars go at 8 and 17, and the parts have 8, 8 and 4
                // digits.
                int insertAt = desireLength * (nos + 1) + nos;
                // With exactly 16 digits the second bar would land at the end of the string, so it
                // is skipped and no empty trailing part is produced.
                if (insertAt < idString.Length)
                {
                    idString = idString.Insert(insertAt, "|");
                }
            }
            string[] idStringParts = idString.Split('|');
            for (int i = 0; i < idStringParts.Length; i++)
            {
                double idValue = double.Parse(idStringParts[i]);
                // Parts after the fourth are parsed but not stored.
                switch (i)
                {
                    case 0:
                        Global.udidForAmazonaPart1 = idValue;
                        break;
                    case 1:
                        Global.udidForAmazonaPart2 = idValue;
                        break;
                    case 2:
                        Global.udidForAmazonaPart3 = idValue;
                        break;
                    case 3:
                        Global.udidForAmazonaPart4 = idValue;
                        break;
                }
            }
        }
    }



    //------------------------- Trial section ----------------------
    public void localDBStringFormator(string eventName, string s)
    {
        // One column for the event name plus ten value columns. Columns with no value keep
        // Param1.EMPTY so every row has the same width.
        var tp = new string[11];
        for (int i = 0; i < tp.Length; ++i)
        {
            tp[i] = Param1.EMPTY;
        }
        tp[0] = eventName;
        string[] tempString = s.Split(';');
        for (int i = 0; i < tempString.Length; ++i)
        {
            // Keeps only the text after the first colon of each "key:value" pair. Each pair needs
            // a colon, and at most ten pairs fit.
            tp[i + 1] = tempString[i].Split(':')[1];
        }
        Savecsv(tp);

    }




    /// <summary>
    /// Appends when the file exists and creates it otherwise. Both branches write the same single
    /// row, with no header.
    /// </summary>
    void Savecsv(string[] currentLine)
    {
        //Check to see if the file exists. If not, write the first line.
        if (System.IO.File.Exists(Application.persistentDataPath + filePath))
        {

            var csv = new System.Text.StringBuilder();
            csv.AppendLine(string.Join(delimiter, currentLine));
            //Append the new line at the end of the file
            System.IO.File.AppendAllText(Application.persistentDataPath + filePath, csv.ToString());
        }
        else
        {

            var csv = new System.Text.StringBuilder();
            csv.AppendLine(string.Join(delimiter, currentLine));
            System.IO.File.WriteAllText(Application.persistentDataPath + filePath, csv.ToString());
        }
        // Remembered so MailTo can attach the file.
        pathformail = Application.persistentDataPath + filePath;
    }
    public void MailTo()
    {
        AndroidJavaClass androidClass = new AndroidJavaClass("com.solvalor.android.AndroidNative");
        androidClass.CallStatic("sendMail", "Subject to send", "reports@mailbox.example", "LDData", pathformail);
    }

    public void ResettingLanguage()
    {
        string systemLanguage = Application.systemLanguage.ToString();

        // Switching between Chinese variants counts as no change, so it returns early and keeps
        // the current selection.
        if (Global.SystemOldlanguage != null)
        {
            if (Global.SystemOldlanguage == "ChineseTraditional" || Global.SystemOldlanguage == "Chinese" || Global.SystemOldlanguage == "ChineseSimplified")
            {
                if (systemLanguage == "ChineseTraditional" || systemLanguage == "Chinese" || systemLanguage == "ChineseSimplified")
                    return;
            }
        }

        // A first run, where the old language is null, or a real change reapplies the selection.
        // For example, "Dutch" is not in totalLanguages and falls back to English, and
        // "ChineseSimplified" maps to Chinese.
        if (systemLanguage != Global.SystemOldlanguage || Global.SystemOldlanguage == null)
        {
            Global.SystemOldlanguage = systemLanguage;
            if (totalLanguages.Contains(systemLanguage))
            {
                Global.oldLanguageSelected = systemLanguage;
                Localization.language = systemLanguage;
            }
            else if (systemLanguage.Equals("ChineseTraditional") || systemLanguage.Equals("ChineseSimplified"))
            {
                Global.oldLanguageSelected = "Chinese";
                Localization.language = "Chinese";
            }
            else
            {
                Global.oldLanguageSelected = "English";
                Localization.language = "English";
            }

            // Mirrors the chosen language name into the settings enum. Every value set above has a
            // case here.
            switch (Global.oldLanguageSelected)
            {
                case "English":
                    SettingScript.languageSelected = Languages.ENGLISH;
                    break;
                case "Chinese":
                    SettingScript.languageSelected = Languages.CHINESE;
                    break;
                case "German":
                    SettingScript.languageSelected = Languages.GERMAN;
                    break;
                case "Spanish":
                    SettingScript.languageSelected = Languages.SPANISH;
                    break;
                case "French":
                    SettingScript.languageSelected = Languages.FRENCH;
                    break;
                case "Indonesian":
                    SettingScript.languageSelected = Languages.INDONESIAN;
                    break;
                case "Italian":
                    SettingScript.languageSelected = Languages.ITALIAN;
                    break;
                case "Japanese":
                    SettingScript.languageSelected = Languages.JAPANESE;
                    break;
                case "Korean":
                    SettingScript.languageSelected = Languages.KOREAN;
                    break;
                case "Portuguese":
                    SettingScript.languageSelected = Languages.PORTUGUESE;
                    break;
                case "Russian":
                    SettingScript.languageSelected = Languages.RUSSIAN;
                    break;
            }
            Global.setlanguageOnce = true;
        }
    }
}
