/*
 * Supplies the names and values for Firebase analytics events. EventName holds the event-name
 * strings. Param1 to Param4 act as four parameter slots: each getter writes its parameter key into
 * its class's static parameterPassed field as a side effect, then returns the value read from game
 * state. A caller must therefore read a property first and parameterPassed afterwards, because the
 * next getter on the same class overwrites the key. EMPTY marks a slot as unused by clearing the
 * key and returning null. Param1.PlayerState packs a full player snapshot into one pipe-separated
 * string.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SocialPlatforms;


/// <summary>
/// EventName has only static string fields, so the values can be changed at runtime from anywhere.
/// The empty constructor adds nothing. The string value, not the field name, is what gets logged.
/// </summary>
[System.Serializable]
public class EventName
{
    public EventName()
    {
    }

    /// <summary>
    /// Field name and logged value differ here: currencySource logs "CurrencySourced", and
    /// acquisitionData below logs "InstallSource".
    /// </summary>
    public static string currencySunk = "CurrencySunk";
    public static string currencySource = "CurrencySourced";
    /// <summary>
    /// The numeric prefixes 001 to 055 order the tutorial steps in the field names only. The logged
    /// strings carry just the level prefix and the step text.
    /// </summary>
    public static string ftue001_L1_AppStart = "L1_FTUE_AppStart";
    public static string ftue002_L1_FirstPrompt = "L1_FTUE_UIFirstPrompt";
    public static string ftue003_L1_SecondPrompt = "L1_FTUE_UISecondPrompt";
    public static string ftue004_L1_CitySelected = "L1_FTUE_CitySelected";
    public static string ftue005_L1_LevelSelected = "L1_FTUE_LevelSelected";
    public static string ftue006_L1_LevelStart = "L1_FTUE_LevelStart";
    public static string ftue007_L1_FirstPrompt = "L1_FTUE_FirstPrompt";
    public static string ftue008_L1_SecondPrompt = "L1_FTUE_SecondPrompt";
    public static string ftue009_L1_PastaPlaced = "L1_FTUE_PastaPlaced";
    public static string ftue010_L1_SaucePlaced = "L1_FTUE_SaucePlaced";
    public static string ftue011_L1_SauceCooked = "L1_FTUE_SauceCooked";
    public static string ftue012_L1_MixDone = "L1_FTUE_MixDone";
    public static string ftue013_L1_ServedToCustomer = "L1_FTUE_ServedToCustomer";
    public static string ftue014_L1_TipPickedUp = "L1_FTUE_TipPickedUp";
    public static string ftue015_L1_CoffeePromptShown = "L1_FTUE_CoffeePromptShown";
    public static string ftue016_L1_CoffeeReady = "L1_FTUE_CoffeeReady";
    public static string ftue017_L1_CoffeeServed = "L1_FTUE_CoffeeServed";
    public static string ftue018_L1_Level1Cleared = "L1_FTUE_Level1Cleared";
    public static string ftue019_L1_AchievementsOpened = "L1_FTUE_AchievementsOpened";
    public static string ftue020_L1_AchievementRewardClaimed = "L1_FTUE_AchievementRewardClaimed";
    public static string ftue021_L1_SecondLevelStart = "L1_FTUE_SecondLevelStart";
    public static string ftue022_L1_FirstUpgradePrompt1 = "L1_FTUE_FirstUpgradePrompt1";
    public static string ftue023_L1_FirstUpgradePrompt2 = "L1_FTUE_FirstUpgradePrompt2";
    public static string ftue024_L1_FirstUpgradeDone = "L1_FTUE_FirstUpgradeDone";
    public static string ftue025_L1_SecondLevelClear = "L1_FTUE_SecondLevelClear";
    public static string ftue026_L1_SecondUpgradeDone = "L1_FTUE_SecondUpgradeDone";
    public static string ftue027_L1_WhiteSaucePastaFTUEPrompt = "L1_FTUE_WhiteSaucePastaFTUEPrompt";
    public static string ftue028_L1_WhiteSaucePastaFTUEDone = "L1_FTUE_WhiteSaucePastaFTUEDone";

    /// <summary>
    /// The L2 steps repeat one pizza cycle three times, with suffixes 2 and 3: base, cheese, oven,
    /// baking, serve. Drag steps have separate DragStart and Done events, so the two can be
    /// compared.
    /// </summary>
    public static string ftue029_L2_FTUETapOnPizzaBase_Done = "L2_FTUE_TapOnPizzaBase_Done";
    public static string ftue030_L2_FTUEPutSomeCheese_Done = "L2_FTUE_PutSomeCheese_Done";
    public static string ftue031_L2_FTUEPutItInTheOven_DragStart = "L2_FTUE_PutItInTheOven_DragStart";
    public static string ftue032_L2_FTUEPutItInTheOven_Done = "L2_FTUE_PutItInTheOven_Done";
    public static string ftue033_L2_FTUEPizzaBaking_Done = "L2_FTUE_PizzaBaking_Done";
    public static string ftue034_L2_FTUEPizzaServeToCustomer_DragStart = "L2_FTUE_PizzaServeToCustomer_DragStart";
    public static string ftue035_L2_FTUEPizzaServeToCustomer_Done = "L2_FTUE_PizzaServeToCustomer_Done";
    public static string ftue036_L2_FTUECollectTip_Done = "L2_FTUE_CollectTip_Done";

    public static string ftue037_L2_FTUEStartMakingChickenWings_Done = "L2_FTUE_StartMakingChickenWings_Done";

    public static string ftue038_L2_FTUETapOnPizzaBase2_Done = "L2_FTUE_TapOnPizzaBase2_Done";
    public static string ftue039_L2_FTUEPutSomeCheese2_Done = "L2_FTUE_PutSomeCheese2_Done";
    public static string ftue040_L2_FTUEPutItInTheOven2_DragStart = "L2_FTUE_PutItInTheOven2_DragStart";
    public static string ftue041_L2_FTUEPutItInTheOven2_Done = "L2_FTUE_PutItInTheOven2_Done";
    public static string ftue042_L2_FTUEPizzaBaking2_Done = "L2_FTUE_PizzaBaking2_Done";

    public static string ftue043_L2_FTUEPizza1DragToEmptySLot_DragStart = "L2_FTUE_Pizza1DragToEmptySLot_DragStart";
    public static string ftue044_L2_FTUEPizza1DragToEmptySLot_Done = "L2_FTUE_Pizza1DragToEmptySLot_Done";
    public static string ftue045_L2_FTUEPizza2DragToEmptySLot_DragStart = "L2_FTUE_Pizza2DragToEmptySLot_DragStart";
    public static string ftue046_L2_FTUEPizza2DragToEmptySLot_Done = "L2_FTUE_Pizza2DragToEmptySLot_Done";
    public static string ftue047_L2_FTUEPizza2ServeToCustomer_DragStart = "L2_FTUE_Pizza2ServeToCustomer_DragStart";
    public static string ftue048_L2_FTUEPizza2ServeToCustomer_Done = "L2_FTUE_Pizza2ServeToCustomer_Done";

    public static string ftue049_L2_FTUETapOnPizzaBase3_Done = "L2_FTUE_TapOnPizzaBase3_Done";
    public static string ftue050_L2_FTUEPutSomeCheese3_Done = "L2_FTUE_PutSomeCheese3_Done";
    public static string ftue051_L2_FTUEAddSomeTomatoSauce_Done = "L2_FTUE_AddSomeTomatoSauce_Done";
    public static string ftue052_L2_FTUEPutItInTheOven3_DragStart = "L2_FTUE_PutItInTheOven3_DragStart";
    public static string ftue053_L2_FTUEPutItInTheOven3_Done = "L2_FTUE_PutItInTheOven3_Done";
    public static string ftue054_L2_FTUEPizzaBaking3_Done = "L2_FTUE_PizzaBaking3_Done";
    public static string ftue055_L2_FTUEPizzaServeToCustomer3_Done = "L2_FTUE_PizzaServeToCustomer3_Done";


    //Nonlinear FTUES
    public static string L1_ftueNonLinear_RetryFirstLevel = "L1_FTUE_NonLinear_RetryFirstLevel";

    public static string L1_ftueNonLinear_GoHomeAtLevel1End = "L1_FTUE_NonLinear_GoHomeAtLevel1End";
    public static string L1_ftueNonLinear_FTUELevelUp = "L1_FTUE_NonLinear_FTUELevelUp";
    public static string L1_ftueNonLinear_MissionFTUE = "L1_FTUE_NonLinear_MissionFTUE";

    public static string L1_ftueNonLinear_SauceBurntPromptShown = "L1_FTUE_NonLinear_SauceBurntPromptShown";
    public static string L1_ftueNonLinear_SauceBurntCompleted = "L1_FTUE_NonLinear_SauceBurntCompleted";
    public static string L2_ftueNonLinear_PizzaBurned = "L2_FTUE_NonLinear_PizzaBurned";

    // FTUE For Slot
    public static string Slot_FtueSlotMachineUnlockPopUpShown = "Slot_FTUESlotMachineUnlockPopUpShown";
    public static string Slot_FtueSlotMachineHintInLevelSelectionShown = "Slot_FTUESlotMachineHintInLevelSelectionShown";
    public static string Slot_FtueSlotMachineFirstTimeShown = "Slot_FTUESlotMachineFirstTimeShown";
    public static string Slot_FtueSlotMachineFirstTimeRun = "Slot_FTUESlotMachineFirstTimeRun";

    //store screen events
    public static string dailyRewardShown = "DailyRewardShown";
    public static string missionsAndAchievementsShown = "MissionsAndAchievementsShown";
    public static string gPlayMissionsAndAchievementsShown = "GPlayMissionsAndAchievementsShown";
    public static string upgradeScreenShown = "KitchenUpgradeScreenShown";
    public static string settingsScreenShown = "SettingsScreenShown";
    public static string locationStatScreenShown = "LocationStatScreeShown";
    public static string exteriorUpgradeScreenShown = "ExteriorUpgradeScreenShown";
    public static string exteriorUpgradeItemSelected = "ExteriorUpgradeItemSelected";
    public static string storeScreenShown = "StoreScreenShown";
    public static string storeScreenIAPCTATapped = "StoreScreenIAPCTATapped";
    public static string storeScreenIAPProcessComplete = "StoreScreenIAPProcessComplete";
    public static string incentVideoCTATapped = "IncentVideoCTATapped";
    public static string incentVideoProcessComplete = "IncentVideoProcessComplete";
    public static string interstitialAdShown = "InterstitialAdShown";

    //other events	
    public static string appLaunch = "AppLaunch";
    public static string levelAttempt = "LevelAttempt";
    public static string fBLogin = "FBLogin";
    public static string gPlayLogin = "GPlayLogin";
    public static string fBInviteSend = "FBInviteSend";
    public static string fBInviteeJoin = "FBInviteeJoin";

    public static string achievementCleared = "AchievementCleared";
    public static string missionCleared = "MissionCleared";
    public static string acquisitionData = "InstallSource";

    public static string foodTruckFestivalEnabled = "FoodTruckFestivalEnabled";

    //challange
    public static string challenge_Completed = "Challenge_Completed";

    //push event
    public static string challenge_NotificationRecieved = "Challenge_NotificationRecieved";

    public static string challenge_NotificationTapped = "Challenge_NotificationTapped";

    public static string challenge_LevelAttempt = "Challenge_LevelAttempt";

    public static string challenge_BoughtIn = "Challenge_BoughtIn";

}

//playerState Pram:
[System.Serializable]
public class Param1
{
    /// <summary>
    /// This is the key most recently chosen by a Param1 getter. It starts as "udid"; PlayerState
    /// changes it to "PlayerStat" and EMPTY clears it.
    /// </summary>
    public static string parameterPassed = "udid";
    public const string udid = "udid";
    /// <summary>
    /// This is one shared 20-slot buffer. Each PlayerState call overwrites every slot, so the
    /// result only reflects the latest call.
    /// </summary>
    static string[] playerStatData = new string[20];
    /// <summary>
    /// Builds the player snapshot. Slot positions carry the meaning in the joined string, so
    /// reordering or inserting slots changes how every consumer reads it. Slots 16 to 19 hold
    /// device model, network type, acquisition source and medium.
    /// </summary>
    public static string  PlayerState()
    {
        parameterPassed = "PlayerStat";
        playerStatData[0] = SystemInfo.deviceUniqueIdentifier.ToString();
        playerStatData[1] = FacebookManager.userId;
        playerStatData[2] = Global.latestCityUnlocked.ToString();//cityUnlocked
        // Global.latestCityUnlocked is 1-based here, so it must be at least 1, or the index falls
        // outside latestLevelUnlocked.
        playerStatData[3] = Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString();
        playerStatData[4] = PlayerExperience.PL.ToString();
        playerStatData[5] = Global.achievementCompletedCount.ToString();
        playerStatData[6] = Global.missionCompletedCount.ToString();
        playerStatData[7] = GameManager.TC.ToString();
        playerStatData[8] = GameManager.TG.ToString();
        playerStatData[9] = DailyRewardSystem.GetDaysRetained();
        playerStatData[10] = Global.SessionCount.ToString();
        // Lifetime session time plus the seconds since this run started, truncated to int. For
        // example, a stored 1000.0 plus a realtimeSinceStartup of 35.7 gives "1035", while slot 12
        // gives "35".
        playerStatData[11] = ((int)(Global.LifeTimeSessionTime + Time.realtimeSinceStartup)).ToString();
        playerStatData[12] = ((int)Time.realtimeSinceStartup).ToString();
        playerStatData[13] = Global.FBFriendsCount.ToString();
        playerStatData[14] = Global.monetizedGCCollection.ToString();
        playerStatData[15] = Global.monetizedPCCollection.ToString();
        playerStatData[16] = SystemInfo.deviceModel;
        playerStatData[17] = Global.NetworkType;
        playerStatData[18] = AndroidNative.instance.acquisitionSource;
        playerStatData[19] = AndroidNative.instance.medium;
        // string.Join treats null entries as empty, so a missing Facebook user id produces an
        // empty segment between two pipes. Twenty slots always yield nineteen separators.
        return string.Join("|", playerStatData);
    }
    /// <summary>
    /// Clears the key and returns null, signalling that this slot has no parameter.
    /// </summary>
    public static string EMPTY { get { parameterPassed = string.Empty; return null; } }

}


//default params 
[System.Serializable]
public class Param2
{
    /// <summary>
    /// This starts as "session_count", but every getter below overwrites it with its own key. The
    /// value therefore reflects the last property read.
    /// </summary>
    public static string parameterPassed = "session_count";
    public const string fbid = "fbid";
    //session count            
    public static string returnStatus = string.Empty;
    /// <summary>
    /// Callers fill these two fields directly. The AchievementIdentifier and MissionIdentifier
    /// getters return them unchanged, while also setting the key.
    /// </summary>
    public static string achievementIdentifier;
    public static string missionIdentifier;
    public static string DaysSinceChallengeStart
    {
        get
        {
            parameterPassed = "DaysSinceChallengeStart";
            // Global.challangeStartTime is a string parsed as an integer; int.Parse throws a
            // FormatException if it is not numeric. For example, "10" minus an elapsed value of 3
            // gives "7".
            return (int.Parse(Global.challangeStartTime) - Global.challangeElapsedTime).ToString();
        }
    }
    public static string ContentLocation
    {
        get
        {
            parameterPassed = "ContentLocation";
            return Global.cityIDForEnableChallenge.ToString();
        }
    }
    public static string sinkType
    {
        get
        {
            parameterPassed = "SinkType";
            return Global.sinkType;
        }
    }



    #region SlotMachine

    //Slot Machine Events new params

    public static string sourceType
    {
        get
        {
            parameterPassed = "SourceType";
            return Global.sourceType;
        }
    }
    public static string transition
    {
        get
        {
            parameterPassed = "Transition";
            return Global.transitionType;
        }
    }
    public static string contentLevel
    {
        get
        {
            parameterPassed = "ContentLevel";
            // This uses the same 1-based city index as Param1.PlayerState, so
            // Global.latestCityUnlocked must be at least 1.
            return Global.latestLevelUnlocked[Global.latestCityUnlocked - 1].ToString();
        }
    }

    public static string launchSource
    {
        get
        {
            parameterPassed = "LaunchSource";
            return Global.launchSource;
        }
    }

    public static string screenSource
    {
        get
        {
            parameterPassed = "ScreenSource";
            return Global.invokedFromState;
        }
    }

    #endregion //:SlotMachine



    public static string iapSKU
    {
        get
        {
            parameterPassed = "IAP_SKU";
            return InAppPurchaseScript.productSKU;
        }
    }
    public static string ReturnStatus
    {
        get
        {
            parameterPassed = "ReturnStatus";
            return returnStatus;
        }
        // The setter only stores the value. It leaves parameterPassed unchanged, so setting
        // ReturnStatus does not select the key.
        set
        {
            returnStatus = value;
        }
    }
    public static string gCValue
    {
        get
        {
            parameterPassed = "GCValue";
            // This returns an empty value and exists only to set the key. Param3.gCValue uses the
            // same "GCValue" key but returns the soft-currency total.
            return string.Empty;
        }
    }
    public static string clickThrough
    {
        get
        {
            parameterPassed = "ClickThrough";
            return string.Empty;
        }
    }

    public static string level
    {
        get
        {
            parameterPassed = "Level";
            // This reads Global.levelNumber, whereas Param3.attemptCount indexes with
            // GameManager.levelNumber.
            return (Global.levelNumber).ToString();
        }
    }
    public static string inviterFBID
    {
        get
        {
            parameterPassed = "InviterFBID";
            // This returns the current user's own Facebook id, the same source as Param3.fBID.
            return FacebookManager.userId;
        }
    }
    public static string ExteriorUpgradeItem
    {
        get
        {
            // The logged key "UpgradeItem" differs from the property name.
            parameterPassed = "UpgradeItem";
            return Global.upgradeName;
        }
    }

    public static string AchievementIdentifier
    {
        get
        {
            parameterPassed = "AchievementIdentifier";
            return achievementIdentifier;
        }
    }

    public static string MissionIdentifier
    {
        get
        {
            parameterPassed = "MissionIdentifier";
            return missionIdentifier;
        }
    }

    /// <summary>
    /// Clears the key and returns null for an unused second slot.
    /// </summary>
    public static string EMPTY { get { parameterPassed = string.Empty; return null; } }
}

//event custom params
[System.Serializable]
public class Param3
{
    /// <summary>
    /// This starts as "lifetime_session_time" until the first getter replaces it.
    /// </summary>
    public static string parameterPassed = "lifetime_session_time";
    public const string content_city_number = "content_city_number";
    /// <summary>
    /// Callers set these before reading SKUGCValue, SKUPCValue or NextAction, which return them
    /// as-is.
    /// </summary>
    public static string sKUGCValue, sKUPCValue, nextAction;
    public static string notificationType;
    public static string SKUGCValue
    {
        get
        {
            parameterPassed = "GCValue";
            return sKUGCValue;
        }
    }
    public static string SKUPCValue
    {
        get
        {
            parameterPassed = "PCValue";
            return sKUPCValue;
        }
    }
    public static string FinalRewardGC
    {
        get
        {
            parameterPassed = "FinalRewardGC";
            // FinalRewardGC indexes by Global.cityID, while ContentLevel below indexes by
            // Global.cityIDForEnableChallenge. Both indexes must be valid for their arrays.
            return Global.challengeCoinRewarded[Global.cityID].ToString();
        }
    }
    public static string ContentLevel
    {
        get
        {
            parameterPassed = "ContentLevel";
            return Global.challangeCurrentLevelNo[Global.cityIDForEnableChallenge].ToString();
        }
    }
    public static string gCSunk
    {
        get
        {
            parameterPassed = "GCSunk";
            return Global.gcSunk;//sink + gc amount
        }
    }
    public static string gCSourced
    {
        get
        {
            parameterPassed = "GCSourced";
            return Global.gcSourced;//source + gc amount
        }
    }

    /// <summary>
    /// Each double variant sets the same key as its string counterpart, such as "GCSourced". It
    /// returns a number so it can be logged as a numeric parameter.
    /// </summary>
    public static double gCSourcedDouble
    {
        get
        {
            parameterPassed = "GCSourced";
            return Global.gcSourcedDouble;//source + gc amount
        }
    }
    public static double pCSourcedDouble
    {
        get
        {
            parameterPassed = "PCSourced";
            return Global.pcSourcedDouble;

        }
    }

    public static double gCSunkDouble
    {
        get
        {
            parameterPassed = "GCSunk";
            return Global.gcSunkDouble;//sink + gc amount
        }
    }

    public static double pCSunkDouble
    {
        get
        {
            parameterPassed = "PCSunk";
            return Global.pcSunkDouble;
        }
    }

    public static string rewardDay
    {
        get
        {
            parameterPassed = "RewardDay";
            // The current in-game day is appended to a fixed prefix. For example, day 3 gives
            // "DailyRewardD3".
            return "DailyRewardD" + DailyRewardSystem.userCurrentDayInGame;
        }
    }
    public static string tabShown
    {
        get
        {
            parameterPassed = "TabShown";
            return Global.newScreenTab;
        }
    }
    public static string cTASource
    {
        get
        {
            parameterPassed = "CTASource";
            return Global.ctaSource;
        }
    }
    public static string gCValue
    {
        get
        {
            parameterPassed = "GCValue";
            return GameManager.TC.ToString();
        }
    }
    public static string pCValue
    {
        get
        {
            parameterPassed = "PCValue";
            return string.Empty;
        }
    }
    public static string contentType
    {
        get
        {
            parameterPassed = "ContentType";
            return string.Empty;
        }
    }
    public static string attemptCount
    {
        get
        {
            parameterPassed = "AttemptCount";
            // Challenge counts are used only when the city's challenge is both unlocked and
            // enabled. Otherwise normal level counts are used.
            if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID])
                return Global.levelAttemptCountPerCity[Global.cityID][GameManager.challangeLevelNumber - (Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID])].ToString();
            else
                return Global.levelAttemptCountPerCity[Global.cityID][(GameManager.levelNumber) - (Global.cityID * Global.totalLevelsPerCity[Global.cityID])].ToString();
        }
    }

    public static double attemptCountDouble
    {
        get
        {
            parameterPassed = "AttemptCount";
            // This uses the same branch and index arithmetic as attemptCount, returning the stored
            // count as a double instead of text.
            if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID])
                return Global.levelAttemptCountPerCity[Global.cityID][GameManager.challangeLevelNumber - (Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID])];
            else
                return Global.levelAttemptCountPerCity[Global.cityID][(GameManager.levelNumber) - (Global.cityID * Global.totalLevelsPerCity[Global.cityID])];
        }
    }
    public static string fBID
    {
        get
        {
            parameterPassed = "FBID";
            return FacebookManager.userId;
        }
    }
    public static string userID
    {
        get
        {
            parameterPassed = "UserID";
            return Global.userGPlayID;
        }
    }

    public static string inviteeCount
    {
        get
        {
            parameterPassed = "InviteeCount";
            // This returns the literal four-character text "null", not a null reference.
            return "null";
        }
    }
    public static string totalFriendCount
    {
        get
        {
            parameterPassed = "TotalFriendCount";
            return Global.FBFriendsCount.ToString();
        }
    }


    public static string NextAction
    {
        get
        {
            parameterPassed = "NextAction";
            return nextAction;
        }
    }
    public static string NotificationType
    {
        get
        {
            parameterPassed = "NotificationType";
            return notificationType;
        }
    }

    public static string CurrentUpgradeLevel
    {
        get
        {
            parameterPassed = "UpgradeItemCurrentLevel";
            return Global.itemCurrentUpgradeLevel.ToString();
        }
    }

    /// <summary>
    /// Clears the key and returns null, leaving the third slot empty.
    /// </summary>
    public static string EMPTY { get { parameterPassed = string.Empty; return null; } }
}

//event custom params
[System.Serializable]
public class Param4
{
    /// <summary>
    /// This starts as "current_session_time" until a getter replaces it.
    /// </summary>
    public static string parameterPassed = "current_session_time";
    public const string content_level_number = "content_level_number";
    public static string nextAction;
    public static string FinalRewardPC
    {
        get
        {
            parameterPassed = "FinalRewardPC";
            return Global.challengeGemRewarded[Global.cityID].ToString();
        }
    }
    public static string pCSunk
    {
        get
        {
            parameterPassed = "PCSunk";
            return Global.pcSunk;
        }
    }
    public static string pCSourced
    {
        get
        {
            parameterPassed = "PCSourced";
            return Global.pcSourced;
        }
    }

    public static string rewardGC
    {
        get
        {
            parameterPassed = "RewardGC";
            // This returns the same Global.gcSourced value as Param3.gCSourced, but under the key
            // "RewardGC".
            return Global.gcSourced;
        }
    }
    public static string tabShown
    {
        get
        {
            parameterPassed = "TabShown";
            return Global.newScreenTab;
        }
    }
    public static string pCValue
    {
        get
        {
            parameterPassed = "PCValue";
            return GameManager.TG.ToString();// In game Premium Currency
        }
    }
    public static string videoStart
    {
        get
        {
            parameterPassed = "VideoStart";
            return string.Empty;
        }
    }
    public static string videoComplete
    {
        get
        {
            parameterPassed = "VideoComplete";
            return string.Empty;
        }
    }

    public static string networkType
    {
        get
        {
            parameterPassed = "NetworkType";
            return string.Empty;
        }
    }

    #region "AttemptResult"
    //LevelAttempt event params
    public static string attemptResult
    {
        get
        {
            parameterPassed = "AttemptResult";
            // This requires MenuSystem.instance to exist and carry a LevelResultState component,
            // because the flag below is read from it.
            LevelResultState _levelRStat = MenuSystem.instance.GetComponent<LevelResultState>();
            // If the level has not failed, the result is "LevelCleared" whatever the current menu
            // state. A failure is "LevelFailed" only while the result screen is showing.
            if (_levelRStat.isLevelFailed)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
                {
                    return "LevelFailed";
                }
                else if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
                {
                    // Failing while in the pause menu is reported the same way as any other
                    // non-result state.
                    return "LevelAbandoned";
                }
                else
                {
                    return "LevelAbandoned";  //app closed while in level => level abandoned
                }

            }
            else
            {
                return "LevelCleared";
            }            
        }
    }
    #endregion

    #region "For Login event"

    public static string gender
    {
        get
        {
            parameterPassed = "Gender";
            return Global.userFBGender;
        }
    }
    #endregion

    public static string NextAction
    {
        get
        {
            parameterPassed = "NextAction";
            return nextAction;
        }
    }

    /// <summary>
    /// Clears the key and returns null for an unused fourth slot.
    /// </summary>
    public static string EMPTY { get { parameterPassed = string.Empty; return null; } }

}
