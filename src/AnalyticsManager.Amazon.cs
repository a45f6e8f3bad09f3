/*
 * Builds one Amazon Mobile Analytics custom event for a given event name and sends it when Amazon
 * reporting is switched on and ready. SendAnalyticsEventForAmazon switches on the name and writes
 * a new CustomEvent into a fixed slot of the shared customEvent array. It fills a common block of
 * player-state metrics and attributes read from game-wide statics, then adds four custom metrics
 * and four custom attributes that differ by case. The event goes to AWSAnalytics.instance only
 * when enableAmazonAnalytics is set and AWSAnalytics.isAmazonInitialized is true. Any exception
 * while building or sending is caught and logged, so a failure drops that one event and never
 * reaches the caller.
 */
using UnityEngine;
using System;
using Amazon.MobileAnalytics;
using Amazon;
using Amazon.MobileAnalytics.MobileAnalyticsManager;
public partial class AnalyticsManager : MonoBehaviour {

	/// <summary>
	/// Maps each handled event name to its own slot in customEvent, from 0 for currency_sunk up to
	/// 58 for ow_engagement_3, so the array needs at least 59 elements. Each case builds a new
	/// event with the same common keys, then adds its own custom values and sends it. The method
	/// returns nothing and reports no failure: a name with no case, a disabled flag, an
	/// uninitialized sender or a thrown exception all end with nothing sent.
	/// </summary>
	public void SendAnalyticsEventForAmazon(AnalyticsEventName eventName)
	{
		// The try wraps the whole switch, so a bad array index, a failed parse or a null instance
		// in any case goes to the catch below instead of up to game code that only meant to log an
		// event.
		try
		{
			// Each case uses a slot index that no other case uses. A slot therefore always holds
			// the last event built for that name, and events for different names never overwrite
			// each other.
			switch (eventName) 
			{
			// Spending case, slot 0. Besides the shared block it reports the amounts of both
			// currencies sunk, the current item upgrade level, the sink type and the upgrade name.
			case AnalyticsEventName.currency_sunk:

				// The slot is set to a new CustomEvent on the next line, so the metrics and
				// attributes from an earlier send of this name never carry over into this one.
				customEvent [0] = null;
				// The event type is the enum member's name as text, for example "currency_sunk".
				// Renaming an AnalyticsEventName member changes the event type that is reported.
				customEvent [0] = new CustomEvent (eventName.ToString());

				// Both identity attributes are the four-letter text "null", not a null reference.
				// Every case sends this same constant, so no per-player id travels in these two
				// keys.
				customEvent[0].AddAttribute("udid", "null");
				customEvent[0].AddAttribute("fbid", "null");

				// The shared block starts here, and every case adds the same keys in the same
				// order. A change to one key has to be repeated in every case to keep the events
				// alike.
				customEvent[0].AddMetric("content_city_number", Global.latestCityUnlocked);
				// The level lookup uses latestCityUnlocked minus one as the index. For city 3 it
				// reads element 2. If latestCityUnlocked is 0, or larger than the array length,
				// the index throws, the catch logs it, and no event of any kind is sent until the
				// value is valid.
				customEvent[0].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				// Player level comes straight from PlayerExperience.PL at the moment of the call,
				// not from any value cached by this class.
				customEvent[0].AddMetric("player_level",PlayerExperience.PL);

				// Achievement and mission counts are read from Global as they stand when the event
				// is built. If a completion is counted after this call, it shows up only in later
				// events.
				customEvent[0].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[0].AddMetric("mission_count",Global.missionCompletedCount);

				// Both wallet balances are read after the spend, if callers send this event after
				// changing the wallet, because the values are read live from GameManager.TC and
				// GameManager.TG.
				customEvent[0].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[0].AddMetric("wallet_balance_pc",GameManager.TG);

				// Days retained comes from DailyRewardSystem and is passed on as a double with no
				// rounding here.
				customEvent[0].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[0].AddMetric("session_count",Global.SessionCount);
				// Lifetime seconds adds the stored total from earlier sessions to the time since
				// this launch, then truncates toward zero. For example, 3600.4 stored plus 125.9
				// elapsed gives 3726.3, which is reported as 3726.
				customEvent[0].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				// Time.realtimeSinceStartup counts real time since the app started and ignores
				// Time.timeScale, so a paused game still adds to this figure. A value of 125.9 is
				// reported as 125.
				customEvent[0].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				// Friend count is sent as it stands in Global, whatever it holds at the time of
				// the call.
				customEvent[0].AddMetric("total_friend_count",Global.FBFriendsCount);

				// Two monetized collection counters from Global are sent as a pair, under keys
				// that match the two wallet balances above.
				customEvent[0].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[0].AddMetric("monetized_pc",Global.monetizedPCCollection);


				// The attribute keyed device_make carries the value of
				// FacebookAnalytics.playerStatus, and every case does the same. Anyone reading
				// this key downstream gets that status value.
				customEvent[0].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// The first two custom metrics carry the amounts sunk in each currency, read from
				// Param3 as doubles, so no conversion happens here.
				customEvent[0].AddMetric("custom_metric_1",Param3.gCSunkDouble);
				customEvent[0].AddMetric("custom_metric_2",Param3.pCSunkDouble);
				// The third custom metric is the current item upgrade level from Global, which is
				// set elsewhere before this event is sent.
				customEvent[0].AddMetric("custom_metric_3",Global.itemCurrentUpgradeLevel);
				// Unused custom metrics are filled with 0, so every event carries all four custom
				// metric keys whether or not the case has data for them.
				customEvent[0].AddMetric("custom_metric_4",0);

				// The sink type and upgrade name come from Param2 and Param5 and go out as text.
				// Callers must set them before this call, or the values from the previous call are
				// sent.
				customEvent[0].AddAttribute("custom_attrib_1",Param2.sinkType);
				customEvent[0].AddAttribute("custom_attrib_2",Param5.upgradeName);
				// Unused custom attributes are filled with the text "null", which matches the
				// placeholder used for the identity keys.
				customEvent[0].AddAttribute("custom_attrib_3","null");
				customEvent[0].AddAttribute("custom_attrib_4","null");


				{

					// The event above is built even when Amazon reporting is off. Only the send is
					// skipped, so a read that throws while building is still logged when the flag
					// is false.
					if (enableAmazonAnalytics) 
					{
						// If the sender is not ready yet, the event is simply not sent. Nothing
						// here queues it or retries, so events fired before setup finishes are
						// lost.
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Hands the finished event to the AWSAnalytics singleton. Any
							// exception it throws lands in the catch below.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[0]);
						}
					}
				}
				break;


			// Earning case, slot 1. It mirrors the spending case but takes amounts, type and name
			// from the sourced fields, and it adds the current pitch and offer ids.
			case AnalyticsEventName.currency_sourced:

				customEvent [1] = null;
				// Builds the event under the enum member's text, "currency_sourced", in its own
				// slot so that a spend and an earn sent close together do not share an object.
				customEvent [1] = new CustomEvent (eventName.ToString());

				customEvent[1].AddAttribute("udid", "null");
				customEvent[1].AddAttribute("fbid", "null");

				customEvent[1].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[1].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[1].AddMetric("player_level",PlayerExperience.PL);

				customEvent[1].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[1].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[1].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[1].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[1].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[1].AddMetric("session_count",Global.SessionCount);
				customEvent[1].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[1].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[1].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[1].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[1].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[1].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// The amounts earned in each currency come from Param3 as doubles. Unlike the
				// spending case, the third metric stays 0 here, so no item upgrade level is
				// reported for an earn.
				customEvent[1].AddMetric("custom_metric_1",Param3.gCSourcedDouble);
				customEvent[1].AddMetric("custom_metric_2",Param3.pCSourcedDouble);
				customEvent[1].AddMetric("custom_metric_3",0);
				customEvent[1].AddMetric("custom_metric_4",0);

				// The source type and source name come from Param2 and Param5, the same holder
				// classes the spending case reads its sink fields from.
				customEvent[1].AddAttribute("custom_attrib_1",Param2.sourceType);
				customEvent[1].AddAttribute("custom_attrib_2",Param5.sourceName);
				// The pitch and offer ids are read from Global as they stand now, so they reflect
				// the last values stored there before this call, whether or not this earn came
				// from an offer.
				customEvent[1].AddAttribute("custom_attrib_3",Global.pitchID);
				customEvent[1].AddAttribute("custom_attrib_4",Global.offerID);


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// This send uses slot 1, and the event in that slot stays there until
							// the next currency_sourced call replaces it.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[1]);
						}
					}
				}
				break;


			// Challenge purchase case, slot 2. Its only case-specific value is the challenge city
			// number. All other custom slots are padded.
			case AnalyticsEventName.challenge_bought_in:

				customEvent [2] = null;
				customEvent [2] = new CustomEvent (eventName.ToString());

				customEvent[2].AddAttribute("udid", "null");
				customEvent[2].AddAttribute("fbid", "null");

				customEvent[2].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[2].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[2].AddMetric("player_level",PlayerExperience.PL);

				customEvent[2].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[2].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[2].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[2].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[2].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[2].AddMetric("session_count",Global.SessionCount);
				customEvent[2].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[2].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[2].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[2].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[2].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[2].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// Adds one to the stored challenge city id before reporting it. A stored value of
				// 0 is reported as 1, and 4 as 5.
				customEvent[2].AddMetric("custom_metric_1",Global.cityIDForEnableChallenge+1);
				customEvent[2].AddMetric("custom_metric_2",0);
				customEvent[2].AddMetric("custom_metric_3",0);
				customEvent[2].AddMetric("custom_metric_4",0);

				// No custom attributes apply to this event, so all four go out as the "null"
				// placeholder.
				customEvent[2].AddAttribute("custom_attrib_1","null");
				customEvent[2].AddAttribute("custom_attrib_2","null");
				customEvent[2].AddAttribute("custom_attrib_3","null");
				customEvent[2].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Slot 2 is sent only behind the same two checks as every other case.
							// Neither check is per event.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[2]);
						}
					}
				}
				break;

			// Challenge completion case, slot 3. It reports the challenge city, the time since the
			// challenge was unlocked, and the coin and gem rewards for the current city.
			case AnalyticsEventName.challenge_completed:

				customEvent [3] = null;
				customEvent [3] = new CustomEvent (eventName.ToString());

				customEvent[3].AddAttribute("udid", "null");
				customEvent[3].AddAttribute("fbid", "null");

				customEvent[3].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[3].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[3].AddMetric("player_level",PlayerExperience.PL);

				customEvent[3].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[3].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[3].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[3].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[3].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[3].AddMetric("session_count",Global.SessionCount);
				customEvent[3].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[3].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[3].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[3].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[3].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[3].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[3].AddMetric("custom_metric_1",Global.cityIDForEnableChallenge+1);
				// The time since unlock is read from CitySelectionState, not Global, so it depends
				// on state kept by the city selection screen.
				customEvent[3].AddMetric("custom_metric_2",CitySelectionState.timeFromChallengeUnlockedForAnalytic);
				// Both reward lookups use Global.cityID as the index, while the first metric uses
				// cityIDForEnableChallenge. If cityID is outside either rewards array, the lookup
				// throws and the event is dropped through the catch.
				customEvent[3].AddMetric("custom_metric_3",Global.challengeCoinRewarded[Global.cityID]);
				customEvent[3].AddMetric("custom_metric_4",Global.challengeGemRewarded[Global.cityID]);

				// No custom attributes are set for completion. All four carry the "null"
				// placeholder.
				customEvent[3].AddAttribute("custom_attrib_1","null");
				customEvent[3].AddAttribute("custom_attrib_2","null");
				customEvent[3].AddAttribute("custom_attrib_3","null");
				customEvent[3].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							AWSAnalytics.instance.SendAmazonEvent(customEvent[3]);
						}
					}
				}
				break;

			// Challenge level attempt case, slot 4. It combines the challenge city and the time
			// since unlock with an attempt count, the attempt result and the challenge level
			// number.
			case AnalyticsEventName.challenge_level_attempt:

				customEvent [4] = null;
				customEvent [4] = new CustomEvent (eventName.ToString());

				customEvent[4].AddAttribute("udid", "null");
				customEvent[4].AddAttribute("fbid", "null");

				customEvent[4].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[4].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[4].AddMetric("player_level",PlayerExperience.PL);

				customEvent[4].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[4].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[4].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[4].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[4].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[4].AddMetric("session_count",Global.SessionCount);
				customEvent[4].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[4].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[4].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[4].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[4].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[4].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[4].AddMetric("custom_metric_1",Global.cityIDForEnableChallenge+1);
				customEvent[4].AddMetric("custom_metric_2",CitySelectionState.timeFromChallengeUnlockedForAnalytic);
				// The attempt count is already a double in Param3, and the fourth metric is padded
				// with 0.
				customEvent[4].AddMetric("custom_metric_3",Param3.attemptCountDouble);
				customEvent[4].AddMetric("custom_metric_4",0);

				// The attempt result text comes from Param4, the same field the regular level
				// attempt case reads further down.
				customEvent[4].AddAttribute("custom_attrib_1",Param4.attemptResult);
				// The challenge level number is turned into text with ToString, so level 7 is sent
				// as the attribute "7", not as a metric.
				customEvent[4].AddAttribute("custom_attrib_2",Global.challangeLevelNumber.ToString());
				customEvent[4].AddAttribute("custom_attrib_3","null");
				customEvent[4].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							AWSAnalytics.instance.SendAmazonEvent(customEvent[4]);
						}
					}
				}
				break;

			// Challenge notification tap case, slot 5. It sends only the challenge city number
			// beyond the shared block.
			case AnalyticsEventName.challenge_notification_tapped:

				customEvent [5] = null;
				customEvent [5] = new CustomEvent (eventName.ToString());

				customEvent[5].AddAttribute("udid", "null");
				customEvent[5].AddAttribute("fbid", "null");

				customEvent[5].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[5].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[5].AddMetric("player_level",PlayerExperience.PL);

				customEvent[5].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[5].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[5].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[5].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[5].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[5].AddMetric("session_count",Global.SessionCount);
				customEvent[5].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[5].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[5].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[5].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[5].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[5].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// The challenge city number is computed the same way as in the other challenge
				// cases, the stored id plus one, so values line up across these events.
				customEvent[5].AddMetric("custom_metric_1",Global.cityIDForEnableChallenge+1);
				customEvent[5].AddMetric("custom_metric_2",0);
				customEvent[5].AddMetric("custom_metric_3",0);
				customEvent[5].AddMetric("custom_metric_4",0);

				customEvent[5].AddAttribute("custom_attrib_1","null");
				customEvent[5].AddAttribute("custom_attrib_2","null");
				customEvent[5].AddAttribute("custom_attrib_3","null");
				customEvent[5].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 5. Taps that happen while the sender is not initialized
							// are not recorded.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[5]);
						}
					}
				}
				break;

			// First-time tutorial start, slot 6. This case and the next four tutorial cases send
			// only the shared block, and their event name alone tells the steps apart.
			case AnalyticsEventName.ftue_l1_app_start:

				customEvent [6] = null;
				customEvent [6] = new CustomEvent (eventName.ToString());

				customEvent[6].AddAttribute("udid", "null");
				customEvent[6].AddAttribute("fbid", "null");

				customEvent[6].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[6].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[6].AddMetric("player_level",PlayerExperience.PL);

				customEvent[6].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[6].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[6].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[6].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[6].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[6].AddMetric("session_count",Global.SessionCount);
				customEvent[6].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[6].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[6].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[6].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[6].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[6].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// All four custom metrics are 0 for tutorial steps, so any difference between
				// these events is in the shared player-state values.
				customEvent[6].AddMetric("custom_metric_1",0);
				customEvent[6].AddMetric("custom_metric_2",0);
				customEvent[6].AddMetric("custom_metric_3",0);
				customEvent[6].AddMetric("custom_metric_4",0);

				// All four custom attributes are the "null" placeholder for tutorial steps.
				customEvent[6].AddAttribute("custom_attrib_1","null");
				customEvent[6].AddAttribute("custom_attrib_2","null");
				customEvent[6].AddAttribute("custom_attrib_3","null");
				customEvent[6].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							AWSAnalytics.instance.SendAmazonEvent(customEvent[6]);
						}
					}
				}
				break;

			// Tutorial step after the first dish, slot 7. It has the same shape as slot 6 and
			// differs only in event name and slot.
			case AnalyticsEventName.ftue_l1_whitesaucepasta_done:

				customEvent [7] = null;
				customEvent [7] = new CustomEvent (eventName.ToString());

				customEvent[7].AddAttribute("udid", "null");
				customEvent[7].AddAttribute("fbid", "null");

				customEvent[7].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[7].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[7].AddMetric("player_level",PlayerExperience.PL);

				customEvent[7].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[7].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[7].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[7].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[7].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[7].AddMetric("session_count",Global.SessionCount);
				customEvent[7].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[7].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[7].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[7].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[7].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[7].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[7].AddMetric("custom_metric_1",0);
				customEvent[7].AddMetric("custom_metric_2",0);
				customEvent[7].AddMetric("custom_metric_3",0);
				customEvent[7].AddMetric("custom_metric_4",0);

				customEvent[7].AddAttribute("custom_attrib_1","null");
				customEvent[7].AddAttribute("custom_attrib_2","null");
				customEvent[7].AddAttribute("custom_attrib_3","null");
				customEvent[7].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 7 under the same enable and ready checks.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[7]);
						}
					}
				}
				break;

			// Tutorial step for the second level's first tap, slot 8. It has the same padded shape
			// as the other tutorial events.
			case AnalyticsEventName.ftue_l2_taponpizzabase_done:

				customEvent [8] = null;
				customEvent [8] = new CustomEvent (eventName.ToString());

				customEvent[8].AddAttribute("udid", "null");
				customEvent[8].AddAttribute("fbid", "null");

				customEvent[8].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[8].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[8].AddMetric("player_level",PlayerExperience.PL);

				customEvent[8].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[8].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[8].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[8].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[8].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[8].AddMetric("session_count",Global.SessionCount);
				customEvent[8].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[8].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[8].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[8].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[8].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[8].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[8].AddMetric("custom_metric_1",0);
				customEvent[8].AddMetric("custom_metric_2",0);
				customEvent[8].AddMetric("custom_metric_3",0);
				customEvent[8].AddMetric("custom_metric_4",0);

				customEvent[8].AddAttribute("custom_attrib_1","null");
				customEvent[8].AddAttribute("custom_attrib_2","null");
				customEvent[8].AddAttribute("custom_attrib_3","null");
				customEvent[8].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 8. Nothing else in this case depends on the result of the
							// send.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[8]);
						}
					}
				}
				break;

			// Tutorial step for serving the third customer, slot 9. Only the shared block carries
			// data.
			case AnalyticsEventName.ftue_l2_pizzaservetocustomer3_done:

				customEvent [9] = null;
				customEvent [9] = new CustomEvent (eventName.ToString());

				customEvent[9].AddAttribute("udid", "null");
				customEvent[9].AddAttribute("fbid", "null");

				customEvent[9].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[9].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[9].AddMetric("player_level",PlayerExperience.PL);

				customEvent[9].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[9].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[9].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[9].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[9].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[9].AddMetric("session_count",Global.SessionCount);
				customEvent[9].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[9].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[9].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[9].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[9].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[9].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[9].AddMetric("custom_metric_1",0);
				customEvent[9].AddMetric("custom_metric_2",0);
				customEvent[9].AddMetric("custom_metric_3",0);
				customEvent[9].AddMetric("custom_metric_4",0);

				customEvent[9].AddAttribute("custom_attrib_1","null");
				customEvent[9].AddAttribute("custom_attrib_2","null");
				customEvent[9].AddAttribute("custom_attrib_3","null");
				customEvent[9].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 9. A failure inside the send is caught by the method-wide
							// handler.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[9]);
						}
					}
				}
				break;

			// First slot run completed, slot 10. Beyond the shared block it is fully padded, like
			// the tutorial steps.
			case AnalyticsEventName.ftue_slot_firstrundone:

				customEvent [10] = null;
				customEvent [10] = new CustomEvent (eventName.ToString());

				customEvent[10].AddAttribute("udid", "null");
				customEvent[10].AddAttribute("fbid", "null");

				customEvent[10].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[10].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[10].AddMetric("player_level",PlayerExperience.PL);

				customEvent[10].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[10].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[10].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[10].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[10].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[10].AddMetric("session_count",Global.SessionCount);
				customEvent[10].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[10].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[10].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[10].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[10].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[10].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[10].AddMetric("custom_metric_1",0);
				customEvent[10].AddMetric("custom_metric_2",0);
				customEvent[10].AddMetric("custom_metric_3",0);
				customEvent[10].AddMetric("custom_metric_4",0);

				customEvent[10].AddAttribute("custom_attrib_1","null");
				customEvent[10].AddAttribute("custom_attrib_2","null");
				customEvent[10].AddAttribute("custom_attrib_3","null");
				customEvent[10].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 10, the last of the fully padded tutorial-style events.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[10]);
						}
					}
				}
				break;

			// App launch case, slot 11. It is the only case that runs a helper before building its
			// event, and the only one whose custom metrics are taken from four separate Global
			// parts.
			case AnalyticsEventName.app_launch:

				// Runs before the event is built. Anything CalculateTrackerID stores, including
				// the udidForAmazonaPart fields if it sets them, is therefore visible to the reads
				// below. An exception here skips the launch event entirely.
				CalculateTrackerID();

				customEvent [11] = null;
				customEvent [11] = new CustomEvent (eventName.ToString());

				customEvent[11].AddAttribute("udid", "null");
				customEvent[11].AddAttribute("fbid", "null");

				customEvent[11].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[11].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[11].AddMetric("player_level",PlayerExperience.PL);

				customEvent[11].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[11].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[11].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[11].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[11].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[11].AddMetric("session_count",Global.SessionCount);
				customEvent[11].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[11].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[11].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[11].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[11].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[11].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// The four custom metrics are Global.udidForAmazonaPart1 through Part4, sent in
				// order in slots 1 to 4 of the custom metrics.
				customEvent[11].AddMetric("custom_metric_1",Global.udidForAmazonaPart1);
				customEvent[11].AddMetric("custom_metric_2",Global.udidForAmazonaPart2);
				customEvent[11].AddMetric("custom_metric_3",Global.udidForAmazonaPart3);
				customEvent[11].AddMetric("custom_metric_4",Global.udidForAmazonaPart4);

				// The launch source and notification type are read from Param2 and Param3. If no
				// caller has set them this session, whatever they last held is sent.
				customEvent[11].AddAttribute("custom_attrib_1",Param2.launchSource);
				customEvent[11].AddAttribute("custom_attrib_2",Param3.NotificationType);
				// The installer name is read from Unity's Application.installerName at send time
				// and passed on without change.
				customEvent[11].AddAttribute("custom_attrib_3",Application.installerName);
				customEvent[11].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 11. Because launch is often one of the earliest events,
							// it is most exposed to the initialized check being false.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[11]);
						}
					}
				}
				break;

			// Regular level attempt case, slot 12. It reports the city and level being played, the
			// game currency earned, the stars earned and the attempt result.
			case AnalyticsEventName.level_attempt:

				customEvent [12] = null;
				customEvent [12] = new CustomEvent (eventName.ToString());

				customEvent[12].AddAttribute("udid", "null");
				customEvent[12].AddAttribute("fbid", "null");

				customEvent[12].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[12].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[12].AddMetric("player_level",PlayerExperience.PL);

				customEvent[12].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[12].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[12].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[12].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[12].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[12].AddMetric("session_count",Global.SessionCount);
				customEvent[12].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[12].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[12].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[12].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[12].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[12].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// The city being played is reported as Global.cityID plus one, so 0 becomes 1.
				// This can differ from content_city_number, which is the latest unlocked city,
				// when the player replays an earlier city.
				customEvent[12].AddMetric("custom_metric_1",Global.cityID+1);
				// The level number is sent as stored, with no offset, unlike the city id on the
				// line above.
				customEvent[12].AddMetric("custom_metric_2",Global.levelNumber);
				// Earned currency and earned stars come from Param6 and Param9, so callers must
				// set both before sending or the previous attempt's values go out.
				customEvent[12].AddMetric("custom_metric_3", Param6.earnedGCDouble);
				customEvent[12].AddMetric("custom_metric_4", Param9.earnedStars);

				// The attempt result text is shared with the challenge level attempt case through
				// Param4.attemptResult.
				customEvent[12].AddAttribute("custom_attrib_1",Param4.attemptResult);
				customEvent[12].AddAttribute("custom_attrib_2","null");
				customEvent[12].AddAttribute("custom_attrib_3","null");
				customEvent[12].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 12. Each attempt replaces the previous attempt's event in
							// this slot.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[12]);
						}
					}
				}
				break;

			// Social login case, slot 13. It and the two following login cases use the same three
			// custom attributes: gender, screen source and minimum age.
			case AnalyticsEventName.fb_login:

				customEvent [13] = null;
				customEvent [13] = new CustomEvent (eventName.ToString());

				customEvent[13].AddAttribute("udid", "null");
				customEvent[13].AddAttribute("fbid", "null");

				customEvent[13].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[13].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[13].AddMetric("player_level",PlayerExperience.PL);

				customEvent[13].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[13].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[13].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[13].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[13].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[13].AddMetric("session_count",Global.SessionCount);
				customEvent[13].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[13].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[13].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[13].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[13].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[13].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[13].AddMetric("custom_metric_1",0);
				customEvent[13].AddMetric("custom_metric_2",0);
				customEvent[13].AddMetric("custom_metric_3",0);
				customEvent[13].AddMetric("custom_metric_4",0);

				// Gender and minimum age come from Param4 and Param5 as text and are passed on
				// unchanged. Screen source from Param2 records where the login started.
				customEvent[13].AddAttribute("custom_attrib_1",Param4.gender);
				customEvent[13].AddAttribute("custom_attrib_2",Param2.screenSource);
				customEvent[13].AddAttribute("custom_attrib_3",Param5.minAge);
				customEvent[13].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 13 under the common gate.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[13]);
						}
					}
				}
				break;

			// Store login case, slot 14. It has the same shape as slot 13 and reads the same Param
			// fields, so those fields must be set for this login before sending.
			case AnalyticsEventName.gplay_login:

				customEvent [14] = null;
				customEvent [14] = new CustomEvent (eventName.ToString());

				customEvent[14].AddAttribute("udid", "null");
				customEvent[14].AddAttribute("fbid", "null");

				customEvent[14].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[14].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[14].AddMetric("player_level",PlayerExperience.PL);

				customEvent[14].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[14].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[14].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[14].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[14].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[14].AddMetric("session_count",Global.SessionCount);
				customEvent[14].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[14].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[14].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[14].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[14].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[14].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[14].AddMetric("custom_metric_1",0);
				customEvent[14].AddMetric("custom_metric_2",0);
				customEvent[14].AddMetric("custom_metric_3",0);
				customEvent[14].AddMetric("custom_metric_4",0);

				// These attributes read the same Param4, Param2 and Param5 fields as the other
				// login cases, so a stale value from a different login type can appear if it was
				// not refreshed.
				customEvent[14].AddAttribute("custom_attrib_1",Param4.gender);
				customEvent[14].AddAttribute("custom_attrib_2",Param2.screenSource);
				customEvent[14].AddAttribute("custom_attrib_3",Param5.minAge);
				customEvent[14].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 14.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[14]);
						}
					}
				}
				break;

			// Platform login case, slot 15. It has the same layout as slots 13 and 14.
			case AnalyticsEventName.gamecenter_login:

				customEvent [15] = null;
				customEvent [15] = new CustomEvent (eventName.ToString());

				customEvent[15].AddAttribute("udid", "null");
				customEvent[15].AddAttribute("fbid", "null");

				customEvent[15].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[15].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[15].AddMetric("player_level",PlayerExperience.PL);

				customEvent[15].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[15].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[15].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[15].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[15].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[15].AddMetric("session_count",Global.SessionCount);
				customEvent[15].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[15].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[15].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[15].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[15].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[15].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[15].AddMetric("custom_metric_1",0);
				customEvent[15].AddMetric("custom_metric_2",0);
				customEvent[15].AddMetric("custom_metric_3",0);
				customEvent[15].AddMetric("custom_metric_4",0);

				// Gender, screen source and minimum age are again taken from the shared Param
				// holders, with the fourth attribute padded.
				customEvent[15].AddAttribute("custom_attrib_1",Param4.gender);
				customEvent[15].AddAttribute("custom_attrib_2",Param2.screenSource);
				customEvent[15].AddAttribute("custom_attrib_3",Param5.minAge);
				customEvent[15].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 15, the last of the three login variants.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[15]);
						}
					}
				}
				break;

			// Invitee join case, slot 16. Its single custom value repeats the friend count.
			case AnalyticsEventName.fb_invitee_join:

				customEvent [16] = null;
				customEvent [16] = new CustomEvent (eventName.ToString());

				customEvent[16].AddAttribute("udid", "null");
				customEvent[16].AddAttribute("fbid", "null");

				customEvent[16].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[16].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[16].AddMetric("player_level",PlayerExperience.PL);

				customEvent[16].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[16].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[16].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[16].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[16].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[16].AddMetric("session_count",Global.SessionCount);
				customEvent[16].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[16].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[16].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[16].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[16].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[16].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[16].AddMetric("custom_metric_1",0);
				// The second custom metric is Global.FBFriendsCount, the same value already sent
				// under total_friend_count, so both keys carry one number.
				customEvent[16].AddMetric("custom_metric_2",Global.FBFriendsCount);
				customEvent[16].AddMetric("custom_metric_3",0);
				customEvent[16].AddMetric("custom_metric_4",0);

				customEvent[16].AddAttribute("custom_attrib_1","null");
				customEvent[16].AddAttribute("custom_attrib_2","null");
				customEvent[16].AddAttribute("custom_attrib_3","null");
				customEvent[16].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 16.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[16]);
						}
					}
				}
				break;



			// Invite send case, slot 17. It reports how many friends were invited and how many
			// invites were used.
			case AnalyticsEventName.fb_invite_send:

				customEvent [17] = null;
				customEvent [17] = new CustomEvent (eventName.ToString());

				customEvent[17].AddAttribute("udid", "null");
				customEvent[17].AddAttribute("fbid", "null");

				customEvent[17].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[17].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[17].AddMetric("player_level",PlayerExperience.PL);

				customEvent[17].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[17].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[17].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[17].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[17].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[17].AddMetric("session_count",Global.SessionCount);
				customEvent[17].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[17].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[17].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[17].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[17].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[17].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// Both counts are read from Global, so the caller must update them before this
				// event for the numbers to include the invite just sent.
				customEvent[17].AddMetric("custom_metric_1",Global.noOfFriendsInvited);
				customEvent[17].AddMetric("custom_metric_2",Global.noOfInvitesUsed);
				customEvent[17].AddMetric("custom_metric_3",0);
				customEvent[17].AddMetric("custom_metric_4",0);

				customEvent[17].AddAttribute("custom_attrib_1","null");
				customEvent[17].AddAttribute("custom_attrib_2","null");
				customEvent[17].AddAttribute("custom_attrib_3","null");
				customEvent[17].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 17.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[17]);
						}
					}
				}
				break;



			// First of seven city-completed segment cases, slots 18 to 24. The city number appears
			// only in the event name, and every custom value is padded.
			case AnalyticsEventName.Seg_city_completed_1:

				customEvent [18] = null;
				customEvent [18] = new CustomEvent (eventName.ToString());

				customEvent[18].AddAttribute("udid", "null");
				customEvent[18].AddAttribute("fbid", "null");

				customEvent[18].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[18].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[18].AddMetric("player_level",PlayerExperience.PL);

				customEvent[18].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[18].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[18].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[18].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[18].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[18].AddMetric("session_count",Global.SessionCount);
				customEvent[18].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[18].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[18].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[18].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[18].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[18].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// No custom metrics apply. The city is carried by the name suffix, not by a
				// metric.
				customEvent[18].AddMetric("custom_metric_1",0);
				customEvent[18].AddMetric("custom_metric_2",0);
				customEvent[18].AddMetric("custom_metric_3",0);
				customEvent[18].AddMetric("custom_metric_4",0);

				customEvent[18].AddAttribute("custom_attrib_1","null");
				customEvent[18].AddAttribute("custom_attrib_2","null");
				customEvent[18].AddAttribute("custom_attrib_3","null");
				customEvent[18].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 18.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[18]);
						}
					}
				}
				break;



			// City two completion segment, slot 19. It has the same padded layout as slot 18.
			case AnalyticsEventName.Seg_city_completed_2:

				customEvent [19] = null;
				customEvent [19] = new CustomEvent (eventName.ToString());

				customEvent[19].AddAttribute("udid", "null");
				customEvent[19].AddAttribute("fbid", "null");

				customEvent[19].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[19].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[19].AddMetric("player_level",PlayerExperience.PL);

				customEvent[19].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[19].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[19].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[19].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[19].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[19].AddMetric("session_count",Global.SessionCount);
				customEvent[19].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[19].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[19].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[19].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[19].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[19].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[19].AddMetric("custom_metric_1",0);
				customEvent[19].AddMetric("custom_metric_2",0);
				customEvent[19].AddMetric("custom_metric_3",0);
				customEvent[19].AddMetric("custom_metric_4",0);

				customEvent[19].AddAttribute("custom_attrib_1","null");
				customEvent[19].AddAttribute("custom_attrib_2","null");
				customEvent[19].AddAttribute("custom_attrib_3","null");
				customEvent[19].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 19.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[19]);
						}
					}
				}
				break;



			// City three completion segment, slot 20.
			case AnalyticsEventName.Seg_city_completed_3:

				customEvent [20] = null;
				customEvent [20] = new CustomEvent (eventName.ToString());

				customEvent[20].AddAttribute("udid", "null");
				customEvent[20].AddAttribute("fbid", "null");

				customEvent[20].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[20].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[20].AddMetric("player_level",PlayerExperience.PL);

				customEvent[20].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[20].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[20].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[20].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[20].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[20].AddMetric("session_count",Global.SessionCount);
				customEvent[20].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[20].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[20].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[20].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[20].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[20].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[20].AddMetric("custom_metric_1",0);
				customEvent[20].AddMetric("custom_metric_2",0);
				customEvent[20].AddMetric("custom_metric_3",0);
				customEvent[20].AddMetric("custom_metric_4",0);

				customEvent[20].AddAttribute("custom_attrib_1","null");
				customEvent[20].AddAttribute("custom_attrib_2","null");
				customEvent[20].AddAttribute("custom_attrib_3","null");
				customEvent[20].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 20.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[20]);
						}
					}
				}
				break;



			// City four completion segment, slot 21.
			case AnalyticsEventName.Seg_city_completed_4:

				customEvent [21] = null;
				customEvent [21] = new CustomEvent (eventName.ToString());

				customEvent[21].AddAttribute("udid", "null");
				customEvent[21].AddAttribute("fbid", "null");

				customEvent[21].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[21].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[21].AddMetric("player_level",PlayerExperience.PL);

				customEvent[21].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[21].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[21].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[21].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[21].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[21].AddMetric("session_count",Global.SessionCount);
				customEvent[21].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[21].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[21].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[21].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[21].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[21].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[21].AddMetric("custom_metric_1",0);
				customEvent[21].AddMetric("custom_metric_2",0);
				customEvent[21].AddMetric("custom_metric_3",0);
				customEvent[21].AddMetric("custom_metric_4",0);

				customEvent[21].AddAttribute("custom_attrib_1","null");
				customEvent[21].AddAttribute("custom_attrib_2","null");
				customEvent[21].AddAttribute("custom_attrib_3","null");
				customEvent[21].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 21.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[21]);
						}
					}
				}
				break;



			// City five completion segment, slot 22.
			case AnalyticsEventName.Seg_city_completed_5:

				customEvent [22] = null;
				customEvent [22] = new CustomEvent (eventName.ToString());

				customEvent[22].AddAttribute("udid", "null");
				customEvent[22].AddAttribute("fbid", "null");

				customEvent[22].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[22].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[22].AddMetric("player_level",PlayerExperience.PL);

				customEvent[22].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[22].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[22].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[22].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[22].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[22].AddMetric("session_count",Global.SessionCount);
				customEvent[22].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[22].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[22].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[22].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[22].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[22].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[22].AddMetric("custom_metric_1",0);
				customEvent[22].AddMetric("custom_metric_2",0);
				customEvent[22].AddMetric("custom_metric_3",0);
				customEvent[22].AddMetric("custom_metric_4",0);

				customEvent[22].AddAttribute("custom_attrib_1","null");
				customEvent[22].AddAttribute("custom_attrib_2","null");
				customEvent[22].AddAttribute("custom_attrib_3","null");
				customEvent[22].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 22.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[22]);
						}
					}
				}
				break;


			// City six completion segment, slot 23.
			case AnalyticsEventName.Seg_city_completed_6:

				customEvent [23] = null;
				customEvent [23] = new CustomEvent (eventName.ToString());

				customEvent[23].AddAttribute("udid", "null");
				customEvent[23].AddAttribute("fbid", "null");

				customEvent[23].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[23].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[23].AddMetric("player_level",PlayerExperience.PL);

				customEvent[23].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[23].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[23].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[23].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[23].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[23].AddMetric("session_count",Global.SessionCount);
				customEvent[23].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[23].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[23].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[23].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[23].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[23].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[23].AddMetric("custom_metric_1",0);
				customEvent[23].AddMetric("custom_metric_2",0);
				customEvent[23].AddMetric("custom_metric_3",0);
				customEvent[23].AddMetric("custom_metric_4",0);

				customEvent[23].AddAttribute("custom_attrib_1","null");
				customEvent[23].AddAttribute("custom_attrib_2","null");
				customEvent[23].AddAttribute("custom_attrib_3","null");
				customEvent[23].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 23.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[23]);
						}
					}
				}
				break;

			// City seven completion segment, slot 24, the last of the city-completed group. An
			// eighth city would need a new enum member, a new case and slot 59.
			case AnalyticsEventName.Seg_city_completed_7:

				customEvent [24] = null;
				customEvent [24] = new CustomEvent (eventName.ToString());

				customEvent[24].AddAttribute("udid", "null");
				customEvent[24].AddAttribute("fbid", "null");

				customEvent[24].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[24].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[24].AddMetric("player_level",PlayerExperience.PL);

				customEvent[24].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[24].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[24].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[24].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[24].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[24].AddMetric("session_count",Global.SessionCount);
				customEvent[24].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[24].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[24].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[24].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[24].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[24].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[24].AddMetric("custom_metric_1",0);
				customEvent[24].AddMetric("custom_metric_2",0);
				customEvent[24].AddMetric("custom_metric_3",0);
				customEvent[24].AddMetric("custom_metric_4",0);

				customEvent[24].AddAttribute("custom_attrib_1","null");
				customEvent[24].AddAttribute("custom_attrib_2","null");
				customEvent[24].AddAttribute("custom_attrib_3","null");
				customEvent[24].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 24.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[24]);
						}
					}
				}
				break;

			// Device type segments start here, slots 25 to 27. The device class is carried only by
			// which of the three names is sent.
			case AnalyticsEventName.Seg_deviceType_phone:

				customEvent [25] = null;
				customEvent [25] = new CustomEvent (eventName.ToString());

				customEvent[25].AddAttribute("udid", "null");
				customEvent[25].AddAttribute("fbid", "null");

				customEvent[25].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[25].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[25].AddMetric("player_level",PlayerExperience.PL);

				customEvent[25].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[25].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[25].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[25].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[25].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[25].AddMetric("session_count",Global.SessionCount);
				customEvent[25].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[25].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[25].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[25].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[25].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[25].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// Device segment events carry no custom metrics. The choice among phone, tablet
				// and unknown is made by the caller, not here.
				customEvent[25].AddMetric("custom_metric_1",0);
				customEvent[25].AddMetric("custom_metric_2",0);
				customEvent[25].AddMetric("custom_metric_3",0);
				customEvent[25].AddMetric("custom_metric_4",0);

				customEvent[25].AddAttribute("custom_attrib_1","null");
				customEvent[25].AddAttribute("custom_attrib_2","null");
				customEvent[25].AddAttribute("custom_attrib_3","null");
				customEvent[25].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 25.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[25]);
						}
					}
				}
				break;

			// Tablet segment, slot 26, with the same layout as the phone segment.
			case AnalyticsEventName.Seg_deviceType_tablet:

				customEvent [26] = null;
				customEvent [26] = new CustomEvent (eventName.ToString());

				customEvent[26].AddAttribute("udid", "null");
				customEvent[26].AddAttribute("fbid", "null");

				customEvent[26].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[26].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[26].AddMetric("player_level",PlayerExperience.PL);

				customEvent[26].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[26].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[26].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[26].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[26].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[26].AddMetric("session_count",Global.SessionCount);
				customEvent[26].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[26].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[26].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[26].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[26].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[26].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[26].AddMetric("custom_metric_1",0);
				customEvent[26].AddMetric("custom_metric_2",0);
				customEvent[26].AddMetric("custom_metric_3",0);
				customEvent[26].AddMetric("custom_metric_4",0);

				customEvent[26].AddAttribute("custom_attrib_1","null");
				customEvent[26].AddAttribute("custom_attrib_2","null");
				customEvent[26].AddAttribute("custom_attrib_3","null");
				customEvent[26].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 26.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[26]);
						}
					}
				}
				break;

			// Unknown device segment, slot 27. This fallback name is still a full event with the
			// shared block.
			case AnalyticsEventName.Seg_deviceType_unknown:

				customEvent [27] = null;
				customEvent [27] = new CustomEvent (eventName.ToString());

				customEvent[27].AddAttribute("udid", "null");
				customEvent[27].AddAttribute("fbid", "null");

				customEvent[27].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[27].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[27].AddMetric("player_level",PlayerExperience.PL);

				customEvent[27].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[27].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[27].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[27].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[27].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[27].AddMetric("session_count",Global.SessionCount);
				customEvent[27].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[27].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[27].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[27].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[27].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[27].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[27].AddMetric("custom_metric_1",0);
				customEvent[27].AddMetric("custom_metric_2",0);
				customEvent[27].AddMetric("custom_metric_3",0);
				customEvent[27].AddMetric("custom_metric_4",0);

				customEvent[27].AddAttribute("custom_attrib_1","null");
				customEvent[27].AddAttribute("custom_attrib_2","null");
				customEvent[27].AddAttribute("custom_attrib_3","null");
				customEvent[27].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 27.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[27]);
						}
					}
				}
				break;

			// Invited-through-social-network segment, slot 28. Only the shared block carries data.
			case AnalyticsEventName.Seg_facebook_invited:

				customEvent [28] = null;
				customEvent [28] = new CustomEvent (eventName.ToString());

				customEvent[28].AddAttribute("udid", "null");
				customEvent[28].AddAttribute("fbid", "null");

				customEvent[28].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[28].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[28].AddMetric("player_level",PlayerExperience.PL);

				customEvent[28].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[28].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[28].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[28].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[28].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[28].AddMetric("session_count",Global.SessionCount);
				customEvent[28].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[28].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[28].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[28].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[28].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[28].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[28].AddMetric("custom_metric_1",0);
				customEvent[28].AddMetric("custom_metric_2",0);
				customEvent[28].AddMetric("custom_metric_3",0);
				customEvent[28].AddMetric("custom_metric_4",0);

				customEvent[28].AddAttribute("custom_attrib_1","null");
				customEvent[28].AddAttribute("custom_attrib_2","null");
				customEvent[28].AddAttribute("custom_attrib_3","null");
				customEvent[28].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 28.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[28]);
						}
					}
				}
				break;

			// Logged-in segment, slot 29. Unlike the login cases above, it sends no gender, screen
			// source or age attributes.
			case AnalyticsEventName.Seg_facebook_loggedIn:

				customEvent [29] = null;
				customEvent [29] = new CustomEvent (eventName.ToString());

				customEvent[29].AddAttribute("udid", "null");
				customEvent[29].AddAttribute("fbid", "null");

				customEvent[29].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[29].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[29].AddMetric("player_level",PlayerExperience.PL);

				customEvent[29].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[29].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[29].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[29].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[29].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[29].AddMetric("session_count",Global.SessionCount);
				customEvent[29].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[29].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[29].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[29].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[29].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[29].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[29].AddMetric("custom_metric_1",0);
				customEvent[29].AddMetric("custom_metric_2",0);
				customEvent[29].AddMetric("custom_metric_3",0);
				customEvent[29].AddMetric("custom_metric_4",0);

				customEvent[29].AddAttribute("custom_attrib_1","null");
				customEvent[29].AddAttribute("custom_attrib_2","null");
				customEvent[29].AddAttribute("custom_attrib_3","null");
				customEvent[29].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 29.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[29]);
						}
					}
				}
				break;

			// Share-started segment, slot 30, fully padded.
			case AnalyticsEventName.Seg_intentShare_initiated:

				customEvent [30] = null;
				customEvent [30] = new CustomEvent (eventName.ToString());

				customEvent[30].AddAttribute("udid", "null");
				customEvent[30].AddAttribute("fbid", "null");

				customEvent[30].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[30].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[30].AddMetric("player_level",PlayerExperience.PL);

				customEvent[30].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[30].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[30].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[30].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[30].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[30].AddMetric("session_count",Global.SessionCount);
				customEvent[30].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[30].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[30].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[30].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[30].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[30].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[30].AddMetric("custom_metric_1",0);
				customEvent[30].AddMetric("custom_metric_2",0);
				customEvent[30].AddMetric("custom_metric_3",0);
				customEvent[30].AddMetric("custom_metric_4",0);

				customEvent[30].AddAttribute("custom_attrib_1","null");
				customEvent[30].AddAttribute("custom_attrib_2","null");
				customEvent[30].AddAttribute("custom_attrib_3","null");
				customEvent[30].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 30.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[30]);
						}
					}
				}
				break;



			// Player spending segments start here, slots 31 to 33. The spender tier is chosen by
			// the caller and shows only in the event name.
			case AnalyticsEventName.Seg_playerType_bigSpender:

				customEvent [31] = null;
				customEvent [31] = new CustomEvent (eventName.ToString());

				customEvent[31].AddAttribute("udid", "null");
				customEvent[31].AddAttribute("fbid", "null");

				customEvent[31].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[31].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[31].AddMetric("player_level",PlayerExperience.PL);

				customEvent[31].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[31].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[31].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[31].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[31].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[31].AddMetric("session_count",Global.SessionCount);
				customEvent[31].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[31].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[31].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[31].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[31].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[31].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[31].AddMetric("custom_metric_1",0);
				customEvent[31].AddMetric("custom_metric_2",0);
				customEvent[31].AddMetric("custom_metric_3",0);
				customEvent[31].AddMetric("custom_metric_4",0);

				customEvent[31].AddAttribute("custom_attrib_1","null");
				customEvent[31].AddAttribute("custom_attrib_2","null");
				customEvent[31].AddAttribute("custom_attrib_3","null");
				customEvent[31].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 31.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[31]);
						}
					}
				}
				break;



			// Repeat spender segment, slot 32.
			case AnalyticsEventName.Seg_playerType_repeatSpender:

				customEvent [32] = null;
				customEvent [32] = new CustomEvent (eventName.ToString());

				customEvent[32].AddAttribute("udid", "null");
				customEvent[32].AddAttribute("fbid", "null");

				customEvent[32].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[32].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[32].AddMetric("player_level",PlayerExperience.PL);

				customEvent[32].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[32].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[32].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[32].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[32].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[32].AddMetric("session_count",Global.SessionCount);
				customEvent[32].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[32].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[32].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[32].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[32].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[32].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[32].AddMetric("custom_metric_1",0);
				customEvent[32].AddMetric("custom_metric_2",0);
				customEvent[32].AddMetric("custom_metric_3",0);
				customEvent[32].AddMetric("custom_metric_4",0);

				customEvent[32].AddAttribute("custom_attrib_1","null");
				customEvent[32].AddAttribute("custom_attrib_2","null");
				customEvent[32].AddAttribute("custom_attrib_3","null");
				customEvent[32].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 32.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[32]);
						}
					}
				}
				break;



			// Spender segment, slot 33, the last of the three spending tiers.
			case AnalyticsEventName.Seg_playerType_spender:

				customEvent [33] = null;
				customEvent [33] = new CustomEvent (eventName.ToString());

				customEvent[33].AddAttribute("udid", "null");
				customEvent[33].AddAttribute("fbid", "null");

				customEvent[33].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[33].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[33].AddMetric("player_level",PlayerExperience.PL);

				customEvent[33].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[33].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[33].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[33].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[33].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[33].AddMetric("session_count",Global.SessionCount);
				customEvent[33].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[33].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[33].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[33].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[33].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[33].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[33].AddMetric("custom_metric_1",0);
				customEvent[33].AddMetric("custom_metric_2",0);
				customEvent[33].AddMetric("custom_metric_3",0);
				customEvent[33].AddMetric("custom_metric_4",0);

				customEvent[33].AddAttribute("custom_attrib_1","null");
				customEvent[33].AddAttribute("custom_attrib_2","null");
				customEvent[33].AddAttribute("custom_attrib_3","null");
				customEvent[33].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 33.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[33]);
						}
					}
				}
				break;




			// Slot machine played segment, slot 34. No spin details are attached beyond the shared
			// block.
			case AnalyticsEventName.Seg_slot_machine_played:

				customEvent [34] = null;
				customEvent [34] = new CustomEvent (eventName.ToString());

				customEvent[34].AddAttribute("udid", "null");
				customEvent[34].AddAttribute("fbid", "null");

				customEvent[34].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[34].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[34].AddMetric("player_level",PlayerExperience.PL);

				customEvent[34].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[34].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[34].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[34].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[34].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[34].AddMetric("session_count",Global.SessionCount);
				customEvent[34].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[34].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[34].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[34].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[34].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[34].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[34].AddMetric("custom_metric_1",0);
				customEvent[34].AddMetric("custom_metric_2",0);
				customEvent[34].AddMetric("custom_metric_3",0);
				customEvent[34].AddMetric("custom_metric_4",0);

				customEvent[34].AddAttribute("custom_attrib_1","null");
				customEvent[34].AddAttribute("custom_attrib_2","null");
				customEvent[34].AddAttribute("custom_attrib_3","null");
				customEvent[34].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 34.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[34]);
						}
					}
				}
				break;

			// Slot machine unlocked segment, slot 35.
			case AnalyticsEventName.Seg_slot_machine_unlocked:

				customEvent [35] = null;
				customEvent [35] = new CustomEvent (eventName.ToString());

				customEvent[35].AddAttribute("udid", "null");
				customEvent[35].AddAttribute("fbid", "null");

				customEvent[35].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[35].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[35].AddMetric("player_level",PlayerExperience.PL);

				customEvent[35].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[35].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[35].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[35].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[35].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[35].AddMetric("session_count",Global.SessionCount);
				customEvent[35].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[35].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[35].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[35].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[35].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[35].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[35].AddMetric("custom_metric_1",0);
				customEvent[35].AddMetric("custom_metric_2",0);
				customEvent[35].AddMetric("custom_metric_3",0);
				customEvent[35].AddMetric("custom_metric_4",0);

				customEvent[35].AddAttribute("custom_attrib_1","null");
				customEvent[35].AddAttribute("custom_attrib_2","null");
				customEvent[35].AddAttribute("custom_attrib_3","null");
				customEvent[35].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 35.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[35]);
						}
					}
				}
				break;

			// Challenge eligibility segments for cities one to seven start here, slots 36 to 42.
			// Like the city-completed group, the city is named only in the event type.
			case AnalyticsEventName.Seg_challenge_eligible_city1:

				customEvent [36] = null;
				customEvent [36] = new CustomEvent (eventName.ToString());

				customEvent[36].AddAttribute("udid", "null");
				customEvent[36].AddAttribute("fbid", "null");

				customEvent[36].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[36].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[36].AddMetric("player_level",PlayerExperience.PL);

				customEvent[36].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[36].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[36].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[36].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[36].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[36].AddMetric("session_count",Global.SessionCount);
				customEvent[36].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[36].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[36].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[36].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[36].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[36].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// Eligibility events do not report the challenge city as a metric, unlike the
				// challenge purchase and completion cases.
				customEvent[36].AddMetric("custom_metric_1",0);
				customEvent[36].AddMetric("custom_metric_2",0);
				customEvent[36].AddMetric("custom_metric_3",0);
				customEvent[36].AddMetric("custom_metric_4",0);

				customEvent[36].AddAttribute("custom_attrib_1","null");
				customEvent[36].AddAttribute("custom_attrib_2","null");
				customEvent[36].AddAttribute("custom_attrib_3","null");
				customEvent[36].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 36.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[36]);
						}
					}
				}
				break;

			// Challenge eligibility for city two, slot 37.
			case AnalyticsEventName.Seg_challenge_eligible_city2:

				customEvent [37] = null;
				customEvent [37] = new CustomEvent (eventName.ToString());

				customEvent[37].AddAttribute("udid", "null");
				customEvent[37].AddAttribute("fbid", "null");

				customEvent[37].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[37].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[37].AddMetric("player_level",PlayerExperience.PL);

				customEvent[37].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[37].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[37].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[37].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[37].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[37].AddMetric("session_count",Global.SessionCount);
				customEvent[37].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[37].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[37].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[37].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[37].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[37].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[37].AddMetric("custom_metric_1",0);
				customEvent[37].AddMetric("custom_metric_2",0);
				customEvent[37].AddMetric("custom_metric_3",0);
				customEvent[37].AddMetric("custom_metric_4",0);

				customEvent[37].AddAttribute("custom_attrib_1","null");
				customEvent[37].AddAttribute("custom_attrib_2","null");
				customEvent[37].AddAttribute("custom_attrib_3","null");
				customEvent[37].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 37.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[37]);
						}
					}
				}
				break;

			// Challenge eligibility for city three, slot 38.
			case AnalyticsEventName.Seg_challenge_eligible_city3:

				customEvent [38] = null;
				customEvent [38] = new CustomEvent (eventName.ToString());

				customEvent[38].AddAttribute("udid", "null");
				customEvent[38].AddAttribute("fbid", "null");

				customEvent[38].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[38].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[38].AddMetric("player_level",PlayerExperience.PL);

				customEvent[38].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[38].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[38].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[38].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[38].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[38].AddMetric("session_count",Global.SessionCount);
				customEvent[38].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[38].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[38].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[38].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[38].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[38].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[38].AddMetric("custom_metric_1",0);
				customEvent[38].AddMetric("custom_metric_2",0);
				customEvent[38].AddMetric("custom_metric_3",0);
				customEvent[38].AddMetric("custom_metric_4",0);

				customEvent[38].AddAttribute("custom_attrib_1","null");
				customEvent[38].AddAttribute("custom_attrib_2","null");
				customEvent[38].AddAttribute("custom_attrib_3","null");
				customEvent[38].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 38.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[38]);
						}
					}
				}
				break;

			// Challenge eligibility for city four, slot 39.
			case AnalyticsEventName.Seg_challenge_eligible_city4:

				customEvent [39] = null;
				customEvent [39] = new CustomEvent (eventName.ToString());

				customEvent[39].AddAttribute("udid", "null");
				customEvent[39].AddAttribute("fbid", "null");

				customEvent[39].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[39].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[39].AddMetric("player_level",PlayerExperience.PL);

				customEvent[39].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[39].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[39].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[39].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[39].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[39].AddMetric("session_count",Global.SessionCount);
				customEvent[39].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[39].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[39].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[39].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[39].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[39].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[39].AddMetric("custom_metric_1",0);
				customEvent[39].AddMetric("custom_metric_2",0);
				customEvent[39].AddMetric("custom_metric_3",0);
				customEvent[39].AddMetric("custom_metric_4",0);

				customEvent[39].AddAttribute("custom_attrib_1","null");
				customEvent[39].AddAttribute("custom_attrib_2","null");
				customEvent[39].AddAttribute("custom_attrib_3","null");
				customEvent[39].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 39.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[39]);
						}
					}
				}
				break;

			// Challenge eligibility for city five, slot 40.
			case AnalyticsEventName.Seg_challenge_eligible_city5:

				customEvent [40] = null;
				customEvent [40] = new CustomEvent (eventName.ToString());

				customEvent[40].AddAttribute("udid", "null");
				customEvent[40].AddAttribute("fbid", "null");

				customEvent[40].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[40].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[40].AddMetric("player_level",PlayerExperience.PL);

				customEvent[40].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[40].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[40].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[40].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[40].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[40].AddMetric("session_count",Global.SessionCount);
				customEvent[40].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[40].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[40].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[40].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[40].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[40].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[40].AddMetric("custom_metric_1",0);
				customEvent[40].AddMetric("custom_metric_2",0);
				customEvent[40].AddMetric("custom_metric_3",0);
				customEvent[40].AddMetric("custom_metric_4",0);

				customEvent[40].AddAttribute("custom_attrib_1","null");
				customEvent[40].AddAttribute("custom_attrib_2","null");
				customEvent[40].AddAttribute("custom_attrib_3","null");
				customEvent[40].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 40.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[40]);
						}
					}
				}
				break;

			// Challenge eligibility for city six, slot 41.
			case AnalyticsEventName.Seg_challenge_eligible_city6:

				customEvent [41] = null;
				customEvent [41] = new CustomEvent (eventName.ToString());

				customEvent[41].AddAttribute("udid", "null");
				customEvent[41].AddAttribute("fbid", "null");

				customEvent[41].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[41].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[41].AddMetric("player_level",PlayerExperience.PL);

				customEvent[41].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[41].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[41].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[41].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[41].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[41].AddMetric("session_count",Global.SessionCount);
				customEvent[41].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[41].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[41].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[41].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[41].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[41].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[41].AddMetric("custom_metric_1",0);
				customEvent[41].AddMetric("custom_metric_2",0);
				customEvent[41].AddMetric("custom_metric_3",0);
				customEvent[41].AddMetric("custom_metric_4",0);

				customEvent[41].AddAttribute("custom_attrib_1","null");
				customEvent[41].AddAttribute("custom_attrib_2","null");
				customEvent[41].AddAttribute("custom_attrib_3","null");
				customEvent[41].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 41.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[41]);
						}
					}
				}
				break;

			// Challenge eligibility for city seven, slot 42, the highest city in this group.
			case AnalyticsEventName.Seg_challenge_eligible_city7:

				customEvent [42] = null;
				customEvent [42] = new CustomEvent (eventName.ToString());

				customEvent[42].AddAttribute("udid", "null");
				customEvent[42].AddAttribute("fbid", "null");

				customEvent[42].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[42].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[42].AddMetric("player_level",PlayerExperience.PL);

				customEvent[42].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[42].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[42].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[42].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[42].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[42].AddMetric("session_count",Global.SessionCount);
				customEvent[42].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[42].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[42].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[42].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[42].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[42].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[42].AddMetric("custom_metric_1",0);
				customEvent[42].AddMetric("custom_metric_2",0);
				customEvent[42].AddMetric("custom_metric_3",0);
				customEvent[42].AddMetric("custom_metric_4",0);

				customEvent[42].AddAttribute("custom_attrib_1","null");
				customEvent[42].AddAttribute("custom_attrib_2","null");
				customEvent[42].AddAttribute("custom_attrib_3","null");
				customEvent[42].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 42.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[42]);
						}
					}
				}
				break;

			// Store screen shown case, slot 43. It records which screen opened the store, which
			// call-to-action led there and which tab was shown.
			case AnalyticsEventName.store_screen_shown:

				customEvent [43] = null;
				customEvent [43] = new CustomEvent (eventName.ToString());

				customEvent[43].AddAttribute("udid", "null");
				customEvent[43].AddAttribute("fbid", "null");

				customEvent[43].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[43].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[43].AddMetric("player_level",PlayerExperience.PL);

				customEvent[43].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[43].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[43].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[43].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[43].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[43].AddMetric("session_count",Global.SessionCount);
				customEvent[43].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[43].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[43].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[43].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[43].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[43].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[43].AddMetric("custom_metric_1",0);
				customEvent[43].AddMetric("custom_metric_2",0);
				customEvent[43].AddMetric("custom_metric_3",0);
				customEvent[43].AddMetric("custom_metric_4",0);

				// All three values are text from the Param holders. The screen source is the same
				// Param2 field the login cases read.
				customEvent[43].AddAttribute("custom_attrib_1",Param2.screenSource);
				customEvent[43].AddAttribute("custom_attrib_2",Param3.cTASource);
				customEvent[43].AddAttribute("custom_attrib_3",Param4.tabShown);
				customEvent[43].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 43.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[43]);
						}
					}
				}
				// Every case ends with break, so exactly one event is built per call.
				break;



			// Store purchase button case, slot 44. It is the only case that parses text into
			// numbers before sending.
			case AnalyticsEventName.store_iap_cta_tapped:

				customEvent [44] = null;
				customEvent [44] = new CustomEvent (eventName.ToString());

				customEvent[44].AddAttribute("udid", "null");
				customEvent[44].AddAttribute("fbid", "null");

				customEvent[44].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[44].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[44].AddMetric("player_level",PlayerExperience.PL);

				customEvent[44].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[44].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[44].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[44].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[44].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[44].AddMetric("session_count",Global.SessionCount);
				customEvent[44].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[44].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[44].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[44].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[44].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[44].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// The SKU currency values are stored as text and parsed with double.Parse, which
				// uses the current culture. For example, "500" becomes 500.0. Null text or text
				// that is not a number throws, the catch logs it, and this event is not sent.
				customEvent[44].AddMetric("custom_metric_1",double.Parse(Param3.SKUGCValue));
				customEvent[44].AddMetric("custom_metric_2",double.Parse(Param3.SKUPCValue));
				customEvent[44].AddMetric("custom_metric_3",0);
				customEvent[44].AddMetric("custom_metric_4",0);

				// The SKU identifier from Param2 goes out as the first attribute alongside the two
				// parsed amounts.
				customEvent[44].AddAttribute("custom_attrib_1",Param2.iapSKU);
				customEvent[44].AddAttribute("custom_attrib_2","null");
				customEvent[44].AddAttribute("custom_attrib_3","null");
				customEvent[44].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 44. It is reached only if both parses above succeeded.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[44]);
						}
					}
				}
				break;

			// Festival enabled case, slot 45. Its one custom attribute joins two acquisition
			// values from AndroidNative.
			case AnalyticsEventName.food_truck_festival_enabled:

				customEvent [45] = null;
				customEvent [45] = new CustomEvent (eventName.ToString());

				customEvent[45].AddAttribute("udid", "null");
				customEvent[45].AddAttribute("fbid", "null");

				customEvent[45].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[45].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[45].AddMetric("player_level",PlayerExperience.PL);

				customEvent[45].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[45].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[45].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[45].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[45].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[45].AddMetric("session_count",Global.SessionCount);
				customEvent[45].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[45].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[45].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[45].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[45].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[45].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[45].AddMetric("custom_metric_1",0);
				customEvent[45].AddMetric("custom_metric_2",0);
				customEvent[45].AddMetric("custom_metric_3",0);
				customEvent[45].AddMetric("custom_metric_4",0);

				// Joins the acquisition source and the medium with a pipe. Sources "a" and "b"
				// give "a|b", and a null medium gives "a|", because C# treats null as empty when
				// concatenating. A null AndroidNative.instance throws and the event is dropped.
				customEvent[45].AddAttribute("custom_attrib_1",AndroidNative.instance.acquisitionSource+"|"+AndroidNative.instance.medium);
				customEvent[45].AddAttribute("custom_attrib_2","null");
				customEvent[45].AddAttribute("custom_attrib_3","null");
				customEvent[45].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 45.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[45]);
						}
					}
				}
				break;



			// Experiment registration case, slot 46. It reports the experiment id and bucket id
			// from Global.
			case AnalyticsEventName.exp_register_player:

				customEvent [46] = null;
				customEvent [46] = new CustomEvent (eventName.ToString());

				customEvent[46].AddAttribute("udid", "null");
				customEvent[46].AddAttribute("fbid", "null");

				customEvent[46].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[46].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[46].AddMetric("player_level",PlayerExperience.PL);

				customEvent[46].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[46].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[46].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[46].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[46].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[46].AddMetric("session_count",Global.SessionCount);
				customEvent[46].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[46].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[46].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[46].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[46].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[46].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[46].AddMetric("custom_metric_1",0);
				customEvent[46].AddMetric("custom_metric_2",0);
				customEvent[46].AddMetric("custom_metric_3",0);
				customEvent[46].AddMetric("custom_metric_4",0);

				// Experiment and bucket ids are sent as stored, as the first two attributes, so
				// the caller must assign both before registering.
				customEvent[46].AddAttribute("custom_attrib_1",Global.experimentID);
				customEvent[46].AddAttribute("custom_attrib_2",Global.bucketID);
				customEvent[46].AddAttribute("custom_attrib_3","null");
				customEvent[46].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 46.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[46]);
						}
					}
				}
				break;



			// Offer pitch action case, slot 47. It is the only case that fills all four custom
			// attributes with live values.
			case AnalyticsEventName.pitch_action_taken:

				customEvent [47] = null;
				customEvent [47] = new CustomEvent (eventName.ToString());

				customEvent[47].AddAttribute("udid", "null");
				customEvent[47].AddAttribute("fbid", "null");

				customEvent[47].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[47].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[47].AddMetric("player_level",PlayerExperience.PL);

				customEvent[47].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[47].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[47].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[47].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[47].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[47].AddMetric("session_count",Global.SessionCount);
				customEvent[47].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[47].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[47].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[47].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[47].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[47].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[47].AddMetric("custom_metric_1",0);
				customEvent[47].AddMetric("custom_metric_2",0);
				customEvent[47].AddMetric("custom_metric_3",0);
				customEvent[47].AddMetric("custom_metric_4",0);

				// Pitch id, pitch result, offer id and product SKU all come from Global. The pitch
				// and offer ids are the same fields the currency sourced case reports.
				customEvent[47].AddAttribute("custom_attrib_1",Global.pitchID);
				customEvent[47].AddAttribute("custom_attrib_2",Global.pitchResult);
				customEvent[47].AddAttribute("custom_attrib_3",Global.offerID);
				customEvent[47].AddAttribute("custom_attrib_4",Global.skuOfProduct);


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 47.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[47]);
						}
					}
				}
				break;

			// Store purchase lifecycle cases start here, slots 48 to 53. All six send the product
			// SKU, installer name and currency code, and they differ only by name and slot.
			case AnalyticsEventName.iap_gp_transaction_initated:

				customEvent [48] = null;
				// The event type is the enum member's spelling as written,
				// "iap_gp_transaction_initated". Renaming the member would change the type
				// reported.
				customEvent [48] = new CustomEvent (eventName.ToString());

				customEvent[48].AddAttribute("udid", "null");
				customEvent[48].AddAttribute("fbid", "null");

				customEvent[48].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[48].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[48].AddMetric("player_level",PlayerExperience.PL);

				customEvent[48].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[48].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[48].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[48].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[48].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[48].AddMetric("session_count",Global.SessionCount);
				customEvent[48].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[48].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[48].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[48].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[48].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[48].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[48].AddMetric("custom_metric_1",0);
				customEvent[48].AddMetric("custom_metric_2",0);
				customEvent[48].AddMetric("custom_metric_3",0);
				customEvent[48].AddMetric("custom_metric_4",0);

				// The product SKU is read from InAppPurchaseScript and the currency code from
				// Global. Both must hold the current purchase's values before this call.
				customEvent[48].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[48].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[48].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[48].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 48.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[48]);
						}
					}
				}
				break;

			// Purchase success case, slot 49, with the same attributes as slot 48.
			case AnalyticsEventName.iap_gp_transaction_succesful:

				customEvent [49] = null;
				customEvent [49] = new CustomEvent (eventName.ToString());

				customEvent[49].AddAttribute("udid", "null");
				customEvent[49].AddAttribute("fbid", "null");

				customEvent[49].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[49].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[49].AddMetric("player_level",PlayerExperience.PL);

				customEvent[49].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[49].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[49].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[49].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[49].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[49].AddMetric("session_count",Global.SessionCount);
				customEvent[49].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[49].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[49].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[49].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[49].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[49].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[49].AddMetric("custom_metric_1",0);
				customEvent[49].AddMetric("custom_metric_2",0);
				customEvent[49].AddMetric("custom_metric_3",0);
				customEvent[49].AddMetric("custom_metric_4",0);

				// The SKU and currency code are read again at send time, so a purchase started for
				// one product and finished after they changed would report the newer values.
				customEvent[49].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[49].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[49].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[49].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 49.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[49]);
						}
					}
				}
				break;

			// Purchase failure case, slot 50. It carries the same attributes as the start and
			// success cases, so the three events can be matched by SKU.
			case AnalyticsEventName.iap_gp_transaction_failed:

				customEvent [50] = null;
				customEvent [50] = new CustomEvent (eventName.ToString());

				customEvent[50].AddAttribute("udid", "null");
				customEvent[50].AddAttribute("fbid", "null");

				customEvent[50].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[50].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[50].AddMetric("player_level",PlayerExperience.PL);

				customEvent[50].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[50].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[50].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[50].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[50].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[50].AddMetric("session_count",Global.SessionCount);
				customEvent[50].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[50].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[50].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[50].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[50].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[50].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[50].AddMetric("custom_metric_1",0);
				customEvent[50].AddMetric("custom_metric_2",0);
				customEvent[50].AddMetric("custom_metric_3",0);
				customEvent[50].AddMetric("custom_metric_4",0);

				customEvent[50].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[50].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[50].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[50].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 50.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[50]);
						}
					}
				}
				break;

			// Second verification started, slot 51.
			case AnalyticsEventName.iap_gp_double_verification_initiated:

				customEvent [51] = null;
				customEvent [51] = new CustomEvent (eventName.ToString());

				customEvent[51].AddAttribute("udid", "null");
				customEvent[51].AddAttribute("fbid", "null");

				customEvent[51].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[51].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[51].AddMetric("player_level",PlayerExperience.PL);

				customEvent[51].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[51].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[51].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[51].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[51].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[51].AddMetric("session_count",Global.SessionCount);
				customEvent[51].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[51].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[51].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[51].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[51].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[51].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[51].AddMetric("custom_metric_1",0);
				customEvent[51].AddMetric("custom_metric_2",0);
				customEvent[51].AddMetric("custom_metric_3",0);
				customEvent[51].AddMetric("custom_metric_4",0);

				customEvent[51].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[51].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[51].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[51].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 51.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[51]);
						}
					}
				}
				break;

			// Second verification succeeded, slot 52.
			case AnalyticsEventName.iap_gp_double_verification_succesful:

				customEvent [52] = null;
				customEvent [52] = new CustomEvent (eventName.ToString());

				customEvent[52].AddAttribute("udid", "null");
				customEvent[52].AddAttribute("fbid", "null");

				customEvent[52].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[52].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[52].AddMetric("player_level",PlayerExperience.PL);

				customEvent[52].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[52].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[52].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[52].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[52].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[52].AddMetric("session_count",Global.SessionCount);
				customEvent[52].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[52].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[52].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[52].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[52].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[52].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[52].AddMetric("custom_metric_1",0);
				customEvent[52].AddMetric("custom_metric_2",0);
				customEvent[52].AddMetric("custom_metric_3",0);
				customEvent[52].AddMetric("custom_metric_4",0);

				customEvent[52].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[52].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[52].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[52].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 52.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[52]);
						}
					}
				}
				break;

			// Second verification failed, slot 53, the last of the six purchase lifecycle events.
			case AnalyticsEventName.iap_gp_double_verification_failed:

				customEvent [53] = null;
				customEvent [53] = new CustomEvent (eventName.ToString());

				customEvent[53].AddAttribute("udid", "null");
				customEvent[53].AddAttribute("fbid", "null");

				customEvent[53].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[53].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[53].AddMetric("player_level",PlayerExperience.PL);

				customEvent[53].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[53].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[53].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[53].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[53].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[53].AddMetric("session_count",Global.SessionCount);
				customEvent[53].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[53].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[53].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[53].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[53].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[53].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[53].AddMetric("custom_metric_1",0);
				customEvent[53].AddMetric("custom_metric_2",0);
				customEvent[53].AddMetric("custom_metric_3",0);
				customEvent[53].AddMetric("custom_metric_4",0);

				customEvent[53].AddAttribute("custom_attrib_1",InAppPurchaseScript.productSKU);
				customEvent[53].AddAttribute("custom_attrib_2",Application.installerName);
				customEvent[53].AddAttribute("custom_attrib_3",Global.IAPCurrencyCode);
				customEvent[53].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 53.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[53]);
						}
					}
				}
				break;

			// Storage permission dismissed case, slot 54. It adds the server game session as a
			// metric and names the permission as fixed text.
			case AnalyticsEventName.android_write_permission_dismissed:

				customEvent [54] = null;
				customEvent [54] = new CustomEvent (eventName.ToString());

				customEvent[54].AddAttribute("udid", "null");
				customEvent[54].AddAttribute("fbid", "null");

				customEvent[54].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[54].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[54].AddMetric("player_level",PlayerExperience.PL);

				customEvent[54].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[54].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[54].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[54].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[54].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[54].AddMetric("session_count",Global.SessionCount);
				customEvent[54].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[54].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[54].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[54].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[54].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[54].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				// The first custom metric is ServerDataHandler.gameSession, read live. It is
				// separate from the session_count metric in the shared block.
				customEvent[54].AddMetric("custom_metric_1",ServerDataHandler.gameSession);
				customEvent[54].AddMetric("custom_metric_2",0);
				customEvent[54].AddMetric("custom_metric_3",0);
				customEvent[54].AddMetric("custom_metric_4",0);

				// The permission name is a constant, so this event always reports the same
				// permission in its first attribute, with the current status from Global beside
				// it.
				customEvent[54].AddAttribute("custom_attrib_1","WRITE_EXTERNAL_STORAGE");
				customEvent[54].AddAttribute("custom_attrib_2",Global.writePermissionStatus);
				customEvent[54].AddAttribute("custom_attrib_3","null");
				customEvent[54].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 54.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[54]);
						}
					}
				}
				break;

			// Accounts permission dismissed case, slot 55. It has the same layout as slot 54 with
			// a different permission name.
			case AnalyticsEventName.android_get_account_permission_dismissed:

				customEvent [55] = null;
				customEvent [55] = new CustomEvent (eventName.ToString());

				customEvent[55].AddAttribute("udid", "null");
				customEvent[55].AddAttribute("fbid", "null");

				customEvent[55].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[55].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[55].AddMetric("player_level",PlayerExperience.PL);

				customEvent[55].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[55].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[55].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[55].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[55].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[55].AddMetric("session_count",Global.SessionCount);
				customEvent[55].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[55].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[55].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[55].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[55].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[55].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[55].AddMetric("custom_metric_1",ServerDataHandler.gameSession);
				customEvent[55].AddMetric("custom_metric_2",0);
				customEvent[55].AddMetric("custom_metric_3",0);
				customEvent[55].AddMetric("custom_metric_4",0);

				customEvent[55].AddAttribute("custom_attrib_1","GET_ACCOUNTS");
				// The status attribute reads Global.writePermissionStatus, the same field used by
				// the storage permission case.
				customEvent[55].AddAttribute("custom_attrib_2",Global.writePermissionStatus);
				customEvent[55].AddAttribute("custom_attrib_3","null");
				customEvent[55].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 55.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[55]);
						}
					}
				}
				break;




			// Engagement events one to three occupy the last slots, 56 to 58, and carry only the
			// shared block.
			case AnalyticsEventName.ow_engagement_1:

				customEvent [56] = null;
				customEvent [56] = new CustomEvent (eventName.ToString());

				customEvent[56].AddAttribute("udid", "null");
				customEvent[56].AddAttribute("fbid", "null");

				customEvent[56].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[56].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[56].AddMetric("player_level",PlayerExperience.PL);

				customEvent[56].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[56].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[56].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[56].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[56].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[56].AddMetric("session_count",Global.SessionCount);
				customEvent[56].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[56].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[56].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[56].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[56].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[56].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[56].AddMetric("custom_metric_1",0);
				customEvent[56].AddMetric("custom_metric_2",0);
				customEvent[56].AddMetric("custom_metric_3",0);
				customEvent[56].AddMetric("custom_metric_4",0);

				customEvent[56].AddAttribute("custom_attrib_1","null");
				customEvent[56].AddAttribute("custom_attrib_2","null");
				customEvent[56].AddAttribute("custom_attrib_3","null");
				customEvent[56].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 56.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[56]);
						}
					}
				}
				break;



			// Engagement event two, slot 57.
			case AnalyticsEventName.ow_engagement_2:

				customEvent [57] = null;
				customEvent [57] = new CustomEvent (eventName.ToString());

				customEvent[57].AddAttribute("udid", "null");
				customEvent[57].AddAttribute("fbid", "null");

				customEvent[57].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[57].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[57].AddMetric("player_level",PlayerExperience.PL);

				customEvent[57].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[57].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[57].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[57].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[57].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[57].AddMetric("session_count",Global.SessionCount);
				customEvent[57].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[57].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[57].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[57].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[57].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[57].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[57].AddMetric("custom_metric_1",0);
				customEvent[57].AddMetric("custom_metric_2",0);
				customEvent[57].AddMetric("custom_metric_3",0);
				customEvent[57].AddMetric("custom_metric_4",0);

				customEvent[57].AddAttribute("custom_attrib_1","null");
				customEvent[57].AddAttribute("custom_attrib_2","null");
				customEvent[57].AddAttribute("custom_attrib_3","null");
				customEvent[57].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 57.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[57]);
						}
					}
				}
				break;



			// Engagement event three, slot 58, the highest slot this method writes.
			case AnalyticsEventName.ow_engagement_3:

				customEvent [58] = null;
				customEvent [58] = new CustomEvent (eventName.ToString());

				customEvent[58].AddAttribute("udid", "null");
				customEvent[58].AddAttribute("fbid", "null");

				customEvent[58].AddMetric("content_city_number", Global.latestCityUnlocked);
				customEvent[58].AddMetric("content_level_number", Global.latestLevelUnlocked[(Global.latestCityUnlocked-1)]);

				customEvent[58].AddMetric("player_level",PlayerExperience.PL);

				customEvent[58].AddMetric("achievement_count",Global.achievementCompletedCount);
				customEvent[58].AddMetric("mission_count",Global.missionCompletedCount);

				customEvent[58].AddMetric("wallet_balance_gc",GameManager.TC);
				customEvent[58].AddMetric("wallet_balance_pc",GameManager.TG);

				customEvent[58].AddMetric("days_retained",DailyRewardSystem.GetDaysRetainedDouble());

				customEvent[58].AddMetric("session_count",Global.SessionCount);
				customEvent[58].AddMetric("lifetime_seconds",(int)(Global.LifeTimeSessionTime+Time.realtimeSinceStartup));
				customEvent[58].AddMetric("current_session_seconds",(int)Time.realtimeSinceStartup);

				customEvent[58].AddMetric("total_friend_count",Global.FBFriendsCount);

				customEvent[58].AddMetric("monetized_gc",Global.monetizedGCCollection);
				customEvent[58].AddMetric("monetized_pc",Global.monetizedPCCollection);


				customEvent[58].AddAttribute("device_make",FacebookAnalytics.playerStatus);


				customEvent[58].AddMetric("custom_metric_1",0);
				customEvent[58].AddMetric("custom_metric_2",0);
				customEvent[58].AddMetric("custom_metric_3",0);
				customEvent[58].AddMetric("custom_metric_4",0);

				customEvent[58].AddAttribute("custom_attrib_1","null");
				customEvent[58].AddAttribute("custom_attrib_2","null");
				customEvent[58].AddAttribute("custom_attrib_3","null");
				customEvent[58].AddAttribute("custom_attrib_4","null");


				{

					if (enableAmazonAnalytics) 
					{
						if(AWSAnalytics.isAmazonInitialized)
						{
							// Sends slot 58.
							AWSAnalytics.instance.SendAmazonEvent(customEvent[58]);
						}
					}
				}
				break;



			// Any enum value without a case falls here and does nothing: no event is built,
			// nothing is logged, and no slot is touched.
			default:
				{

				}
				break;


			}      
		}
		catch(Exception e)
		{
			// Only the exception message is logged, with no stack trace. A slot assigned before
			// the failure keeps its partly filled event until the next call for that name replaces
			// it.
			Debug.Log("Amazon Catched:\t"+e.Message);
		}
	}



}
