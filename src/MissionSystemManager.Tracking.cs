/*
 * Tracks per-city missions: each city's missions sit in a static array built once from JSON by
 * ParseMissionData and tagged by position from a static ID table, with unlocked, claimed and
 * progress fields kept in PlayerPrefs. CheckMissions reloads sets 1 to 8 with LoadMission, tests
 * the current city's set against Global counters and UpgradeManager levels, then saves them all.
 * Timed and end-of-level missions have their own methods that judge one slot and save at once, so
 * their result outlives the next reload. Unlocks pin progress to the target and often go through
 * ReportMissionCleared; ClaimMissionReward later pays coins and XP.
 */
using Firebase.Analytics;
using System.Collections.Generic;
using System;
using UnityEngine;
using MiniJSON;

/// <summary>
/// MonoBehaviour that holds the scene references used for reward effects. The mission data itself
/// is static, so every caller and any second instance read and write the same arrays.
/// </summary>
public class MissionSystemManager : MonoBehaviour
{
    /// <summary>
    /// Per-slot anchors used by ClaimMissionReward. Entry b supplies the coin and xp start
    /// transforms for mission slot b, so the array needs an entry for every slot that can be
    /// claimed, up to 24 for set 3, or the indexing throws IndexOutOfRangeException.
    /// </summary>
    public StartMissionPosition[] startMissionPosition;
    public int totalNoOfMissionSets;

	[HideInInspector]
	public float targetTimeForMissionCoinPack = 1.0f;
	[HideInInspector]
	public float targetTimeForMissionEmptyGrill = 5.0f;

    /// <summary>
    /// One static array per city, where slot i holds the i-th item of that city's JSON list. The
    /// arrays outlive scene changes and are shared by every caller. ParseMissionData fills only
    /// sets 1 to 8, and only while each one is still null.
    /// </summary>
    public static Missions1[] missionSet1;
    public static Missions2[] missionSet2;
    public static Missions3[] missionSet3;
    public static Missions4[] missionSet4;
    public static Missions5[] missionSet5;
    public static Missions6[] missionSet6;
    public static Missions7[] missionSet7;
    public static Missions8[] missionSet8;
    public static Missions9[] missionSet9;
    public static Missions10[] missionSet10;
    public static Missions11[] missionSet11;
    public static Missions12[] missionSet12;

    /// <summary>
    /// Slot table for missionSet1. ParseMissionData copies missIDs[i] into the i-th parsed mission,
    /// so the Missions list must follow this order. With 18 entries here, a 19th JSON item throws
    /// IndexOutOfRangeException when its mission_title is read.
    /// </summary>
    public static Mission1Ids[] missIDs = {Mission1Ids.serve50RedSaucePastas,Mission1Ids.serve50WhiteSaucePastas,
        Mission1Ids.goToStoreFreeSectionAndEarnFreeCoins,Mission1Ids.fullyUpgradeRedSaucePan,
        Mission1Ids.fullyUpgradeWhiteSaucePan,Mission1Ids.upgradeRedPastaSaucePanAtleastOnce,
        Mission1Ids.upgradeWhitePastaSaucePanAtleastOnce,Mission1Ids.serve40CupsOfCoffee,
        Mission1Ids.upgradeCoffeeAtleastOnce,Mission1Ids.fullyUpgradeTheOven,Mission1Ids.fullyUpgradeGarlicBread,
        Mission1Ids.serve2CupsOfCoffeeIn3Seconds,Mission1Ids.serve3CupsOfCoffeeIn5Seconds,Mission1Ids.upgradePlatesAtleastOnce,Mission1Ids.burnRedPastaSauceAtleastOnce,Mission1Ids.upgradeAllKitchenAppliancesAtleastOnce,Mission1Ids.fullyUpgradeAllPastaPlates,
        Mission1Ids.placePastasOnAllthePlateAtOnce};

    /// <summary>
    /// Slot table for missionSet2, read from the Pizza_Missions list. It has 20 entries, so a 21st
    /// JSON item throws on its title. The set-2 checker and the pizza timed methods index the set
    /// in this same order.
    /// </summary>
    public static Mission2Ids[] miss2IDs = {Mission2Ids.upgradeIcedTeaDispensertolevel1,Mission2Ids.purchaseAnExtraspaceOnTheTabletop,
        Mission2Ids.serve2Pizzasin10seconds,Mission2Ids.upgradeEveryApplianceToLevel1,Mission2Ids.upgradeRoundPizzaBaseToLevel1,
        Mission2Ids.serve2LemonIcedTeasIn7Seconds,Mission2Ids.serve140LemonIcedTeas,Mission2Ids.purchase3IngredientUpgrades,
        Mission2Ids.purchaseAnUpgradeWorthAtLeast4000Coins,Mission2Ids.purchase10IngredientUpgrades,Mission2Ids.upgradeyourDeepFryerToLevel3,
        Mission2Ids.purchaseAnUpgradeThatOnlyIncreasesTippingTime,Mission2Ids.purchaseAllTheSpacesOnTheTableTop,
        Mission2Ids.fillTheTabletopWithDifferentDishes,Mission2Ids.serve5ChickenWingsIn8Seconds,Mission2Ids.upgradeLemonIcedTeaToLevel3,
        Mission2Ids.serve400ChickenWings,Mission2Ids.treatEveryInterestingCustomerWithATruffleInALevel,Mission2Ids.serve4PizzasIn5Seconds,
        Mission2Ids.upgradeEveryTipIncreasingItemToLevel2};


    /// <summary>
    /// Slot table for missionSet3 (Mexican_Missions), with 24 entries. Set 3 is the longest set, so
    /// it also sets the minimum length of startMissionPosition.
    /// </summary>
    public static Mission3Ids[] miss3IDs = {Mission3Ids.collectTipFromEveryCustomer,Mission3Ids.upgradeSmoothieDispenserToLevel1,
    Mission3Ids.upgradeQuesadillaPanToLevel1,Mission3Ids.purchaseAnExtraTableTopSpace,Mission3Ids.serve2QuesadillasIn4Seconds,
    Mission3Ids.upgradeChickenSteakPanToLevel1,Mission3Ids.dontLeaveAnyDishOrIngredientBehindAtEndOfLevel,
    Mission3Ids.serve2SmoothiesIn7Seconds,Mission3Ids.upgradeChickenSteakAndQuesadillaToLevel1,
    Mission3Ids.collectMoneyOf4PeopleFromLeftToRight,Mission3Ids.upgradeStrawberrySmoothieToLevel1,
    Mission3Ids.serve4QuesadillasIn10Seconds,Mission3Ids.fillTheTabletopWithDifferentDishes,
    Mission3Ids.upgradePlatesToLevel1,Mission3Ids.serve4ChimichangaIn6Seconds,Mission3Ids.serve500Customers,
    Mission3Ids.upgradeEveryIngredientToLevel1,Mission3Ids.serve10Churros,Mission3Ids.makeEverySingleDish,Mission3Ids.purchase7UpgradesThatIncreasesTips,
    Mission3Ids.upgradeCornGrillToLevel2,Mission3Ids.serve100CornDishes,Mission3Ids.upgradeEveryExteriorItemToLevel1,Mission3Ids.serve1000MainDishes};


    /// <summary>
    /// Slot table for missionSet4 (Bakery_Missions), with 19 entries, in the order that the set-4
    /// checker and the bakery timed and sad-customer methods rely on.
    /// </summary>
    public static Mission4Ids[] miss4IDs = { Mission4Ids.UpgradeEveryApplianceToLevel1,Mission4Ids.Serve2CakesIn5Seconds,Mission4Ids.UpgradeYourHotChocolateDispenserToLevel2,Mission4Ids.Serve2GlassesOfHotChocolateIn5seconds,Mission4Ids.DontMakeASingleCustomerSadThroughOutTheLevel,Mission4Ids.UpgradeGreenButterCreamToLevel1,Mission4Ids.Serve4KidsInaRow,Mission4Ids.DontLeaveaSingleDishOrIngredientBehindAtTheEndOfaLevel,Mission4Ids.Serve100Waffles,Mission4Ids.Make200Cakes,Mission4Ids.KeepASpotOnTheWaffleServingTableOccupiedForAsLongAsPossible,
        Mission4Ids.CollectTheMoneyOf4CustomersAtOnceFromRightToLeft,Mission4Ids.Serve4CakesIn8Seconds,Mission4Ids.UpgradeBothCakeMouldsToLevel1,Mission4Ids.RepeatALevelRightAfterPlayingIt,Mission4Ids.FillTheTabletopWithDifferentCakes,Mission4Ids.UpgradeYourIngredients7Times,Mission4Ids.UpgradeEveryExteriorItemToLevel1,Mission4Ids.Serve150CakesWithCherryOnIt};

    /// <summary>
    /// Slot table for missionSet5 (Sandwich_Missions), with 20 entries. Slots 1 and 10 are judged
    /// by CheckMissionForEmptyGrill and CheckMissionForSadCustomerForCity5 instead of the set-5
    /// checker.
    /// </summary>
    public static Mission5Ids[] miss5IDs = { Mission5Ids.IncreaseYourUsableTabletopSpace,Mission5Ids.DontLeaveTheGrillForMoreThan5SecondsThroughoutALevel,Mission5Ids.Serve100Sandwich,Mission5Ids.UpgradeYourGrillOnce,
        Mission5Ids.Serve5Kids,Mission5Ids.UpgradeEveryApplianceToLevel1,Mission5Ids.UpgradeBeanBags,Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients,Mission5Ids.ImproveTheQualityOfYourOnion,Mission5Ids.Server350SandwichesWithCheese,Mission5Ids.DontLeaveASingleCustomerSadDuringALevel,
        Mission5Ids.CollectTheMoneyOf4CustomersIn1Second,Mission5Ids.Serve20Cookies,Mission5Ids.UpgradeEveryApplianceToLevel2,Mission5Ids.Serve500Cola,
        Mission5Ids.FillTheWholeTabletopWithDifferentDishes,Mission5Ids.UpgradeTheChessBoard,Mission5Ids.Serve4SandwichIn3Seconds,Mission5Ids.Serve4Clientsin3Seconds,Mission5Ids.Buy10ExteriorUpgrades};

    /// <summary>
    /// Slot table for missionSet6 (AsianCafe_Missions), with 19 entries. Slots 1, 5 and 8 are the
    /// timed ones handled by the tea, tofu and pudding methods.
    /// </summary>
    public static Mission6Ids[] miss6IDs = {Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop,Mission6Ids.Serve3TeaCupsIn8Seconds,Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel,
        Mission6Ids.Upgrade3Ingridients,Mission6Ids.BuyYourFoodTruckAMahjong,Mission6Ids.Serve5TofuIn7Seconds,Mission6Ids.UpgradeAsianPuddingToLevel3,Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow,Mission6Ids.Serve2PuddingsIn2Seconds,
        Mission6Ids.MakeEverySingleDish,Mission6Ids.MakeYourFoodTruckmoreEntertaining,Mission6Ids.Serve50Fishes,
        Mission6Ids.FillTheWholeTabletopWithDifferentDishes,Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull,Mission6Ids.Fill9PansWithFoodAtOnce,
        Mission6Ids.Serve1000Dishes,Mission6Ids.Serve30PiecesOfPudding,Mission6Ids.Serve1000BowlsOfSoyGravy,Mission6Ids.Purchase15ExteriorUpgrades};

    /// <summary>
    /// Slot table for missionSet7 (BBQ_Missions), with 20 entries. Slot 0 is judged by
    /// CheckMissionForSadCustomerForCity7 rather than by the set-7 checker.
    /// </summary>
    public static Mission7Ids[] miss7IDs = {Mission7Ids.DontLoseASingleCustomerInAlevel,Mission7Ids.CollectTipFromEachCustomerInALevel,Mission7Ids.Serve25DishesWithPorkChop,Mission7Ids.UpgradeYourGrillToLevel1,
        Mission7Ids.UpgradeEveryItemInYourKitchenAtLeastOnce,Mission7Ids.UpgradeAny3DifferentIngredientsAtleastOnce,Mission7Ids.Serve2PortionsOfPorkChopsAndGrilledZucchiniIn10Seconds,Mission7Ids.UpgradeEveryItemInYourExteriorAtleastOnce,
        Mission7Ids.Serve100DishesWithPorkChop,Mission7Ids.UpgradeYourDartboardToLevel2,Mission7Ids.UpgradeYourRootBeerDispenserToLevel3,Mission7Ids.Serve3RootBeersIn6Seconds,
        Mission7Ids.DontLoseAnyCustomersFor5LevelsInARow,Mission7Ids.Serve500DishesWithPorkChop,Mission7Ids.UpgradeEveryItemInYourKitchenUpgradesTwice,Mission7Ids.UpgradeEveryItemInYourExteriorUpgradesTwice,
        Mission7Ids.Serve3CornDogsIn6Seconds,Mission7Ids.Serve3MacnCheeseIn6Seconds,Mission7Ids.FullyUpgradeAllKitchenItems,Mission7Ids.FullyUpgradeAllExteriorItems};

    /// <summary>
    /// Slot table for missionSet8 (Breakfast_Missions), with 23 entries. The last slot, 22, is the
    /// coin-collection timed mission.
    /// </summary>
    public static Mission8Ids[] miss8IDs = {
        Mission8Ids.Serve4WomenInARow,Mission8Ids.Serve2CustomerIn1Sec,Mission8Ids.DontLoseASingleCustomerDuringALevel,
        Mission8Ids.UpgradeYourEggPanAtleastOnce,Mission8Ids.PurchaseAnExtraTabletopSpace,Mission8Ids.UpgradeYourJuicMixerAtleastOnce,
        Mission8Ids.Serve2EggIn3Seconds,Mission8Ids.UpgradeYourBaconFryPanAtleastOnce,Mission8Ids.Serve2PancakesIn7Seconds,
        Mission8Ids.Serve2GlassesOfJuiceIn2Seconds,Mission8Ids.DontLeaveTheEggPanEmptyForMoreThan6SecondsThroughoutLevel,
        Mission8Ids.KeepSausageOnTheFoodWarmerForExactly5Seconds,Mission8Ids.UpgradeYourSausagePanAtleastOnce,
        Mission8Ids.DontLeaveASingleCustomerSadDuringALevel,Mission8Ids.UpgradePlatesToAtleastOnce,
        Mission8Ids.FillTheWholeTabletopWithDifferentDishes,Mission8Ids.Upgrade5Ingredients,
        Mission8Ids.PurchaseAnUpgradeThatIncreasesTips,Mission8Ids.Serve4SausagesIn6Seconds,Mission8Ids.Serve100Pancakes,
        Mission8Ids.UseUpto1000Ingredients,Mission8Ids.Purchase15ExteriorUpgrades,Mission8Ids.CollectCoinsFrom5CustomersUnder5Seconds
    };

    /// <summary>
    /// One-element tables that hold each enum's default value. ParseMissionData reads none of them.
    /// </summary>
    public static Mission9Ids[] miss9IDs = new Mission9Ids[1];
    public static Mission10Ids[] miss10IDs = new Mission10Ids[1];
    public static Mission11Ids[] miss11IDs = new Mission11Ids[1];
    public static Mission12Ids[] miss12IDs = new Mission12Ids[1];

