/*
 * Turns an analytics event name into a Flurry event with a fixed nine-entry string payload, then
 * hands it to the Prime31 Flurry plugin or, during play testing, to a local string store.
 * SendFlurryEvent first picks a case by event name and writes the payload into the shared
 * paramDictFlurry field. The values come from the Param classes, Global, CitySelectionState,
 * ServerDataHandler and AndroidNative as they stand at call time, so callers must set those fields
 * before the call. It then checks that analytics are enabled and that FlurryClass reports itself
 * initialized, and it skips event names containing "Seg_". Any exception while building or sending
 * is logged, and that event is lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class AnalyticsManager : MonoBehaviour

{
    /// <summary>
    /// Builds the payload and sends it in one pass, with no return value and no retry. The payload
    /// stays in paramDictFlurry after the call. A later reader of that field therefore sees the
    /// dictionary of the last event that matched a case, including Seg_ events and events that were
    /// built but not sent because Flurry was disabled or not initialized.
    /// </summary>
    private void SendFlurryEvent(AnalyticsManager.AnalyticsEventName eventName)
    {
        {
            // The try wraps both building and sending. A failure in any value lookup skips the
            // whole event rather than sending a partial payload, for example an index missing from
            // Global.challengeCoinRewarded or a null AndroidNative.instance. A collection
            // initializer adds all entries before the assignment happens, so a throw leaves
            // paramDictFlurry unchanged.
            try
            {
                // Each case replaces paramDictFlurry with a new dictionary holding the same nine
                // keys: playerStat, custom_metric_1 to custom_metric_4 and custom_attrib_1 to
                // custom_attrib_4. Unused metric slots get the string "0" and unused attribute
                // slots the literal text "null", not a null reference, so every key is present for
                // every event. A new case should keep these nine keys. A key repeated inside one
                // initializer throws ArgumentException, which the catch below swallows.
                switch (eventName)
                {
                    // Event names with no case return here, before the enable and initialization
                    // checks. They are never logged, and paramDictFlurry keeps the previous
                    // event's payload.
                    default:
                        return;
                    // The ow_engagement events carry no data beyond playerStat, so the event name
                    // itself is what Flurry counts. Param1.PlayerState() is called anew in every
                    // case, so it reflects the player's state at the moment of sending, not when
                    // the event was queued.
                    case AnalyticsEventName.ow_engagement_1:
                        // Assigning a new dictionary, rather than clearing and refilling the old
                        // one, means any reference to an earlier payload held elsewhere keeps its
                        // old contents.
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // Same placeholder payload as ow_engagement_1; only the event name Flurry
                    // receives differs.
                    case AnalyticsEventName.ow_engagement_2:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // ow_engagement_3 likewise sends only playerStat with placeholders in all
                    // eight custom slots.
                    case AnalyticsEventName.ow_engagement_3:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // Currency sink: metric_1 and metric_2 take Param3.gCSunk and Param4.pCSunk,
                    // and metric_3 takes the upgrade level from Param6. The attributes take the
                    // sink type from Param2 and the upgrade name from Param5. These fields are
                    // inserted as they stand, so any of them not refreshed since an earlier event
                    // is sent unchanged.
                    case AnalyticsEventName.currency_sunk:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", Param3.gCSunk},
                           {"custom_metric_2", Param4.pCSunk},
                           {"custom_metric_3", Param6.upgradeLevel},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", Param2.sinkType},
                           {"custom_attrib_2", Param5.upgradeName},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // Currency source mirrors currency_sunk with gCSourced and pCSourced, and it
                    // also attaches Global.pitchID and Global.offerID in attrib_3 and attrib_4.
                    // Whatever pitch and offer those globals hold at call time is sent with the
                    // currency event, the same fields pitch_action_taken reports.
                    case AnalyticsEventName.currency_sourced:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", Param3.gCSourced},
                           {"custom_metric_2", Param4.pCSourced},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", Param2.sourceType},
                           {"custom_attrib_2", Param5.sourceName},
                           {"custom_attrib_3", Global.pitchID},
                           {"custom_attrib_4", Global.offerID}
                       };
                        break;
                    // challenge_bought_in sends only playerStat. No city number or timer is
                    // attached, unlike the other challenge events.
                    case AnalyticsEventName.challenge_bought_in:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // metric_1 adds one to Global.cityIDForEnableChallenge, so index 0 is reported
                    // as "1" and index 4 as "5". The coin and gem rewards are looked up by
                    // Global.cityID instead, so both collections need an entry at that index.
                    // Otherwise the lookup throws, the catch logs the message and no event is
                    // sent. metric_2 is the CitySelectionState challenge timer converted with
                    // ToString.
                    case AnalyticsEventName.challenge_completed:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", (Global.cityIDForEnableChallenge+1).ToString()},
                           {"custom_metric_2", CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString()},
                           {"custom_metric_3", Global.challengeCoinRewarded[Global.cityID].ToString()},
                           {"custom_metric_4", Global.challengeGemRewarded[Global.cityID].ToString()},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // Shares the city number and challenge timer of challenge_completed. It adds
                    // the attempt count from Param3 as metric_3, the attempt result from Param4 as
                    // attrib_1 and Global.challangeLevelNumber as attrib_2. For a challenge city
                    // index of 2 and level number 5, metric_1 is "3" and attrib_2 is "5".
                    case AnalyticsEventName.challenge_level_attempt:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", (Global.cityIDForEnableChallenge+1).ToString()},
                           {"custom_metric_2", CitySelectionState.timeFromChallengeUnlockedForAnalytic.ToString()},
                           {"custom_metric_3", Param3.attemptCount},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", Param4.attemptResult},
                           {"custom_attrib_2", Global.challangeLevelNumber.ToString()},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // Only the challenge city is reported, with the same plus-one numbering as
                    // challenge_completed and challenge_level_attempt, so all three events report
                    // a given city under one number.
                    case AnalyticsEventName.challenge_notification_tapped:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1",(Global.cityIDForEnableChallenge+1).ToString()},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // The ftue cases carry placeholders only; each step is identified by its event
                    // name alone, and playerStat is the only value read at call time.
                    case AnalyticsEventName.ftue_l1_app_start:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.ftue_l1_whitesaucepasta_done:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // The level 2 ftue steps use the same empty layout as the level 1 steps.
                    case AnalyticsEventName.ftue_l2_taponpizzabase_done:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.ftue_l2_pizzaservetocustomer3_done:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // ftue_slot_firstrundone is the last ftue case; its payload matches the
                    // engagement events apart from the name.
                    case AnalyticsEventName.ftue_slot_firstrundone:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // CalculateTrackerID runs before the initializer reads
                    // Global.udidForAmazonaPart1 to Part4, so anything it stores there is included
                    // in this launch event. If it throws, the catch drops the launch event
                    // entirely.
                    case AnalyticsEventName.app_launch:
                        CalculateTrackerID();
                        // The four udidForAmazona parts fill all four metric slots through
                        // ToString. attrib_1 and attrib_2 take the launch source and notification
                        // type from Param2 and Param3. attrib_3 takes Unity's
                        // Application.installerName, the installer package name Unity reports for
                        // the running app.
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", Global.udidForAmazonaPart1.ToString()},
                           {"custom_metric_2", Global.udidForAmazonaPart2.ToString()},
                           {"custom_metric_3",Global.udidForAmazonaPart3.ToString()},
                           {"custom_metric_4", Global.udidForAmazonaPart4.ToString()},
                           {"custom_attrib_1", Param2.launchSource},
                           {"custom_attrib_2", Param3.NotificationType},
                           {"custom_attrib_3", Application.installerName},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // metric_1 is Global.cityID plus one, so city index 0 is sent as "1". Level,
                    // earned coins and stars come from Param2, Param6 and Param9 as strings, and
                    // attrib_1 holds the attempt result. This event numbers cities from cityID,
                    // not from cityIDForEnableChallenge as the challenge events do.
                    case AnalyticsEventName.level_attempt:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", (Global.cityID+1).ToString()},
                           {"custom_metric_2", Param2.level},
                           {"custom_metric_3",Param6.earnedGC},
                           {"custom_metric_4", Param9.EarnedStars},
                           {"custom_attrib_1", Param4.attemptResult},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // The three login events share a layout: Param4.gender in attrib_1,
                    // Param2.screenSource in attrib_2, an identifier in attrib_3 and Param5.minAge
                    // in attrib_4. fb_login takes attrib_3 from Param3.fBID.
                    case AnalyticsEventName.fb_login:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", Param4.gender},
                           {"custom_attrib_2", Param2.screenSource},
                           {"custom_attrib_3", Param3.fBID},
                           {"custom_attrib_4", Param5.minAge}
                       };
                        break;
                    // gplay_login keeps the fb_login layout but reads Param3.userID for attrib_3.
                    case AnalyticsEventName.gplay_login:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", Param4.gender},
                           {"custom_attrib_2", Param2.screenSource},
                           {"custom_attrib_3", Param3.userID},
                           {"custom_attrib_4", Param5.minAge}
                       };
                        break;
                    // gamecenter_login puts the placeholder "null" in attrib_3, so no identifier
                    // is sent with this event; the other three attributes match the other login
                    // events.
                    case AnalyticsEventName.gamecenter_login:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", Param4.gender},
                           {"custom_attrib_2", Param2.screenSource},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", Param5.minAge}
                       };
                        break;
                    // Only metric_2 carries data here, Param3.totalFriendCount; metric_1 stays
                    // "0".
                    case AnalyticsEventName.fb_invitee_join:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", Param3.totalFriendCount},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // Both counts come from Param9: noOfFriendsInvited in metric_1 and
                    // NoOfInvitesUsed in metric_2. Param9 also feeds EarnedStars to level_attempt,
                    // and the two events read different members of it.
                    case AnalyticsEventName.fb_invite_send:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", Param9.noOfFriendsInvited},
                           {"custom_metric_2", Param9.NoOfInvitesUsed},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // Every Seg_ case builds a placeholder payload, but the Contains("Seg_") check
                    // after the switch stops all of them from being logged. For these names, the
                    // only effect of the call is replacing paramDictFlurry.
                    case AnalyticsEventName.Seg_city_completed_1:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_city_completed_2:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_city_completed_3:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_city_completed_4:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_city_completed_5:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_city_completed_6:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_city_completed_7:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // The three device-type Seg_ events differ only in name. Which one arrives is
                    // decided by the caller, not by this method.
                    case AnalyticsEventName.Seg_deviceType_phone:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_deviceType_tablet:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_deviceType_unknown:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // The facebook and share Seg_ events follow the same placeholder pattern and
                    // are filtered out below like the rest.
                    case AnalyticsEventName.Seg_facebook_invited:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_facebook_loggedIn:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_intentShare_initiated:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // The three player-type Seg_ names are separate cases; this method does not
                    // choose among them, it only handles whichever name it is given.
                    case AnalyticsEventName.Seg_playerType_bigSpender:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_playerType_repeatSpender:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_playerType_spender:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // Slot machine played and unlocked are separate Seg_ names with the same empty
                    // layout.
                    case AnalyticsEventName.Seg_slot_machine_played:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_slot_machine_unlocked:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // The seven challenge-eligibility Seg_ events do not attach a city number. The
                    // city appears only in the event name, unlike challenge_completed, which sends
                    // it in metric_1.
                    case AnalyticsEventName.Seg_challenge_eligible_city1:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_challenge_eligible_city2:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_challenge_eligible_city3:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_challenge_eligible_city4:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_challenge_eligible_city5:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_challenge_eligible_city6:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    case AnalyticsEventName.Seg_challenge_eligible_city7:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "null"},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // store_screen_shown carries three attributes: Param2.screenSource,
                    // Param3.cTASource and Param4.tabShown. All four metrics are placeholders.
                    case AnalyticsEventName.store_screen_shown:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", Param2.screenSource},
                           {"custom_attrib_2", Param3.cTASource},
                           {"custom_attrib_3", Param4.tabShown},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // On an IAP tap, metric_1 and metric_2 carry Param3.gCValue and Param4.pCValue
                    // as given, and attrib_1 carries the SKU from Param2.iapSKU.
                    case AnalyticsEventName.store_iap_cta_tapped:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", Param3.gCValue},
                           {"custom_metric_2", Param4.pCValue},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", Param2.iapSKU},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // attrib_1 joins AndroidNative.instance.acquisitionSource and medium with a
                    // pipe, so "src" and "med" become "src|med". A null part concatenates as empty
                    // text, giving for example "|med". A null AndroidNative.instance, however,
                    // throws, and the catch drops the event.
                    case AnalyticsEventName.food_truck_festival_enabled:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", AndroidNative.instance.acquisitionSource+"|"+AndroidNative.instance.medium},
                           {"custom_attrib_2", "null"},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // Experiment registration sends Global.experimentID and Global.bucketID as
                    // attributes, so those globals must already hold the assignment when this is
                    // called.
                    case AnalyticsEventName.exp_register_player:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", Global.experimentID},
                           {"custom_attrib_2", Global.bucketID},
                           {"custom_attrib_3", "null"},
                           {"custom_attrib_4", "null"}
                       };
                        break;
                    // Pitch action reports four globals: pitch ID, pitch result, offer ID and
                    // product SKU. pitchID and offerID are the same fields currency_sourced
                    // attaches.
                    case AnalyticsEventName.pitch_action_taken:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", "0"},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", Global.pitchID},
                           {"custom_attrib_2", Global.pitchResult},
                           {"custom_attrib_3", Global.offerID},
                           {"custom_attrib_4", Global.skuOfProduct}
                       };
                        break;
                     // Both Android permission events share a layout. metric_1 is
                     // ServerDataHandler.gameSession as text, attrib_1 names the permission as a
                     // fixed string and attrib_2 is Global.writePermissionStatus.
                     case AnalyticsEventName.android_write_permission_dismissed:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", ServerDataHandler.gameSession.ToString()},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "WRITE_EXTERNAL_STORAGE"},
                           {"custom_attrib_2", Global.writePermissionStatus},
                           {"custom_attrib_3","null" },
                           {"custom_attrib_4", "null"}
                       };
                        break;
                     // This case also reads Global.writePermissionStatus for attrib_2, the same
                     // field as the storage permission event, while attrib_1 names GET_ACCOUNTS.
                     case AnalyticsEventName.android_get_account_permission_dismissed:
                        paramDictFlurry = new Dictionary<string, string>()
                        {
                           {"playerStat",  Param1.PlayerState()},
                           {"custom_metric_1", ServerDataHandler.gameSession.ToString()},
                           {"custom_metric_2", "0"},
                           {"custom_metric_3", "0"},
                           {"custom_metric_4", "0"},
                           {"custom_attrib_1", "GET_ACCOUNTS"},
                           {"custom_attrib_2", Global.writePermissionStatus},
                           {"custom_attrib_3","null" },
                           {"custom_attrib_4", "null"}
                       };
                        break;
                }

                // Sending requires both the enableFlurryAnalytics flag and
                // FlurryClass.isFlurryInitialized. With either one false, the payload is still
                // built but nothing is logged or stored, and no message is written.
                if (enableFlurryAnalytics && FlurryClass.isFlurryInitialized)
                {
                    // The filter tests the enum member name. Renaming a member therefore changes
                    // both the name Flurry receives and whether the event is filtered. Any name
                    // containing "Seg_" anywhere, matched case-sensitively, is skipped.
                    if (!eventName.ToString().Contains("Seg_"))
                    {


                        // Events go to Flurry when FlurryClass.playTesting is false and are
                        // written locally when it is true, never both.
                        if (!FlurryClass.playTesting)
                        {
                            // Flurry receives the enum member name as the event name, for example
                            // "level_attempt", together with the nine-entry dictionary as its
                            // parameters.
                            Prime31.FlurryAnalytics.logEvent(eventName.ToString(), paramDictFlurry);
                        }
                        else
                        {

                            // Flattens the entries of paramDict into "key:value" pairs joined by
                            // semicolons, so entries a=1 and b=2 become "a:1;b:2". The pairs
                            // follow the dictionary's enumeration order.
                            string strPair = string.Join(";", paramDict.Select(x => x.Key + ":" + x.Value).ToArray());
                            // A new FlurryClass is created on each play-testing send. Its
                            // localDBStringFormator receives the event name and the flattened
                            // string.
                            new FlurryClass().localDBStringFormator(eventName.ToString(), strPair);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message goes to the Unity log, prefixed with "flurry
                // Exception:". The stack trace is not logged and the exception is not rethrown, so
                // callers are not told the event was lost.
                Debug.Log("flurry Exception:  " + e.Message);

            }
        }
    }
}
