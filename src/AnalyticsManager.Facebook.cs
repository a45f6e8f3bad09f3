/*
 * Builds one analytics record for a game event and either sends it to Facebook App Events or
 * stores it for later when the device is offline. SendAnalyticsEventForFacebook first reads a
 * fixed set of player fields from shared static state in Global, GameManager, PlayerExperience,
 * DailyRewardSystem and other classes. It keeps each field twice: once as a key/value text pair
 * for Facebook and once as a double for a second record kept by FacebookAnalytics. A switch on the
 * event name then fills four per-event custom metrics and four custom attributes, and writes the
 * full parameter dictionary into the shared paramForFB field. When logging is on and the Facebook
 * SDK is initialised, an online device flushes saved data and sends only the "Seg_" events live.
 * An offline device appends both record shapes to FacebookAnalytics' lists and persists them, and
 * logging switches off once more than 1000 events have been saved.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;
using Facebook.Unity;
using System.Security.Cryptography.X509Certificates;
using Amazon;
using Amazon.MobileAnalytics;

public partial class AnalyticsManager : MonoBehaviour
{

    /// <summary>
    /// Event names with no case below fall through to default and return with nothing sent or
    /// stored. Any exception thrown while reading game state or logging is caught at the end and
    /// only written to the Unity console, so callers never see a failure and the event is lost.
    /// </summary>
    public void SendAnalyticsEventForFacebook(AnalyticsEventName eventName)
    {
		try {

			// Each reported field is a two-element array with the key in slot 0 and the value text
			// in slot 1. The same arrays feed the Facebook dictionary and, unchanged, the offline
			// LoggedFBData record, so renaming a key here changes both outputs.
			string[] U_udid = new string[2]{
				"udid",
				SystemInfo.deviceUniqueIdentifier.ToString()
			};

			// FacebookManager.userId is copied as it is. If it is null, the dictionary entry holds
			// a null reference rather than the literal text "null" that the empty custom slots
			// use.
			string[] FbID = new string[2]{
				"fbid",
				FacebookManager.userId
			};

			// The city value is reported as text here and again as a double in cityNum just below.
			// Every common field from here on follows the same text/double pairing.
			string[] U_city_num = new string[2]{
				"content_city_number",
				Global.latestCityUnlocked.ToString()
			};

			// cityNum and the other doubles declared below feed only the logAmazonData record,
			// which is built only on the offline path near the end.
			double cityNum = Global.latestCityUnlocked;

			// latestLevelUnlocked is indexed with latestCityUnlocked - 1, so the city number is
			// treated as 1-based: city 3 reads slot 2. A city value of 0 gives index -1, the
			// indexer throws, and the catch at the end logs the message with no event sent or
			// stored.
			string[] U_level_num = new string[2]{
				"content_level_number",
				Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString()
			};

			// The numeric copy repeats the same lookup with the same index, so the text and double
			// records report the same level.
			double levelNum = (Global.latestLevelUnlocked[Global.latestCityUnlocked - 1]);

			// PlayerExperience.PL is read once for the double here and again as text just below
			// for the "player_level" pair.
			double playerLevel = (PlayerExperience.PL);

			string[] U_P_L = new string[2]{
				"player_level",
				PlayerExperience.PL.ToString()
			};

			// The completed-achievement count appears as text under "achievement_count" and as a
			// double in achievementCount for the offline numeric record.
			string[] U_achieve_count = new string[2]{
				"achievement_count",
				Global.achievementCompletedCount.ToString()
			};

			double achievementCount = (Global.achievementCompletedCount);

			// Missions follow the same pattern as achievements: a text pair under "mission_count"
			// and the double missionCount.
			string[] U_mission_count = new string[2]{
				"mission_count",
				Global.missionCompletedCount.ToString()
			};

			double missionCount = (Global.missionCompletedCount);

			// GameManager.TC is reported under the "wallet_balance_gc" key and TG, below, under
			// "wallet_balance_pc". The doubles GC and PC are also reused as numeric custom metrics
			// 1 and 2 by the store_iap_cta_tapped case.
			string[] U_GC = new string[2]{
				"wallet_balance_gc",
				GameManager.TC.ToString()
			};

			double GC = (GameManager.TC);

			string[] U_PC = new string[2]{
				"wallet_balance_pc",
				GameManager.TG.ToString()
			};

			double PC = (GameManager.TG);

			// Number ToString with no format argument uses the current culture. A fractional day
			// count may therefore be written with a comma decimal separator on some device
			// locales, while the double copy keeps the exact value.
			string[] U_daysRetained = new string[2]{
				"days_retained",
				DailyRewardSystem.GetDaysRetainedDouble().ToString()
			};

			double daysRetained = (DailyRewardSystem.GetDaysRetainedDouble());

			// The session count is sent as text for every event and kept as sessionCount for the
			// numeric record.
			string[] U_sessionCount = new string[2]{
				"session_count",
				Global.SessionCount.ToString()
			};

			double sessionCount = (Global.SessionCount);

			// Lifetime seconds are the stored LifeTimeSessionTime plus Time.realtimeSinceStartup,
			// which is real seconds since the app started and is not scaled by Time.timeScale. The
			// sum is cast to int, which drops the fraction: 3600.7 + 125.6 = 3726.3 becomes
			// "3726".
			string[] U_lifeTime = new string[2]{
				"lifetime_seconds",
				((int)((Global.LifeTimeSessionTime) + Time.realtimeSinceStartup)).ToString()
			};

			// The double copy repeats the int cast, so it also carries whole seconds only.
			double lifeTime = ((int)((Global.LifeTimeSessionTime) + Time.realtimeSinceStartup));

			// Current-session seconds are realtimeSinceStartup truncated the same way, so 125.6
			// gives "125". The count starts when the app process starts, not when a level or scene
			// opens.
			string[] U_sessionTime = new string[2]{
				"current_session_seconds",
				((int)(Time.realtimeSinceStartup)).ToString()
			};

			double sessionTime = ((int)(Time.realtimeSinceStartup));

			// Global.FBFriendsCount is sent here for every event. The D_9_1 case also uses it as
			// numeric custom metric 2.
			string[] U_friendCOunt = new string[2]{
				"total_friend_count",
				Global.FBFriendsCount.ToString()
			};

			double friendCount = (Global.FBFriendsCount);

			// The two monetized collection values are reported as text and as doubles, in the same
			// way as the wallet balances.
			string[] U_monetized_GC = new string[2]{
				"monetized_gc",
				(Global.monetizedGCCollection).ToString()
			};

			double monetized_GC = (Global.monetizedGCCollection);

			string[] U_monetized_PC = new string[2]{
				"monetized_pc",
				(Global.monetizedPCCollection).ToString()
			};

			double monetized_PC = (Global.monetizedPCCollection);

			// This pair uses the key "device_make" with the value of
			// FacebookAnalytics.playerStatus. The key text, not the field name, is what reaches
			// the receiving end.
			string[] U_playerStatus = new string[2]{
				"device_make",
				FacebookAnalytics.playerStatus
			};

			// Eight per-event slot pairs are allocated fresh on each call, so queued LoggedFBData
			// records never share arrays with a later call. Every case below fills both slots of
			// all eight before break, and default returns before they are used.
			string[] S_CM1 = new string[2], S_CM2 = new string[2], S_CM3 = new string[2], S_CM4 = new string[2], S_CA1 = new string[2], S_CA2 = new string[2], S_CA3 = new string[2], S_CA4 = new string[2];
			// These are the numeric twins of the four custom metrics for the offline logAmazonData
			// record. They start at 0, and cases with no metric set them to 0 again.
			double CM1 = 0, CM2 = 0, CM3 = 0, CM4 = 0;

			// Each case writes the same 17 common pairs plus eight custom keys into paramForFB, 25
			// entries in all. paramForFB is a field of this partial class, and every call that
			// reaches a case overwrites it. Custom slots with no data carry the strings "0" or
			// "null", not numbers or null references. Keys must stay unique within each
			// initializer, because a duplicate key throws ArgumentException and ends in the catch.
			switch (eventName) {
			// For spending events, metrics 1–3 come from Param3.gCSunk, Param4.pCSunk and
			// Param6.upgradeLevel, and attributes 1–2 come from Param2.sinkType and
			// Param5.upgradeName. Metric 4 is "0" and attributes 3–4 are "null".
			case AnalyticsEventName.currency_sunk:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", Param3.gCSunk},
						{ "custom_metric_2", Param4.pCSunk},
						{ "custom_metric_3", Param6.upgradeLevel},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", Param2.sinkType},
						{ "custom_attrib_2", Param5.upgradeName},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"},
					}; 

					// The string slots repeat the dictionary's custom entries key for key. They
					// are only kept when the device is offline and the record is queued.
					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = Param3.gCSunk;
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = Param4.pCSunk;
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = Param6.upgradeLevel;
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Param2.sinkType;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Param5.upgradeName;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					// The numeric copies read Param3.gCSunkDouble, Param3.pCSunkDouble and
					// Global.itemCurrentUpgradeLevel directly instead of parsing the strings
					// above. The two offline records therefore take their values from separate
					// fields.
					CM1 = Param3.gCSunkDouble;
					CM2 = Param3.pCSunkDouble;
					CM3 = Global.itemCurrentUpgradeLevel;
					CM4 = 0;
					break;
				}

			// For earning events, metrics 1–2 come from Param3.gCSourced and Param4.pCSourced. The
			// attributes come from Param2.sourceType, Param5.sourceName, Global.pitchID and
			// Global.offerID, and metrics 3–4 stay "0".
			case AnalyticsEventName.currency_sourced:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", Param3.gCSourced},
						{ "custom_metric_2", Param4.pCSourced},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", Param2.sourceType},
						{ "custom_attrib_2", Param5.sourceName},
						{ "custom_attrib_3", Global.pitchID},
						{ "custom_attrib_4", Global.offerID}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = Param3.gCSourced;
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = Param4.pCSourced;
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Param2.sourceType;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Param5.sourceName;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = Global.pitchID;
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = Global.offerID;

					// Numeric metrics 1 and 2 read the Param3 double fields. Metrics 3 and 4 are
					// zero, matching the "0" strings.
					CM1 = Param3.gCSourcedDouble;
					CM2 = Param3.pCSourcedDouble;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// This tutorial step has no event-specific data: all four metrics are "0", all four
			// attributes are "null" and all four doubles are 0. The ftue_l1_whitesaucepasta_done,
			// ftue_l2_taponpizzabase_done and ftue_l2_pizzaservetocustomer3_done cases fill the
			// slots the same way.
			case AnalyticsEventName.ftue_l1_app_start:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// This case uses the same all-empty slot layout as ftue_l1_app_start. Only the event
			// name passed to the save calls differs.
			case AnalyticsEventName.ftue_l1_whitesaucepasta_done:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// This case also uses the all-empty layout. Its name has no "Seg_", so while online it
			// builds paramForFB but sends nothing live.
			case AnalyticsEventName.ftue_l2_taponpizzabase_done:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}
				


			// Attributes 1–3 carry Param2.screenSource, Param3.cTASource and Param4.tabShown. All
			// metrics are "0" and attribute 4 is "null".
			case AnalyticsEventName.store_screen_shown:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", Param2.screenSource},
						{ "custom_attrib_2", Param3.cTASource},
						{ "custom_attrib_3", Param4.tabShown},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Param2.screenSource;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Param3.cTASource;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = Param4.tabShown;
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}


			// Attribute 1 is Param2.iapSKU. In the dictionary, metrics 1–2 come from
			// Param3.SKUGCValue and Param3.SKUPCValue, and the remaining custom entries are "0" or
			// "null".
			case AnalyticsEventName.store_iap_cta_tapped:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", Param3.SKUGCValue},
						{ "custom_metric_2", Param3.SKUPCValue},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", Param2.iapSKU},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = Param3.gCValue;
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = Param3.pCValue;
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Param2.iapSKU;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					// The numeric metrics reuse GC and PC, the same values reported under
					// "wallet_balance_gc" and "wallet_balance_pc" at the top of the method.
					CM1 = GC;
					CM2 = PC;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// No custom data is recorded here: every metric is "0" and every attribute is "null",
			// as in the other ftue cases.
			case AnalyticsEventName.ftue_l2_pizzaservetocustomer3_done:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// Metric 1 is cityIDForEnableChallenge + 1, which turns the stored index into a
			// 1-based number: a stored 2 is sent as "3" and saved as 3.0. All other slots are
			// empty. The name contains "Seg_", so while online this is one of the events passed to
			// FB.LogAppEvent.
			case AnalyticsEventName.Seg_A3_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", (Global.cityIDForEnableChallenge + 1).ToString ()},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = (Global.cityIDForEnableChallenge + 1).ToString ();
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = (Global.cityIDForEnableChallenge + 1);
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// Metric 1 is the 1-based challenge city, as in Seg_A3_1, and metric 2 is
			// CitySelectionState.timeFromChallengeUnlockedForAnalytic. Metrics 3–4 are the coin
			// and gem reward entries indexed by Global.cityID, a separate field from
			// cityIDForEnableChallenge. A cityID outside those arrays throws and ends in the
			// catch.
			case AnalyticsEventName.Seg_A4_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", (Global.cityIDForEnableChallenge + 1).ToString () },
						{ "custom_metric_2", CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString ()},
						{ "custom_metric_3", Global.challengeCoinRewarded [Global.cityID].ToString ()},
						{ "custom_metric_4", Global.challengeGemRewarded [Global.cityID].ToString ()},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = (Global.cityIDForEnableChallenge + 1).ToString ();
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString ();
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = Global.challengeCoinRewarded [Global.cityID].ToString ();
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = Global.challengeGemRewarded [Global.cityID].ToString ();
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					// The numeric copies take the same sources directly, and the reward array
					// elements convert to double on assignment.
					CM1 = (Global.cityIDForEnableChallenge + 1);
					CM2 = CitySelectionState.timeFromChallengeUnlockedForAnalytic;
					CM3 = Global.challengeCoinRewarded [Global.cityID];
					CM4 = Global.challengeGemRewarded [Global.cityID];
					break;
				}

			// On top of the city and time metrics used by Seg_A4_1, this case adds
			// Param3.attemptCount as metric 3, Param4.attemptResult as attribute 1 and
			// Global.challangeLevelNumber as attribute 2.
			case AnalyticsEventName.Seg_A4_2:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", (Global.cityIDForEnableChallenge + 1).ToString ()},
						{ "custom_metric_2", CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString ()},
						{ "custom_metric_3", Param3.attemptCount},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", Param4.attemptResult},
						{ "custom_attrib_2", Global.challangeLevelNumber.ToString()},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = (Global.cityIDForEnableChallenge + 1).ToString ();
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString ();
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = Param3.attemptCount;
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Param4.attemptResult;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Global.challangeLevelNumber.ToString();
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = (Global.cityIDForEnableChallenge + 1);
					CM2 = CitySelectionState.timeFromChallengeUnlockedForAnalytic;
					// The numeric copy of metric 3 comes from Param3.attemptCountDouble, a
					// separate member from the string attemptCount.
					CM3 = Param3.attemptCountDouble;
					CM4 = 0;
					break;
				}

			// Only metric 1, the 1-based challenge city, is filled. Every other slot is "0" or
			// "null".
			case AnalyticsEventName.Seg_A4_3:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", (Global.cityIDForEnableChallenge + 1).ToString ()},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = (Global.cityIDForEnableChallenge + 1).ToString ();
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = (Global.cityIDForEnableChallenge + 1);
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// Metric 1 is Global.cityID + 1, so index 0 is sent as "1". Metric 2 is Param2.level,
			// metric 3 is Param6.earnedGC, metric 4 is Param9.EarnedStars and attribute 1 is
			// Param4.attemptResult. This is not a "Seg_" event, so while online it is built but
			// not sent.
			case AnalyticsEventName.C_6_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", (Global.cityID + 1).ToString () },
						{ "custom_metric_2", Param2.level},
						{ "custom_metric_3", Param6.earnedGC},
						{ "custom_metric_4", Param9.EarnedStars},
						{ "custom_attrib_1", Param4.attemptResult},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = (Global.cityID + 1).ToString ();
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = Param2.level;
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = Param6.earnedGC;
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = Param9.EarnedStars;
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Param4.attemptResult;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					// The numeric copies come from Global.levelNumber, Param6.earnedGCDouble and
					// Param9.earnedStars. C# names are case-sensitive, so earnedStars and
					// EarnedStars are separate members.
					CM1 = (Global.cityID + 1);
					CM2 = Global.levelNumber;
					CM3 = Param6.earnedGCDouble;
					CM4 = Param9.earnedStars;
					break;
				}

			// The attributes carry Param4.gender, Param2.screenSource, Param3.fBID and
			// Param5.minAge. All metrics, text and numeric, are zero.
			case AnalyticsEventName.C_8_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", Param4.gender},
						{ "custom_attrib_2", Param2.screenSource},
						{ "custom_attrib_3", Param3.fBID},
						{ "custom_attrib_4", Param5.minAge}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Param4.gender;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Param2.screenSource;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = Param3.fBID;
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = Param5.minAge;

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// The layout matches C_8_1, except attribute 3 comes from Param3.userID instead of
			// Param3.fBID.
			case AnalyticsEventName.D_4_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", Param4.gender},
						{ "custom_attrib_2", Param2.screenSource},
						{ "custom_attrib_3", Param3.userID},
						{ "custom_attrib_4", Param5.minAge}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Param4.gender;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Param2.screenSource;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = Param3.userID;
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = Param5.minAge;

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// This case works like D_4_1 but sets attribute 3 to "null". Gender, screen source and
			// minAge still fill attributes 1, 2 and 4.
			case AnalyticsEventName.D_7_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", Param4.gender},
						{ "custom_attrib_2", Param2.screenSource},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", Param5.minAge}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Param4.gender;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Param2.screenSource;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = Param5.minAge;

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// Metric 2 carries Param3.totalFriendCount as text. Its numeric twin is
			// Global.FBFriendsCount, the value already reported as "total_friend_count" for every
			// event.
			case AnalyticsEventName.D_9_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", Param3.totalFriendCount},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = Param3.totalFriendCount;
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = Global.FBFriendsCount;
					CM3 = 0;
					CM4 = 0;
					break;
				}
			// Twenty event names share one block in which every custom slot is empty. Another
			// event of this kind needs only a case label here; an event left off every label
			// reaches default and is dropped.
			case AnalyticsEventName.A_2_1:
			case AnalyticsEventName.A_3_1:
			case AnalyticsEventName.B_1_1:
			case AnalyticsEventName.B_2_1:
			case AnalyticsEventName.B_3_1:
			case AnalyticsEventName.B_4_1:
			case AnalyticsEventName.C_1_1:
			case AnalyticsEventName.C_2_1:
			case AnalyticsEventName.C_3_1:
			case AnalyticsEventName.C_4_1:
			case AnalyticsEventName.C_5_1:
			case AnalyticsEventName.C_7_1:
			case AnalyticsEventName.D_2_1:
			case AnalyticsEventName.D_3_2:
			case AnalyticsEventName.D_8_1:
			case AnalyticsEventName.E_1_1:
			case AnalyticsEventName.E_8_1:
			case AnalyticsEventName.F_1_1:
			case AnalyticsEventName.F_2_1:
			case AnalyticsEventName.E_2_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}
			// E_3_1 fills no custom slots, the same result as the shared block above, but in its
			// own case body.
			case AnalyticsEventName.E_3_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}
			// Metrics 1–2 come from Param9.noOfFriendsInvited and Param9.NoOfInvitesUsed as text.
			// Their numeric twins are Global.noOfFriendsInvited and Global.noOfInvitesUsed.
			case AnalyticsEventName.E_4_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", Param9.noOfFriendsInvited},
						{ "custom_metric_2", Param9.NoOfInvitesUsed},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = Param9.noOfFriendsInvited;
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = Param9.NoOfInvitesUsed;
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = Global.noOfFriendsInvited;
					CM2 = Global.noOfInvitesUsed;
					CM3 = 0;
					CM4 = 0;
					break;
				}
			// E_5_1 leaves all custom slots empty.
			case AnalyticsEventName.E_5_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}
			// E_6_1 leaves all custom slots empty.
			case AnalyticsEventName.E_6_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}
			// E_7_1 leaves all custom slots empty, so these three E cases differ only in the event
			// name that is saved or sent.
			case AnalyticsEventName.E_7_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// Metrics 1–4 are Global.udidForAmazonaPart1 to Part4. Attribute 1 is
			// Param2.launchSource and attribute 2 is Param3.NotificationType. In the dictionary,
			// attribute 3 is Unity's Application.installerName.
			case AnalyticsEventName.A_1_1:
				{
					// CalculateTrackerID runs before the dictionary is built. Anything it writes
					// to the Global fields read below is therefore included in this same event.
					CalculateTrackerID ();
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", Global.udidForAmazonaPart1.ToString ()},
						{ "custom_metric_2", Global.udidForAmazonaPart2.ToString ()},
						{ "custom_metric_3", Global.udidForAmazonaPart3.ToString ()},
						{ "custom_metric_4", Global.udidForAmazonaPart4.ToString ()},
						{ "custom_attrib_1", Param2.launchSource},
						{ "custom_attrib_2", Param3.NotificationType},
						{ "custom_attrib_3", Application.installerName},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = Global.udidForAmazonaPart1.ToString ();
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = Global.udidForAmazonaPart2.ToString ();
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = Global.udidForAmazonaPart3.ToString ();
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = Global.udidForAmazonaPart4.ToString ();
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Param2.launchSource;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Param3.NotificationType;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					// The four parts go into the numeric record directly as doubles, not parsed
					// back from the strings above.
					CM1 = Global.udidForAmazonaPart1;
					CM2 = Global.udidForAmazonaPart2;
					CM3 = Global.udidForAmazonaPart3;
					CM4 = Global.udidForAmazonaPart4;
					break;
				}


			// D_1_1 leaves all custom slots empty.
			case AnalyticsEventName.D_1_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// D_3_1 leaves all custom slots empty. D_3_2, by contrast, is handled in the shared
			// block above.
			case AnalyticsEventName.D_3_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// D_3_3 leaves all custom slots empty.
			case AnalyticsEventName.D_3_3:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// D_5_1 leaves all custom slots empty.
			case AnalyticsEventName.D_5_1:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// D_5_2 leaves all custom slots empty.
			case AnalyticsEventName.D_5_2:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "null"},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "null";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// Attribute 1 joins AndroidNative.instance.acquisitionSource and medium with "|", so
			// "store" and "cpc" give "store|cpc". String concatenation turns a null part into
			// empty text, giving for example "store|". A null AndroidNative.instance throws and
			// ends in the catch.
			case AnalyticsEventName.acquisition_source:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", AndroidNative.instance.acquisitionSource + "|" + AndroidNative.instance.medium},
						{ "custom_attrib_2", "null"},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					// The saved slot rebuilds the same joined text by reading both fields a second
					// time.
					S_CA1 [1] = AndroidNative.instance.acquisitionSource + "|" + AndroidNative.instance.medium;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = "null";
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// Attributes 1–2 carry Global.experimentID and Global.bucketID. All metrics are zero.
			case AnalyticsEventName.experiment_bucket:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", Global.experimentID},
						{ "custom_attrib_2", Global.bucketID},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Global.experimentID;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Global.bucketID;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// The attributes carry Global.pitchID, Global.pitchResult, Global.offerID and
			// Global.skuOfProduct, with no metrics. currency_sourced reads the same pitchID and
			// offerID fields, so both events report whatever those fields hold at call time.
			case AnalyticsEventName.pitch_result:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", "0"},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", Global.pitchID},
						{ "custom_attrib_2", Global.pitchResult},
						{ "custom_attrib_3", Global.offerID},
						{ "custom_attrib_4", Global.skuOfProduct}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = "0";
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = Global.pitchID;
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Global.pitchResult;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = Global.offerID;
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = Global.skuOfProduct;

					CM1 = 0;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}


			// Metric 1 is ServerDataHandler.gameSession. Attribute 1 is the fixed text
			// "WRITE_EXTERNAL_STORAGE" and attribute 2 is Global.writePermissionStatus.
			case AnalyticsEventName.ANDROID_P0_9G_MP:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", ServerDataHandler.gameSession.ToString ()},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "WRITE_EXTERNAL_STORAGE"},
						{ "custom_attrib_2", Global.writePermissionStatus},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = ServerDataHandler.gameSession.ToString ();
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "WRITE_EXTERNAL_STORAGE";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Global.writePermissionStatus;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					// gameSession is assigned straight to the double, so the numeric record keeps
					// the value without a text round trip.
					CM1 = ServerDataHandler.gameSession;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// This case matches the one above, except attribute 1 is the fixed text
			// "GET_ACCOUNTS". Attribute 2 again reads Global.writePermissionStatus.
			case AnalyticsEventName.ANDROID_P1_9G_MP:
				{
					paramForFB = new Dictionary<string, object> {
						{ U_udid [0], U_udid [1] },
						{ FbID [0], FbID [1] },
						{ U_city_num [0], U_city_num [1] },
						{ U_level_num [0], U_level_num [1] },
						{ U_P_L [0], U_P_L [1] },
						{ U_achieve_count [0], U_achieve_count [1] },
						{ U_mission_count [0], U_mission_count [1] },
						{ U_GC [0], U_GC [1] },
						{ U_PC [0], U_PC [1] },
						{ U_daysRetained [0], U_daysRetained [1] },
						{ U_sessionCount [0], U_sessionCount [1] },
						{ U_lifeTime [0], U_lifeTime [1] },
						{ U_sessionTime [0], U_sessionTime [1] },
						{ U_friendCOunt [0], U_friendCOunt [1] },
						{ U_monetized_GC [0], U_monetized_GC [1] },
						{ U_monetized_PC [0], U_monetized_PC [1] },
						{ U_playerStatus [0], U_playerStatus [1] },

						{ "custom_metric_1", ServerDataHandler.gameSession.ToString ()},
						{ "custom_metric_2", "0"},
						{ "custom_metric_3", "0"},
						{ "custom_metric_4", "0"},
						{ "custom_attrib_1", "GET_ACCOUNTS"},
						{ "custom_attrib_2", Global.writePermissionStatus},
						{ "custom_attrib_3", "null"},
						{ "custom_attrib_4", "null"}
					}; 

					S_CM1 [0] = "custom_metric_1";
					S_CM1 [1] = ServerDataHandler.gameSession.ToString ();
					S_CM2 [0] = "custom_metric_2";
					S_CM2 [1] = "0";
					S_CM3 [0] = "custom_metric_3";
					S_CM3 [1] = "0";
					S_CM4 [0] = "custom_metric_4";
					S_CM4 [1] = "0";
					S_CA1 [0] = "custom_attrib_1";
					S_CA1 [1] = "GET_ACCOUNTS";
					S_CA2 [0] = "custom_attrib_2";
					S_CA2 [1] = Global.writePermissionStatus;
					S_CA3 [0] = "custom_attrib_3";
					S_CA3 [1] = "null";
					S_CA4 [0] = "custom_attrib_4";
					S_CA4 [1] = "null";

					CM1 = ServerDataHandler.gameSession;
					CM2 = 0;
					CM3 = 0;
					CM4 = 0;
					break;
				}

			// Any other event name returns here, before the send block, so nothing is sent, stored
			// or counted.
			default:
				return;
			}

			#region Facebook Analytics

			// Three gates must all hold: this class's enableFacebookAnalytics field, an
			// initialised Facebook SDK and the shared FacebookAnalytics.logData flag. If any of
			// them is false, the data built above is discarded. logData is also the flag that the
			// limit check below turns off, which blocks every later call.
			if (enableFacebookAnalytics && FB.IsInitialized && FacebookAnalytics.logData) {

				// Connectivity decides the path: events go out live while online and are stored
				// while offline.
				if (FacebookAnalytics.CheckInternetConnection ()) {

					// FireSavedData runs on every online call that passes the gates, whatever the
					// event name, and before the live send below.
					FacebookAnalytics.instance.FireSavedData ();

					// While online, only events whose enum name contains "Seg_" reach
					// FB.LogAppEvent; among the cases above, those are the four Seg_ cases. Every
					// other case builds paramForFB and sends nothing live. Renaming an enum member
					// changes this match.
					if (eventName.ToString ().Contains ("Seg_")) {
						
						// The enum member name becomes the Facebook event name, the null second
						// argument means there is no value to sum, and paramForFB supplies the 25
						// parameters.
						FB.LogAppEvent (
							eventName.ToString (),
							null,
							paramForFB
						);

					}

				} else {
					// Offline, every event that got past the switch is queued, not only the Seg_
					// ones. The text record receives the 17 common pairs followed by the eight
					// custom slots in declaration order, and the LoggedFBData constructor must
					// take them in that same order.
					FacebookAnalytics.instance.saveFBAnalyticsData.Add (new LoggedFBData (eventName.ToString (),
                        U_udid, FbID, U_city_num, U_level_num, U_P_L, U_achieve_count, U_mission_count, U_GC, U_PC, U_daysRetained, U_sessionCount,
                        U_lifeTime, U_sessionTime, U_friendCOunt, U_monetized_GC, U_monetized_PC, U_playerStatus,
						S_CM1, S_CM2, S_CM3, S_CM4, S_CA1, S_CA2, S_CA3, S_CA4));
                    // The numeric record takes the doubles in the matching order, with literal
                    // zeros in the positions this method does not fill, including those before
                    // cityNum and after the four CM values.
                    FacebookAnalytics.instance.saveAmazonAnalyticsData.Add (new logAmazonData (eventName.ToString (), 0, 0, cityNum, levelNum,playerLevel,achievementCount,missionCount,GC,PC,
                        daysRetained, sessionCount, lifeTime, sessionTime, friendCount, monetized_GC, monetized_PC, 0, CM1, CM2, CM3,CM4,0,0,0,0));
					// The counter goes up once per stored event, so the two records added together
					// count as one.
					FacebookAnalytics.numberOfEventsSaved++;

					// SaveAnalyticsData runs after both Add calls, once for each offline event.
					FacebookAnalytics.instance.SaveAnalyticsData();
				}

				// This check runs on every call that passes the outer gates, online or offline.
				// Counting from its last reset, the counter first exceeds 1000 on the 1001st
				// offline save.
				if (FacebookAnalytics.numberOfEventsSaved > 1000) {

					// With logData off, the outer condition fails on later calls, so no further
					// events are sent or stored until other code sets the flag back to true.
					FacebookAnalytics.logData = false;
					// This clears saveFBAnalyticsData, and the counter is reset to 0 right after,
					// so the 1000 limit starts over if logging is turned back on.
					FacebookAnalytics.instance.saveFBAnalyticsData.Clear ();
					FacebookAnalytics.numberOfEventsSaved = 0;
				}
			}

			#endregion
        }
		catch (Exception ex) {
			// The exception is handled by logging only its message, with no stack trace. The
			// caller continues, and an event that failed while being built is neither sent nor
			// stored.
			Debug.Log ("Facebook analytic Catched:\t" + ex.Message);
		}
    }
}