    private static MissionSystemManager _instance;
    /// <summary>
    /// Lazy accessor. If Awake has not stored an instance yet, the first read searches the scene
    /// with FindObjectOfType. When no MissionSystemManager exists, it returns null and searches
    /// again on the next read.
    /// </summary>
    public static MissionSystemManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(MissionSystemManager)) as MissionSystemManager;
            }
            return _instance;
        }
    }
    /// <summary>
    /// Keeps the first instance that registers. A later instance's Awake leaves the stored
    /// reference alone, so instance keeps pointing at the earlier object.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }


    /// <summary>
    /// Destination of the 10 coin collectibles spawned for each claim. xpTragetPos below is the
    /// destination of the 5 XP collectibles.
    /// </summary>
    public Transform coinTargetPos;
    public Transform xpTragetPos;
    public bool missionRelatedToLevelsInPerInGameSession;
    /// <summary>
    /// Set to true by ClaimMissionReward as soon as the level-up guard passes, even when the chosen
    /// mission turns out to be locked. Nothing in this class sets it back to false.
    /// </summary>
    public bool claimMissionRewardClicked;

    /// <summary>
    /// Share of the current city's missions that are unlocked, from 0 to 1, recomputed by
    /// LoadMission. For example, 6 unlocked out of 24 gives 0.25.
    /// </summary>
    public static float missionCompletedProgress;

    /// <summary>
    /// Full evaluation pass for the current city. It reloads from PlayerPrefs first, so any
    /// in-memory unlock that was not saved since the last pass is replaced by the stored value.
    /// Every unlock path must therefore save before the next CheckMissions.
    /// </summary>
    public void CheckMissions()
    {
        // LoadMission also recomputes missionCompletedCount and missionCompletedProgress. Those
        // values describe the state before this pass, so unlocks made below show up only on the
        // next call.
        LoadMission();
        // Global.cityID selects the set: city 0 uses missionSet1, city 1 uses missionSet2, and so
        // on up to city 11 with missionSet12. Any other value skips evaluation but still reaches
        // the save below.
        switch (Global.cityID)
        {
            case 0:
                // The loop index is cast to the enum, which assumes each enum value equals its
                // slot in the array. A slot with no case in the checker is simply passed over,
                // which is how timed and end-of-level missions are skipped here.
                for (int i = 0; i < missionSet1.Length; i++)
                {
                    CheckMissionSet1((Mission1Ids)i);
                }
                // The two timed coffee missions are also judged on every pass. Each call clears
                // its own counter when the target is not newly met, and each saves all sets on its
                // own.
                ChecknoOfCoffeeServedIn3Seconds();
                ChecknoOfCoffeeServedIn5Seconds();
                break;
            case 1:
                for (int i = 0; i < missionSet2.Length; i++)
                {
                    CheckMissionSet2((Mission2Ids)i);
                }
                break;
            case 2:
                for (int i = 0; i < missionSet3.Length; i++)
                {
                    CheckMissionSet3((Mission3Ids)i);
                }
                break;
            case 3:
                for (int i = 0; i < missionSet4.Length; i++)
                {
                    CheckMissionSet4((Mission4Ids)i);
                }
                break;
            case 4:
                for (int i = 0; i < missionSet5.Length; i++)
                {
                    CheckMissionSet5((Mission5Ids)i);
                }
                break;
            case 5:
                for (int i = 0; i < missionSet6.Length; i++)
                {
                    CheckMissionSet6((Mission6Ids)i);
                }
                break;
            case 6:
                for (int i = 0; i < missionSet7.Length; i++)
                {
                    CheckMissionSet7((Mission7Ids)i);
                }
                // For city 6, the four timed BBQ checks also run on every pass. Each one resets
                // its counter unless it unlocks and saves all sets, so one CheckMissions writes
                // PlayerPrefs five times.
                CheckNoOfBBQPork_N_ZucchiniServedIn10Seconds();
                CheckNoOfBBQRootBeersServe3In6Seconds();
                CheckNoOfBBQCornDogsServe3In6Seconds();
                CheckNoOfBBQMac_N_CheeseServe3In6Seconds();
                break;
            case 7:
                for (int i = 0; i < missionSet8.Length; i++)
                {
                    CheckMissionSet8((Mission8Ids)i);
                }
                break;
            case 8:
                // Sets 9 to 12 must be non-null before this branch runs, because ParseMissionData
                // does not create them.
                for (int i = 0; i < missionSet9.Length; i++)
                {
                    CheckMissionSet9((Mission9Ids)i);
                }
                break;
            case 9:
                for (int i = 0; i < missionSet10.Length; i++)
                {
                    CheckMissionSet10((Mission10Ids)i);
                }
                break;
            case 10:
                for (int i = 0; i < missionSet11.Length; i++)
                {
                    CheckMissionSet11((Mission11Ids)i);
                }
                break;
            case 11:
                for (int i = 0; i < missionSet12.Length; i++)
                {
                    CheckMissionSet12((Mission12Ids)i);
                }
                break;
        }
        // Writes sets 1 to 8.
        SaveMissions();
    }

    /// <summary>
    /// Judges one set-1 mission. Most cases share one shape. When the live value reaches
    /// targetProgress and the mission is locked, it is unlocked, pinned to the target, reported,
    /// and mission onboarding is raised. Otherwise the live value is copied into currentProgress.
    /// Example: with a target of 50 and 30 served, progress becomes 30; at 50 served the mission
    /// unlocks with progress 50.
    /// </summary>
    public void CheckMissionSet1(Mission1Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission1Ids.serve50RedSaucePastas:
                // Unlocking is one-way. No branch in this method sets isUnlocked back to false, so
                // a later drop in the counter never relocks a mission.
                if (Global.totalNoOfRedPastaServed >= missionSet1[0].targetProgress && !missionSet1[0].isUnlocked)
                {
                    missionSet1[0].isUnlocked = true;
                    missionSet1[0].currentProgress = missionSet1[0].targetProgress;
                    // ReportMissionCleared receives the 1-based slot, so slot 0 is reported as
                    // mission 1. It also saves slot 0 of the current city's set straight away,
                    // before the end-of-pass save.
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    // Raised on every set-1 unlock, including the timed coffee ones. This class
                    // only ever sets the flag to true.
                    Global.showOnBoardingForMissions = true;
                }
                // Progress follows Global.totalNoOfRedPastaServed only while the mission is locked
                // and the stored progress has not passed the target. After unlocking, progress
                // stays at the target value written above.
                if (!missionSet1[0].isUnlocked && missionSet1[0].currentProgress <= missionSet1[0].targetProgress)
                {
                    missionSet1[0].currentProgress = Global.totalNoOfRedPastaServed;
                }
                break;
            case Mission1Ids.serve50WhiteSaucePastas:
                // Same rule as slot 0, driven by Global.totalNoOfWhitePastaServed; this slot is
                // saved and reported as mission 2.
                if (Global.totalNoOfWhitePastaServed >= missionSet1[1].targetProgress && !missionSet1[1].isUnlocked)
                {
                    missionSet1[1].isUnlocked = true;
                    missionSet1[1].currentProgress = missionSet1[1].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[1].isUnlocked && missionSet1[1].currentProgress <= missionSet1[1].targetProgress)
                {
                    missionSet1[1].currentProgress = Global.totalNoOfWhitePastaServed;
                }
                break;
            case Mission1Ids.goToStoreFreeSectionAndEarnFreeCoins:
                // One-shot flag mission. Progress stays 0 until
                // Global.isEarnedFromStoreFreeSection is true, then jumps to the target.
                // CheckFreeCoinsEarnedFromStore applies the same test outside the full pass.
                if (Global.isEarnedFromStoreFreeSection && !missionSet1[2].isUnlocked)
                {
                    missionSet1[2].isUnlocked = true;
                    missionSet1[2].currentProgress = missionSet1[2].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[2].isUnlocked && missionSet1[2].currentProgress <= missionSet1[2].targetProgress)
                {
                    missionSet1[2].currentProgress = 0;
                }
                break;
            case Mission1Ids.fullyUpgradeRedSaucePan:
                // Reads appliance slot 1 of the current city. The index is positional, so
                // reordering the appliance array changes which appliance this mission follows.
                ApplianceUpgrade redpanLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1];
                // The target is rewritten to the appliance's maxUpgradeLevel on every check, so
                // the JSON mission_value and any cheat value have no effect for this slot.
                // Example: a max of 5 at level 3 leaves progress at 3 of 5.
                missionSet1[3].targetProgress = redpanLevel.maxUpgradeLevel;
                if (redpanLevel.upgradeLevel >= missionSet1[3].targetProgress && !missionSet1[3].isUnlocked)
                {
                    missionSet1[3].isUnlocked = true;
                    missionSet1[3].currentProgress = missionSet1[3].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[3].isUnlocked && missionSet1[3].currentProgress <= missionSet1[3].targetProgress)
                {
                    missionSet1[3].currentProgress = redpanLevel.upgradeLevel;
                }
                break;
            case Mission1Ids.fullyUpgradeWhiteSaucePan:
                // Same full-upgrade rule on appliance slot 5, again taking the target from
                // maxUpgradeLevel rather than from data.
                ApplianceUpgrade whitepanLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5];
                missionSet1[4].targetProgress = whitepanLevel.maxUpgradeLevel;
                if (whitepanLevel.upgradeLevel >= missionSet1[4].targetProgress && !missionSet1[4].isUnlocked)
                {
                    missionSet1[4].isUnlocked = true;
                    missionSet1[4].currentProgress = missionSet1[4].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[4].isUnlocked && missionSet1[4].currentProgress <= missionSet1[4].targetProgress)
                {
                    missionSet1[4].currentProgress = whitepanLevel.upgradeLevel;
                }
                break;
            case Mission1Ids.upgradeRedPastaSaucePanAtleastOnce:
                ApplianceUpgrade redpanAtleast = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1];
                // Unlike slot 3, targetProgress keeps its parsed or cheat value here. The required
                // level is therefore whatever the data says, and any level at or above it unlocks.
                if (redpanAtleast.upgradeLevel >= missionSet1[5].targetProgress && !missionSet1[5].isUnlocked)
                {
                    missionSet1[5].isUnlocked = true;
                    missionSet1[5].currentProgress = missionSet1[5].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[5].isUnlocked && missionSet1[5].currentProgress <= missionSet1[5].targetProgress)
                {
                    missionSet1[5].currentProgress = redpanAtleast.upgradeLevel;
                }
                break;
            case Mission1Ids.upgradeWhitePastaSaucePanAtleastOnce:
                ApplianceUpgrade whitepanAtleast = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5];
                // Counterpart of slot 5 on appliance slot 5, using the parsed target; progress
                // shows the live level while the mission is locked.
                if (whitepanAtleast.upgradeLevel >= missionSet1[6].targetProgress && !missionSet1[6].isUnlocked)
                {
                    missionSet1[6].isUnlocked = true;
                    missionSet1[6].currentProgress = missionSet1[6].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[6].isUnlocked && missionSet1[6].currentProgress <= missionSet1[6].targetProgress)
                {
                    missionSet1[6].currentProgress = whitepanAtleast.upgradeLevel;
                }
                break;
            case Mission1Ids.serve40CupsOfCoffee:
                // Compared against the cumulative Global.totalNoOfCoffeeServed counter, which is
                // only read here and never reset.
                if (Global.totalNoOfCoffeeServed >= missionSet1[7].targetProgress && !missionSet1[7].isUnlocked)
                {
                    missionSet1[7].isUnlocked = true;
                    missionSet1[7].currentProgress = missionSet1[7].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[7].isUnlocked && missionSet1[7].currentProgress <= missionSet1[7].targetProgress)
                {
                    missionSet1[7].currentProgress = Global.totalNoOfCoffeeServed;
                }
                break;
            case Mission1Ids.upgradeCoffeeAtleastOnce:
                // Reads product upgrade slot 0 of the current city against the parsed target. The
                // live level is shown as progress while the mission is locked.
                ProductUpgrade icedTeaAtleast = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0];
                if (icedTeaAtleast.upgradeLevel >= missionSet1[8].targetProgress && !missionSet1[8].isUnlocked)
                {
                    missionSet1[8].isUnlocked = true;
                    missionSet1[8].currentProgress = missionSet1[8].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[8].isUnlocked && missionSet1[8].currentProgress <= missionSet1[8].targetProgress)
                {
                    missionSet1[8].currentProgress = icedTeaAtleast.upgradeLevel;
                }
                break;
            case Mission1Ids.fullyUpgradeTheOven:
                ApplianceUpgrade ovenLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3];
                // Appliance slot 3 compared with its own maxUpgradeLevel, which overwrites
                // targetProgress on each pass.
                missionSet1[9].targetProgress = ovenLevel.maxUpgradeLevel;
                if (ovenLevel.upgradeLevel >= missionSet1[9].targetProgress && !missionSet1[9].isUnlocked)
                {
                    missionSet1[9].isUnlocked = true;
                    missionSet1[9].currentProgress = missionSet1[9].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[9].isUnlocked && missionSet1[9].currentProgress <= missionSet1[9].targetProgress)
                {
                    missionSet1[9].currentProgress = ovenLevel.upgradeLevel;
                }
                break;
            case Mission1Ids.fullyUpgradeGarlicBread:
                ProductUpgrade Garlic = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1];
                // Uses product upgrade slot 1 and its maxUpgradeLevel as the target. It is the one
                // full-upgrade case here that reads productUpgrade rather than applianceUpgrade.
                missionSet1[10].targetProgress = Garlic.maxUpgradeLevel;
                if (Garlic.upgradeLevel >= missionSet1[10].targetProgress && !missionSet1[10].isUnlocked)
                {
                    missionSet1[10].isUnlocked = true;
                    missionSet1[10].currentProgress = missionSet1[10].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[10].isUnlocked && missionSet1[10].currentProgress <= missionSet1[10].targetProgress)
                {
                    missionSet1[10].currentProgress = Garlic.upgradeLevel;
                }
                break;
            // Slot 13 is tested against two appliances, slots 0 and 4, and either one reaching the
            // target unlocks it. Slots 11 and 12 have no case here; the timed coffee methods
            // decide them.
            case Mission1Ids.upgradePlatesAtleastOnce:
                ApplianceUpgrade platePastaRed = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0];
                if (platePastaRed.upgradeLevel >= missionSet1[13].targetProgress && !missionSet1[13].isUnlocked)
                {
                    missionSet1[13].isUnlocked = true;
                    missionSet1[13].currentProgress = missionSet1[13].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[13].isUnlocked && missionSet1[13].currentProgress <= missionSet1[13].targetProgress)
                {
                    missionSet1[13].currentProgress = platePastaRed.upgradeLevel;
                }
                // This second block runs after the first, so while the mission is locked the
                // stored progress ends as appliance slot 4's level. Example: slot 0 at level 1
                // against a target of 2 writes 1, then slot 4 at level 0 overwrites it with 0.
                ApplianceUpgrade platePastaWhite = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4];
                // If the first appliance already unlocked the mission, this test fails on
                // isUnlocked, so no second report is sent in the same pass.
                if (platePastaWhite.upgradeLevel >= missionSet1[13].targetProgress && !missionSet1[13].isUnlocked)
                {
                    missionSet1[13].isUnlocked = true;
                    missionSet1[13].currentProgress = missionSet1[13].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[13].isUnlocked && missionSet1[13].currentProgress <= missionSet1[13].targetProgress)
                {
                    missionSet1[13].currentProgress = platePastaWhite.upgradeLevel;
                }
                break;
            case Mission1Ids.burnRedPastaSauceAtleastOnce:
                // Any value of Global.totalNumberOfRedPastaSauceBurnt at or above the parsed
                // target unlocks; below it, the count is shown as progress.
                if (Global.totalNumberOfRedPastaSauceBurnt >= missionSet1[14].targetProgress && !missionSet1[14].isUnlocked)
                {
                    missionSet1[14].isUnlocked = true;
                    missionSet1[14].currentProgress = missionSet1[14].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[14].isUnlocked && missionSet1[14].currentProgress <= missionSet1[14].targetProgress)
                {
                    missionSet1[14].currentProgress = Global.totalNumberOfRedPastaSauceBurnt;
                }
                break;
            case Mission1Ids.upgradeAllKitchenAppliancesAtleastOnce:
                int totalUpgradesCount = 0;
                // The target becomes the number of entries in the current city's appliance array,
                // so adding an appliance raises it. Example: 6 appliances with 4 at level 1 or
                // higher gives progress 4 of 6.
                int totalNoOfKitchenAppliance = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                missionSet1[15].targetProgress = totalNoOfKitchenAppliance;
                for (int i = 0; i < totalNoOfKitchenAppliance; i++)
                {
                    ApplianceUpgrade appUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
                    if (appUpgrade.upgradeLevel >= 1)
                    {
                        totalUpgradesCount++;
                    }
                }
                if (totalUpgradesCount >= missionSet1[15].targetProgress && !missionSet1[15].isUnlocked)
                {
                    missionSet1[15].isUnlocked = true;
                    missionSet1[15].currentProgress = missionSet1[15].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[15].isUnlocked && missionSet1[15].currentProgress <= missionSet1[15].targetProgress)
                {
                    missionSet1[15].currentProgress = totalUpgradesCount;
                }
                break;
            case Mission1Ids.fullyUpgradeAllPastaPlates:
                int totalUpgradesCountOfPastaPlates = 0;
                // Progress is the sum of two levels, appliance slots 0 and 4, compared with the
                // parsed target. For example, levels 2 and 3 give 5, which is short of a target of
                // 6.
                ApplianceUpgrade platePasta1 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0];
                totalUpgradesCountOfPastaPlates = platePasta1.upgradeLevel;
                ApplianceUpgrade platePasta2 = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4];
                totalUpgradesCountOfPastaPlates += platePasta2.upgradeLevel;
                if (totalUpgradesCountOfPastaPlates >= missionSet1[16].targetProgress && !missionSet1[16].isUnlocked)
                {
                    missionSet1[16].isUnlocked = true;
                    missionSet1[16].currentProgress = missionSet1[16].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[16].isUnlocked && missionSet1[16].currentProgress <= missionSet1[16].targetProgress)
                {
                    missionSet1[16].currentProgress = totalUpgradesCountOfPastaPlates;
                }
                break;
            case Mission1Ids.placePastasOnAllthePlateAtOnce:
                // Flag mission on Global.isPastasInAllPlates. Progress is held at 0 until it
                // unlocks, so no partial progress is ever shown.
                if (Global.isPastasInAllPlates && !missionSet1[17].isUnlocked)
                {
                    missionSet1[17].isUnlocked = true;
                    missionSet1[17].currentProgress = missionSet1[17].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet1[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet1[17].isUnlocked && missionSet1[17].currentProgress <= missionSet1[17].targetProgress)
                {
                    missionSet1[17].currentProgress = 0;
                }
                break;
        }
    }

    /// <summary>
    /// Judges one set-2 mission. No case here calls ReportMissionCleared or raises onboarding, so
    /// these unlocks reach PlayerPrefs only through the save at the end of CheckMissions. Slots 2,
    /// 5, 14 and 18 have no case; the pizza, iced tea and chicken wing timed methods decide them.
    /// </summary>
    public void CheckMissionSet2(Mission2Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission2Ids.upgradeIcedTeaDispensertolevel1:
                // Any level above 0 on appliance slot 2 unlocks, whatever targetProgress holds.
                // The target is only the value progress jumps to, and progress stays 0 while the
                // mission is locked.
                int iceDispenser = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeLevel;
                if (iceDispenser > 0 && !missionSet2[0].isUnlocked)
                {
                    missionSet2[0].isUnlocked = true;
                    missionSet2[0].currentProgress = missionSet2[0].targetProgress;
                }
                if (!missionSet2[0].isUnlocked && missionSet2[0].currentProgress <= missionSet2[0].targetProgress)
                {
                    missionSet2[0].currentProgress = 0;
                }
                break;
            case Mission2Ids.purchaseAnExtraspaceOnTheTabletop:
                // Also a level-above-0 test, on appliance slot 0, but here the locked progress
                // shows the live level.
                int tableTopLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel;
                if (tableTopLevel > 0 && !missionSet2[1].isUnlocked)
                {
                    missionSet2[1].isUnlocked = true;
                    missionSet2[1].currentProgress = missionSet2[1].targetProgress;
                }
                if (!missionSet2[1].isUnlocked && missionSet2[1].currentProgress <= missionSet2[1].targetProgress)
                {
                    missionSet2[1].currentProgress = tableTopLevel;
                }
                break;
            case Mission2Ids.upgradeEveryApplianceToLevel1:
                // Starts true and breaks at the first appliance still at level 0. An empty
                // appliance array leaves it true, so the mission unlocks.
                bool isUpgradeReached = true;
                for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++)
                {
                    int levelUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i].upgradeLevel;
                    if (levelUpgrade == 0)
                    {
                        isUpgradeReached = false;
                        break;
                    }
                }
                if (isUpgradeReached && !missionSet2[3].isUnlocked)
                {
                    missionSet2[3].isUnlocked = true;
                    missionSet2[3].currentProgress = missionSet2[3].targetProgress;
                }
                if (!missionSet2[3].isUnlocked && missionSet2[3].currentProgress <= missionSet2[3].targetProgress)
                {
                    missionSet2[3].currentProgress = 0;
                }
                break;
            case Mission2Ids.upgradeRoundPizzaBaseToLevel1:
                // Ingredient slot 0 of the current city at any level above 0 unlocks. Progress
                // stays 0 until then.
                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel > 0 && !missionSet2[4].isUnlocked)
                {
                    missionSet2[4].isUnlocked = true;
                    missionSet2[4].currentProgress = missionSet2[4].targetProgress;
                }
                if (!missionSet2[4].isUnlocked && missionSet2[4].currentProgress <= missionSet2[4].targetProgress)
                {
                    missionSet2[4].currentProgress = 0;
                }
                break;
            case Mission2Ids.serve140LemonIcedTeas:
                // Driven by Global.TotalNoOfPeachIcedTeaServed against the parsed target; while
                // locked, progress shows that counter.
                if (Global.TotalNoOfPeachIcedTeaServed >= missionSet2[6].targetProgress && !missionSet2[6].isUnlocked)
                {
                    missionSet2[6].isUnlocked = true;
                    missionSet2[6].currentProgress = missionSet2[6].targetProgress;
                }
                // This variant tests stored progress with a strict less-than. Once currentProgress
                // equals the target, it stops following the counter even if the mission is still
                // locked.
                if (missionSet2[6].currentProgress < missionSet2[6].targetProgress && !missionSet2[6].isUnlocked)
                {
                    missionSet2[6].isUnlocked = false;
                    missionSet2[6].currentProgress = Global.TotalNoOfPeachIcedTeaServed;
                }
                break;
            case Mission2Ids.purchase3IngredientUpgrades:
                // Sums upgrade levels rather than counting items, over the ingredients and then
                // the products of city index 1 taken literally, not Global.cityID. Each loop stops
                // at the first item that brings the total to the target, but the product loop
                // still adds its first non-zero level. Example: ingredients [2,0,2], products [1]
                // and a target of 3 give 5.
                int UpgradeCount = 0;
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[1].ingredientUpgrade.Length; i++)
                {
                    if (UpgradeManager.ingredientUpgardePerCity[1].ingredientUpgrade[i].upgradeLevel > 0)
                    {
                        UpgradeCount += UpgradeManager.ingredientUpgardePerCity[1].ingredientUpgrade[i].upgradeLevel;
                        if (UpgradeCount >= missionSet2[7].targetProgress)
                        {
                            break;
                        }
                        else
                            continue;
                    }
                }
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[1].productUpgrade.Length; i++)
                {
                    if (UpgradeManager.productUpgradePerCity[1].productUpgrade[i].upgradeLevel > 0)
                    {
                        UpgradeCount += UpgradeManager.productUpgradePerCity[1].productUpgrade[i].upgradeLevel;
                        if (UpgradeCount >= missionSet2[7].targetProgress)
                        {
                            break;
                        }
                        else
                            continue;
                    }
                }
                // Once the total reaches the target, the mission unlocks and progress is pinned to
                // the target, so any overshoot from the loops is never stored.
                if (UpgradeCount >= missionSet2[7].targetProgress && !missionSet2[7].isUnlocked)
                {
                    missionSet2[7].isUnlocked = true;
                    missionSet2[7].currentProgress = missionSet2[7].targetProgress;
                }
                if (missionSet2[7].currentProgress < missionSet2[7].targetProgress && !missionSet2[7].isUnlocked)
                {
                    missionSet2[7].isUnlocked = false;
                    missionSet2[7].currentProgress = UpgradeCount;
                }
                break;
            case Mission2Ids.purchaseAnUpgradeWorthAtLeast4000Coins:
                // Global.upgradeCostForMission is compared with the parsed target; for example, a
                // cost of 4500 against 4000 unlocks. While locked, progress is 0, so the bar shows
                // no partial credit.
                if (Global.upgradeCostForMission >= missionSet2[8].targetProgress && !missionSet2[8].isUnlocked)
                {
                    missionSet2[8].isUnlocked = true;
                    missionSet2[8].currentProgress = missionSet2[8].targetProgress;
                }
                if (!missionSet2[8].isUnlocked && missionSet2[8].currentProgress < missionSet2[8].targetProgress)
                {
                    missionSet2[8].isUnlocked = false;
                    missionSet2[8].currentProgress = 0;
                }
                break;
            case Mission2Ids.purchase10IngredientUpgrades:
                // Same level summing with early breaks as slot 7, with its own target. Here the
                // locked-progress test uses the fresh count rather than the stored progress.
                int UpgradeCountMission9 = 0;
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[1].ingredientUpgrade.Length; i++)
                {
                    if (UpgradeManager.ingredientUpgardePerCity[1].ingredientUpgrade[i].upgradeLevel > 0)
                    {
                        UpgradeCountMission9 += UpgradeManager.ingredientUpgardePerCity[1].ingredientUpgrade[i].upgradeLevel;
                        if (UpgradeCountMission9 >= missionSet2[9].targetProgress)
                        {
                            break;
                        }
                        else
                            continue;
                    }
                }
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[1].productUpgrade.Length; i++)
                {
                    if (UpgradeManager.productUpgradePerCity[1].productUpgrade[i].upgradeLevel > 0)
                    {
                        UpgradeCountMission9 += UpgradeManager.productUpgradePerCity[1].productUpgrade[i].upgradeLevel;
                        if (UpgradeCountMission9 >= missionSet2[9].targetProgress)
                        {
                            break;
                        }
                        else
                            continue;
                    }
                }
                if (UpgradeCountMission9 >= missionSet2[9].targetProgress && !missionSet2[9].isUnlocked)
                {
                    missionSet2[9].isUnlocked = true;
                    missionSet2[9].currentProgress = missionSet2[9].targetProgress;
                }
                if (UpgradeCountMission9 < missionSet2[9].targetProgress && !missionSet2[9].isUnlocked)
                {
                    missionSet2[9].isUnlocked = false;
                    missionSet2[9].currentProgress = UpgradeCountMission9;
                }
                break;
            case Mission2Ids.upgradeyourDeepFryerToLevel3:
                // Appliance slot 1 of the current city against the parsed target. The level is
                // read once for the unlock test and again for the progress copy.
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1].upgradeLevel >= missionSet2[10].targetProgress && !missionSet2[10].isUnlocked)
                {
                    missionSet2[10].isUnlocked = true;
                    missionSet2[10].currentProgress = missionSet2[10].targetProgress;
                }
                if (missionSet2[10].currentProgress < missionSet2[10].targetProgress && !missionSet2[10].isUnlocked)
                {
                    missionSet2[10].isUnlocked = false;
                    missionSet2[10].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1].upgradeLevel;
                }
                break;
            case Mission2Ids.purchaseAnUpgradeThatOnlyIncreasesTippingTime:
                // Both exterior upgrade slots 5 and 6 must be above level 0. Progress is 0 until
                // both are.
                if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[5].upgradeLevel > 0 &&
                    UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[6].upgradeLevel > 0 &&
                    !missionSet2[11].isUnlocked)
                {
                    missionSet2[11].isUnlocked = true;
                    missionSet2[11].currentProgress = missionSet2[11].targetProgress;
                }
                if (missionSet2[11].currentProgress < missionSet2[11].targetProgress && !missionSet2[11].isUnlocked)
                {
                    missionSet2[11].isUnlocked = false;
                    missionSet2[11].currentProgress = 0;
                }
                break;
            case Mission2Ids.purchaseAllTheSpacesOnTheTableTop:
                // The unlock test compares the level with the item's own maxUpgradeLevel;
                // targetProgress only bounds the progress shown. Example: level 3 with a max of 3
                // unlocks, and progress becomes the parsed target.
                ApplianceUpgrade XTable = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0];
                if (XTable.upgradeLevel >= XTable.maxUpgradeLevel && !missionSet2[12].isUnlocked)
                {
                    missionSet2[12].isUnlocked = true;
                    missionSet2[12].currentProgress = missionSet2[12].targetProgress;
                }
                if (missionSet2[12].currentProgress < missionSet2[12].targetProgress && !missionSet2[12].isUnlocked)
                {
                    missionSet2[12].isUnlocked = false;
                    missionSet2[12].currentProgress = XTable.upgradeLevel;
                }
                break;
            case Mission2Ids.fillTheTabletopWithDifferentDishes:
                // Progress here is binary: 1 on unlock and 0 while locked, regardless of
                // targetProgress.
                if (Global.isdifferentPizzaOnTableTop && !missionSet2[13].isUnlocked)
                {
                    missionSet2[13].isUnlocked = true;
                    missionSet2[13].currentProgress = 1;
                }
                if (!missionSet2[13].isUnlocked)
                {
                    missionSet2[13].isUnlocked = false;
                    missionSet2[13].currentProgress = 0;
                }
                break;
            case Mission2Ids.upgradeLemonIcedTeaToLevel3:
                if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel >= missionSet2[15].targetProgress && !missionSet2[15].isUnlocked)
                {
                    missionSet2[15].isUnlocked = true;
                    missionSet2[15].currentProgress = missionSet2[15].targetProgress;
                }
                if (missionSet2[15].currentProgress < missionSet2[15].targetProgress && !missionSet2[15].isUnlocked)
                {
                    missionSet2[15].isUnlocked = false;
                    missionSet2[15].currentProgress = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;
                }
                break;
            case Mission2Ids.serve400ChickenWings:
                if (Global.totalNoOfChickenWingsServed >= missionSet2[16].targetProgress && !missionSet2[16].isUnlocked)
                {
                    missionSet2[16].isUnlocked = true;
                    missionSet2[16].currentProgress = missionSet2[16].targetProgress;
                }
                if (missionSet2[16].currentProgress < missionSet2[16].targetProgress && !missionSet2[16].isUnlocked)
                {
                    missionSet2[16].isUnlocked = false;
                    missionSet2[16].currentProgress = Global.totalNoOfChickenWingsServed;
                }
                break;
            case Mission2Ids.treatEveryInterestingCustomerWithATruffleInALevel:
                // Needs at least one truffle ordered in the level and every ordered truffle
                // served. Three ordered and three served unlocks; with none ordered the mission
                // stays locked. Progress is 0 or 1.
                if (Global.noOfChocolateTruffleOrderedInALevel != 0 && Global.noOfChocolateTruffleServedInALevel >= Global.noOfChocolateTruffleOrderedInALevel
                    && !missionSet2[17].isUnlocked)
                {
                    missionSet2[17].isUnlocked = true;
                    missionSet2[17].currentProgress = 1;
                }
                if (!missionSet2[17].isUnlocked)
                {
                    missionSet2[17].isUnlocked = false;
                    missionSet2[17].currentProgress = 0;
                }
                break;
            case Mission2Ids.upgradeEveryTipIncreasingItemToLevel2:
                // Delegates to CheckTipAmountLevel, which evaluates and updates slot 19.
                CheckTipAmountLevel();
                break;
        }
    }

    /// <summary>
    /// Judges one set-3 mission. No case reports to analytics. Slots 4, 7, 11 and 14 are empty
    /// cases whose results come from the quesadilla, smoothie and chimichanga timed methods.
    /// Several cases read UpgradeManager data for city index 2 directly rather than Global.cityID.
    /// </summary>
    public void CheckMissionSet3(Mission3Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission3Ids.collectTipFromEveryCustomer:
                // Flag mission on Global.isCollectTipFromEveryCustomer. Progress stays 0 until it
                // unlocks.
                if (Global.isCollectTipFromEveryCustomer && !missionSet3[0].isUnlocked)
                {
                    missionSet3[0].isUnlocked = true;
                    missionSet3[0].currentProgress = missionSet3[0].targetProgress;
                }
                if (missionSet3[0].currentProgress < missionSet3[0].targetProgress && !missionSet3[0].isUnlocked)
                {
                    missionSet3[0].isUnlocked = false;
                    missionSet3[0].currentProgress = 0;
                }
                break;
            case Mission3Ids.upgradeSmoothieDispenserToLevel1:
                // Appliance slot 2 level against the parsed target; the live level is shown while
                // the mission is locked.
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeLevel >= missionSet3[1].targetProgress && !missionSet3[1].isUnlocked)
                {
                    missionSet3[1].isUnlocked = true;
                    missionSet3[1].currentProgress = missionSet3[1].targetProgress;
                }
                if (missionSet3[1].currentProgress < missionSet3[1].targetProgress && !missionSet3[1].isUnlocked)
                {
                    missionSet3[1].isUnlocked = false;
                    missionSet3[1].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeLevel;
                }
                break;
            case Mission3Ids.upgradeQuesadillaPanToLevel1:
                // Appliance slot 1 of the current city against the parsed target, using the same
                // level-as-progress shape as slot 1.
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1].upgradeLevel >= missionSet3[2].targetProgress && !missionSet3[2].isUnlocked)
                {
                    missionSet3[2].isUnlocked = true;
                    missionSet3[2].currentProgress = missionSet3[2].targetProgress;
                }
                if (missionSet3[2].currentProgress < missionSet3[2].targetProgress && !missionSet3[2].isUnlocked)
                {
                    missionSet3[2].isUnlocked = false;
                    missionSet3[2].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1].upgradeLevel;
                }
                break;
            case Mission3Ids.purchaseAnExtraTableTopSpace:
                // Unlocks when appliance slot 0 reaches the target, but shows 0 progress until
                // then rather than the level.
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel >= missionSet3[3].targetProgress && !missionSet3[3].isUnlocked)
                {
                    missionSet3[3].isUnlocked = true;
                    missionSet3[3].currentProgress = missionSet3[3].targetProgress;
                }
                if (missionSet3[3].currentProgress < missionSet3[3].targetProgress && !missionSet3[3].isUnlocked)
                {
                    missionSet3[3].isUnlocked = false;
                    missionSet3[3].currentProgress = 0;
                }
                break;
            // Decided by ChecknoOfQuesadillaServedIn4Seconds, which works on slot 4. Nothing
            // happens for it in this pass.
            case Mission3Ids.serve2QuesadillasIn4Seconds:
                //Function
                break;
            case Mission3Ids.upgradeChickenSteakPanToLevel1:
                // Appliance slot 5 of the current city, so that array must hold at least 6
                // entries.
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5].upgradeLevel >= missionSet3[5].targetProgress && !missionSet3[5].isUnlocked)
                {
                    missionSet3[5].isUnlocked = true;
                    missionSet3[5].currentProgress = missionSet3[5].targetProgress;
                }
                if (missionSet3[5].currentProgress < missionSet3[5].targetProgress && !missionSet3[5].isUnlocked)
                {
                    missionSet3[5].isUnlocked = false;
                    missionSet3[5].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5].upgradeLevel;
                }
                break;
            case Mission3Ids.dontLeaveAnyDishOrIngredientBehindAtEndOfLevel:
                // Flag mission on Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel. Progress
                // stays 0 until the flag is true.
                if (Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel && !missionSet3[6].isUnlocked)
                {
                    missionSet3[6].isUnlocked = true;
                    missionSet3[6].currentProgress = missionSet3[6].targetProgress;
                }
                if (missionSet3[6].currentProgress < missionSet3[6].targetProgress && !missionSet3[6].isUnlocked)
                {
                    missionSet3[6].isUnlocked = false;
                    missionSet3[6].currentProgress = 0;
                }
                break;
            // Decided by CheckNoOfSmoothiesServedIn7Seconds on slot 7.
            case Mission3Ids.serve2SmoothiesIn7Seconds:
                //Function
                break;
            case Mission3Ids.upgradeChickenSteakAndQuesadillaToLevel1:
                bool upgrade = false;
                // Ingredient slots 0 and 1 must both be at or above the target. Progress stays 0
                // until both are; there is no partial credit for one.
                if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel >= missionSet3[8].targetProgress &&
                    UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel >= missionSet3[8].targetProgress)
                {
                    upgrade = true;
                }
                if (upgrade && !missionSet3[8].isUnlocked)
                {
                    missionSet3[8].isUnlocked = true;
                    missionSet3[8].currentProgress = missionSet3[8].targetProgress;
                }
                if (missionSet3[8].currentProgress < missionSet3[8].targetProgress && !missionSet3[8].isUnlocked)
                {
                    missionSet3[8].isUnlocked = false;
                    missionSet3[8].currentProgress = 0;
                }
                break;
            case Mission3Ids.collectMoneyOf4PeopleFromLeftToRight:
                // Flag mission on Global.isCollectMoneyOf4PeopleFromLeftToRight, with no partial
                // progress.
                if (Global.isCollectMoneyOf4PeopleFromLeftToRight && !missionSet3[9].isUnlocked)
                {
                    missionSet3[9].isUnlocked = true;
                    missionSet3[9].currentProgress = missionSet3[9].targetProgress;
                }
                if (missionSet3[9].currentProgress < missionSet3[9].targetProgress && !missionSet3[9].isUnlocked)
                {
                    missionSet3[9].isUnlocked = false;
                    missionSet3[9].currentProgress = 0;
                }
                break;
            case Mission3Ids.upgradeStrawberrySmoothieToLevel1:
                // Product slot 0 of the current city against the parsed target, showing the live
                // level while locked.
                if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel >= missionSet3[10].targetProgress && !missionSet3[10].isUnlocked)
                {
                    missionSet3[10].isUnlocked = true;
                    missionSet3[10].currentProgress = missionSet3[10].targetProgress;
                }
                if (missionSet3[10].currentProgress < missionSet3[10].targetProgress && !missionSet3[10].isUnlocked)
                {
                    missionSet3[10].isUnlocked = false;
                    missionSet3[10].currentProgress = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;
                }
                break;
            // Decided by ChecknoOfQuesadillaServedIn10Seconds on slot 11.
            case Mission3Ids.serve4QuesadillasIn10Seconds:
                //Function
                break;
            case Mission3Ids.fillTheTabletopWithDifferentDishes:
                // Flag mission on Global.isFillTheTabletopWithDifferentDishes. Unlike set 2's
                // binary version, progress jumps to the target on unlock.
                if (Global.isFillTheTabletopWithDifferentDishes && !missionSet3[12].isUnlocked)
                {
                    missionSet3[12].isUnlocked = true;
                    missionSet3[12].currentProgress = missionSet3[12].targetProgress;
                }
                if (missionSet3[12].currentProgress < missionSet3[12].targetProgress && !missionSet3[12].isUnlocked)
                {
                    missionSet3[12].isUnlocked = false;
                    missionSet3[12].currentProgress = 0;
                }
                break;
            case Mission3Ids.upgradePlatesToLevel1:
                // Appliance slot 3 level against the parsed target.
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3].upgradeLevel >= missionSet3[13].targetProgress && !missionSet3[13].isUnlocked)
                {
                    missionSet3[13].isUnlocked = true;
                    missionSet3[13].currentProgress = missionSet3[13].targetProgress;
                }
                if (missionSet3[13].currentProgress < missionSet3[13].targetProgress && !missionSet3[13].isUnlocked)
                {
                    missionSet3[13].isUnlocked = false;
                    missionSet3[13].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3].upgradeLevel;
                }
                break;
            // Decided by CheckNoOfChimichangaServedIn6Seconds on slot 14.
            case Mission3Ids.serve4ChimichangaIn6Seconds:
                //Function
                break;
            case Mission3Ids.serve500Customers:
                // Cumulative Global.NoOfCustomersServedInTexMex against the target; progress shows
                // the count while locked.
                if (Global.NoOfCustomersServedInTexMex >= missionSet3[15].targetProgress && !missionSet3[15].isUnlocked)
                {
                    missionSet3[15].isUnlocked = true;
                    missionSet3[15].currentProgress = missionSet3[15].targetProgress;
                }
                if (missionSet3[15].currentProgress < missionSet3[15].targetProgress && !missionSet3[15].isUnlocked)
                {
                    missionSet3[15].isUnlocked = false;
                    missionSet3[15].currentProgress = Global.NoOfCustomersServedInTexMex;
                }
                break;
            case Mission3Ids.upgradeEveryIngredientToLevel1:
                bool isUpgrade = false;
                int count = 0;
                // Counts items above level 0 across the ingredients and products of city index 2,
                // then requires the count to equal the target exactly. Example: a target of 8 with
                // 8 upgraded items unlocks. While locked, progress shows the count.
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[2].ingredientUpgrade.Length; i++)
                {
                    if (UpgradeManager.ingredientUpgardePerCity[2].ingredientUpgrade[i].upgradeLevel > 0)
                    {
                        count++;
                    }
                }
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[2].productUpgrade.Length; i++)
                {
                    if (UpgradeManager.productUpgradePerCity[2].productUpgrade[i].upgradeLevel > 0)
                    {
                        count++;
                    }
                }
                if (count == missionSet3[16].targetProgress)
                {
                    isUpgrade = true;
                }
                if (isUpgrade && !missionSet3[16].isUnlocked)
                {
                    missionSet3[16].isUnlocked = true;
                    missionSet3[16].currentProgress = missionSet3[16].targetProgress;
                }
                if (missionSet3[16].currentProgress < missionSet3[16].targetProgress && !missionSet3[16].isUnlocked)
                {
                    missionSet3[16].isUnlocked = false;
                    missionSet3[16].currentProgress = count;
                }
                break;
            case Mission3Ids.serve10Churros:
                // Cumulative Global.NoOfChurrosServed, shown as progress while below the target.
                if (Global.NoOfChurrosServed >= missionSet3[17].targetProgress && !missionSet3[17].isUnlocked)
                {
                    missionSet3[17].isUnlocked = true;
                    missionSet3[17].currentProgress = missionSet3[17].targetProgress;
                }
                if (missionSet3[17].currentProgress < missionSet3[17].targetProgress && !missionSet3[17].isUnlocked)
                {
                    missionSet3[17].isUnlocked = false;
                    missionSet3[17].currentProgress = Global.NoOfChurrosServed;
                }
                break;
            case Mission3Ids.makeEverySingleDish:
                // Global.MakeEverySingleDish is treated as a count and compared with the target,
                // so it can show partial progress such as 4 of 6.
                if (Global.MakeEverySingleDish >= missionSet3[18].targetProgress && !missionSet3[18].isUnlocked)
                {
                    missionSet3[18].isUnlocked = true;
                    missionSet3[18].currentProgress = missionSet3[18].targetProgress;
                }
                if (missionSet3[18].currentProgress < missionSet3[18].targetProgress && !missionSet3[18].isUnlocked)
                {
                    missionSet3[18].isUnlocked = false;
                    missionSet3[18].currentProgress = Global.MakeEverySingleDish;
                }
                break;
            case Mission3Ids.purchase7UpgradesThatIncreasesTips:
                int Count = 0;
                // Nested count over the exterior items of city index 2. For each upgraded item,
                // every positive tipValue entry adds one, so an item with tip values [0, 5, 5]
                // adds 2. The break leaves only the inner loop, and the outer loop carries on with
                // the next item.
                for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[2].interiorUpgrade.Length; j++)
                {
                    for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[2].interiorUpgrade[j].tipValue.Length; i++)
                    {
                        if (UpgradeManager.exteriorUpgradePerCity[2].interiorUpgrade[j].tipValue[i] > 0 && UpgradeManager.exteriorUpgradePerCity[2].interiorUpgrade[j].upgradeLevel > 0)
                        {
                            Count++;
                            if (Count >= missionSet3[19].targetProgress)
                            {
                                break;
                            }
                            else
                                continue;
                        }
                    }
                }
                if (Count >= missionSet3[19].targetProgress && !missionSet3[19].isUnlocked)
                {
                    missionSet3[19].isUnlocked = true;
                    missionSet3[19].currentProgress = missionSet3[19].targetProgress;
                }
                if (missionSet3[19].currentProgress < missionSet3[19].targetProgress && !missionSet3[19].isUnlocked)
                {
                    missionSet3[19].isUnlocked = false;
                    missionSet3[19].currentProgress = Count;
                }
                break;
            case Mission3Ids.upgradeCornGrillToLevel2:
                // Appliance slot 7 of the current city, so that array must hold at least 8 entries
                // or the read throws.
                if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[7].upgradeLevel >= missionSet3[20].targetProgress && !missionSet3[20].isUnlocked)
                {
                    missionSet3[20].isUnlocked = true;
                    missionSet3[20].currentProgress = missionSet3[20].targetProgress;
                }
                if (missionSet3[20].currentProgress < missionSet3[20].targetProgress && !missionSet3[20].isUnlocked)
                {
                    missionSet3[20].isUnlocked = false;
                    missionSet3[20].currentProgress = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[7].upgradeLevel;
                }
                break;
            case Mission3Ids.serve100CornDishes:
                if (Global.NoOfCornDishesServed >= missionSet3[21].targetProgress && !missionSet3[21].isUnlocked)
                {
                    missionSet3[21].isUnlocked = true;
                    missionSet3[21].currentProgress = missionSet3[21].targetProgress;
                }
                if (missionSet3[21].currentProgress < missionSet3[21].targetProgress && !missionSet3[21].isUnlocked)
                {
                    missionSet3[21].isUnlocked = false;
                    missionSet3[21].currentProgress = Global.NoOfCornDishesServed;
                }
                break;
            case Mission3Ids.upgradeEveryExteriorItemToLevel1:
                bool isUpgradeExterior = false;
                int count2 = 0;
                // Unlocks only when every exterior item of city index 2 is above level 0. Progress
                // shows how many are, for example 7 when 7 of 10 items are upgraded.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[2].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[2].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        count2++;
                    }
                }
                if (count2 == UpgradeManager.exteriorUpgradePerCity[2].interiorUpgrade.Length)
                {
                    isUpgradeExterior = true;
                }
                if (isUpgradeExterior && !missionSet3[22].isUnlocked)
                {
                    missionSet3[22].isUnlocked = true;
                    missionSet3[22].currentProgress = missionSet3[22].targetProgress;
                }
                if (missionSet3[22].currentProgress < missionSet3[22].targetProgress && !missionSet3[22].isUnlocked)
                {
                    missionSet3[22].isUnlocked = false;
                    missionSet3[22].currentProgress = count2;
                }
                break;
            case Mission3Ids.serve1000MainDishes:
                // Cumulative Global.NoOfMainDishesServedInTexMex against the target.
                if (Global.NoOfMainDishesServedInTexMex >= missionSet3[23].targetProgress && !missionSet3[23].isUnlocked)
                {
                    missionSet3[23].isUnlocked = true;
                    missionSet3[23].currentProgress = missionSet3[23].targetProgress;
                }
                if (missionSet3[23].currentProgress < missionSet3[23].targetProgress && !missionSet3[23].isUnlocked)
                {
                    missionSet3[23].isUnlocked = false;
                    missionSet3[23].currentProgress = Global.NoOfMainDishesServedInTexMex;
                }
                break;
        }
    }

    /// <summary>
    /// Judges one set-4 mission; most cases read city index 3 directly. Slot 4 is decided by
    /// CheckMissionForSadCustomer, and slots 1, 3 and 12 by the cake and hot chocolate timed
    /// methods. No case here reports to analytics.
    /// </summary>
    public void CheckMissionSet4(Mission4Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission4Ids.UpgradeEveryApplianceToLevel1:
                int count = 0;
                // Counts appliances of city index 3 above level 0; the count becomes the locked
                // progress.
                for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[3].applianceUpgrade.Length; i++)
                {
                    if (UpgradeManager.applianceUpgradePerCity[3].applianceUpgrade[i].upgradeLevel > 0)
                    {
                        count++;
                    }
                }
                // When every appliance is upgraded, the global flag is raised. Nothing here lowers
                // it, so once set it unlocks on this and every later pass. An empty appliance
                // array satisfies 0 >= 0.
                if (count >= UpgradeManager.applianceUpgradePerCity[3].applianceUpgrade.Length)
                {
                    Global.isEveryBakeryAppUpgrdToLv1 = true;
                }
                if (Global.isEveryBakeryAppUpgrdToLv1 && !missionSet4[0].isUnlocked)
                {
                    missionSet4[0].isUnlocked = true;
                    missionSet4[0].currentProgress = missionSet4[0].targetProgress;
                }
                if (missionSet4[0].currentProgress < missionSet4[0].targetProgress && !missionSet4[0].isUnlocked)
                {
                    missionSet4[0].isUnlocked = false;
                    missionSet4[0].currentProgress = count;
                }
                break;
            case Mission4Ids.UpgradeYourHotChocolateDispenserToLevel2:
                // Uses the literal level 2 on appliance slot 4 instead of targetProgress. The
                // target only sets the progress value on unlock.
                if (UpgradeManager.applianceUpgradePerCity[3].applianceUpgrade[4].upgradeLevel >=2 && !missionSet4[2].isUnlocked)
                {
                    missionSet4[2].isUnlocked = true;
                    missionSet4[2].currentProgress = missionSet4[2].targetProgress;
                }
                if(missionSet4[2].currentProgress<missionSet4[2].targetProgress && !missionSet4[2].isUnlocked)
                {
                    missionSet4[2].isUnlocked = false;
                    missionSet4[2].currentProgress = UpgradeManager.applianceUpgradePerCity[3].applianceUpgrade[4].upgradeLevel;
                }
                break;
            case Mission4Ids.UpgradeGreenButterCreamToLevel1:
                // Ingredient slot 2 of city index 3 against the parsed target.
                if(UpgradeManager.ingredientUpgardePerCity[3].ingredientUpgrade[2].upgradeLevel >= missionSet4[5].targetProgress && !missionSet4[5].isUnlocked)
                {
                    missionSet4[5].isUnlocked = true;
                    missionSet4[5].currentProgress = missionSet4[5].targetProgress;
                }
                if(missionSet4[5].currentProgress<missionSet4[5].targetProgress && !missionSet4[5].isUnlocked)
                {
                    missionSet4[5].isUnlocked = false;
                    missionSet4[5].currentProgress = UpgradeManager.ingredientUpgardePerCity[3].ingredientUpgrade[2].upgradeLevel;
                }
                break;
            case Mission4Ids.Serve4KidsInaRow:
                // Global.noOfKidServedInALevel is compared with the target but never copied, so
                // the bar stays 0 until the mission unlocks.
                if(Global.noOfKidServedInALevel >= missionSet4[6].targetProgress && !missionSet4[6].isUnlocked)
                {
                    missionSet4[6].isUnlocked = true;
                    missionSet4[6].currentProgress = missionSet4[6].targetProgress;
                }
                if (missionSet4[6].currentProgress < missionSet4[6].targetProgress && !missionSet4[6].isUnlocked)
                {
                    missionSet4[6].isUnlocked = false;
                    missionSet4[6].currentProgress = 0;
                }
                break;
            case Mission4Ids.DontLeaveaSingleDishOrIngredientBehindAtTheEndOfaLevel:
                // Flag mission on Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4.
                if(Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 && !missionSet4[7].isUnlocked)
                {
                    missionSet4[7].isUnlocked = true;
                    missionSet4[7].currentProgress = missionSet4[7].targetProgress;
                }
                if (missionSet4[7].currentProgress < missionSet4[7].targetProgress && !missionSet4[7].isUnlocked)
                {
                    missionSet4[7].isUnlocked = false;
                    missionSet4[7].currentProgress = 0;
                }
                break;
            case Mission4Ids.Serve100Waffles:
                // Cumulative Global.totalNoOfWaffleServed; shows the count while below the target.
                if (Global.totalNoOfWaffleServed >= missionSet4[8].targetProgress && !missionSet4[8].isUnlocked)
                {
                    missionSet4[8].isUnlocked = true;
                    missionSet4[8].currentProgress = missionSet4[8].targetProgress;
                }
                if (missionSet4[8].currentProgress < missionSet4[8].targetProgress && !missionSet4[8].isUnlocked)
                {
                    missionSet4[8].isUnlocked = false;
                    missionSet4[8].currentProgress = Global.totalNoOfWaffleServed;
                }
                break;
            case Mission4Ids.Make200Cakes:
                // Cumulative Global.totalNoOfCakeBaked against the target.
                if(Global.totalNoOfCakeBaked >= missionSet4[9].targetProgress && !missionSet4[9].isUnlocked)
                {
                    missionSet4[9].isUnlocked = true;
                    missionSet4[9].currentProgress = missionSet4[9].targetProgress;
                }
                if (missionSet4[9].currentProgress < missionSet4[9].targetProgress && !missionSet4[9].isUnlocked)
                {
                    missionSet4[9].isUnlocked = false;
                    missionSet4[9].currentProgress = Global.totalNoOfCakeBaked;
                }
                break;
            case Mission4Ids.KeepASpotOnTheWaffleServingTableOccupiedForAsLongAsPossible:
                // Unlocks when Global.waffleKeepOnTableTimeInSec reaches the target. Progress is
                // written as 1 on unlock and 0 before, not as the target.
                if (Global.waffleKeepOnTableTimeInSec >= missionSet4[10].targetProgress && !missionSet4[10].isUnlocked)
                {
                    missionSet4[10].isUnlocked = true;
                    missionSet4[10].currentProgress = 1;
                }
                if (missionSet4[10].currentProgress < missionSet4[10].targetProgress && !missionSet4[10].isUnlocked)
                {
                    missionSet4[10].isUnlocked = false;
                    missionSet4[10].currentProgress = 0;
                }
                break;
            case Mission4Ids.CollectTheMoneyOf4CustomersAtOnceFromRightToLeft:
                // Compares Global.TotalNoOfCoinsCollectedFromRTtoLT with the target. No partial
                // progress is stored.
                if (Global.TotalNoOfCoinsCollectedFromRTtoLT >= missionSet4[11].targetProgress && !missionSet4[11].isUnlocked)
                {
                    missionSet4[11].isUnlocked = true;
                    missionSet4[11].currentProgress = missionSet4[11].targetProgress;
                }
                if (missionSet4[11].currentProgress < missionSet4[11].targetProgress && !missionSet4[11].isUnlocked)
                {
                    missionSet4[11].isUnlocked = false;
                    missionSet4[11].currentProgress = 0;
                }
                break;
            // Decided by Serve4cakesin8seconds on slot 12.
            case Mission4Ids.Serve4CakesIn8Seconds:
                //Function
                break;
            case Mission4Ids.UpgradeBothCakeMouldsToLevel1:
                // Counts 0 to 2 upgraded cake moulds from ingredient slots 0 and 1. For example,
                // one mould at level 1 gives progress 1 against a target of 2.
                int cakeMoldUpgrade = 0;
                if (UpgradeManager.ingredientUpgardePerCity[3].ingredientUpgrade[0].upgradeLevel >= 1)
                {
                    cakeMoldUpgrade++;
                }
                if (UpgradeManager.ingredientUpgardePerCity[3].ingredientUpgrade[1].upgradeLevel >= 1)
                {
                    cakeMoldUpgrade++;
                }
                if (!missionSet4[13].isUnlocked && cakeMoldUpgrade >= missionSet4[13].targetProgress)
                {
                    missionSet4[13].isUnlocked = true;
                    missionSet4[13].currentProgress = missionSet4[13].targetProgress;
                }
                if (!missionSet4[13].isUnlocked && cakeMoldUpgrade < missionSet4[13].targetProgress)
                {
                    missionSet4[13].isUnlocked = false;
                    missionSet4[13].currentProgress = cakeMoldUpgrade;
                }
                break;
            case Mission4Ids.RepeatALevelRightAfterPlayingIt:
                // Global.RepetALevelRightAfterPlayingIt is compared with the target. Progress
                // remains 0 while locked.
                if (!missionSet4[14].isUnlocked && Global.RepetALevelRightAfterPlayingIt >= missionSet4[14].targetProgress)
                {
                    missionSet4[14].isUnlocked = true;
                    missionSet4[14].currentProgress = missionSet4[14].targetProgress;
                }
                if (!missionSet4[14].isUnlocked && missionSet4[14].currentProgress < missionSet4[14].targetProgress)
                {
                    missionSet4[14].isUnlocked = false;
                    missionSet4[14].currentProgress = 0;
                }
                break;
            case Mission4Ids.FillTheTabletopWithDifferentCakes:
                // Flag mission on Global.isdifferentCakeOnTableTop, with no partial progress.
                if (Global.isdifferentCakeOnTableTop && !missionSet4[15].isUnlocked)
                {
                    missionSet4[15].isUnlocked = true;
                    missionSet4[15].currentProgress = missionSet4[15].targetProgress;
                }
                if (missionSet4[15].currentProgress < missionSet4[15].targetProgress && !missionSet4[15].isUnlocked)
                {
                    missionSet4[15].isUnlocked = false;
                    missionSet4[15].currentProgress = 0;
                }
                break;
            case Mission4Ids.UpgradeYourIngredients7Times:
                int upgradeCountF4M16 = 0;
                // Totals the upgrade levels of every ingredient and product of city index 3. One
                // item at level 3 and another at level 4 make 7, whichever items they are.
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[3].ingredientUpgrade.Length; i++)
                {
                    upgradeCountF4M16 += UpgradeManager.ingredientUpgardePerCity[3].ingredientUpgrade[i].upgradeLevel;
                }
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[3].productUpgrade.Length; i++)
                {
                    upgradeCountF4M16 += UpgradeManager.productUpgradePerCity[3].productUpgrade[i].upgradeLevel;
                }
                if (!missionSet4[16].isUnlocked && upgradeCountF4M16 >= missionSet4[16].targetProgress)
                {
                    missionSet4[16].isUnlocked = true;
                    missionSet4[16].currentProgress = missionSet4[16].targetProgress;
                }
                if (!missionSet4[16].isUnlocked && upgradeCountF4M16 < missionSet4[16].targetProgress)
                {
                    missionSet4[16].isUnlocked = false;
                    missionSet4[16].currentProgress = upgradeCountF4M16;
                }
                break;
            case Mission4Ids.UpgradeEveryExteriorItemToLevel1:
                int upgradeCountF4M17 = 0;
                // Counts exterior items of city index 3 at level 1 or more and compares the count
                // with the parsed target, not with the number of items.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[3].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[3].interiorUpgrade[i].upgradeLevel >= 1)
                    {
                        upgradeCountF4M17++;
                    }
                }
                if (!missionSet4[17].isUnlocked && upgradeCountF4M17 >= missionSet4[17].targetProgress)
                {
                    missionSet4[17].isUnlocked = true;
                    missionSet4[17].currentProgress = missionSet4[17].targetProgress;
                }
                if (!missionSet4[17].isUnlocked && upgradeCountF4M17 < missionSet4[17].targetProgress)
                {
                    missionSet4[17].isUnlocked = false;
                    missionSet4[17].currentProgress = upgradeCountF4M17;
                }
                break;
            case Mission4Ids.Serve150CakesWithCherryOnIt:
                // Cumulative Global.noOfCakeServedWithCherry. The count is copied only while it is
                // below the target.
                if (!missionSet4[18].isUnlocked && Global.noOfCakeServedWithCherry >= missionSet4[18].targetProgress)
                {
                    missionSet4[18].isUnlocked = true;
                    missionSet4[18].currentProgress = missionSet4[18].targetProgress;
                }
                if (!missionSet4[18].isUnlocked && Global.noOfCakeServedWithCherry < missionSet4[18].targetProgress)
                {
                    missionSet4[18].isUnlocked = false;
                    missionSet4[18].currentProgress = Global.noOfCakeServedWithCherry;
                }
                break;

        }
    }

    /// <summary>
    /// Judges one set-5 mission. Unlocks here report to analytics, which also saves the slot at
    /// once, but do not raise onboarding. Slots 1 and 10 are decided by CheckMissionForEmptyGrill
    /// and CheckMissionForSadCustomerForCity5, and slots 17 and 18 by the sandwich and client timed
    /// methods.
    /// </summary>
    public void CheckMissionSet5(Mission5Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission5Ids.IncreaseYourUsableTabletopSpace:
                // Appliance slot 2 of the current city against the parsed target.
                ApplianceUpgrade tableTopLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2];
                if (tableTopLevel.upgradeLevel >= missionSet5[0].targetProgress && !missionSet5[0].isUnlocked)
                {
                    missionSet5[0].isUnlocked = true;
                    missionSet5[0].currentProgress = missionSet5[0].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[0].isUnlocked && missionSet5[0].currentProgress <= missionSet5[0].targetProgress)
                {
                    missionSet5[0].currentProgress = tableTopLevel.upgradeLevel;
                }
                break;
            case Mission5Ids.Serve100Sandwich:
                // Uses the cumulative Global.NoOfMainDishesServedInSandwichStreet counter.
                if (Global.NoOfMainDishesServedInSandwichStreet >= missionSet5[2].targetProgress && !missionSet5[2].isUnlocked)
                {
                    missionSet5[2].isUnlocked = true;
                    missionSet5[2].currentProgress = missionSet5[2].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[2].isUnlocked && missionSet5[2].currentProgress <= missionSet5[2].targetProgress)
                {
                    missionSet5[2].currentProgress = Global.NoOfMainDishesServedInSandwichStreet;
                    Debug.Log("Global.NoOfMainDishesServedInSandwichStreet" + Global.NoOfMainDishesServedInSandwichStreet);
                }
                break;
            case Mission5Ids.UpgradeYourGrillOnce:
                // Appliance slot 1 of the current city against the parsed target.
                ApplianceUpgrade grillLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1];
                if (grillLevel.upgradeLevel >= missionSet5[3].targetProgress && !missionSet5[3].isUnlocked)
                {
                    missionSet5[3].isUnlocked = true;
                    missionSet5[3].currentProgress = missionSet5[3].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[3].isUnlocked && missionSet5[3].currentProgress <= missionSet5[3].targetProgress)
                {
                    missionSet5[3].currentProgress = grillLevel.upgradeLevel;
                }
                break;
            case Mission5Ids.Serve5Kids:
                // Reads Global.noOfKidServedInSandwichStreetALevel and, unlike set 4's kid
                // mission, shows it as progress while locked.
                if (Global.noOfKidServedInSandwichStreetALevel >= missionSet5[4].targetProgress && !missionSet5[4].isUnlocked)
                {
                    missionSet5[4].isUnlocked = true;
                    missionSet5[4].currentProgress = missionSet5[4].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[4].isUnlocked && missionSet5[4].currentProgress <= missionSet5[4].targetProgress)
                {
                    missionSet5[4].currentProgress = Global.noOfKidServedInSandwichStreetALevel;
                }
                break;
            case Mission5Ids.UpgradeEveryApplianceToLevel1:
                // Every appliance must be above level 0. Progress stays 0 until all are, and an
                // empty array unlocks.
                bool isUpgradeMission6 = true;
                for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++)
                {
                    int levelUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i].upgradeLevel;
                    if (levelUpgrade == 0)
                    {
                        isUpgradeMission6 = false;
                        break;
                    }
                }
                if (isUpgradeMission6 && !missionSet5[5].isUnlocked)
                {
                    missionSet5[5].isUnlocked = true;
                    missionSet5[5].currentProgress = missionSet5[5].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[5].isUnlocked && missionSet5[5].currentProgress <= missionSet5[5].targetProgress)
                {
                    missionSet5[5].currentProgress = 0;
                }
                break;
            case Mission5Ids.UpgradeBeanBags:
                InteriorUpgrade beanBag1 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[2];
                InteriorUpgrade beanBag2 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[3];
                // Either bean bag, exterior slot 2 or slot 3, reaching the target unlocks.
                if (beanBag1.upgradeLevel >= missionSet5[6].targetProgress || beanBag2.upgradeLevel >= missionSet5[6].targetProgress)
                {
                    if (!missionSet5[6].isUnlocked)
                    {
                        missionSet5[6].isUnlocked = true;
                        missionSet5[6].currentProgress = missionSet5[6].targetProgress;
                        ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                    }
                }
                if (!missionSet5[6].isUnlocked && missionSet5[6].currentProgress <= missionSet5[6].targetProgress)
                {
                    // Progress shows bag 1's level when it is above 0, otherwise bag 2's. Levels 0
                    // and 1 show 1; levels 2 and 1 show 2.
                    if (beanBag1.upgradeLevel == 0 && beanBag2.upgradeLevel == 0)
                    {
                        missionSet5[6].currentProgress = beanBag1.upgradeLevel;
                    }
                    else if (beanBag1.upgradeLevel > 0)
                    {
                        missionSet5[6].currentProgress = beanBag1.upgradeLevel;
                    }
                    else if (beanBag2.upgradeLevel > 0)
                    {
                        missionSet5[6].currentProgress = beanBag2.upgradeLevel;
                    }
                }
                break;
            case Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients:
                // Flag mission on Global.isSandwichMadewithAllIngredients.
                if (Global.isSandwichMadewithAllIngredients && !missionSet5[7].isUnlocked)
                {
                    missionSet5[7].isUnlocked = true;
                    missionSet5[7].currentProgress = missionSet5[7].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[7].isUnlocked && missionSet5[7].currentProgress <= missionSet5[7].targetProgress)
                {
                    missionSet5[7].currentProgress = 0;
                }
                break;
            case Mission5Ids.ImproveTheQualityOfYourOnion:
                // Ingredient slot 6 of the current city, so that array must hold at least 7
                // entries.
                IngredientUpgrade onionLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
                if (onionLevel.upgradeLevel >= missionSet5[8].targetProgress && !missionSet5[8].isUnlocked)
                {
                    missionSet5[8].isUnlocked = true;
                    missionSet5[8].currentProgress = missionSet5[8].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[8].isUnlocked && missionSet5[8].currentProgress <= missionSet5[8].targetProgress)
                {
                    missionSet5[8].currentProgress = onionLevel.upgradeLevel;
                }
                break;
            case Mission5Ids.Server350SandwichesWithCheese:
                // Cumulative Global.NoOfSandwichWithCheesServedInSandwichStreet against the
                // target.
                if (Global.NoOfSandwichWithCheesServedInSandwichStreet >= missionSet5[9].targetProgress && !missionSet5[9].isUnlocked)
                {
                    missionSet5[9].isUnlocked = true;
                    missionSet5[9].currentProgress = missionSet5[9].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[9].isUnlocked && missionSet5[9].currentProgress <= missionSet5[9].targetProgress)
                {
                    missionSet5[9].currentProgress = Global.NoOfSandwichWithCheesServedInSandwichStreet;
                }
                break;

            case Mission5Ids.CollectTheMoneyOf4CustomersIn1Second:
                // Flag mission on Global.is4CoinsPickedInASec. Progress stays 0 while locked.
                if (Global.is4CoinsPickedInASec && !missionSet5[11].isUnlocked)
                {
                    missionSet5[11].isUnlocked = true;
                    missionSet5[11].currentProgress = missionSet5[11].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[11].isUnlocked && missionSet5[11].currentProgress <= missionSet5[11].targetProgress)
                {
                    missionSet5[11].currentProgress = 0;
                }
                break;
            case Mission5Ids.Serve20Cookies:
                // Cumulative Global.noOfCookiesServed. This case uses the strict less-than test on
                // stored progress.
                if (Global.noOfCookiesServed >= missionSet5[12].targetProgress && !missionSet5[12].isUnlocked)
                {
                    missionSet5[12].isUnlocked = true;
                    missionSet5[12].currentProgress = missionSet5[12].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (missionSet5[12].currentProgress < missionSet5[12].targetProgress && !missionSet5[12].isUnlocked)
                {
                    missionSet5[12].isUnlocked = false;
                    missionSet5[12].currentProgress = Global.noOfCookiesServed;
                }
                break;
            case Mission5Ids.UpgradeEveryApplianceToLevel2:
                // Every appliance must be at level 2 or more; the loop stops at the first one at
                // level 1 or below. Progress is 0 until all qualify.
                bool isUpgradeMission13 = true;
                for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length; i++)
                {
                    int levelUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i].upgradeLevel;
                    if (levelUpgrade <= 1)
                    {
                        isUpgradeMission13 = false;
                        break;
                    }
                }
                if (isUpgradeMission13 && !missionSet5[13].isUnlocked)
                {
                    missionSet5[13].isUnlocked = true;
                    missionSet5[13].currentProgress = missionSet5[13].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[13].isUnlocked && missionSet5[13].currentProgress <= missionSet5[13].targetProgress)
                {
                    missionSet5[13].currentProgress = 0;
                }
                break;
            case Mission5Ids.Serve500Cola:
                // Progress follows Global.totalNoOfDrinksServedInSandwichStreet while below the
                // target.
                if (Global.totalNoOfDrinksServedInSandwichStreet >= missionSet5[14].targetProgress && !missionSet5[14].isUnlocked)
                {
                    missionSet5[14].isUnlocked = true;
                    missionSet5[14].currentProgress = missionSet5[14].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[14].isUnlocked && missionSet5[14].currentProgress <= missionSet5[14].targetProgress)
                {
                    missionSet5[14].currentProgress = Global.totalNoOfDrinksServedInSandwichStreet;
                }
                break;
            case Mission5Ids.FillTheWholeTabletopWithDifferentDishes:
                // Flag mission on Global.isdifferentDishesOnTableTop.
                if (Global.isdifferentDishesOnTableTop && !missionSet5[15].isUnlocked)
                {
                    missionSet5[15].isUnlocked = true;
                    missionSet5[15].currentProgress = missionSet5[15].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (missionSet5[15].currentProgress < missionSet5[15].targetProgress && !missionSet5[15].isUnlocked)
                {
                    missionSet5[15].isUnlocked = false;
                    missionSet5[15].currentProgress = 0;
                }
                break;
            case Mission5Ids.UpgradeTheChessBoard:
                // Exterior slot 9 of the current city, so that array needs at least 10 entries.
                InteriorUpgrade chessBoard = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[9];
                if (chessBoard.upgradeLevel >= missionSet5[16].targetProgress && !missionSet5[16].isUnlocked)
                {
                    missionSet5[16].isUnlocked = true;
                    missionSet5[16].currentProgress = missionSet5[16].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[16].isUnlocked && missionSet5[16].currentProgress <= missionSet5[16].targetProgress)
                {
                    missionSet5[16].currentProgress = chessBoard.upgradeLevel;
                }
                break;
            case Mission5Ids.Serve4SandwichIn3Seconds:
                //Function
                break;
            case Mission5Ids.Serve4Clientsin3Seconds:
                //Function
                break;
            case Mission5Ids.Buy10ExteriorUpgrades:
                // Totals exterior upgrade levels for city index 4; for example, three items at
                // levels 4, 3 and 3 make 10.
                int NoOfPurchases = 0;
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[4].interiorUpgrade.Length; i++)
                {
                    NoOfPurchases += UpgradeManager.exteriorUpgradePerCity[4].interiorUpgrade[i].upgradeLevel;
                }
                if (!missionSet5[19].isUnlocked && NoOfPurchases >= missionSet5[19].targetProgress)
                {
                    missionSet5[19].isUnlocked = true;
                    missionSet5[19].currentProgress = missionSet5[19].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet5[(int)missionIds].title);
                }
                if (!missionSet5[19].isUnlocked && NoOfPurchases < missionSet5[19].targetProgress)
                {
                    missionSet5[19].isUnlocked = false;
                    missionSet5[19].currentProgress = NoOfPurchases;
                }
                break;
        }
    }

    /// <summary>
    /// Judges one set-6 mission. Some cases report to analytics and some do not, and several read
    /// city index 5 directly. Slots 1, 5 and 8 are empty cases decided by the green tea, tofu and
    /// pudding timed methods.
    /// </summary>
    public void CheckMissionSet6(Mission6Ids missionIds)
    {
        switch (missionIds)
        {

            case Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop:
                // Appliance slot 1 of the current city, with the live level shown while locked.
                ApplianceUpgrade tableTopLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1];
                if (tableTopLevel.upgradeLevel >= missionSet6[0].targetProgress && !missionSet6[0].isUnlocked)
                {
                    missionSet6[0].isUnlocked = true;
                    missionSet6[0].currentProgress = missionSet6[0].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet6[(int)missionIds].title);
                }
                if (!missionSet6[0].isUnlocked && missionSet6[0].currentProgress <= missionSet6[0].targetProgress)
                {
                    missionSet6[0].currentProgress = tableTopLevel.upgradeLevel;
                }
                break;
            case Mission6Ids.Serve3TeaCupsIn8Seconds:
                //Function
                break;
            case Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel:
                // Flag mission on Global.IsAllCustermerServedInComingOrder; not reported when it
                // unlocks.
                if (Global.IsAllCustermerServedInComingOrder && !missionSet6[2].isUnlocked)
                {
                    missionSet6[2].isUnlocked = true;
                    missionSet6[2].currentProgress = missionSet6[2].targetProgress;
                }
                if (missionSet6[2].currentProgress < missionSet6[2].targetProgress && !missionSet6[2].isUnlocked)
                {
                    missionSet6[2].isUnlocked = false;
                    missionSet6[2].currentProgress = 0;
                }
                break;
            case Mission6Ids.Upgrade3Ingridients:
                // Same level summing with early breaks as set 2's ingredient missions, over city
                // index 5. The product loop can still push the total past the target.
                int UpgradeCount = 0;
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade.Length; i++)
                {
                    if (UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade[i].upgradeLevel > 0)
                    {
                        UpgradeCount += UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade[i].upgradeLevel;
                        if (UpgradeCount >= missionSet6[3].targetProgress)
                        {
                            break;
                        }
                        else
                            continue;
                    }
                }
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[5].productUpgrade.Length; i++)
                {
                    if (UpgradeManager.productUpgradePerCity[5].productUpgrade[i].upgradeLevel > 0)
                    {
                        UpgradeCount += UpgradeManager.productUpgradePerCity[5].productUpgrade[i].upgradeLevel;
                        if (UpgradeCount >= missionSet6[3].targetProgress)
                        {
                            break;
                        }
                        else
                            continue;
                    }
                }
                if (UpgradeCount >= missionSet6[3].targetProgress && !missionSet6[3].isUnlocked)
                {
                    missionSet6[3].isUnlocked = true;
                    missionSet6[3].currentProgress = missionSet6[3].targetProgress;
                }
                if (missionSet6[3].currentProgress < missionSet6[3].targetProgress && !missionSet6[3].isUnlocked)
                {
                    missionSet6[3].isUnlocked = false;
                    missionSet6[3].currentProgress = UpgradeCount;
                }
                break;
            case Mission6Ids.BuyYourFoodTruckAMahjong:
                // Exterior slot 8 of the current city against the target.
                InteriorUpgrade maj = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[8];
                if (maj.upgradeLevel >= missionSet6[4].targetProgress && !missionSet6[4].isUnlocked)
                {
                    missionSet6[4].isUnlocked = true;
                    missionSet6[4].currentProgress = missionSet6[4].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet6[(int)missionIds].title);
                }
                if (!missionSet6[4].isUnlocked && missionSet6[4].currentProgress <= missionSet6[4].targetProgress)
                {
                    missionSet6[4].currentProgress = maj.upgradeLevel;
                }
                break;
            case Mission6Ids.Serve5TofuIn7Seconds:
                //Function
                break;
            case Mission6Ids.UpgradeAsianPuddingToLevel3:
                // Adds 1 to product slot 2's level before comparing, so level 2 counts as 3 and
                // meets a target of 3. The unlock does not check Global.AsianPuddingUnlocked.
                if (UpgradeManager.productUpgradePerCity[5].productUpgrade[2].upgradeLevel + 1 >= missionSet6[6].targetProgress && !missionSet6[6].isUnlocked)
                {
                    missionSet6[6].isUnlocked = true;
                    missionSet6[6].currentProgress = missionSet6[6].targetProgress;
                }
                // The locked-progress update also requires Global.AsianPuddingUnlocked to equal 1.
                // Otherwise progress keeps its stored value.
                if (missionSet6[6].currentProgress < missionSet6[6].targetProgress && !missionSet6[6].isUnlocked && Global.AsianPuddingUnlocked == 1)
                {
                    missionSet6[6].isUnlocked = false;
                    missionSet6[6].currentProgress = UpgradeManager.productUpgradePerCity[5].productUpgrade[2].upgradeLevel + 1;
                }
                break;
            case Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow:
                // Uses the literal 1000 for unlocking; targetProgress only bounds progress. While
                // below the target, progress shows Global.TotalDailyCoinCollectInAsianStreat.
                if (Global.TotalDailyCoinCollectInAsianStreat >= 1000 && !missionSet6[7].isUnlocked)
                {
                    missionSet6[7].isUnlocked = true;
                    missionSet6[7].currentProgress = missionSet6[7].targetProgress;
                }
                if (missionSet6[7].currentProgress < missionSet6[7].targetProgress && !missionSet6[7].isUnlocked)
                {
                    missionSet6[7].isUnlocked = false;
                    missionSet6[7].currentProgress = Global.TotalDailyCoinCollectInAsianStreat;
                }
                break;
            case Mission6Ids.Serve2PuddingsIn2Seconds:
                //Funciton
                break;
            case Mission6Ids.MakeEverySingleDish:
                Debug.Log(" Global Value " + Global.MakeEverySingleAsianDish + " makeEverySingleDish Asian " + missionSet6[9].targetProgress + " isUnlocked  " + missionSet6[9].isUnlocked);
                // Uses the literal 15 against Global.MakeEverySingleAsianDish. Progress stays 0
                // while locked.
                if (Global.MakeEverySingleAsianDish >= 15 && !missionSet6[9].isUnlocked)
                {
                    Debug.Log(" OK  MakeEverySingleAsianDish ");
                    missionSet6[9].isUnlocked = true;
                    missionSet6[9].currentProgress = missionSet6[9].targetProgress;
                }
                if (missionSet6[9].currentProgress < missionSet6[9].targetProgress && !missionSet6[9].isUnlocked)
                {
                    missionSet6[9].isUnlocked = false;
                    missionSet6[9].currentProgress = 0;
                }
                break;
            case Mission6Ids.MakeYourFoodTruckmoreEntertaining:
                InteriorUpgrade gametable = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[13];
                InteriorUpgrade lamps = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[2];
                // Either exterior slot 13 or slot 2 above level 0 unlocks, so the array needs at
                // least 14 entries.
                if (gametable.upgradeLevel > 0 || lamps.upgradeLevel > 0)
                {
                    if (!missionSet6[10].isUnlocked)
                    {
                        missionSet6[10].isUnlocked = true;
                        missionSet6[10].currentProgress = missionSet6[10].targetProgress;
                        ReportMissionCleared((int)missionIds + 1, missionSet6[(int)missionIds].title);
                    }
                }
                if (missionSet6[10].currentProgress < missionSet6[10].targetProgress && !missionSet6[10].isUnlocked)
                {
                    missionSet6[10].isUnlocked = false;
                    missionSet6[10].currentProgress = 0;
                }
                break;
            case Mission6Ids.Serve50Fishes:
                // Cumulative Global.NoOfAsianFishServed, reported on unlock.
                if (Global.NoOfAsianFishServed >= missionSet6[11].targetProgress && !missionSet6[11].isUnlocked)
                {
                    missionSet6[11].isUnlocked = true;
                    missionSet6[11].currentProgress = missionSet6[11].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet6[(int)missionIds].title);
                }
                if (!missionSet6[11].isUnlocked && missionSet6[11].currentProgress <= missionSet6[11].targetProgress)
                {
                    missionSet6[11].currentProgress = Global.NoOfAsianFishServed;
                }
                break;
            case Mission6Ids.FillTheWholeTabletopWithDifferentDishes:
                // Binary progress, 1 or 0, as in set 2's tabletop mission.
                if (Global.isFillTheTabletopWithDifferentAsianDishes && !missionSet6[12].isUnlocked)
                {
                    missionSet6[12].isUnlocked = true;
                    missionSet6[12].currentProgress = 1;
                }
                if (!missionSet6[12].isUnlocked)
                {
                    missionSet6[12].isUnlocked = false;
                    missionSet6[12].currentProgress = 0;
                }
                break;
            case Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull:
                //Check all ingredients
                int lvl = 0, totalLvl = 0;
                bool full = false;
                // Checks ingredients, then appliances, then exterior for city index 5. A category
                // whose summed levels equal its summed max levels counts as full. Example:
                // ingredients at 6 of 9 fall through, and appliances at 12 of 12 unlock. An empty
                // category has both sums at 0 and also counts as full.
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade.Length; i++)
                {
                    lvl += UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade[i].upgradeLevel;
                    totalLvl += UpgradeManager.ingredientUpgardePerCity[5].ingredientUpgrade[i].maxUpgradeLevel;
                }
                if (lvl == totalLvl)
                {
                    full = true;
                }
                else
                {
                    //Check all appliances
                    lvl = 0;
                    totalLvl = 0;
                    for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[5].applianceUpgrade.Length; i++)
                    {
                        lvl += UpgradeManager.applianceUpgradePerCity[5].applianceUpgrade[i].upgradeLevel;
                        totalLvl += UpgradeManager.applianceUpgradePerCity[5].applianceUpgrade[i].maxUpgradeLevel;
                    }
                    if (lvl == totalLvl)
                    {
                        full = true;
                    }
                    else
                    {
                        //Check all exterior
                        lvl = 0;
                        totalLvl = 0;
                        for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade.Length; i++)
                        {
                            lvl += UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade[i].upgradeLevel;
                            totalLvl += UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade[i].maxUpgradeLevel;
                        }
                        if (lvl == totalLvl)
                        {
                            full = true;
                        }
                    }
                }

                if (full && !missionSet6[13].isUnlocked)
                {
                    missionSet6[13].isUnlocked = true;
                    missionSet6[13].currentProgress = missionSet6[13].targetProgress;
                }
                if (missionSet6[13].currentProgress < missionSet6[13].targetProgress && !missionSet6[13].isUnlocked)
                {
                    missionSet6[13].isUnlocked = false;
                    missionSet6[13].currentProgress = 0;
                }
                break;
            case Mission6Ids.Fill9PansWithFoodAtOnce:
                // Only an unlock branch. There is no locked-progress update, so progress keeps its
                // stored value until Global.IsAsianNinePanAreUsedOnce is true, and then it becomes
                // 1.
                if (Global.IsAsianNinePanAreUsedOnce && !missionSet6[14].isUnlocked)
                {
                    missionSet6[14].isUnlocked = true;
                    missionSet6[14].currentProgress = 1;
                    ReportMissionCleared((int)missionIds + 1, missionSet6[(int)missionIds].title);
                }
                break;
            case Mission6Ids.Serve1000Dishes:
                // Cumulative Global.NoOfMainDishesServedInAsianStreat against the target.
                if (Global.NoOfMainDishesServedInAsianStreat >= missionSet6[15].targetProgress && !missionSet6[15].isUnlocked)
                {
                    missionSet6[15].isUnlocked = true;
                    missionSet6[15].currentProgress = missionSet6[15].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet6[(int)missionIds].title);
                }
                if (!missionSet6[15].isUnlocked && missionSet6[15].currentProgress <= missionSet6[15].targetProgress)
                {
                    missionSet6[15].currentProgress = Global.NoOfMainDishesServedInAsianStreat;
                }
                break;
            case Mission6Ids.Serve30PiecesOfPudding:
                // Cumulative Global.NoOfAsianPuddingServed against the target.
                if (Global.NoOfAsianPuddingServed >= missionSet6[16].targetProgress && !missionSet6[16].isUnlocked)
                {
                    missionSet6[16].isUnlocked = true;
                    missionSet6[16].currentProgress = missionSet6[16].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet6[(int)missionIds].title);
                }
                if (!missionSet6[16].isUnlocked && missionSet6[16].currentProgress <= missionSet6[16].targetProgress)
                {
                    missionSet6[16].currentProgress = Global.NoOfAsianPuddingServed;
                }
                break;
            case Mission6Ids.Serve1000BowlsOfSoyGravy:
                // Cumulative Global.NoOfAsianSoyGravyServed against the target.
                if (Global.NoOfAsianSoyGravyServed >= missionSet6[17].targetProgress && !missionSet6[17].isUnlocked)
                {
                    missionSet6[17].isUnlocked = true;
                    missionSet6[17].currentProgress = missionSet6[17].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet6[(int)missionIds].title);
                }
                if (!missionSet6[17].isUnlocked && missionSet6[17].currentProgress <= missionSet6[17].targetProgress)
                {
                    missionSet6[17].currentProgress = Global.NoOfAsianSoyGravyServed;
                }
                break;
            case Mission6Ids.Purchase15ExteriorUpgrades:
                int UpgradeMaxLev = 0;
                bool isMissionCompleted = false;
                // Sums exterior levels for city index 5 and breaks once the target is reached. For
                // example, a target of 15 with levels 5, 5 and 6 stops at 16. The unlock is not
                // reported.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        UpgradeMaxLev += UpgradeManager.exteriorUpgradePerCity[5].interiorUpgrade[i].upgradeLevel;
                        if (UpgradeMaxLev >= missionSet6[18].targetProgress)
                        {
                            break;
                        }
                        else
                            continue;
                    }
                }
                if (UpgradeMaxLev >= missionSet6[18].targetProgress || isMissionCompleted)
                {
                    if (!missionSet6[18].isUnlocked)
                    {
                        missionSet6[18].isUnlocked = true;
                        missionSet6[18].currentProgress = missionSet6[18].targetProgress;
                    }
                }
                if (missionSet6[18].currentProgress < missionSet6[18].targetProgress && !missionSet6[18].isUnlocked)
                {
                    missionSet6[18].isUnlocked = false;
                    missionSet6[18].currentProgress = UpgradeMaxLev;
                }
                break;
        }
    }

    /// <summary>
    /// Judges one set-7 mission for the current city. Slot 0 is decided by
    /// CheckMissionForSadCustomerForCity7, and slots 6, 11, 16 and 17 by the timed BBQ methods that
    /// CheckMissions also runs for city 6. Slot 1 is the only evaluated case here without a report.
    /// </summary>
    public void CheckMissionSet7(Mission7Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission7Ids.CollectTipFromEachCustomerInALevel:
                // Flag mission on Global.isCollectTipFromEveryCustomerInBBQ.
                if (Global.isCollectTipFromEveryCustomerInBBQ && !missionSet7[1].isUnlocked)
                {
                    missionSet7[1].isUnlocked = true;
                    missionSet7[1].currentProgress = missionSet7[1].targetProgress;
                }
                if (missionSet7[1].currentProgress < missionSet7[1].targetProgress && !missionSet7[1].isUnlocked)
                {
                    missionSet7[1].isUnlocked = false;
                    missionSet7[1].currentProgress = 0;
                }
                break;
            case Mission7Ids.Serve25DishesWithPorkChop:
                // Slots 2, 8 and 13 all read Global.NoOfBBQPorkChopServed and differ only in their
                // parsed targets, so one counter value can unlock several of them in the same
                // pass.
                if (Global.NoOfBBQPorkChopServed >= missionSet7[2].targetProgress && !missionSet7[2].isUnlocked)
                {
                    missionSet7[2].isUnlocked = true;
                    missionSet7[2].currentProgress = missionSet7[2].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (missionSet7[2].currentProgress < missionSet7[2].targetProgress && !missionSet7[2].isUnlocked)
                {
                    missionSet7[2].isUnlocked = false;
                    missionSet7[2].currentProgress = Global.NoOfBBQPorkChopServed;
                }
                break;
            case Mission7Ids.UpgradeYourGrillToLevel1:
                // Appliance slot 0 of the current city.
                ApplianceUpgrade grillLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0];
                if (grillLevel.upgradeLevel >= missionSet7[3].targetProgress && !missionSet7[3].isUnlocked)
                {
                    missionSet7[3].isUnlocked = true;
                    missionSet7[3].currentProgress = missionSet7[3].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (!missionSet7[3].isUnlocked && missionSet7[3].currentProgress <= missionSet7[3].targetProgress)
                {
                    missionSet7[3].currentProgress = grillLevel.upgradeLevel;
                }
                break;
            case Mission7Ids.UpgradeEveryItemInYourKitchenAtLeastOnce:
                int countAppliance = 0;
                // The target becomes the appliance count on every pass, as in set 1's kitchen
                // mission, and onboarding is also raised on unlock.
                int totalNoOfAppliances = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                missionSet7[4].targetProgress = totalNoOfAppliances;

                for (int i = 0; i < totalNoOfAppliances; i++)
                {
                    ApplianceUpgrade appUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
                    if (appUpgrade.upgradeLevel >= 1)
                    {
                        countAppliance++;
                    }
                }

                if (countAppliance >= missionSet7[4].targetProgress && !missionSet7[4].isUnlocked)
                {
                    missionSet7[4].isUnlocked = true;
                    missionSet7[4].currentProgress = missionSet7[4].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet7[4].isUnlocked && missionSet7[4].currentProgress <= missionSet7[4].targetProgress)
                {
                    missionSet7[4].currentProgress = countAppliance;

                }
                break;
            case Mission7Ids.UpgradeAny3DifferentIngredientsAtleastOnce:
                int countIngri = 0;
                // Counts distinct ingredients and products at level 1 or more, not total levels.
                // For example, two ingredients and one product upgraded give 3.
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade.Length; i++)
                {
                    IngredientUpgrade appUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
                    if (appUpgrade.upgradeLevel >= 1)
                    {
                        countIngri++;
                    }
                }
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade.Length; i++)
                {
                    ProductUpgrade appUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[i];
                    if (appUpgrade.upgradeLevel >= 1)
                    {
                        countIngri++;
                    }
                }
                if (!missionSet7[5].isUnlocked && countIngri >= missionSet7[5].targetProgress)
                {
                    missionSet7[5].isUnlocked = true;
                    missionSet7[5].currentProgress = missionSet7[5].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (!missionSet7[5].isUnlocked && countIngri < missionSet7[5].targetProgress)
                {
                    missionSet7[5].isUnlocked = false;
                    missionSet7[5].currentProgress = countIngri;
                }
                break;
            case Mission7Ids.UpgradeEveryItemInYourExteriorAtleastOnce:
                int countInterior = 0;
                // Counts exterior items of the current city at level 1 or more against the parsed
                // target.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0 &&
                        UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel >= 1)
                    {
                        countInterior++;
                    }
                }
                if (countInterior >= missionSet7[7].targetProgress && !missionSet7[7].isUnlocked)
                {
                    missionSet7[7].isUnlocked = true;
                    missionSet7[7].currentProgress = missionSet7[7].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (missionSet7[7].currentProgress < missionSet7[7].targetProgress && !missionSet7[7].isUnlocked)
                {
                    missionSet7[7].isUnlocked = false;
                    missionSet7[7].currentProgress = countInterior;
                }
                break;
            case Mission7Ids.Serve100DishesWithPorkChop:
                if (Global.NoOfBBQPorkChopServed >= missionSet7[8].targetProgress && !missionSet7[8].isUnlocked)
                {
                    missionSet7[8].isUnlocked = true;
                    missionSet7[8].currentProgress = missionSet7[8].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (missionSet7[8].currentProgress < missionSet7[8].targetProgress && !missionSet7[8].isUnlocked)
                {
                    missionSet7[8].isUnlocked = false;
                    missionSet7[8].currentProgress = Global.NoOfBBQPorkChopServed;
                }
                break;
            case Mission7Ids.UpgradeYourDartboardToLevel2:
                // Exterior slot 11, so that array must hold at least 12 entries.
                InteriorUpgrade dartboardLevel = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[11];
                if (dartboardLevel.upgradeLevel >= missionSet7[9].targetProgress && !missionSet7[9].isUnlocked)
                {
                    missionSet7[9].isUnlocked = true;
                    missionSet7[9].currentProgress = missionSet7[9].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (missionSet7[9].currentProgress < missionSet7[9].targetProgress && !missionSet7[9].isUnlocked)
                {
                    missionSet7[9].isUnlocked = false;
                    missionSet7[9].currentProgress = dartboardLevel.upgradeLevel;
                }
                break;
            case Mission7Ids.UpgradeYourRootBeerDispenserToLevel3:
                // Appliance slot 4 against the target; the live level is shown while locked.
                ApplianceUpgrade rootbeesLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4];
                if (rootbeesLevel.upgradeLevel >= missionSet7[10].targetProgress && !missionSet7[10].isUnlocked)
                {
                    missionSet7[10].isUnlocked = true;
                    missionSet7[10].currentProgress = missionSet7[10].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (!missionSet7[10].isUnlocked && missionSet7[10].currentProgress <= missionSet7[10].targetProgress)
                {
                    missionSet7[10].currentProgress = rootbeesLevel.upgradeLevel;
                }
                break;
            case Mission7Ids.Serve3RootBeersIn6Seconds:
                //Function
                break;
            case Mission7Ids.DontLoseAnyCustomersFor5LevelsInARow:
                // Progress is Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ, so a
                // streak of 3 against a target of 5 shows 3.
                if (Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ >= missionSet7[12].targetProgress && !missionSet7[12].isUnlocked)
                {
                    missionSet7[12].isUnlocked = true;
                    missionSet7[12].currentProgress = missionSet7[12].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (missionSet7[12].currentProgress < missionSet7[12].targetProgress && !missionSet7[12].isUnlocked)
                {
                    missionSet7[12].isUnlocked = false;
                    missionSet7[12].currentProgress = Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ;
                }
                break;
            case Mission7Ids.Serve500DishesWithPorkChop:
                if (Global.NoOfBBQPorkChopServed >= missionSet7[13].targetProgress && !missionSet7[13].isUnlocked)
                {
                    missionSet7[13].isUnlocked = true;
                    missionSet7[13].currentProgress = missionSet7[13].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (missionSet7[13].currentProgress < missionSet7[13].targetProgress && !missionSet7[13].isUnlocked)
                {
                    missionSet7[13].isUnlocked = false;
                    missionSet7[13].currentProgress = Global.NoOfBBQPorkChopServed;
                }
                break;
            case Mission7Ids.UpgradeEveryItemInYourKitchenUpgradesTwice:
                int countApp = 0;
                // The target is the appliance count, and each appliance must be at level 2 or more
                // to count.
                int totalNoOfApps = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                missionSet7[14].targetProgress = totalNoOfApps;

                for (int i = 0; i < totalNoOfApps; i++)
                {
                    ApplianceUpgrade appUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
                    if (appUpgrade.upgradeLevel >= 2)
                    {
                        countApp++;
                    }
                }

                if (countApp >= missionSet7[14].targetProgress && !missionSet7[14].isUnlocked)
                {
                    missionSet7[14].isUnlocked = true;
                    missionSet7[14].currentProgress = missionSet7[14].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet7[14].isUnlocked && missionSet7[14].currentProgress <= missionSet7[14].targetProgress)
                {
                    missionSet7[14].currentProgress = countApp;

                }
                break;
            case Mission7Ids.UpgradeEveryItemInYourExteriorUpgradesTwice:
                int countExteriorLevel2 = 0;
                // Counts exterior items at level 2 or more against the parsed target.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0 &&
                        UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel >= 2)
                    {
                        countExteriorLevel2++;
                    }
                }
                if (countExteriorLevel2 >= missionSet7[15].targetProgress && !missionSet7[15].isUnlocked)
                {
                    missionSet7[15].isUnlocked = true;
                    missionSet7[15].currentProgress = missionSet7[15].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (missionSet7[15].currentProgress < missionSet7[15].targetProgress && !missionSet7[15].isUnlocked)
                {
                    missionSet7[15].isUnlocked = false;
                    missionSet7[15].currentProgress = countExteriorLevel2;
                }
                break;
            case Mission7Ids.Serve3CornDogsIn6Seconds:
                //Function (Check in the function)
                break;
            case Mission7Ids.Serve3MacnCheeseIn6Seconds:
                //Function (Check in the function)
                break;
            case Mission7Ids.FullyUpgradeAllKitchenItems:
                int count1 = 0;
                // Counts appliances at their maxUpgradeLevel against the appliance count; for
                // example, 5 of 7 maxed shows 5.
                int totalNoOfAppss = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade.Length;
                missionSet7[18].targetProgress = totalNoOfAppss;

                for (int i = 0; i < totalNoOfAppss; i++)
                {
                    ApplianceUpgrade appUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
                    if (appUpgrade.upgradeLevel >= appUpgrade.maxUpgradeLevel)
                    {
                        count1++;
                    }
                }

                if (count1 >= missionSet7[18].targetProgress && !missionSet7[18].isUnlocked)
                {
                    missionSet7[18].isUnlocked = true;
                    missionSet7[18].currentProgress = missionSet7[18].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                    Global.showOnBoardingForMissions = true;
                }
                if (!missionSet7[18].isUnlocked && missionSet7[18].currentProgress <= missionSet7[18].targetProgress)
                {
                    missionSet7[18].currentProgress = count1;

                }
                break;
            case Mission7Ids.FullyUpgradeAllExteriorItems:
                int countExterior = 0;
                // Counts exterior items that are above level 0 and have reached their max. An item
                // whose maxUpgradeLevel is 0 never counts, because of the level test.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        InteriorUpgrade item = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
                        if (item.upgradeLevel >= item.maxUpgradeLevel)
                        {
                            countExterior++;
                        }
                    }
                }
                if (countExterior >= missionSet7[19].targetProgress && !missionSet7[19].isUnlocked)
                {
                    missionSet7[19].isUnlocked = true;
                    missionSet7[19].currentProgress = missionSet7[19].targetProgress;
                    ReportMissionCleared((int)missionIds + 1, missionSet7[(int)missionIds].title);
                }
                if (missionSet7[19].currentProgress < missionSet7[19].targetProgress && !missionSet7[19].isUnlocked)
                {
                    missionSet7[19].isUnlocked = false;
                    missionSet7[19].currentProgress = countExterior;
                }
                break;
        }
    }
    /// <summary>
    /// Judges one set-8 mission without reporting to analytics. Slots 2, 10 and 13 come from the
    /// end-of-level methods, and slots 1, 6, 8, 9, 18 and 22 from the timed breakfast methods,
    /// which do report.
    /// </summary>
    public void CheckMissionSet8(Mission8Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission8Ids.Serve4WomenInARow:
                // Uses Global.noOfWomenServedInALevelBreakFast; progress stays 0 while locked.
                if (Global.noOfWomenServedInALevelBreakFast >= missionSet8[0].targetProgress && !missionSet8[0].isUnlocked)
                {
                    missionSet8[0].isUnlocked = true;
                    missionSet8[0].currentProgress = missionSet8[0].targetProgress;
                }
                if (missionSet8[0].currentProgress < missionSet8[0].targetProgress && !missionSet8[0].isUnlocked)
                {
                    missionSet8[0].isUnlocked = false;
                    missionSet8[0].currentProgress = 0;
                }
                break;
            case Mission8Ids.Serve2CustomerIn1Sec:
                //Function
                break;
            case Mission8Ids.UpgradeYourEggPanAtleastOnce:
                // Any level above 0 on appliance slot 1 unlocks, whatever the target. The level is
                // shown while locked.
                int eggPanUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[1].upgradeLevel;
                if (eggPanUpgrade > 0 && !missionSet8[3].isUnlocked)
                {
                    missionSet8[3].isUnlocked = true;
                    missionSet8[3].currentProgress = missionSet8[3].targetProgress;
                }
                if (!missionSet8[3].isUnlocked && missionSet8[3].currentProgress <= missionSet8[3].targetProgress)
                {
                    missionSet8[3].currentProgress = eggPanUpgrade;
                }
                break;
            case Mission8Ids.PurchaseAnExtraTabletopSpace:
                // Appliance slot 2 above level 0 unlocks, with the same level-as-progress shape.
                int tableTopLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2].upgradeLevel;
                if (tableTopLevel > 0 && !missionSet8[4].isUnlocked)
                {
                    missionSet8[4].isUnlocked = true;
                    missionSet8[4].currentProgress = missionSet8[4].targetProgress;
                }
                if (!missionSet8[4].isUnlocked && missionSet8[4].currentProgress <= missionSet8[4].targetProgress)
                {
                    missionSet8[4].currentProgress = tableTopLevel;
                }
                break;
            case Mission8Ids.UpgradeYourJuicMixerAtleastOnce:
                // Appliance slot 0 above level 0 unlocks.
                int juicMixerUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[0].upgradeLevel;
                if (juicMixerUpgrade > 0 && !missionSet8[5].isUnlocked)
                {
                    missionSet8[5].isUnlocked = true;
                    missionSet8[5].currentProgress = missionSet8[5].targetProgress;
                }
                if (!missionSet8[5].isUnlocked && missionSet8[5].currentProgress <= missionSet8[5].targetProgress)
                {
                    missionSet8[5].currentProgress = juicMixerUpgrade;
                }
                break;
            case Mission8Ids.Serve2EggIn3Seconds:
                //Function
                break;
            case Mission8Ids.UpgradeYourBaconFryPanAtleastOnce:
                // Appliance slot 5 above level 0 unlocks.
                int baconFryPanUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5].upgradeLevel;
                if (baconFryPanUpgrade > 0 && !missionSet8[7].isUnlocked)
                {
                    missionSet8[7].isUnlocked = true;
                    missionSet8[7].currentProgress = missionSet8[7].targetProgress;
                }
                if (!missionSet8[7].isUnlocked && missionSet8[7].currentProgress <= missionSet8[7].targetProgress)
                {
                    missionSet8[7].currentProgress = baconFryPanUpgrade;
                }
                break;
            case Mission8Ids.KeepSausageOnTheFoodWarmerForExactly5Seconds:
                // Unlocks when Global.sausageKeepOnTableTimeInSec is at or above the target, so a
                // longer time also qualifies. Progress is 1 or 0.
                if (Global.sausageKeepOnTableTimeInSec >= missionSet8[11].targetProgress && !missionSet8[11].isUnlocked)
                {
                    missionSet8[11].isUnlocked = true;
                    missionSet8[11].currentProgress = 1;
                }
                if (missionSet8[11].currentProgress < missionSet8[11].targetProgress && !missionSet8[11].isUnlocked)
                {
                    missionSet8[11].isUnlocked = false;
                    missionSet8[11].currentProgress = 0;
                }
                break;
            case Mission8Ids.UpgradeYourSausagePanAtleastOnce:
                // Appliance slot 7, so that array must hold at least 8 entries.
                int sausagePanUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[7].upgradeLevel;
                if (sausagePanUpgrade > 0 && !missionSet8[12].isUnlocked)
                {
                    missionSet8[12].isUnlocked = true;
                    missionSet8[12].currentProgress = missionSet8[12].targetProgress;
                }
                if (!missionSet8[12].isUnlocked && missionSet8[12].currentProgress <= missionSet8[12].targetProgress)
                {
                    missionSet8[12].currentProgress = sausagePanUpgrade;
                }
                break;
            case Mission8Ids.UpgradePlatesToAtleastOnce:
                // Appliance slot 3 above level 0 unlocks.
                int OmlatePlatUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3].upgradeLevel;
                if (OmlatePlatUpgrade > 0 && !missionSet8[14].isUnlocked)
                {
                    missionSet8[14].isUnlocked = true;
                    missionSet8[14].currentProgress = missionSet8[14].targetProgress;
                }
                if (!missionSet8[14].isUnlocked && missionSet8[14].currentProgress <= missionSet8[14].targetProgress)
                {
                    missionSet8[14].currentProgress = OmlatePlatUpgrade;
                }
                break;
            case Mission8Ids.FillTheWholeTabletopWithDifferentDishes:
                // Flag mission on Global.isFillTheTabletopWithDifferentDishesInBreakfastCity.
                if (Global.isFillTheTabletopWithDifferentDishesInBreakfastCity && !missionSet8[15].isUnlocked)
                {
                    missionSet8[15].isUnlocked = true;
                    missionSet8[15].currentProgress = missionSet8[15].targetProgress;
                }
                if (missionSet8[15].currentProgress < missionSet8[15].targetProgress && !missionSet8[15].isUnlocked)
                {
                    missionSet8[15].isUnlocked = false;
                    missionSet8[15].currentProgress = 0;
                }
                break;
            case Mission8Ids.Upgrade5Ingredients:
                int upgradeCountF8M16 = 0;
                // Counts items above level 0, not their levels, across the ingredients and
                // products of city index 7, stopping each loop at the target. The product loop can
                // still add one more item.
                for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[7].ingredientUpgrade.Length; i++)
                {
                    if (UpgradeManager.ingredientUpgardePerCity[7].ingredientUpgrade[i].upgradeLevel > 0)
                    {
                        upgradeCountF8M16++;
                        if (upgradeCountF8M16 >= missionSet8[16].targetProgress)
                        {
                            break;
                        }
                        else
                            continue;
                    }
                }
                for (int i = 0; i < UpgradeManager.productUpgradePerCity[7].productUpgrade.Length; i++)
                {
                    if (UpgradeManager.productUpgradePerCity[7].productUpgrade[i].upgradeLevel > 0)
                    {
                        upgradeCountF8M16++;
                        if (upgradeCountF8M16 >= missionSet8[16].targetProgress)
                        {
                            break;
                        }
                        else
                            continue;
                    }
                }

                if (upgradeCountF8M16 >= missionSet8[16].targetProgress && !missionSet8[16].isUnlocked)
                {
                    missionSet8[16].isUnlocked = true;
                    missionSet8[16].currentProgress = missionSet8[16].targetProgress;
                }
                if (missionSet8[16].currentProgress < missionSet8[16].targetProgress && !missionSet8[16].isUnlocked)
                {
                    missionSet8[16].isUnlocked = false;
                    missionSet8[16].currentProgress = upgradeCountF8M16;
                }
                break;
            case Mission8Ids.PurchaseAnUpgradeThatIncreasesTips:
                // Any of exterior slots 5, 10, 8 or 0 above level 0 unlocks. Progress is 0 until
                // then.
                int juicerUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[5].upgradeLevel;
                int cofffieMaker = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[10].upgradeLevel;
                int tileUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[8].upgradeLevel;
                int timeIcrease = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[0].upgradeLevel;
                if (juicerUpgrade > 0 || cofffieMaker > 0 || tileUpgrade > 0 || timeIcrease > 0)
                {
                    if (!missionSet8[17].isUnlocked)
                    {
                        missionSet8[17].isUnlocked = true;
                        missionSet8[17].currentProgress = missionSet8[17].targetProgress;
                    }
                }
                if (!missionSet8[17].isUnlocked && missionSet8[17].currentProgress <= missionSet8[17].targetProgress)
                {
                    missionSet8[17].currentProgress = 0;
                }
                break;
            case Mission8Ids.Serve4SausagesIn6Seconds:
                //Function
                break;
            case Mission8Ids.Serve100Pancakes:
                // Cumulative Global.NoOfBreakfastPanCakeServed against the target.
                if (Global.NoOfBreakfastPanCakeServed >= missionSet8[19].targetProgress && !missionSet8[19].isUnlocked)
                {
                    missionSet8[19].isUnlocked = true;
                    missionSet8[19].currentProgress = missionSet8[19].targetProgress;
                }
                if (missionSet8[19].currentProgress < missionSet8[19].targetProgress && !missionSet8[19].isUnlocked)
                {
                    missionSet8[19].isUnlocked = false;
                    missionSet8[19].currentProgress = Global.NoOfBreakfastPanCakeServed;
                }
                break;
            case Mission8Ids.UseUpto1000Ingredients:
                // Cumulative Global.NoOfBreakfastIngredientsServed against the target.
                if (Global.NoOfBreakfastIngredientsServed >= missionSet8[20].targetProgress && !missionSet8[20].isUnlocked)
                {
                    missionSet8[20].isUnlocked = true;
                    missionSet8[20].currentProgress = missionSet8[20].targetProgress;
                }
                if (missionSet8[20].currentProgress < missionSet8[20].targetProgress && !missionSet8[20].isUnlocked)
                {
                    missionSet8[20].isUnlocked = false;
                    missionSet8[20].currentProgress = Global.NoOfBreakfastIngredientsServed;
                }
                break;
            case Mission8Ids.Purchase15ExteriorUpgrades:
                bool isUpgraded = false;
                int Count15L = 0;
                // Sums exterior levels for city index 7 and tests the literal 15. While locked,
                // progress shows the sum, for example 12.
                for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[7].interiorUpgrade.Length; i++)
                {
                    if (UpgradeManager.exteriorUpgradePerCity[7].interiorUpgrade[i].upgradeLevel > 0)
                    {
                        Count15L += UpgradeManager.exteriorUpgradePerCity[7].interiorUpgrade[i].upgradeLevel;
                    }
                }
                if (Count15L >= 15)
                {
                    isUpgraded = true;
                }
                if (isUpgraded && !missionSet8[21].isUnlocked)
                {
                    missionSet8[21].isUnlocked = true;
                    missionSet8[21].currentProgress = missionSet8[21].targetProgress;
                }
                if (missionSet8[21].currentProgress < missionSet8[21].targetProgress && !missionSet8[21].isUnlocked)
                {
                    missionSet8[21].isUnlocked = false;
                    missionSet8[21].currentProgress = Count15L;
                }
                break;

        }
    }
    public void CheckMissionSet9(Mission9Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission9Ids.PurchaseAnUpgradeEachTypeOfAppliance:
                break;
        }
    }
    public void CheckMissionSet10(Mission10Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission10Ids.PurchaseYourFirstAppliance:
                break;
        }
    }

    public void CheckMissionSet11(Mission11Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission11Ids.DressYourAvatarFrom5CitiesInAllGreenTheme:
                break;
        }
    }

    public void CheckMissionSet12(Mission12Ids missionIds)
    {
        switch (missionIds)
        {
            case Mission12Ids.DressYourAvatarFrom12CitiesInAllTheDifferentGreenThemesAvilable:
                break;
        }
    }

    /// <summary>
    /// Writes three keys per mission. The key joins the set number and slot with no separator, so
    /// set 2 slot 13 writes MissionIsUnlocked213, MissionIsClaimed213 and
    /// MissionCurrentProgress213. Only single-digit set numbers are used here, so each key maps to
    /// one mission. Every set used must be non-null.
    /// </summary>
    public void SaveMissions()
    {
        for (int i = 0; i < missionSet1.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked1" + i, missionSet1[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed1" + i, missionSet1[i].isClaimed);
            // PlayerPrefs keeps values in memory until Unity flushes them or PlayerPrefs.Save is
            // called, and this method does not call Save.
            PlayerPrefs.SetInt("MissionCurrentProgress1" + i, missionSet1[i].currentProgress);
        }
        for (int i = 0; i < missionSet2.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked2" + i, missionSet2[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed2" + i, missionSet2[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress2" + i, missionSet2[i].currentProgress);
        }
        for (int i = 0; i < missionSet3.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked3" + i, missionSet3[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed3" + i, missionSet3[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress3" + i, missionSet3[i].currentProgress);
        }
        for (int i = 0; i < missionSet4.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked4" + i, missionSet4[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed4" + i, missionSet4[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress4" + i, missionSet4[i].currentProgress);
        }
        for (int i = 0; i < missionSet5.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked5" + i, missionSet5[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed5" + i, missionSet5[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress5" + i, missionSet5[i].currentProgress);
        }

        for (int i = 0; i < missionSet6.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked6" + i, missionSet6[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed6" + i, missionSet6[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress6" + i, missionSet6[i].currentProgress);
        }
        for (int i = 0; i < missionSet7.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked7" + i, missionSet7[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed7" + i, missionSet7[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress7" + i, missionSet7[i].currentProgress);
        }
        for (int i = 0; i < missionSet8.Length; i++)
        {
            PlayerPrefsX.SetBool("MissionIsUnlocked8" + i, missionSet8[i].isUnlocked);
            PlayerPrefsX.SetBool("MissionIsClaimed8" + i, missionSet8[i].isClaimed);
            PlayerPrefs.SetInt("MissionCurrentProgress8" + i, missionSet8[i].currentProgress);
        }
    }

    /// <summary>
    /// Writes the three keys of slot i in the current city's set only, in the same key format. i
    /// must be a valid slot of that set. Cities 8 to 11 write nothing.
    /// </summary>
    public void SaveMissions(int i)
    {

        switch (Global.cityID)
        {
            case 0:

                PlayerPrefsX.SetBool("MissionIsUnlocked1" + i, missionSet1[i].isUnlocked);
                PlayerPrefsX.SetBool("MissionIsClaimed1" + i, missionSet1[i].isClaimed);
                PlayerPrefs.SetInt("MissionCurrentProgress1" + i, missionSet1[i].currentProgress);

                break;
            case 1:

                PlayerPrefsX.SetBool("MissionIsUnlocked2" + i, missionSet2[i].isUnlocked);
                PlayerPrefsX.SetBool("MissionIsClaimed2" + i, missionSet2[i].isClaimed);
                PlayerPrefs.SetInt("MissionCurrentProgress2" + i, missionSet2[i].currentProgress);

                break;
            case 2:
                PlayerPrefsX.SetBool("MissionIsUnlocked3" + i, missionSet3[i].isUnlocked);
                PlayerPrefsX.SetBool("MissionIsClaimed3" + i, missionSet3[i].isClaimed);
                PlayerPrefs.SetInt("MissionCurrentProgress3" + i, missionSet3[i].currentProgress);
                break;
            case 3:

                PlayerPrefsX.SetBool("MissionIsUnlocked4" + i, missionSet4[i].isUnlocked);
                PlayerPrefsX.SetBool("MissionIsClaimed4" + i, missionSet4[i].isClaimed);
                PlayerPrefs.SetInt("MissionCurrentProgress4" + i, missionSet4[i].currentProgress);

                break;
            case 4:


                PlayerPrefsX.SetBool("MissionIsUnlocked5" + i, missionSet5[i].isUnlocked);
                PlayerPrefsX.SetBool("MissionIsClaimed5" + i, missionSet5[i].isClaimed);
                PlayerPrefs.SetInt("MissionCurrentProgress5" + i, missionSet5[i].currentProgress);
                break;
            case 5:


                PlayerPrefsX.SetBool("MissionIsUnlocked6" + i, missionSet6[i].isUnlocked);
                PlayerPrefsX.SetBool("MissionIsClaimed6" + i, missionSet6[i].isClaimed);
                PlayerPrefs.SetInt("MissionCurrentProgress6" + i, missionSet6[i].currentProgress);

                break;
            case 6:

                PlayerPrefsX.SetBool("MissionIsUnlocked7" + i, missionSet7[i].isUnlocked);
                PlayerPrefsX.SetBool("MissionIsClaimed7" + i, missionSet7[i].isClaimed);
                PlayerPrefs.SetInt("MissionCurrentProgress7" + i, missionSet7[i].currentProgress);

                break;
            case 7:
                PlayerPrefsX.SetBool("MissionIsUnlocked8" + i, missionSet8[i].isUnlocked);
                PlayerPrefsX.SetBool("MissionIsClaimed8" + i, missionSet8[i].isClaimed);
                PlayerPrefs.SetInt("MissionCurrentProgress8" + i, missionSet8[i].currentProgress);

                break;
            case 8:

                break;
            case 9:

                break;
            case 10:
                break;
            case 11:
                break;

        }

    }

    /// <summary>
    /// Overwrites unlocked, claimed and progress for every mission in sets 1 to 8 from PlayerPrefs,
    /// using false and 0 for keys never written. It recounts completion only for the current city.
    /// </summary>
    public void LoadMission()
    {

        // Reset first because each set's loop adds to the count only when that set belongs to
        // Global.cityID. For cities beyond 7 the count stays 0 and missionCompletedProgress keeps
        // its earlier value.
        Global.missionCompletedCount = 0;
        for (int i = 0; i < missionSet1.Length; i++)
        {
            missionSet1[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked1" + i, false);
            missionSet1[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed1" + i, false);
            missionSet1[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress1" + i, 0);
            // All sets are loaded, but only the current city's unlocked missions add to the count.
            if (Global.cityID == 0)
            {
                if (missionSet1[i].isUnlocked)
                {
                    Global.missionCompletedCount++;
                }
            }
            // With cheats on, every target is replaced by its cheatValue. Nothing here restores
            // the parsed target when the flag is off, and the full-upgrade cases in the checkers
            // rewrite some targets anyway.
            if (Global.isCheatEnabled)
            {
                missionSet1[i].targetProgress = missionSet1[i].cheatValue;
            }
        }
        if (Global.cityID == 0)
        {
            // Float division gives the share unlocked; for example, 9 of 18 is 0.5. An empty set
            // gives 0f/0f, which is NaN.
            MissionSystemManager.missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet1.Length;
        }
        for (int i = 0; i < missionSet2.Length; i++)
        {
            missionSet2[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked2" + i, false);
            missionSet2[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed2" + i, false);
            missionSet2[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress2" + i, 0);
            if (Global.cityID == 1)
            {
                if (missionSet2[i].isUnlocked)
                {
                    Global.missionCompletedCount++;
                }
            }
            if (Global.isCheatEnabled)
            {
                missionSet2[i].targetProgress = missionSet2[i].cheatValue;
            }
        }
        if (Global.cityID == 1)
        {
            MissionSystemManager.missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet2.Length;
        }

        for (int i = 0; i < missionSet3.Length; i++)
        {
            missionSet3[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked3" + i, false);
            missionSet3[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed3" + i, false);
            missionSet3[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress3" + i, 0);
            if (Global.cityID == 2)
            {
                if (missionSet3[i].isUnlocked)
                {
                    Global.missionCompletedCount++;
                }
            }
            if (Global.isCheatEnabled)
            {
                missionSet3[i].targetProgress = missionSet3[i].cheatValue;
            }
        }
        if (Global.cityID == 2)
        {
            MissionSystemManager.missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet3.Length;
        }
        for (int i = 0; i < missionSet4.Length; i++)
        {
            missionSet4[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked4" + i, false);
            missionSet4[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed4" + i, false);
            missionSet4[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress4" + i, 0);
            if (Global.cityID == 3)
            {
                if (missionSet4[i].isUnlocked)
                {
                    Global.missionCompletedCount++;
                }
            }

            if (Global.isCheatEnabled)
            {
                missionSet4[i].targetProgress = missionSet4[i].cheatValue;
            }
        }

        if (Global.cityID == 3)
        {
            MissionSystemManager.missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet4.Length;
        }
        for (int i = 0; i < missionSet5.Length; i++)
        {
            missionSet5[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked5" + i, false);
            missionSet5[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed5" + i, false);
            missionSet5[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress5" + i, 0);
            if (Global.cityID == 4)
            {
                if (missionSet5[i].isUnlocked)
                {
                    Global.missionCompletedCount++;
                }
            }

            if (Global.isCheatEnabled)
            {
                missionSet5[i].targetProgress = missionSet5[i].cheatValue;
            }
        }

        if (Global.cityID == 4)
        {
            MissionSystemManager.missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet5.Length;
        }
        for (int i = 0; i < missionSet6.Length; i++)
        {
            missionSet6[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked6" + i, false);
            missionSet6[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed6" + i, false);
            missionSet6[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress6" + i, 0);

            if (Global.cityID == 5)
            {
                if (missionSet6[i].isUnlocked)
                {
                    Global.missionCompletedCount++;
                }
            }

            if (Global.isCheatEnabled)
            {
                missionSet6[i].targetProgress = missionSet6[i].cheatValue;
            }
        }
        if (Global.cityID == 5)
        {
            MissionSystemManager.missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet6.Length;
        }

        for (int i = 0; i < missionSet7.Length; i++)
        {
            missionSet7[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked7" + i, false);
            missionSet7[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed7" + i, false);
            missionSet7[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress7" + i, 0);
            if (Global.cityID == 6)
            {
                if (missionSet7[i].isUnlocked)
                {
                    Global.missionCompletedCount++;
                }
            }
            if (Global.isCheatEnabled)
            {
                missionSet7[i].targetProgress = missionSet7[i].cheatValue;
            }
        }
        if (Global.cityID == 6)
        {
            MissionSystemManager.missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet7.Length;
        }
        for (int i = 0; i < missionSet8.Length; i++)
        {
            missionSet8[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked8" + i, false);
            missionSet8[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed8" + i, false);
            missionSet8[i].currentProgress = PlayerPrefs.GetInt("MissionCurrentProgress8" + i, 0);
            if (Global.cityID == 7)
            {
                if (missionSet8[i].isUnlocked)
                {
                    Global.missionCompletedCount++;
                }
            }
            if (Global.isCheatEnabled)
            {
                missionSet8[i].targetProgress = missionSet8[i].cheatValue;
            }
        }
        if (Global.cityID == 7)
        {
            MissionSystemManager.missionCompletedProgress = (float)Global.missionCompletedCount / (float)missionSet8.Length;
        }


    }

    #region City 3 Specific Mission

    /// <summary>
    /// Timed check for set-3 slot 4. The else branch clears the shared counter whenever the mission
    /// is not newly unlocked, including when it was already unlocked, so each call judges only what
    /// was counted since the last call. Example: a target of 2 with a count of 1 resets the counter
    /// to 0.
    /// </summary>
    public void ChecknoOfQuesadillaServedIn4Seconds()
    {
        if (Global.noOfQuesadillaServedIn4Seconds >= missionSet3[4].targetProgress && !missionSet3[4].isUnlocked)
        {
            missionSet3[4].isUnlocked = true;
            missionSet3[4].currentProgress = missionSet3[4].targetProgress;
        }
        else
        {
            Global.noOfQuesadillaServedIn4Seconds = 0;
        }
        // Timed missions never show partial progress; a locked one is held at 0.
        if (!missionSet3[4].isUnlocked && missionSet3[4].currentProgress < missionSet3[4].targetProgress)
        {
            missionSet3[4].currentProgress = 0;
        }
        // Saves every set at once so the result survives the reload at the start of the next
        // CheckMissions.
        SaveMissions();
    }

    /// <summary>
    /// Timed check for set-3 slot 11 on Global.noOfQuesadillaServedIn10Seconds. It resets the
    /// counter on any call that does not unlock and saves all sets.
    /// </summary>
    public void ChecknoOfQuesadillaServedIn10Seconds()
    {
        if (Global.noOfQuesadillaServedIn10Seconds >= missionSet3[11].targetProgress && !missionSet3[11].isUnlocked)
        {
            missionSet3[11].isUnlocked = true;
            missionSet3[11].currentProgress = missionSet3[11].targetProgress;
        }
        else
        {
            Global.noOfQuesadillaServedIn10Seconds = 0;
        }
        if (!missionSet3[11].isUnlocked && missionSet3[11].currentProgress < missionSet3[11].targetProgress)
        {
            missionSet3[11].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Timed check for set-3 slot 14 on Global.noOfChimichangaServedIn6Seconds, with the same
    /// reset-and-save pattern.
    /// </summary>
    public void CheckNoOfChimichangaServedIn6Seconds()
    {
        if (Global.noOfChimichangaServedIn6Seconds >= missionSet3[14].targetProgress && !missionSet3[14].isUnlocked)
        {
            missionSet3[14].isUnlocked = true;
            missionSet3[14].currentProgress = missionSet3[14].targetProgress;
        }
        else
        {
            Global.noOfChimichangaServedIn6Seconds = 0;
        }
        if (!missionSet3[14].isUnlocked && missionSet3[14].currentProgress < missionSet3[14].targetProgress)
        {
            missionSet3[14].currentProgress = 0;
        }
        SaveMissions();
    }
    #endregion


    #region City1 Specific Mission
    /// <summary>
    /// Set-1 slot 11, reported as mission 12. Like the other set-1 unlocks, it raises mission
    /// onboarding.
    /// </summary>
    public void ChecknoOfCoffeeServedIn3Seconds()
    {
        if (Global.noOfCoffeeServedIn3Seconds >= missionSet1[11].targetProgress && !missionSet1[11].isUnlocked)
        {
            missionSet1[11].isUnlocked = true;
            missionSet1[11].currentProgress = missionSet1[11].targetProgress;
            ReportMissionCleared(12, missionSet1[11].title);
            Global.showOnBoardingForMissions = true;
        }
        else
        {
            Global.noOfCoffeeServedIn3Seconds = 0;
        }
        if (!missionSet1[11].isUnlocked && missionSet1[11].currentProgress < missionSet1[11].targetProgress)
        {
            missionSet1[11].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-1 slot 12, reported as mission 13, driven by Global.noOfCoffeeServedIn5Seconds.
    /// </summary>
    public void ChecknoOfCoffeeServedIn5Seconds()
    {
        if (Global.noOfCoffeeServedIn5Seconds >= missionSet1[12].targetProgress && !missionSet1[12].isUnlocked)
        {
            missionSet1[12].isUnlocked = true;
            missionSet1[12].currentProgress = missionSet1[12].targetProgress;
            ReportMissionCleared(13, missionSet1[12].title);
            Global.showOnBoardingForMissions = true;
        }
        else
        {
            Global.noOfCoffeeServedIn5Seconds = 0;
        }
        if (!missionSet1[12].isUnlocked && missionSet1[12].currentProgress < missionSet1[12].targetProgress)
        {
            missionSet1[12].currentProgress = 0;
        }
        SaveMissions();
    }
    #endregion

    #region City2 Specific Mission
    /// <summary>
    /// Works on set-3 slot 7 with Global.noOfSmoothiesServedIn7Seconds and reports it as mission 8
    /// when it unlocks.
    /// </summary>
    public void CheckNoOfSmoothiesServedIn7Seconds()
    {
        if (Global.noOfSmoothiesServedIn7Seconds >= missionSet3[7].targetProgress && !missionSet3[7].isUnlocked)
        {
            missionSet3[7].isUnlocked = true;
            missionSet3[7].currentProgress = missionSet3[7].targetProgress;
            ReportMissionCleared(8, missionSet3[7].title);
        }
        else
        {
            Global.noOfSmoothiesServedIn7Seconds = 0;
        }
        if (!missionSet3[7].isUnlocked && missionSet3[7].currentProgress < missionSet1[7].targetProgress)
        {
            missionSet3[7].currentProgress = 0;
        }
        SaveMissions();
    }


    /// <summary>
    /// Set-2 slot 2 with Global.noOfPizzaServedIn10Seconds. There is no analytics report, but the
    /// full save below persists the result.
    /// </summary>
    public void CheckNoOfPizzaServedIn10Seconds()
    {
        if (Global.noOfPizzaServedIn10Seconds >= missionSet2[2].targetProgress && !missionSet2[2].isUnlocked)
        {
            missionSet2[2].isUnlocked = true;
            missionSet2[2].currentProgress = missionSet2[2].targetProgress;
        }
        else
        {
            Global.noOfPizzaServedIn10Seconds = 0;
        }
        if (!missionSet2[2].isUnlocked && missionSet2[2].currentProgress < missionSet2[2].targetProgress)
        {
            missionSet2[2].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Like the other timed checks, this one saves after evaluating.
    /// </summary>
    public void ChecknoOfPizzaServedIn5Seconds()
    {
        // Works on set-2 slot 18 with Global.noOfPizzaServedIn5Seconds. The counter is reset even
        // after the mission is unlocked.
        if (Global.noOfPizzaServedIn5Seconds >= missionSet2[18].targetProgress && !missionSet2[18].isUnlocked)
        {
            missionSet2[18].isUnlocked = true;
            missionSet2[18].currentProgress = missionSet2[18].targetProgress;
        }
        else
        {
            Global.noOfPizzaServedIn5Seconds = 0;
        }
        if (missionSet2[18].currentProgress < missionSet2[18].targetProgress && !missionSet2[18].isUnlocked)
        {
            missionSet2[18].isUnlocked = false;
            missionSet2[18].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-2 slot 5 with Global.noOfLemonIcedTeaServedIn7Seconds.
    /// </summary>
    public void ChecknoOfLemonIcedTeaServedIn7Seconds()
    {
        if (Global.noOfLemonIcedTeaServedIn7Seconds >= missionSet2[5].targetProgress && !missionSet2[5].isUnlocked)
        {
            missionSet2[5].isUnlocked = true;
            missionSet2[5].currentProgress = missionSet2[5].targetProgress;
        }
        else
        {
            Global.noOfLemonIcedTeaServedIn7Seconds = 0;
        }
        if (!missionSet2[5].isUnlocked && missionSet2[5].currentProgress < missionSet2[5].targetProgress)
        {
            missionSet2[5].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-2 slot 14 with Global.noOfChickenWingsServedIn8Seconds.
    /// </summary>
    public void ChecknoOfChickenWingsServedIn8Seconds()
    {
        if (Global.noOfChickenWingsServedIn8Seconds >= missionSet2[14].targetProgress && !missionSet2[14].isUnlocked)
        {
            missionSet2[14].isUnlocked = true;
            missionSet2[14].currentProgress = missionSet2[14].targetProgress;
        }
        else
        {
            Global.noOfChickenWingsServedIn8Seconds = 0;
        }
        if (!missionSet2[14].isUnlocked && missionSet2[14].currentProgress < missionSet2[14].targetProgress)
        {
            missionSet2[14].isUnlocked = false;
            missionSet2[14].currentProgress = 0;
        }
        SaveMissions();
    }

    #endregion

    #region City4 Specific Mission

    /// <summary>
    /// Set-4 slot 1 with Global.noOfCakeServedIn5Seconds. It resets the counter unless the mission
    /// unlocks on this call.
    /// </summary>
    public void Serve2CakesIn5Seconds()
    {
        if (Global.noOfCakeServedIn5Seconds >= missionSet4[1].targetProgress && !missionSet4[1].isUnlocked)
        {
            missionSet4[1].isUnlocked = true;
            missionSet4[1].currentProgress = missionSet4[1].targetProgress;
        }
        else
        {
            Global.noOfCakeServedIn5Seconds = 0;
        }
        if (!missionSet4[1].isUnlocked && missionSet4[1].currentProgress < missionSet4[1].targetProgress)
        {
            missionSet4[1].isUnlocked = false;
            missionSet4[1].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-4 slot 3 with Global.noOfHotCholteServedIn5sec.
    /// </summary>
    public void Serve2GlassesOfHotChocolateIn5seconds()
    {
        if (Global.noOfHotCholteServedIn5sec >= missionSet4[3].targetProgress && !missionSet4[3].isUnlocked)
        {
            missionSet4[3].isUnlocked = true;
            missionSet4[3].currentProgress = missionSet4[3].targetProgress;
        }
        else
        {
            Global.noOfHotCholteServedIn5sec = 0;
        }
        if (!missionSet4[3].isUnlocked && missionSet4[3].currentProgress < missionSet4[3].targetProgress)
        {
            missionSet4[3].isUnlocked = false;
            missionSet4[3].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-4 slot 12 with Global.TotalNoOfCakesServedIn8Sec.
    /// </summary>
    public void Serve4cakesin8seconds()
    {
        if (Global.TotalNoOfCakesServedIn8Sec >= missionSet4[12].targetProgress && !missionSet4[12].isUnlocked)
        {
            missionSet4[12].isUnlocked = true;
            missionSet4[12].currentProgress = missionSet4[12].targetProgress;
        }
        else
        {
            Global.TotalNoOfCakesServedIn8Sec = 0;
        }
        if (missionSet4[12].currentProgress < missionSet4[12].targetProgress && !missionSet4[12].isUnlocked)
        {
            missionSet4[12].isUnlocked = false;
            missionSet4[12].currentProgress = 0;
        }
        SaveMissions();
    }

    #endregion
    #region City5 Specific

    /// <summary>
    /// Set-5 slot 17, tested against the literal 4 rather than targetProgress, both for unlocking
    /// and for the locked-progress test. Progress still jumps to targetProgress on unlock.
    /// </summary>
    public void Serve4SandwichIn3Seconds()
    {
        if (Global.TotalNoOfSandWichServedIn3Sec >= 4 && !missionSet5[17].isUnlocked)
        {
            missionSet5[17].isUnlocked = true;
            missionSet5[17].currentProgress = missionSet5[17].targetProgress;
        }
        else
        {
            Global.TotalNoOfSandWichServedIn3Sec = 0;
        }
        if (missionSet5[17].currentProgress < 4 && !missionSet5[17].isUnlocked)
        {
            missionSet5[17].isUnlocked = false;
            missionSet5[17].currentProgress = 0;
        }
        SaveMissions();
    }
    #endregion
    #region City2 Specific

    /// <summary>
    /// Counts how many of exterior slots 7, 10, 11 and 13 of the current city are at level 2 or
    /// more, giving 0 to 4, and compares the count with set-2 slot 19's target. For example, three
    /// qualifying items against a target of 4 show 3. The array must hold at least 14 entries.
    /// </summary>
    private void CheckTipAmountLevel()
    {
        int levelCount = 0;
        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[7].upgradeLevel >= 2)
        {
            levelCount++;
        }
        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[10].upgradeLevel >= 2)
        {
            levelCount++;
        }
        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[11].upgradeLevel >= 2)
        {
            levelCount++;
        }
        if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[13].upgradeLevel >= 2)
        {
            levelCount++;
        }
        if (levelCount >= missionSet2[19].targetProgress && !missionSet2[19].isUnlocked)
        {
            missionSet2[19].isUnlocked = true;
            missionSet2[19].currentProgress = missionSet2[19].targetProgress;
        }
        if (missionSet2[19].currentProgress < missionSet2[19].targetProgress && !missionSet2[19].isUnlocked)
        {
            missionSet2[19].isUnlocked = false;
            missionSet2[19].currentProgress = levelCount;
        }
    }
    #endregion

    /// <summary>
    /// Pays out an unlocked mission of the current city. It marks the mission claimed, adds its
    /// coins to Global.totalCoinsCollectedByCompletingTask, saves that slot and spawns 10 coin and
    /// 5 XP collectibles from the mission's row. Locked missions only play the disabled tap sound.
    /// </summary>
    public void ClaimMissionReward(int missionSetID)
    {

        // While the level-up screen is showing, the claim is refused with the disabled sound, and
        // nothing else changes, not even claimMissionRewardClicked.
        if (Global.isPlayerLevelUp && MainMenuState.instance.playerLevelUpScreen.activeSelf)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }

        claimMissionRewardClicked = true;
        // The switch counts cities from 1, so case 1 is Global.cityID 0 and uses missionSet1.
        // missionSetID is the slot within that set.
        int i = ((int)Global.cityID) + 1;
        int b = missionSetID;
        switch (i)
        {
            case 1:

                //If its city 1 can collect

                if (missionSet1[b].isUnlocked)
                {
                    // The first claim in city 0 sends the nonlinear mission FTUE analytics event.
                    // The global flag keeps it from firing again.
                    if (!Global.IsFTUENonLinear_MissionFTUE)
                    {
                        Global.IsFTUENonLinear_MissionFTUE = true;
                        //Send Analytice event
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_nonLinear_mission);
                    }
                    missionSet1[b].isClaimed = true;
                    Global.totalCoinsCollectedByCompletingTask += missionSet1[b].coins;
                    SaveMissions(b);
                    // Case 1 passes 0 as the city argument to both generators. The other cases
                    // pass their own city index, either literally or through Global.cityID.
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(10, startMissionPosition[b].coin.position, coinTargetPos.position, 0, b);
                    GenerateCollectableCoins.instance.GenerateXPForMission(5, startMissionPosition[b].xp.position, xpTragetPos.position, 0, b);
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);

                    if (Global.isMissionOnBoardingDone == false)
                    {
                        Global.isMissionOnBoardingDone = true;
                    }



                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;
            case 2:
                if (missionSet2[b].isUnlocked)
                {
                    missionSet2[b].isClaimed = true;
                    Global.totalCoinsCollectedByCompletingTask += missionSet2[b].coins;
                    SaveMissions(b);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(10, startMissionPosition[b].coin.position, coinTargetPos.position, Global.cityID, b);
                    GenerateCollectableCoins.instance.GenerateXPForMission(5, startMissionPosition[b].xp.position, xpTragetPos.position, Global.cityID, b);
                    // Records the enum member name of the claimed slot in
                    // Global.missionAchievementID. Case 1 does not set it.
                    Global.missionAchievementID = ((Mission2Ids)b).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;
            case 3:
                if (missionSet3[b].isUnlocked)
                {
                    missionSet3[b].isClaimed = true;
                    Global.totalCoinsCollectedByCompletingTask += missionSet3[b].coins;
                    SaveMissions(b);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(10, startMissionPosition[b].coin.position, coinTargetPos.position, 2, b);
                    GenerateCollectableCoins.instance.GenerateXPForMission(5, startMissionPosition[b].xp.position, xpTragetPos.position, 2, b);
                    Global.missionAchievementID = ((Mission3Ids)b).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;
            case 4:
                if (missionSet4[b].isUnlocked)
                {
                    missionSet4[b].isClaimed = true;
                    Global.totalCoinsCollectedByCompletingTask += missionSet4[b].coins;
                    SaveMissions(b);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(10, startMissionPosition[b].coin.position, coinTargetPos.position, 3, b);
                    GenerateCollectableCoins.instance.GenerateXPForMission(5, startMissionPosition[b].xp.position, xpTragetPos.position, 3, b);
                    Global.missionAchievementID = ((Mission4Ids)b).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;
            case 5:
                if (missionSet5[b].isUnlocked)
                {
                    missionSet5[b].isClaimed = true;
                    Global.totalCoinsCollectedByCompletingTask += missionSet5[b].coins;
                    SaveMissions(b);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(10, startMissionPosition[b].coin.position, coinTargetPos.position, 4, b);
                    GenerateCollectableCoins.instance.GenerateXPForMission(5, startMissionPosition[b].xp.position, xpTragetPos.position, 4, b);
                    Global.missionAchievementID = ((Mission5Ids)b).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;
            case 6:
                if (missionSet6[b].isUnlocked)
                {
                    missionSet6[b].isClaimed = true;
                    Global.totalCoinsCollectedByCompletingTask += missionSet6[b].coins;
                    SaveMissions(b);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(10, startMissionPosition[b].coin.position, coinTargetPos.position, 5, b);
                    GenerateCollectableCoins.instance.GenerateXPForMission(5, startMissionPosition[b].xp.position, xpTragetPos.position, 5, b);
                    Global.missionAchievementID = ((Mission6Ids)b).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;
            case 7:
                if (missionSet7[b].isUnlocked)
                {
                    missionSet7[b].isClaimed = true;
                    Global.totalCoinsCollectedByCompletingTask += missionSet7[b].coins;
                    SaveMissions(b);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(10, startMissionPosition[b].coin.position, coinTargetPos.position, Global.cityID, b);
                    GenerateCollectableCoins.instance.GenerateXPForMission(5, startMissionPosition[b].xp.position, xpTragetPos.position, Global.cityID, b);
                    Global.missionAchievementID = ((Mission7Ids)b).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;
            case 8:
                if (missionSet8[b].isUnlocked)
                {
                    missionSet8[b].isClaimed = true;
                    Global.totalCoinsCollectedByCompletingTask += missionSet8[b].coins;
                    SaveMissions(b);
                    GenerateCollectableCoins.instance.GenerateCoinsForMission(10, startMissionPosition[b].coin.position, coinTargetPos.position, Global.cityID, b);
                    GenerateCollectableCoins.instance.GenerateXPForMission(5, startMissionPosition[b].xp.position, xpTragetPos.position, Global.cityID, b);
                    Global.missionAchievementID = ((Mission8Ids)b).ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                }
                break;

        }
        // Runs after every branch, including refused claims on locked missions and cities beyond
        // 8. The UI refresh and the three GPAchievementManager checks always happen.
        MenuSystem.instance.GetComponent<AchievementsState>().UpdateUI();

        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn1000CoinsFromCompletedTasks);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn10000CoinsForCompletedMissions);
    }

    /// <summary>
    /// Standalone form of set-1 slot 2's check for use outside CheckMissions. On unlock,
    /// ReportMissionCleared(3, …) saves slot 2 of the current city's set. A locked result is not
    /// saved here.
    /// </summary>
    public void CheckFreeCoinsEarnedFromStore()
    {
        if (Global.isEarnedFromStoreFreeSection && !missionSet1[2].isUnlocked)
        {
            missionSet1[2].isUnlocked = true;
            missionSet1[2].currentProgress = missionSet1[2].targetProgress;
            Global.showOnBoardingForMissions = true;
            ReportMissionCleared(3, missionSet1[2].title);
        }
        if (!missionSet1[2].isUnlocked && missionSet1[2].currentProgress <= missionSet1[2].targetProgress)
        {
            missionSet1[2].currentProgress = 0;
        }
    }
    public void TriggerCurrencySourceAnalyticsEvent(int ID)
    {
    }


    #region Json Parsing

    /// <summary>
    /// Builds sets 1 to 8 from one JSON object, each from its own top-level key. Once a set has
    /// been assigned, later calls skip it. Each list item becomes the mission at the same slot, and
    /// mission_title also assigns the ID from the matching position table.
    /// </summary>
    public static void ParseMissionData(string jsonString)
    {
        // The as cast yields null when the root is not a JSON object, and indexing dict would then
        // throw. A missing top-level key throws KeyNotFoundException.
        Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;
        // Shared across all eight blocks. If a key is present with a JSON null value, the array is
        // sized from the previous block's list and its slots stay null because the fill loop is
        // skipped. For the first block, that gives an empty set.
        List<object> missionsList = new List<object>();
        #region CityOne
        if (missionSet1 == null)
        {


            if (dict["Missions"] != null)
            {
                missionsList = dict["Missions"] as List<object>;
            }
            // The array length equals the list count. A key whose value is not a list makes
            // missionsList null, and reading Count then throws.
            missionSet1 = new Missions1[missionsList.Count];
            int i = 0;
            if (dict["Missions"] != null)
            {
                foreach (var item in missionsList)
                {
                    // An item that is not a JSON object makes jData null, and the foreach below
                    // then throws.
                    Dictionary<string, object> jData = item as Dictionary<string, object>;



                    foreach (var data in jData)
                    {
                        switch (data.Key)
                        {
                            case "mission_title":
                                // The mission object is created by whichever recognized key comes
                                // first, so key order inside an item does not matter. An item with
                                // no recognized key leaves its slot null.
                                if (missionSet1[i] == null)
                                {
                                    missionSet1[i] = new Missions1();
                                }
                                // missionIDs comes from the position table, not from the JSON, and
                                // is set only when mission_title is present.
                                missionSet1[i].missionIDs = missIDs[i];
                                missionSet1[i].title = data.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet1[i] == null)
                                {
                                    missionSet1[i] = new Missions1();
                                }
                                // int.Parse runs on the value's text. A whole number works, while
                                // 2.5 or a non-numeric string throws FormatException and stops
                                // parsing for this and every later set.
                                missionSet1[i].targetProgress = int.Parse(data.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet1[i] == null)
                                {
                                    missionSet1[i] = new Missions1();
                                }
                                missionSet1[i].description = data.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet1[i] == null)
                                {
                                    missionSet1[i] = new Missions1();
                                }
                                missionSet1[i].xp = int.Parse(data.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet1[i] == null)
                                {
                                    missionSet1[i] = new Missions1();
                                }
                                missionSet1[i].coins = int.Parse(data.Value.ToString());
                                break;
                            // The key literally contains a space. Its value becomes cheatValue,
                            // which LoadMission uses as the target when cheats are on.
                            case "cheat value":

                                if (missionSet1[i] == null)
                                {
                                    missionSet1[i] = new Missions1();
                                }
                                missionSet1[i].cheatValue = int.Parse(data.Value.ToString());

                                break;
                        }
                    }

                    // i advances once per item, keeping slot i aligned with the list position and
                    // with the ID table.
                    i++;
                }
            }

        }
        #endregion

        #region CityTwo
        // Same procedure for the Pizza_Missions key, tagging items from miss2IDs, so at most 20
        // items can carry a title.
        if (missionSet2 == null)
        {


            if (dict["Pizza_Missions"] != null)
            {
                missionsList = dict["Pizza_Missions"] as List<object>;
            }
            missionSet2 = new Missions2[missionsList.Count];
            int i = 0;
            if (dict["Pizza_Missions"] != null)
            {
                foreach (var item in missionsList)
                {
                    Dictionary<string, object> jData = item as Dictionary<string, object>;



                    foreach (var data in jData)
                    {
                        switch (data.Key)
                        {
                            case "mission_title":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                // The Mission2Ids value at this position is what the set-2 checker
                                // and ClaimMissionReward's enum name rely on.
                                missionSet2[i].missionIDs = miss2IDs[i];
                                missionSet2[i].title = data.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                missionSet2[i].targetProgress = int.Parse(data.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                missionSet2[i].description = data.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                missionSet2[i].xp = int.Parse(data.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                missionSet2[i].coins = int.Parse(data.Value.ToString());
                                break;
                            case "cheat value":

                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                missionSet2[i].cheatValue = int.Parse(data.Value.ToString());

                                break;
                        }
                    }

                    i++;
                }
            }

        }
        #endregion

        #region CityThree
        // Mexican_Missions fills missionSet3 from miss3IDs, which allows up to 24 titled items.
        if (missionSet3 == null)
        {


            if (dict["Mexican_Missions"] != null)
            {
                missionsList = dict["Mexican_Missions"] as List<object>;
            }
            missionSet3 = new Missions3[missionsList.Count];
            int i = 0;
            if (dict["Mexican_Missions"] != null)
            {
                foreach (var item in missionsList)
                {
                    Dictionary<string, object> jData = item as Dictionary<string, object>;



                    foreach (var data in jData)
                    {
                        switch (data.Key)
                        {
                            case "mission_title":
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                missionSet3[i].missionIDs = miss3IDs[i];
                                missionSet3[i].title = data.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                missionSet3[i].targetProgress = int.Parse(data.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                missionSet3[i].description = data.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                missionSet3[i].xp = int.Parse(data.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                missionSet3[i].coins = int.Parse(data.Value.ToString());
                                break;
                            case "cheat value":

                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                missionSet3[i].cheatValue = int.Parse(data.Value.ToString());

                                break;
                        }
                    }

                    i++;
                }
            }

        }
        #endregion

        #region CityFour
        // Bakery_Missions fills missionSet4 from miss4IDs, which has 19 entries.
        if (missionSet4 == null)
        {


            if (dict["Bakery_Missions"] != null)
            {
                missionsList = dict["Bakery_Missions"] as List<object>;
            }
            missionSet4 = new Missions4[missionsList.Count];
            int i = 0;
            if (dict["Bakery_Missions"] != null)
            {
                foreach (var item in missionsList)
                {
                    Dictionary<string, object> jData = item as Dictionary<string, object>;



                    foreach (var data in jData)
                    {
                        switch (data.Key)
                        {
                            case "mission_title":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                missionSet4[i].missionIDs = miss4IDs[i];
                                missionSet4[i].title = data.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                missionSet4[i].targetProgress = int.Parse(data.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                missionSet4[i].description = data.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                missionSet4[i].xp = int.Parse(data.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                missionSet4[i].coins = int.Parse(data.Value.ToString());
                                break;
                            case "cheat value":

                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                missionSet4[i].cheatValue = int.Parse(data.Value.ToString());

                                break;
                        }
                    }

                    i++;
                }
            }

        }
        #endregion

        #region CityFive

        // Sandwich_Missions fills missionSet5 from miss5IDs, which has 20 entries.
        if (missionSet5 == null)
        {


            if (dict["Sandwich_Missions"] != null)
            {
                missionsList = dict["Sandwich_Missions"] as List<object>;
            }
            missionSet5 = new Missions5[missionsList.Count];
            int i = 0;
            if (dict["Sandwich_Missions"] != null)
            {
                foreach (var item in missionsList)
                {
                    Dictionary<string, object> jData = item as Dictionary<string, object>;



                    foreach (var data in jData)
                    {
                        switch (data.Key)
                        {
                            case "mission_title":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                missionSet5[i].missionIDs = miss5IDs[i];
                                missionSet5[i].title = data.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                missionSet5[i].targetProgress = int.Parse(data.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                missionSet5[i].description = data.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                missionSet5[i].xp = int.Parse(data.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                missionSet5[i].coins = int.Parse(data.Value.ToString());
                                break;
                            case "cheat value":

                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                missionSet5[i].cheatValue = int.Parse(data.Value.ToString());

                                break;
                        }
                    }

                    i++;
                }
            }

        }
        #endregion

        #region CitySix

        // AsianCafe_Missions fills missionSet6 from miss6IDs, which has 19 entries.
        if (missionSet6 == null)
        {


            if (dict["AsianCafe_Missions"] != null)
            {
                missionsList = dict["AsianCafe_Missions"] as List<object>;
            }
            missionSet6 = new Missions6[missionsList.Count];
            int i = 0;
            if (dict["AsianCafe_Missions"] != null)
            {
                foreach (var item in missionsList)
                {
                    Dictionary<string, object> jData = item as Dictionary<string, object>;



                    foreach (var data in jData)
                    {
                        switch (data.Key)
                        {
                            case "mission_title":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                missionSet6[i].missionIDs = miss6IDs[i];
                                missionSet6[i].title = data.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                missionSet6[i].targetProgress = int.Parse(data.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                missionSet6[i].description = data.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                missionSet6[i].xp = int.Parse(data.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                missionSet6[i].coins = int.Parse(data.Value.ToString());
                                break;
                            case "cheat value":

                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                missionSet6[i].cheatValue = int.Parse(data.Value.ToString());

                                break;
                        }
                    }

                    i++;
                }
            }

        }
        #endregion
        #region City7
        // BBQ_Missions fills missionSet7 from miss7IDs, which has 20 entries.
        if (missionSet7 == null)
        {


            if (dict["BBQ_Missions"] != null)
            {
                missionsList = dict["BBQ_Missions"] as List<object>;
            }
            missionSet7 = new Missions7[missionsList.Count];
            int i = 0;
            if (dict["BBQ_Missions"] != null)
            {
                foreach (var item in missionsList)
                {
                    Dictionary<string, object> jData = item as Dictionary<string, object>;



                    foreach (var data in jData)
                    {
                        switch (data.Key)
                        {
                            case "mission_title":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                missionSet7[i].missionIDs = miss7IDs[i];
                                missionSet7[i].title = data.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                missionSet7[i].targetProgress = int.Parse(data.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                missionSet7[i].description = data.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                missionSet7[i].xp = int.Parse(data.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                missionSet7[i].coins = int.Parse(data.Value.ToString());
                                break;
                            case "cheat value":

                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                missionSet7[i].cheatValue = int.Parse(data.Value.ToString());

                                break;
                        }
                    }

                    i++;
                }
            }

        }
        #endregion

        #region City8
        // Breakfast_Missions fills missionSet8 from miss8IDs, which has 23 entries; this is the
        // last set built here.
        if (missionSet8 == null)
        {


            if (dict["Breakfast_Missions"] != null)
            {
                missionsList = dict["Breakfast_Missions"] as List<object>;
            }
            missionSet8 = new Missions8[missionsList.Count];
            int i = 0;
            if (dict["Breakfast_Missions"] != null)
            {
                foreach (var item in missionsList)
                {
                    Dictionary<string, object> jData = item as Dictionary<string, object>;



                    foreach (var data in jData)
                    {
                        switch (data.Key)
                        {
                            case "mission_title":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                missionSet8[i].missionIDs = miss8IDs[i];
                                missionSet8[i].title = data.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                missionSet8[i].targetProgress = int.Parse(data.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                missionSet8[i].description = data.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                missionSet8[i].xp = int.Parse(data.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                missionSet8[i].coins = int.Parse(data.Value.ToString());
                                break;
                            case "cheat value":

                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                missionSet8[i].cheatValue = int.Parse(data.Value.ToString());

                                break;
                        }
                    }

                    i++;
                }
            }

        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Saves slot index-1 of the current city's set, then builds "L" + (cityID+1) + "_M" + a
    /// three-digit index + "_" + name with spaces turned into underscores. It stores that in
    /// Param2.missionIdentifier and sends the mission_cleared event. Example: city 0, index 12 and
    /// the title "Quick Brew" give L1_M012_Quick_Brew.
    /// </summary>
    void ReportMissionCleared(int index, string name)
    {
        SaveMissions(index - 1);
        switch (Global.cityID)
        {
            case 0:
                // {0:000} pads the index to three digits, so 7 becomes 007 and 123 stays 123.
                missionSetId = string.Format("L1_M{0:000}_{1}", index, name);
                break;
            case 1:
                missionSetId = string.Format("L2_M{0:000}_{1}", index, name);
                break;
            case 2:
                missionSetId = string.Format("L3_M{0:000}_{1}", index, name);
                break;
            case 3:
                missionSetId = string.Format("L4_M{0:000}_{1}", index, name);
                break;
            case 4:
                missionSetId = string.Format("L5_M{0:000}_{1}", index, name);
                break;
            case 5:
                missionSetId = string.Format("L6_M{0:000}_{1}", index, name);
                break;
            case 6:
                missionSetId = string.Format("L7_M{0:000}_{1}", index, name);
                break;
            case 7:
                missionSetId = string.Format("L8_M{0:000}_{1}", index, name);
                break;
            case 8:
                missionSetId = string.Format("L9_M{0:000}_{1}", index, name);
                break;
            case 9:
                missionSetId = string.Format("L10_M{0:000}_{1}", index, name);
                break;
            case 10:
                missionSetId = string.Format("L11_M{0:000}_{1}", index, name);
                break;
            case 11:
                missionSetId = string.Format("L12_M{0:000}_{1}", index, name);
                break;
            // For a city outside 0 to 11, missionSetId keeps the identifier from the previous
            // report.
            default:
                break;
        }

        // Only spaces are replaced; every other character in the title passes through unchanged.
        Param2.missionIdentifier = missionSetId.Replace(' ', '_');
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.mission_cleared);
    }

    /// <summary>
    /// Holds the last built identifier between calls, which the default case above relies on.
    /// </summary>
    private string missionSetId;

    #region City 4

    /// <summary>
    /// End-of-level check for set-4 slot 4. It unlocks when Global.isCustomerWentSad is false and
    /// reports the slot. Any other missionID skips the test, but all sets are saved either way.
    /// </summary>
    public void CheckMissionForSadCustomer(Mission4Ids missionID)
    {
        if (missionID == Mission4Ids.DontMakeASingleCustomerSadThroughOutTheLevel)
        {
            if (!Global.isCustomerWentSad && !missionSet4[4].isUnlocked)
            {
                missionSet4[4].isUnlocked = true;
                missionSet4[4].currentProgress = missionSet4[4].targetProgress;
                ReportMissionCleared((int)missionID + 1, missionSet4[(int)missionID].title);
            }
            if (missionSet4[4].currentProgress < missionSet4[4].targetProgress && !missionSet4[4].isUnlocked)
            {
                missionSet4[4].isUnlocked = false;
                missionSet4[4].currentProgress = 0;
            }
        }
        SaveMissions();
    }

    #endregion City 4

    #region City 5

    /// <summary>
    /// Set-5 slot 10 version of the sad-customer check, also keyed on Global.isCustomerWentSad
    /// being false.
    /// </summary>
    public void CheckMissionForSadCustomerForCity5(Mission5Ids missionID)
    {
        if (missionID == Mission5Ids.DontLeaveASingleCustomerSadDuringALevel)
        {
            if (!Global.isCustomerWentSad && !missionSet5[10].isUnlocked)
            {
                missionSet5[10].isUnlocked = true;
                missionSet5[10].currentProgress = missionSet5[10].targetProgress;
                ReportMissionCleared((int)missionID + 1, missionSet5[(int)missionID].title);
            }
            if (missionSet5[10].currentProgress < missionSet5[10].targetProgress && !missionSet5[10].isUnlocked)
            {
                missionSet5[10].isUnlocked = false;
                missionSet5[10].currentProgress = 0;
            }
        }
        SaveMissions();
    }

    /// <summary>
    /// Unlocks set-5 slot 1 when Global.isGrillEmptyFor5Sec is false, that is, when the flag was
    /// not set. It always saves all sets.
    /// </summary>
    public void CheckMissionForEmptyGrill(Mission5Ids missionID)
    {
        if (missionID == Mission5Ids.DontLeaveTheGrillForMoreThan5SecondsThroughoutALevel)
        {
            if (!Global.isGrillEmptyFor5Sec && !missionSet5[1].isUnlocked)
            {
                missionSet5[1].isUnlocked = true;
                missionSet5[1].currentProgress = missionSet5[1].targetProgress;
                ReportMissionCleared((int)missionID + 1, missionSet5[(int)missionID].title);
            }
            if (missionSet5[1].currentProgress < missionSet5[1].targetProgress && !missionSet5[1].isUnlocked)
            {
                missionSet5[1].isUnlocked = false;
                missionSet5[1].currentProgress = 0;
            }
        }
        SaveMissions();
    }

    #endregion City 5

    #region City 7

    /// <summary>
    /// Set-7 slot 0, unlocked when Global.isCustomerWentSad is false and reported as mission 1.
    /// </summary>
    public void CheckMissionForSadCustomerForCity7(Mission7Ids missionID)
    {
        if (missionID == Mission7Ids.DontLoseASingleCustomerInAlevel)
        {
            if (!Global.isCustomerWentSad && !missionSet7[0].isUnlocked)
            {
                missionSet7[0].isUnlocked = true;
                missionSet7[0].currentProgress = missionSet7[0].targetProgress;
                ReportMissionCleared((int)missionID + 1, missionSet7[(int)missionID].title);
            }
            if (missionSet7[0].currentProgress < missionSet7[0].targetProgress && !missionSet7[0].isUnlocked)
            {
                missionSet7[0].isUnlocked = false;
                missionSet7[0].currentProgress = 0;
            }
        }
        SaveMissions();
    }

    #endregion City 7

    #region City 5
    /// <summary>
    /// Set-5 slot 18 with Global.totalNoOfClientsServedIn3SecondsInSandwich. It resets the counter
    /// unless the mission unlocks, and it is not reported.
    /// </summary>
    public void Serve4ClientsIn3SecondsInSandwich()
    {
        if (Global.totalNoOfClientsServedIn3SecondsInSandwich >= missionSet5[18].targetProgress && !missionSet5[18].isUnlocked)
        {
            missionSet5[18].isUnlocked = true;
            missionSet5[18].currentProgress = missionSet5[18].targetProgress;
        }
        else
        {
            Global.totalNoOfClientsServedIn3SecondsInSandwich = 0;
        }
        if (missionSet5[18].currentProgress < missionSet5[18].targetProgress && !missionSet5[18].isUnlocked)
        {
            missionSet5[18].isUnlocked = false;
            missionSet5[18].currentProgress = 0;
        }
        SaveMissions();

    }

    #endregion City 5

    #region City 6

    /// <summary>
    /// Set-6 slot 1, reported as mission 2, with Global.noOfGreenTeaServedIn8Seconds.
    /// </summary>
    public void CheckNoOfGreenTeaServedIn8Seconds()
    {
        if (Global.noOfGreenTeaServedIn8Seconds >= missionSet6[1].targetProgress && !missionSet6[1].isUnlocked)
        {
            missionSet6[1].isUnlocked = true;
            missionSet6[1].currentProgress = missionSet6[1].targetProgress;
            ReportMissionCleared(2, missionSet6[1].title);
        }
        else
        {
            Global.noOfGreenTeaServedIn8Seconds = 0;
        }
        if (!missionSet6[1].isUnlocked && missionSet6[1].currentProgress < missionSet6[1].targetProgress)
        {
            missionSet6[1].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-6 slot 5, reported as mission 6, with Global.noOfTofuServedIn7Seconds.
    /// </summary>
    public void CheckNoOfTofuServedIn7Seconds()
    {
        if (Global.noOfTofuServedIn7Seconds >= missionSet6[5].targetProgress && !missionSet6[5].isUnlocked)
        {
            missionSet6[5].isUnlocked = true;
            missionSet6[5].currentProgress = missionSet6[5].targetProgress;
            ReportMissionCleared(6, missionSet6[5].title);
        }
        else
        {
            Global.noOfTofuServedIn7Seconds = 0;
        }
        if (!missionSet6[5].isUnlocked && missionSet6[5].currentProgress < missionSet6[5].targetProgress)
        {
            missionSet6[5].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-6 slot 8, reported as mission 9, with Global.noOfPuddingServedIn2Seconds.
    /// </summary>
    public void CheckNoOfPuddingServedIn2Seconds()
    {
        if (Global.noOfPuddingServedIn2Seconds >= missionSet6[8].targetProgress && !missionSet6[8].isUnlocked)
        {
            missionSet6[8].isUnlocked = true;
            missionSet6[8].currentProgress = missionSet6[8].targetProgress;
            ReportMissionCleared(9, missionSet6[8].title);
        }
        else
        {
            Global.noOfPuddingServedIn2Seconds = 0;
        }
        if (!missionSet6[8].isUnlocked && missionSet6[8].currentProgress < missionSet6[8].targetProgress)
        {
            missionSet6[8].currentProgress = 0;
        }
        SaveMissions();
    }

    #endregion City 6

    #region City 7

    /// <summary>
    /// Set-7 slot 6, reported as mission 7. CheckMissions for city 6 also calls it, so its counter
    /// is cleared on every full pass that does not unlock.
    /// </summary>
    public void CheckNoOfBBQPork_N_ZucchiniServedIn10Seconds()
    {
        if (Global.noOfBBQPork_N_ZucchiniServedIn10Seconds >= missionSet7[6].targetProgress && !missionSet7[6].isUnlocked)
        {
            missionSet7[6].isUnlocked = true;
            missionSet7[6].currentProgress = missionSet7[6].targetProgress;
            ReportMissionCleared(7, missionSet7[6].title);
        }
        else
        {
            Global.noOfBBQPork_N_ZucchiniServedIn10Seconds = 0;
        }
        if (!missionSet7[6].isUnlocked && missionSet7[6].currentProgress < missionSet7[6].targetProgress)
        {
            missionSet7[6].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-7 slot 11, reported as mission 12, with Global.noOfBBQRootBeersServe3In6Seconds.
    /// </summary>
    public void CheckNoOfBBQRootBeersServe3In6Seconds()
    {
        if (Global.noOfBBQRootBeersServe3In6Seconds >= missionSet7[11].targetProgress && !missionSet7[11].isUnlocked)
        {
            missionSet7[11].isUnlocked = true;
            missionSet7[11].currentProgress = missionSet7[11].targetProgress;
            ReportMissionCleared(12, missionSet7[11].title);
        }
        else
        {
            Global.noOfBBQRootBeersServe3In6Seconds = 0;
        }
        if (!missionSet7[11].isUnlocked && missionSet7[11].currentProgress < missionSet7[11].targetProgress)
        {
            missionSet7[11].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-7 slot 16, reported as mission 17, with Global.noOfBBQCornDogsServe3In6Seconds.
    /// </summary>
    public void CheckNoOfBBQCornDogsServe3In6Seconds()
    {
        if (Global.noOfBBQCornDogsServe3In6Seconds >= missionSet7[16].targetProgress && !missionSet7[16].isUnlocked)
        {
            missionSet7[16].isUnlocked = true;
            missionSet7[16].currentProgress = missionSet7[16].targetProgress;
            ReportMissionCleared(17, missionSet7[16].title);
        }
        else
        {
            Global.noOfBBQCornDogsServe3In6Seconds = 0;
        }
        if (!missionSet7[16].isUnlocked && missionSet7[16].currentProgress < missionSet7[16].targetProgress)
        {
            missionSet7[16].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-7 slot 17, reported as mission 18, with Global.noOfBBQMac_N_CheeseServe3In6Seconds.
    /// </summary>
    public void CheckNoOfBBQMac_N_CheeseServe3In6Seconds()
    {
        if (Global.noOfBBQMac_N_CheeseServe3In6Seconds >= missionSet7[17].targetProgress && !missionSet7[17].isUnlocked)
        {
            missionSet7[17].isUnlocked = true;
            missionSet7[17].currentProgress = missionSet7[17].targetProgress;
            ReportMissionCleared(18, missionSet7[17].title);
        }
        else
        {
            Global.noOfBBQMac_N_CheeseServe3In6Seconds = 0;
        }
        if (!missionSet7[17].isUnlocked && missionSet7[17].currentProgress < missionSet7[17].targetProgress)
        {
            missionSet7[17].currentProgress = 0;
        }
        SaveMissions();
    }

    #endregion City 7

    #region City 8

    /// <summary>
    /// Set-8 slot 13, unlocked when Global.isCustomerWentSad is false.
    /// </summary>
    public void CheckMissionForSadCustomerForCity8(Mission8Ids missionID)
    {
        if (missionID == Mission8Ids.DontLeaveASingleCustomerSadDuringALevel)
        {
            if (!Global.isCustomerWentSad && !missionSet8[13].isUnlocked)
            {
                missionSet8[13].isUnlocked = true;
                missionSet8[13].currentProgress = missionSet8[13].targetProgress;
                ReportMissionCleared((int)missionID + 1, missionSet8[(int)missionID].title);
            }
            if (missionSet8[13].currentProgress < missionSet8[13].targetProgress && !missionSet8[13].isUnlocked)
            {
                missionSet8[13].isUnlocked = false;
                missionSet8[13].currentProgress = 0;
            }
        }
        SaveMissions();
    }
    /// <summary>
    /// Set-8 slot 2, unlocked when Global.isCustomerLost is false; a different flag from the
    /// sad-customer checks.
    /// </summary>
    public void CheckMissionForServeAllCustomerForCity8(Mission8Ids missionID)
    {
        if (missionID == Mission8Ids.DontLoseASingleCustomerDuringALevel)
        {
            if (!Global.isCustomerLost && !missionSet8[2].isUnlocked)
            {
                missionSet8[2].isUnlocked = true;
                missionSet8[2].currentProgress = missionSet8[2].targetProgress;
                ReportMissionCleared((int)missionID + 1, missionSet8[(int)missionID].title);
            }
            if (missionSet8[2].currentProgress < missionSet8[2].targetProgress && !missionSet8[2].isUnlocked)
            {
                missionSet8[2].isUnlocked = false;
                missionSet8[2].currentProgress = 0;
            }
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-8 slot 1, reported as mission 2, with Global.noOfBreakfastCustomerServeIn1Seconds.
    /// </summary>
    public void CheckNoOfBreakfastCustomerServeIn1Seconds()
    {
        if (Global.noOfBreakfastCustomerServeIn1Seconds >= missionSet8[1].targetProgress && !missionSet8[1].isUnlocked)
        {
            missionSet8[1].isUnlocked = true;
            missionSet8[1].currentProgress = missionSet8[1].targetProgress;
            ReportMissionCleared(2, missionSet8[1].title);
        }
        else
        {
            Global.noOfBreakfastCustomerServeIn1Seconds = 0;
        }
        if (!missionSet8[1].isUnlocked && missionSet8[1].currentProgress < missionSet8[1].targetProgress)
        {
            missionSet8[1].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-8 slot 6, reported as mission 7, with Global.noOfBreakfast2EggsServeIn3Seconds.
    /// </summary>
    public void CheckNoOfBreakfastServe2EggIn3Seconds()
    {
        if (Global.noOfBreakfast2EggsServeIn3Seconds >= missionSet8[6].targetProgress && !missionSet8[6].isUnlocked)
        {
            missionSet8[6].isUnlocked = true;
            missionSet8[6].currentProgress = missionSet8[6].targetProgress;
            ReportMissionCleared(7, missionSet8[6].title);
        }
        else
        {
            Global.noOfBreakfast2EggsServeIn3Seconds = 0;
        }
        if (!missionSet8[6].isUnlocked && missionSet8[6].currentProgress < missionSet8[6].targetProgress)
        {
            missionSet8[6].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-8 slot 8, reported as mission 9, with Global.noOfBreakfast2PancakeServeIn7Seconds.
    /// </summary>
    public void CheckNoOfBreakfastServe2PancakeIn7Seconds()
    {
        if (Global.noOfBreakfast2PancakeServeIn7Seconds >= missionSet8[8].targetProgress && !missionSet8[8].isUnlocked)
        {
            missionSet8[8].isUnlocked = true;
            missionSet8[8].currentProgress = missionSet8[8].targetProgress;
            ReportMissionCleared(9, missionSet8[8].title);
        }
        else
        {
            Global.noOfBreakfast2PancakeServeIn7Seconds = 0;
        }
        if (!missionSet8[8].isUnlocked && missionSet8[8].currentProgress < missionSet8[8].targetProgress)
        {
            missionSet8[8].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-8 slot 9, reported as mission 10, with Global.noOfBreakfast2JuiceServeIn2Seconds.
    /// </summary>
    public void CheckNoOfBreakfastServe2JuiceIn2Seconds()
    {
        if (Global.noOfBreakfast2JuiceServeIn2Seconds >= missionSet8[9].targetProgress && !missionSet8[9].isUnlocked)
        {
            missionSet8[9].isUnlocked = true;
            missionSet8[9].currentProgress = missionSet8[9].targetProgress;
            ReportMissionCleared(10, missionSet8[9].title);
        }
        else
        {
            Global.noOfBreakfast2JuiceServeIn2Seconds = 0;
        }
        if (!missionSet8[9].isUnlocked && missionSet8[9].currentProgress < missionSet8[9].targetProgress)
        {
            missionSet8[9].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-8 slot 18, reported as mission 19, with Global.noOfBreakfast4SausageServeIn6Seconds.
    /// </summary>
    public void CheckNoOfBreakfastServe4SausageIn6Seconds()
    {
        if (Global.noOfBreakfast4SausageServeIn6Seconds >= missionSet8[18].targetProgress && !missionSet8[18].isUnlocked)
        {
            missionSet8[18].isUnlocked = true;
            missionSet8[18].currentProgress = missionSet8[18].targetProgress;
            ReportMissionCleared(19, missionSet8[18].title);
        }
        else
        {
            Global.noOfBreakfast4SausageServeIn6Seconds = 0;
        }
        if (!missionSet8[18].isUnlocked && missionSet8[18].currentProgress < missionSet8[18].targetProgress)
        {
            missionSet8[18].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Set-8 slot 22, reported as mission 23, with
    /// Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds.
    /// </summary>
    public void CheckNoOfBreakfastCoinsCollectFrom5CustomerIn5Seconds()
    {
        if (Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds >= missionSet8[22].targetProgress && !missionSet8[22].isUnlocked)
        {
            missionSet8[22].isUnlocked = true;
            missionSet8[22].currentProgress = missionSet8[22].targetProgress;
            ReportMissionCleared(23, missionSet8[22].title);
        }
        else
        {
            Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds = 0;
        }
        if (!missionSet8[22].isUnlocked && missionSet8[22].currentProgress < missionSet8[22].targetProgress)
        {
            missionSet8[22].currentProgress = 0;
        }
        SaveMissions();
    }

    /// <summary>
    /// Unlocks set-8 slot 10 when Global.isBreakfastEggPanEmptyFor6Sec is false. Any other
    /// missionID only saves.
    /// </summary>
    public void CheckMissionForEmptyEggPan(Mission8Ids missionID)
    {
        if (missionID == Mission8Ids.DontLeaveTheEggPanEmptyForMoreThan6SecondsThroughoutLevel)
        {
            if (!Global.isBreakfastEggPanEmptyFor6Sec && !missionSet8[10].isUnlocked)
            {
                missionSet8[10].isUnlocked = true;
                missionSet8[10].currentProgress = missionSet8[10].targetProgress;
                ReportMissionCleared((int)missionID + 1, missionSet8[(int)missionID].title);
            }
            if (missionSet8[10].currentProgress < missionSet8[10].targetProgress && !missionSet8[10].isUnlocked)
            {
                missionSet8[10].isUnlocked = false;
                missionSet8[10].currentProgress = 0;
            }
        }
        SaveMissions();
    }


    #endregion City 8
}
