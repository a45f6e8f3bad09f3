/*
 * Turns one analytics event name into a 25-entry string dictionary and hands it to the AppsFlyer
 * SDK as a rich event. The single method switches on the event and reads the current player,
 * wallet, progress and session values from static game state into a fresh dictionary, which it
 * stores in the class's paramDict. It sends that dictionary only when the class's
 * enableAppsflyerAnalytics flag is on and AppsFlyer reports itself initialized. Event-specific
 * extras come from static fields that callers must fill beforehand, because the event name is the
 * only argument. Any exception is logged and the event is dropped.
 */
using UnityEngine;
using System;


public partial class AnalyticsManager : MonoBehaviour
{

	/// <summary>
	/// Sends one event, named by eventName, carrying a snapshot of game state taken at the moment
	/// of the call. The method returns nothing and never reports failure to the caller: unhandled
	/// names, the two currency events and any exception all end without a send. The event string
	/// sent is eventName.ToString(), so the enum member name itself is the name the backend sees.
	/// For example, AnalyticsEventName.level_attempt goes out as "level_attempt", and renaming an
	/// enum member silently changes the reported name. Two calls send two independent events, each
	/// built from whatever state holds at its own call.
	/// </summary>
	public void SendAnalyticsEventForAppsflyer(AnalyticsEventName eventName)
	{
		// The try covers both building and sending, so an exception from any value read, array
		// index or dictionary insert skips the send entirely rather than sending a partial
		// payload. A collection initializer fills a temporary dictionary and assigns it to
		// paramDict only after every Add has succeeded. A failure partway through a build
		// therefore leaves paramDict still holding the previous event's dictionary. The catch at
		// the end swallows the exception, so callers cannot tell that the event was lost.
		try{
			
			// Every case that sends builds the same 25 keys, Param1 through Param25, in the same
			// order. The first 17 values are the same expressions in every case. Cases differ only
			// in custom_metric_1 to custom_metric_4 and custom_attrib_1 to custom_attrib_4, which
			// default to the string "0" and the string "null" respectively. Supporting a new event
			// means adding a case here. An enum value without a case falls to default and is not
			// sent.
			switch (eventName)
			{

				// currency_sunk returns before anything is built. paramDict is not replaced, no
				// game state is read, and nothing reaches AppsFlyer even with analytics enabled.
				// The send check at the bottom of the try is never reached on this path.
				case AnalyticsEventName.currency_sunk:

					return;

				// currency_sourced takes the same early exit as currency_sunk. Neither value is
				// ever sent from this method, whatever state the caller has prepared.
				case AnalyticsEventName.currency_sourced:


					return;


				// ow_engagement_1 carries no event-specific data. Its dictionary, like those of
				// ow_engagement_2 and ow_engagement_3, holds only the shared values plus the "0"
				// and "null" placeholders. The three engagement events are therefore told apart
				// only by the event name string.
				case AnalyticsEventName.ow_engagement_1:	
					// content_level_number indexes Global.latestLevelUnlocked with
					// latestCityUnlocked minus one, so the city number is treated as one-based.
					// With latestCityUnlocked = 3 the entry at index 2 is sent; with 1, the entry
					// at index 0. A latestCityUnlocked of 0, or one larger than the array length,
					// throws IndexOutOfRangeException, and the catch then drops the event. The
					// same expression appears in every case, so every sendable event depends on
					// this index being valid.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1, "0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					// lifetime_seconds adds Global.LifeTimeSessionTime to
					// Time.realtimeSinceStartup and then casts the sum to int, which truncates
					// toward zero. For example, a stored 1200.5 plus 35.9 seconds since startup
					// gives 1236.4, sent as "1236". current_session_seconds truncates
					// realtimeSinceStartup alone, so at that same moment it would send "35".
					// Because the truncation is applied to the sum rather than to each term, the
					// two fractions can combine into an extra whole second.
					break;

				// Second engagement event, identical entry for entry to ow_engagement_1. The
				// dictionary is rebuilt from scratch rather than reused, so any value that changed
				// between the two calls is sent with its new value.
				case AnalyticsEventName.ow_engagement_2:	
					// days_retained comes from DailyRewardSystem.GetDaysRetainedDouble() and is
					// turned into text with double.ToString() and no format or culture argument.
					// The text therefore follows the device's current culture: a value of 2.5 may
					// be sent as "2.5" or as "2,5". This entry is built the same way in every
					// case, so every event carries the same formatting behaviour for it.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1, "0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};

					// The device_make key is filled from FacebookAnalytics.playerStatus, not from
					// any device query, so a reader of device_make receives whatever string that
					// field holds. fbid passes FacebookManager.userId through without conversion,
					// exactly as held. If that field is null, a null value is stored;
					// Dictionary<string, string> accepts null values, so this alone does not
					// throw.
					break;

				// Third engagement event, with the same payload as the first two.
				case AnalyticsEventName.ow_engagement_3:		
					// wallet_balance_gc and wallet_balance_pc are read from GameManager.TC and
					// GameManager.TG. monetized_gc and monetized_pc come from
					// Global.monetizedGCCollection and Global.monetizedPCCollection. All four are
					// converted with ToString() at the moment of the call, so a balance change
					// applied after this method runs is not reflected in this event.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1, "0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					// session_count, achievement_count, mission_count and total_friend_count are
					// counters read from Global and formatted at call time. Nothing in this method
					// changes them. Whether an event shows the old or the new count therefore
					// depends on whether the caller updates the counter before or after calling
					// here.
					break;
				// From here on, the challenge events put a city into custom_metric_1 as
				// Global.cityIDForEnableChallenge + 1, so a stored 0 is reported as "1" and a
				// stored 4 as "5". This value can differ from content_city_number, which in every
				// case reflects latestCityUnlocked rather than the city whose challenge is
				// involved.
				case AnalyticsEventName.challenge_bought_in:		
					// Apart from custom_metric_1, challenge_bought_in sends the default payload:
					// metrics 2 to 4 are "0" and all four attributes are the text "null".
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,(Global.cityIDForEnableChallenge + 1).ToString()},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// challenge_completed adds three values beyond the city number. custom_metric_2 is
				// CitySelectionState.timeFromChallengeUnlockedForAnalytic, read as it stands now.
				// The game must set it before this call for the elapsed time to belong to this
				// completion. Otherwise the value left from an earlier challenge is sent.
				case AnalyticsEventName.challenge_completed:		
					// The coin and gem rewards are looked up in Global.challengeCoinRewarded and
					// Global.challengeGemRewarded by Global.cityID with no offset, while
					// custom_metric_1 uses cityIDForEnableChallenge plus one. For example, with
					// cityID = 2, the entries at index 2 of both arrays are sent. A cityID outside
					// either array throws, and the catch drops the whole event, not just the
					// reward fields.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,(Global.cityIDForEnableChallenge + 1).ToString()},
						{Param19.custom_metric_2, CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString()},
						{Param20.custom_metric_3, Global.challengeCoinRewarded[Global.cityID].ToString()},
						{Param21.custom_metric_4, Global.challengeGemRewarded[Global.cityID].ToString()},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// challenge_level_attempt reads three values that the caller supplies through
				// static fields. Param3.attemptCount goes into custom_metric_3,
				// Param4.attemptResult into custom_attrib_1, and Global.challangeLevelNumber,
				// converted with ToString(), into custom_attrib_2. The first two are inserted
				// without conversion, so they are already strings. Whatever they hold from an
				// earlier event is sent if the caller does not update them first.
				case AnalyticsEventName.challenge_level_attempt:			
					// custom_metric_2 reads the same CitySelectionState timer as
					// challenge_completed, and custom_metric_1 the same cityIDForEnableChallenge +
					// 1 city number. An attempt and the completion that follows it therefore carry
					// identical values in these two fields whenever that state is unchanged
					// between the two calls.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,(Global.cityIDForEnableChallenge + 1).ToString()},
						{Param19.custom_metric_2, CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString()},
						{Param20.custom_metric_3, Param3.attemptCount},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,Param4.attemptResult},
						{Param23.custom_attrib_2,Global.challangeLevelNumber.ToString()},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// challenge_notification_tapped sends only the challenge city in custom_metric_1,
				// computed as in challenge_bought_in. All other custom slots keep their
				// placeholders, so the event does not say which notification was tapped.
				case AnalyticsEventName.challenge_notification_tapped:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,(Global.cityIDForEnableChallenge + 1).ToString()},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// The ftue_ events from here through ftue_slot_firstrundone carry no
				// event-specific data. Each sends the shared values with every metric "0" and
				// every attribute "null", so the step reached is known only from the event name.
				case AnalyticsEventName.ftue_l1_app_start:
					// content_city_number and content_level_number are read even on the very first
					// launch. latestCityUnlocked must therefore already be at least 1 when
					// ftue_l1_app_start fires. With 0, the lookup goes to index -1, throws, and
					// this first event is lost to the catch.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.ftue_l1_whitesaucepasta_done:				
					// player_level is PlayerExperience.PL converted with ToString(). During the
					// tutorial it is read like every other shared field. The sequence of ftue
					// events therefore shows level, wallet and counter changes from step to step
					// only if the game updates them between calls.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.ftue_l2_taponpizzabase_done:				
					// udid is SystemInfo.deviceUniqueIdentifier, which is already a string, so
					// ToString() returns it unchanged. It is fetched from Unity on every call and
					// is the first entry added. If reading it throws, the build stops before any
					// other value is read.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.ftue_l2_pizzaservetocustomer3_done:
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// Last of the tutorial events. Like the others, it depends on the
				// content_level_number index being valid, and it sends nothing that describes the
				// slot run itself.
				case AnalyticsEventName.ftue_slot_firstrundone:			
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// app_launch fills every custom slot. custom_metric_1 to custom_metric_4 carry
				// Global.udidForAmazonaPart1 through Part4, each converted with ToString(), so the
				// four parts arrive as separate fields and combining them is left to the receiver.
				// custom_attrib_1 and custom_attrib_2 come from Param2.launchSource and
				// Param3.NotificationType, which the caller must set beforehand. Otherwise their
				// earlier values are sent.
				case AnalyticsEventName.app_launch:
					// This is the only case that calls another method before building its payload.
					// CalculateTrackerID() runs first, so any state it changes is already in place
					// when the entries below are read. If it throws, nothing below runs and the
					// launch event is dropped.
					CalculateTrackerID ();
					// custom_attrib_3 is Application.installerName, which Unity obtains from the
					// platform at call time and which is passed through as returned.
					// custom_attrib_4 is the only placeholder left in this event.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,Global.udidForAmazonaPart1.ToString()},
						{Param19.custom_metric_2, Global.udidForAmazonaPart2.ToString()},
						{Param20.custom_metric_3, Global.udidForAmazonaPart3.ToString()},
						{Param21.custom_metric_4, Global.udidForAmazonaPart4.ToString()},
						{Param22.custom_attrib_1,Param2.launchSource},
						{Param23.custom_attrib_2,Param3.NotificationType},
						{Param24.custom_attrib_3,Application.installerName},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// level_attempt reports the level played rather than the furthest progress.
				// custom_metric_1 is Global.cityID + 1, the current city shifted by one (a cityID
				// of 0 sends "1"), while content_city_number still carries latestCityUnlocked.
				// Replaying an earlier city therefore produces two different city numbers in one
				// event, which is expected behaviour rather than a mismatch.
				case AnalyticsEventName.level_attempt:					
					// custom_metric_2 to custom_metric_4 and custom_attrib_1 come from
					// Param2.level, Param6.earnedGC, Param9.EarnedStars and Param4.attemptResult,
					// all inserted as strings without conversion. Param4.attemptResult is the same
					// field that challenge_level_attempt reads. A value left over from one kind of
					// attempt is sent with the other unless the caller resets it.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,(Global.cityID + 1).ToString()},
						{Param19.custom_metric_2, Param2.level},
						{Param20.custom_metric_3, Param6.earnedGC},
						{Param21.custom_metric_4, Param9.EarnedStars},
						{Param22.custom_attrib_1,Param4.attemptResult},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// The three login events share one layout: custom_attrib_1 is Param4.gender,
				// custom_attrib_2 is Param2.screenSource, custom_attrib_4 is Param5.minAge, and
				// all metrics are "0". They differ only in custom_attrib_3: Param3.fBID here,
				// Param3.userID for gplay_login, and the text "null" for gamecenter_login.
				case AnalyticsEventName.fb_login:					
					// Param3.fBID is a separate field from FacebookManager.userId, which fills the
					// shared fbid key. Both are sent in the same event and are read independently.
					// If one was updated before this call and the other was not, the event carries
					// two different identifiers.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,Param4.gender},
						{Param23.custom_attrib_2,Param2.screenSource},
						{Param24.custom_attrib_3,Param3.fBID},
						{Param25.custom_attrib_4,Param5.minAge}
					};
					break;
				// Same layout as fb_login, with Param3.userID in custom_attrib_3 instead of a
				// Facebook identifier.
				case AnalyticsEventName.gplay_login:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,Param4.gender},
						{Param23.custom_attrib_2,Param2.screenSource},
						{Param24.custom_attrib_3,Param3.userID},
						{Param25.custom_attrib_4,Param5.minAge}
					};
					break;
				// Same layout as fb_login, but custom_attrib_3 is the literal "null", so no
				// account identifier for this login is sent beyond the shared fbid.
				case AnalyticsEventName.gamecenter_login:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,Param4.gender},
						{Param23.custom_attrib_2,Param2.screenSource},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,Param5.minAge}
					};
					break;
				// custom_metric_2 is Param3.totalFriendCount, a string set by the caller, while
				// total_friend_count in the shared block comes from Global.FBFriendsCount. The
				// event carries both, and nothing here keeps them in step.
				case AnalyticsEventName.fb_invitee_join:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, Param3.totalFriendCount},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// custom_metric_1 and custom_metric_2 are Param9.noOfFriendsInvited and
				// Param9.NoOfInvitesUsed, strings the caller sets before the call. The remaining
				// custom slots are placeholders.
				case AnalyticsEventName.fb_invite_send:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,Param9.noOfFriendsInvited},
						{Param19.custom_metric_2, Param9.NoOfInvitesUsed},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// The Seg_ events from here through Seg_challenge_eligible_city7 all send the
				// default payload. The segment each one stands for is carried only by its name;
				// for example, Seg_city_completed_3 is sent as "Seg_city_completed_3". Each case
				// has its own copy of the dictionary, so a change to the shared fields must be
				// made in every block or events will start to disagree.
				case AnalyticsEventName.Seg_city_completed_1:					
					// The keys are static members of the Param1 to Param25 classes, and the field
					// name sent is whatever each member holds. Dictionary's collection initializer
					// calls Add for each entry. If two of these members held the same string, or
					// one held null, Add would throw for every sendable event, and the catch would
					// drop each one.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_city_completed_2:				
					// The same ParamN classes also hold per-event values. Param3 supplies the
					// content_city_number key here and, in other cases, values such as
					// Param3.attemptCount and Param3.userID. Changing a key member renames a field
					// in every event, while changing a value member affects only the cases that
					// read it.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_city_completed_3:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_city_completed_4:		
					// The attribute placeholders are the four-character text "null", not a null
					// reference, so the receiver gets a present string field. A real null value
					// can only come from one of the read fields, for example a static string field
					// that was never assigned.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_city_completed_5:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_city_completed_6:				
					// Entries are evaluated top to bottom in the order written. An exception in an
					// early entry such as content_level_number therefore stops every later value
					// from being read, and the partly built dictionary is discarded without being
					// assigned to paramDict.
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_city_completed_7:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// The three deviceType events identify phone, tablet or unknown by their name
				// alone. In each of them, the device_make entry still carries
				// FacebookAnalytics.playerStatus rather than a device value.
				case AnalyticsEventName.Seg_deviceType_phone:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_deviceType_tablet:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_deviceType_unknown:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
						break;
				
				// Seg_facebook_invited and Seg_facebook_loggedIn send the default payload. Their
				// fbid entry is FacebookManager.userId as held at the time of the call, read the
				// same way as in every other event.
				case AnalyticsEventName.Seg_facebook_invited:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_facebook_loggedIn:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// Seg_intentShare_initiated sends nothing about the share itself; only the event
				// name marks it.
				case AnalyticsEventName.Seg_intentShare_initiated:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// bigSpender, repeatSpender and spender are separate events. Nothing in this
				// method stops more than one of them from being sent for the same player, so which
				// ones fire is decided entirely by the callers.
				case AnalyticsEventName.Seg_playerType_bigSpender:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_playerType_repeatSpender:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_playerType_spender:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// The slot machine segment events, played and unlocked, carry only the shared
				// values. The slot machine's state is not part of either payload.
				case AnalyticsEventName.Seg_slot_machine_played:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;		
				case AnalyticsEventName.Seg_slot_machine_unlocked:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				// The seven challenge-eligibility events name their city in the event string only.
				// Unlike challenge_bought_in, they do not put cityIDForEnableChallenge into
				// custom_metric_1, which stays "0".
				case AnalyticsEventName.Seg_challenge_eligible_city1:					
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_challenge_eligible_city2:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_challenge_eligible_city3:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_challenge_eligible_city4:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_challenge_eligible_city5:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;	
				case AnalyticsEventName.Seg_challenge_eligible_city6:		
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				case AnalyticsEventName.Seg_challenge_eligible_city7:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,"null"},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
				
				// store_screen_shown records where the store was opened from: custom_attrib_1 is
				// Param2.screenSource, custom_attrib_2 is Param3.cTASource, and custom_attrib_3 is
				// Param4.tabShown. Param2.screenSource is the same field the login events send.
				// The caller must set it for this event, or the screen source from the previous
				// use is reported.
				case AnalyticsEventName.store_screen_shown:				
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,"0"},
						{Param19.custom_metric_2, "0"},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,Param2.screenSource},
						{Param23.custom_attrib_2,Param3.cTASource},
						{Param24.custom_attrib_3,Param4.tabShown},
						{Param25.custom_attrib_4,"null"}
					};	
					break;
				// custom_metric_1 and custom_metric_2 are Param3.gCValue and Param4.pCValue, and
				// custom_attrib_1 is Param2.iapSKU, all strings the caller supplies. The wallet
				// balances in the shared block are read at the moment of the tap, so a purchase
				// that completes later is not reflected in this event.
				case AnalyticsEventName.store_iap_cta_tapped:			
					paramDict = new System.Collections.Generic.Dictionary<string, string>
					{
						{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
						{Param2.fbid, FacebookManager.userId},
						{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
						{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
						{Param5.player_level, PlayerExperience.PL.ToString ()},
						{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
						{Param7.mission_count, Global.missionCompletedCount.ToString ()},
						{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
						{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
						{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
						{Param11.session_count, Global.SessionCount.ToString ()},
						{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
						{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
						{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
						{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
						{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
						{Param17.device_make, FacebookAnalytics.playerStatus},
						{Param18.custom_metric_1,Param3.gCValue},
						{Param19.custom_metric_2, Param4.pCValue},
						{Param20.custom_metric_3, "0"},
						{Param21.custom_metric_4, "0"},
						{Param22.custom_attrib_1,Param2.iapSKU},
						{Param23.custom_attrib_2,"null"},
						{Param24.custom_attrib_3,"null"},
						{Param25.custom_attrib_4,"null"}
					};
					break;
					// custom_attrib_1 joins AndroidNative.instance.acquisitionSource and
					// AndroidNative.instance.medium with a pipe, so "a" and "b" give "a|b". A null
					// part becomes empty in string concatenation, so a null medium gives "a|". A
					// null AndroidNative.instance instead throws NullReferenceException, and the
					// catch drops the event.
					case AnalyticsEventName.food_truck_festival_enabled:			
						// This is the only case in the method that reads AndroidNative. Sending
						// this event therefore requires AndroidNative.instance to exist on
						// whatever platform the call happens on.
						paramDict = new System.Collections.Generic.Dictionary<string, string>
						{
							{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
							{Param2.fbid, FacebookManager.userId},
							{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
							{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
							{Param5.player_level, PlayerExperience.PL.ToString ()},
							{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
							{Param7.mission_count, Global.missionCompletedCount.ToString ()},
							{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
							{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
							{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
							{Param11.session_count, Global.SessionCount.ToString ()},
							{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
							{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
							{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
							{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
							{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
							{Param17.device_make, FacebookAnalytics.playerStatus},
							{Param18.custom_metric_1,"0"},
							{Param19.custom_metric_2, "0"},
							{Param20.custom_metric_3, "0"},
							{Param21.custom_metric_4, "0"},
							{Param22.custom_attrib_1,AndroidNative.instance.acquisitionSource+"|"+AndroidNative.instance.medium},
							{Param23.custom_attrib_2,"null"},
							{Param24.custom_attrib_3,"null"},
							{Param25.custom_attrib_4,"null"}
						};
						break;
						// custom_attrib_1 and custom_attrib_2 are Global.experimentID and
						// Global.bucketID, inserted as strings at the moment of the call. They
						// must be assigned before this event fires, or the registration names
						// whatever experiment and bucket those fields held earlier.
						case AnalyticsEventName.exp_register_player:					
							paramDict = new System.Collections.Generic.Dictionary<string, string>
						{
							{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
							{Param2.fbid, FacebookManager.userId},
							{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
							{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
							{Param5.player_level, PlayerExperience.PL.ToString ()},
							{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
							{Param7.mission_count, Global.missionCompletedCount.ToString ()},
							{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
							{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
							{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
							{Param11.session_count, Global.SessionCount.ToString ()},
							{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
							{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
							{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
							{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
							{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
							{Param17.device_make, FacebookAnalytics.playerStatus},
							{Param18.custom_metric_1,"0"},
							{Param19.custom_metric_2, "0"},
							{Param20.custom_metric_3, "0"},
							{Param21.custom_metric_4, "0"},
							{Param22.custom_attrib_1,Global.experimentID},
							{Param23.custom_attrib_2,Global.bucketID},
							{Param24.custom_attrib_3,"null"},
							{Param25.custom_attrib_4,"null"}
						};	
						break;
						// All four attributes come from Global: pitchID, pitchResult, offerID and
						// skuOfProduct. They are sent together in one event, so the caller must
						// set all four first; any field not updated still carries its earlier
						// value.
						case AnalyticsEventName.pitch_action_taken:							
							paramDict = new System.Collections.Generic.Dictionary<string, string>
							{
								{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
								{Param2.fbid, FacebookManager.userId},
								{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
								{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
								{Param5.player_level, PlayerExperience.PL.ToString ()},
								{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
								{Param7.mission_count, Global.missionCompletedCount.ToString ()},
								{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
								{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
								{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
								{Param11.session_count, Global.SessionCount.ToString ()},
								{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
								{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
								{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
								{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
								{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
								{Param17.device_make, FacebookAnalytics.playerStatus},
								{Param18.custom_metric_1,"0"},
								{Param19.custom_metric_2, "0"},
								{Param20.custom_metric_3, "0"},
								{Param21.custom_metric_4, "0"},
								{Param22.custom_attrib_1,Global.pitchID},
								{Param23.custom_attrib_2,Global.pitchResult},
								{Param24.custom_attrib_3,Global.offerID},
								{Param25.custom_attrib_4,Global.skuOfProduct}
							};	
							break;
						// custom_metric_1 is ServerDataHandler.gameSession converted with
						// ToString(). custom_attrib_1 names the permission with the fixed text
						// WRITE_EXTERNAL_STORAGE, and custom_attrib_2 carries
						// Global.writePermissionStatus as set before the call.
						case AnalyticsEventName.android_write_permission_dismissed:						
							paramDict = new System.Collections.Generic.Dictionary<string, string>
							{
								{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
								{Param2.fbid, FacebookManager.userId},
								{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
								{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
								{Param5.player_level, PlayerExperience.PL.ToString ()},
								{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
								{Param7.mission_count, Global.missionCompletedCount.ToString ()},
								{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
								{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
								{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
								{Param11.session_count, Global.SessionCount.ToString ()},
								{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
								{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
								{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
								{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
								{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
								{Param17.device_make, FacebookAnalytics.playerStatus},								
								{Param18.custom_metric_1,ServerDataHandler.gameSession.ToString()},
								{Param19.custom_metric_2, "0"},
								{Param20.custom_metric_3, "0"},
								{Param21.custom_metric_4, "0"},
								{Param22.custom_attrib_1,"WRITE_EXTERNAL_STORAGE"},
								{Param23.custom_attrib_2,Global.writePermissionStatus},
								{Param24.custom_attrib_3,"null"},
								{Param25.custom_attrib_4,"null"}

							};	
							break;

						// Built like the write-permission event, but with GET_ACCOUNTS in
						// custom_attrib_1. custom_attrib_2 reads the same
						// Global.writePermissionStatus field, so whatever that field holds at call
						// time is what this event reports as the status.
						case AnalyticsEventName.android_get_account_permission_dismissed:							
							paramDict = new System.Collections.Generic.Dictionary<string, string>
							{
								{Param1.udid, SystemInfo.deviceUniqueIdentifier.ToString()},
								{Param2.fbid, FacebookManager.userId},
								{Param3.content_city_number, Global.latestCityUnlocked.ToString()},
								{Param4.content_level_number, Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString ()},
								{Param5.player_level, PlayerExperience.PL.ToString ()},
								{Param6.achievement_count, Global.achievementCompletedCount.ToString ()},
								{Param7.mission_count, Global.missionCompletedCount.ToString ()},
								{Param8.wallet_balance_gc, GameManager.TC.ToString ()},
								{Param9.wallet_balance_pc, GameManager.TG.ToString ()},
								{Param10.days_retained, DailyRewardSystem.GetDaysRetainedDouble().ToString ()},
								{Param11.session_count, Global.SessionCount.ToString ()},
								{Param12.lifetime_seconds, ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString ()},
								{Param13.current_session_seconds, ((int)(Time.realtimeSinceStartup)).ToString ()},
								{Param14.total_friend_count, Global.FBFriendsCount.ToString()},
								{Param15.monetized_gc, Global.monetizedGCCollection.ToString()},
								{Param16.monetized_pc, Global.monetizedPCCollection.ToString()},
								{Param17.device_make, FacebookAnalytics.playerStatus},								
								{Param18.custom_metric_1,ServerDataHandler.gameSession.ToString()},
								{Param19.custom_metric_2, "0"},
								{Param20.custom_metric_3, "0"},
								{Param21.custom_metric_4, "0"},
								{Param22.custom_attrib_1,"GET_ACCOUNTS"},
								{Param23.custom_attrib_2,Global.writePermissionStatus},
								{Param24.custom_attrib_3,"null"},
								{Param25.custom_attrib_4,"null"}

							};	
							break;

						// Any event without a case ends here without building, sending or logging
						// anything, so a missing case produces no trace at run time.
						default:
							return;

			}

			// The dictionary has already been built by the time this check runs. The cost of
			// building it, and any exception that raises, occur even when sending is off. The &&
			// short-circuits, so AppsFlyerAnalyticsManager.isAppsFlyerInitialized is not read when
			// enableAppsflyerAnalytics is false. When either is false the event is discarded;
			// nothing is queued for a later send.
			if (enableAppsflyerAnalytics && AppsFlyerAnalyticsManager.isAppsFlyerInitialized) {
				// trackRichEvent receives the enum name as text and the dictionary that paramDict
				// now references. The next call to this method assigns a new dictionary to
				// paramDict rather than clearing this one, so this method never alters the
				// contents passed here after the call.
				AppsFlyer.trackRichEvent(eventName.ToString(), paramDict);
			}

		}catch(Exception e){
			// Only the exception message is logged, through Debug.Log rather than a warning or
			// error, and the stack trace is not recorded. The event name is not included either,
			// so the log line alone does not show which event failed or which entry threw.
			Debug.Log ("AppsFlyer Catched:\t" + e.Message);
		}

	}


}
