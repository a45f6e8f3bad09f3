/*
 * Reports game events to Firebase Analytics, attaching a snapshot of the player's progress,
 * currencies, session timing and identifiers to each one. The method switches on an
 * AnalyticsEventName value. Each listed case checks that Firebase reporting is enabled and
 * initialised, then calls FirebaseAnalytics.LogEvent with the enum member's name as the event
 * name. The parameters are read at call time from static game state such as Global, GameManager
 * and PlayerExperience. The device model is first written into the shared
 * FacebookAnalytics.playerStatus field, which the device_make parameter reads back. Any exception
 * is caught and logged, and that event is dropped.
 */
using System;
using Firebase.Analytics;
using UnityEngine;


public partial class AnalyticsManager : MonoBehaviour {

	/// <summary>
	/// With no access modifier this method is private, so only members of the AnalyticsManager
	/// partial class can call it. It returns nothing and does not rethrow. A caller therefore
	/// cannot tell whether an event was sent, skipped by the enable guard, ignored because its
	/// value has no case, or lost to an exception. It reads Unity's SystemInfo and Time members,
	/// which are meant to be used from Unity's main thread, so it should be called from there.
	/// </summary>
	void SendFirebaseEvent(AnalyticsEventName eventName)
	{
        // The try block covers the playerStatus write and every parameter that is built. A failure
        // in any value source, such as an out-of-range level lookup or a null
        // AndroidNative.instance in the food truck case, ends the whole call in the catch at the
        // bottom rather than propagating to the caller.
        try
        {
            // This write runs on every call, before the event value is matched and before the
            // enable flag is tested. FacebookAnalytics.playerStatus therefore holds the device
            // model after any call, even one that sends nothing. The device_make parameter in each
            // case reads this field back rather than reading SystemInfo itself. Moving this line
            // below the switch would make device_make carry whatever the field held before the
            // call.
            FacebookAnalytics.playerStatus = SystemInfo.deviceModel;
            // There is no default branch. An AnalyticsEventName value with no case here passes
            // through with no Firebase call and no log message, and the playerStatus write above
            // is its only effect. Adding a new value to the enum therefore also needs a new case
            // here before it produces any event.
            switch(eventName)
            {
            // Firebase receives the enum member's name from ToString as the event name, here
            // Seg_city_completed_1. Renaming the member changes the name that Firebase records for
            // every later send. The digit in the name is never compared with content_city_number,
            // which reports Global.latestCityUnlocked as it stands when the call is made.
            case AnalyticsEventName.Seg_city_completed_1:
                // Both conditions must hold. The && operator stops at the first false, so
                // FirebaseAnalyticsEvents.isFirebaseInitialized is not read when
                // enableFirebaseAnalytics is off. The if has no braces and governs only the
                // LogEvent statement. When the guard is false, none of the 25 parameter
                // expressions are evaluated, so the latestLevelUnlocked lookup cannot throw in
                // that state.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                // Runs whether or not the guard passed, because the unbraced if covers only the
                // LogEvent call. C# requires each case section to end in a jump like this, since
                // control may not fall through into the next case label.
                break;
            // This case sends the same parameter list as Seg_city_completed_1; only the event name
            // differs. Any change to that list has to be repeated in every case that shares it.
            // Otherwise, events that carry the same fields today would start reporting different
            // sets.
            case AnalyticsEventName.Seg_city_completed_2:
                // udid comes from SystemInfo.deviceUniqueIdentifier, which is already a string, so
                // its ToString call returns the same text. fbid passes FacebookManager.userId
                // without any conversion. Together they let one event carry both the device
                // identity and the Facebook user id.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            // Which of the seven completion cases runs is decided entirely by the enum value the
            // caller passes in. This method never inspects the game state to choose between
            // Seg_city_completed_3 and its neighbours.
            case AnalyticsEventName.Seg_city_completed_3:
                // content_level_number reads Global.latestLevelUnlocked at the index
                // Global.latestCityUnlocked. For example, if latestCityUnlocked is 3 and
                // latestLevelUnlocked[3] is 12, the event carries content_city_number "3" and
                // content_level_number "12". If latestCityUnlocked falls outside
                // latestLevelUnlocked, the indexer throws. The catch then logs the message and
                // this event is not sent.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                // Ends the Seg_city_completed_3 case.
                break;
            case AnalyticsEventName.Seg_city_completed_4:
                // lifetime_seconds adds Global.LifeTimeSessionTime to Time.realtimeSinceStartup
                // and casts the sum to int, which drops the fraction toward zero. For example,
                // 3600 plus 125.9 gives 3725.9, which is sent as "3725". current_session_seconds
                // casts Time.realtimeSinceStartup on its own, so at that same moment it would send
                // "125".
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            // Every value in these completion events is read when the call runs. If the caller
            // fires the event before Global.latestCityUnlocked or the level table has advanced,
            // content_city_number and content_level_number report the earlier position.
            case AnalyticsEventName.Seg_city_completed_5:
                // days_retained is the only computed value passed without ToString. The Parameter
                // constructor overload used therefore depends on the return type of
                // DailyRewardSystem.GetDaysRetainedDouble. Adding ToString to match its neighbours
                // would make it a string parameter if it is not one already, which changes how
                // Firebase stores it.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            // Ends the completion group's fifth case; the sixth below shares the same list.
            case AnalyticsEventName.Seg_city_completed_6:
                // session_count, achievement_count, mission_count and total_friend_count are each
                // converted with ToString before they are sent. A session count of 14 therefore
                // arrives as the text "14", not as a number. Reports that need to sum or compare
                // them have to treat them as strings.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            // Last of the seven city completion cases; the device type cases follow.
            case AnalyticsEventName.Seg_city_completed_7:
                // player_level, wallet_balance_gc and wallet_balance_pc come from
                // PlayerExperience.PL, GameManager.TC and GameManager.TG respectively, each as
                // text. Only the parameter name ties each value to its column. Swapping two of
                // these lines would silently swap the reported figures without any compile error.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            // The three Seg_deviceType cases send identical parameters, so the phone, tablet or
            // unknown category exists only in the event name. device_make carries the same
            // SystemInfo.deviceModel text whichever of the three the caller chooses.
            case AnalyticsEventName.Seg_deviceType_phone:
                // device_make reads FacebookAnalytics.playerStatus, which the assignment at the
                // top of this method set to SystemInfo.deviceModel earlier in the same call. It
                // therefore carries the model string that Unity reports for the device, not any
                // status value that field held before.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                // Ends the phone case. The tablet and unknown cases below differ from it only in
                // the event name.
                break;
            case AnalyticsEventName.Seg_deviceType_tablet:
                // custom_metric_1 to custom_metric_4 are always the string "0" and go through the
                // string Parameter overload. Firebase therefore records the text "0" rather than a
                // numeric zero.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            case AnalyticsEventName.Seg_deviceType_unknown:
                // custom_attrib_1 to custom_attrib_4 are the four-letter text "null", not a null
                // reference and not absent. Any analysis that looks for a missing attribute will
                // not match these events, because each slot holds that literal string.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                // Ends the last device type case.
                break;
            // Seg_facebook_invited and Seg_facebook_loggedIn send the same fields as every other
            // shared case. Neither adds an invite count or a login result of its own.
            case AnalyticsEventName.Seg_facebook_invited:
                // total_friend_count is Global.FBFriendsCount as text, and fbid is
                // FacebookManager.userId as it stands. Both are read at send time. If the Facebook
                // values have not been filled in yet when this runs, the event carries whatever
                // they held at that moment.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            case AnalyticsEventName.Seg_facebook_loggedIn:
                // Each shared case sends exactly 25 parameters: 17 drawn from game state and eight
                // fixed custom slots. Firebase Analytics accepts a limited number of parameters
                // per event, and 25 is that limit. Adding a field to any case therefore means
                // removing or reusing one, such as one of the custom_metric or custom_attrib
                // slots.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                // Ends the Facebook login case.
                break;
            // Seg_intentShare_initiated carries no share target or share outcome. It reports the
            // same snapshot as the other shared cases, and its name alone marks the share.
            case AnalyticsEventName.Seg_intentShare_initiated:
                // LogEvent takes the parameters as a params array. Each send therefore builds a
                // new array and 25 Parameter objects, plus the strings from each ToString call.
                // Calling this method every frame would repeat that allocation on every frame.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            // bigSpender, repeatSpender and spender share one parameter list, so the spender
            // category lives only in the event name. Nothing in this method checks that the player
            // actually fits the category the caller chose.
            case AnalyticsEventName.Seg_playerType_bigSpender:
                // monetized_gc and monetized_pc are Global.monetizedGCCollection and
                // Global.monetizedPCCollection converted to text. They are sent alongside the
                // wallet_balance values from GameManager, so one event shows both sets of figures
                // taken at the same moment.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            case AnalyticsEventName.Seg_playerType_repeatSpender:
                // C# evaluates the arguments left to right, so the values are read in the order
                // listed, all before LogEvent runs. Time.realtimeSinceStartup is read twice, once
                // for lifetime_seconds and once for current_session_seconds. Nothing forces the
                // two reads to return the same float.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                // Ends the repeatSpender case.
                break;
            case AnalyticsEventName.Seg_playerType_spender:
                // If any argument throws partway through, the arguments after it are never
                // evaluated and LogEvent is never called. Firebase therefore never receives a
                // partial event from this code, and the catch sees only the first failure.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            // Seg_slot_machine_played and Seg_slot_machine_unlocked add no slot machine detail.
            // Only their event names separate them from the other shared cases.
            case AnalyticsEventName.Seg_slot_machine_played:
                // current_session_seconds truncates Time.realtimeSinceStartup, the real time since
                // the app started. That clock keeps running when Time.timeScale is zero and does
                // not reset when a scene loads, so the value measures the running app rather than
                // a level. Before the first full second, for example at 0.9, it sends "0".
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                // Ends the slot machine played case.
                break;
            case AnalyticsEventName.Seg_slot_machine_unlocked:
                // Nothing here is cached between calls. SystemInfo.deviceUniqueIdentifier and
                // every game value are read again on each send, and the method keeps no record of
                // what it sent or how often.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            // The seven challenge eligibility cases reuse the shared list unchanged. The city they
            // refer to is known only from the event name. content_city_number still reports the
            // latest unlocked city, which may be a different one.
            case AnalyticsEventName.Seg_challenge_eligible_city1:
                // The enable flag and initialisation state are tested inside each case rather than
                // once before the switch. Turning enableFirebaseAnalytics off therefore stops
                // sends from the next call on. Any case added later needs the same two-part
                // condition, or it would send while reporting is off or before Firebase is ready.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                // Ends the first challenge eligibility case.
                break;
            case AnalyticsEventName.Seg_challenge_eligible_city2:
                // FirebaseAnalyticsEvents.isFirebaseInitialized is read at each call. An event
                // fired while it is still false is dropped, not held for later, because this
                // method stores nothing for a retry.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            case AnalyticsEventName.Seg_challenge_eligible_city3:
                // This method never writes Global.LifeTimeSessionTime. It only adds the current
                // run's Time.realtimeSinceStartup to that value when building lifetime_seconds, so
                // the reported total advances within a run only through the realtime term.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            case AnalyticsEventName.Seg_challenge_eligible_city4:
                // Like lifetime_seconds, each integer-style value is formed with ToString on the
                // current value. The cast in the two time parameters happens before ToString, so
                // no decimal point ever appears in them, for example "125" rather than "125.9".
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            case AnalyticsEventName.Seg_challenge_eligible_city5:
                // Both FacebookAnalytics.playerStatus and the Global fields are shared static
                // state. This method reads them without locking, so it relies on being called on
                // the same thread that updates them.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            case AnalyticsEventName.Seg_challenge_eligible_city6:
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            case AnalyticsEventName.Seg_challenge_eligible_city7:
                // Last of the challenge eligibility cases. The festival case below is the only one
                // whose parameter list differs from the rest.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                break;
            // food_truck_festival_enabled differs from every other case in one slot only:
            // custom_attrib_1 carries acquisition data from AndroidNative.instance instead of the
            // text "null". The other 24 parameters match the shared list.
            case AnalyticsEventName.food_truck_festival_enabled:
                // custom_attrib_1 joins AndroidNative.instance.acquisitionSource and medium with a
                // "|" between them. For example, "store" and "organic" give "store|organic". C#
                // string concatenation turns a null part into an empty one, so a missing medium
                // gives "store|". If AndroidNative.instance itself is null, the member access
                // throws, the catch logs the message and no festival event is sent.
                if (enableFirebaseAnalytics && FirebaseAnalyticsEvents.isFirebaseInitialized)
                FirebaseAnalytics.LogEvent(eventName.ToString(),
                    new Firebase.Analytics.Parameter("udid", SystemInfo.deviceUniqueIdentifier.ToString()),
                    new Firebase.Analytics.Parameter("fbid", FacebookManager.userId),
                    new Firebase.Analytics.Parameter("content_city_number", Global.latestCityUnlocked.ToString()),
                    new Firebase.Analytics.Parameter("content_level_number", Global.latestLevelUnlocked[Global.latestCityUnlocked].ToString()),
                    new Firebase.Analytics.Parameter("player_level", PlayerExperience.PL.ToString()),
                    new Firebase.Analytics.Parameter("achievement_count", Global.achievementCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("mission_count", Global.missionCompletedCount.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_gc", GameManager.TC.ToString()),
                    new Firebase.Analytics.Parameter("wallet_balance_pc", GameManager.TG.ToString()),
                    new Firebase.Analytics.Parameter("days_retained", DailyRewardSystem.GetDaysRetainedDouble()),
                    new Firebase.Analytics.Parameter("session_count", Global.SessionCount.ToString()),
                    new Firebase.Analytics.Parameter("lifetime_seconds", ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString()),
                    new Firebase.Analytics.Parameter("current_session_seconds", ((int)Time.realtimeSinceStartup).ToString()),
                    new Firebase.Analytics.Parameter("total_friend_count", Global.FBFriendsCount.ToString()),
                    new Firebase.Analytics.Parameter("monetized_gc", Global.monetizedGCCollection.ToString()),
                    new Firebase.Analytics.Parameter("monetized_pc", Global.monetizedPCCollection.ToString()),
                    new Firebase.Analytics.Parameter("device_make", FacebookAnalytics.playerStatus),
                    new Firebase.Analytics.Parameter("custom_metric_1", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_2", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_3", "0"),
                    new Firebase.Analytics.Parameter("custom_metric_4", "0"),
                    new Firebase.Analytics.Parameter("custom_attrib_1", AndroidNative.instance.acquisitionSource + "|" + AndroidNative.instance.medium),
                    new Firebase.Analytics.Parameter("custom_attrib_2", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_3", "null"),
                    new Firebase.Analytics.Parameter("custom_attrib_4", "null"));
                // Ends the festival case, the last one in the switch.
                break;
             }
         } catch(Exception ex){
             // Only the exception message goes to Debug.Log, without the stack trace or the event
             // name. The method then returns normally, so the event that failed is lost and the
             // caller carries on unaware.
             Debug.Log("Exception:  " +ex.Message);	
         }
	}
}
