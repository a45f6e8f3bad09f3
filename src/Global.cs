/*
 * Keeps the game's shared state in one static class: tuning tables and notification IDs as plain
 * fields, persistent flags and counters as properties whose accessors go straight to PlayerPrefs,
 * and per-street arrays held in memory. No property passes a key; CallerMemberName supplies the
 * property's own name to GetB, GetI, GetS and GetF and to their setters, so each read and write
 * uses storage under that name. The in-memory arrays reach storage only when a Save… method runs
 * and are refreshed only by the matching Load…, which use one key per index, built as a prefix
 * plus the index. The latest unlocked level per street is stored through Shuffle and read back
 * through GetSecureInt, which applies the inverse. The fixed-length arrays take their size from
 * totalNumberOfCities when the class initializes.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Game-wide state. Progress flags and counters live in PlayerPrefs under their own names; per-city
/// arrays are kept in memory and written by the Save…/Load… pairs below.
/// </summary>
public static class Global
{
	// Asian street product IDs
	public const int ASIAN_GREEN_TEA = 213;
	public const int ASIAN_DUMPLING = 214;
	public const int ASIAN_PUDDING = 215;

	// Streets, levels and prices
	public static int totalNumberOfCities = 8;
	/// <summary>
	/// The 8 in totalNumberOfCities just above is read by the array initializers further down.
	/// Static field initializers run in text order, so it is set before they run; assigning it a
	/// new value later resizes none of those arrays.
	/// </summary>
	public static int totalCitiesImplemented = 7;
	public static int totalCitiesImplementedForChallengeMode = 6;
	/// <summary>
	/// Every street has 40 levels and 15 challenge levels. These counts do not size the arrays
	/// below, which multiply totalNumberOfCities by literal 40 and 15 (starsAchievedPerLevel has 8
	/// × 40 = 320 entries, starsAchievedPerChallangeLevel has 8 × 15 = 120), so a larger count here
	/// also needs those sizes changed.
	/// </summary>
	public static int[] totalLevelsPerCity = { 40, 40, 40, 40, 40, 40, 40, 40 };
	public static int[] totalChallengeLevelsPerCity = { 15, 15, 15, 15, 15, 15, 15, 15 };
	/// <summary>
	/// Indexed by street like the other 8-entry arrays. Street 0 needs level 1, no coins and no
	/// gems, which agrees with citiesUnlocked starting with only street 0 true and with
	/// LoadCityDetails defaulting street 0 to unlocked.
	/// </summary>
	public static int[] unlockCityExperienceLevel = { 1, 4, 8, 11, 14, 21, 24, 27 };
	public static int[] unlockCityCoinsRequired = { 0, 3000, 8000, 15000, 25000, 40000, 60000, 80000 };
	public static int[] unlockCityGemsRequired = { 0, 10, 25, 40, 60, 80, 100, 120 };
	public static int unlockCasinoExperienceLevel = 5;
	/// <summary>
	/// Nine level numbers; bonusLevelCoinAmount below has 9 columns, the same count.
	/// </summary>
	public static int[] bonusLevel = { 2, 5, 10, 15, 20, 25, 30, 35, 40 };
	/// <summary>
	/// 8 rows of 9 columns in which row r, column c holds (50 + 25·r)·(c + 1); for example, row 3,
	/// column 4 is 125 · 5 = 625. A C# rectangular array initializer rejects rows of different
	/// lengths, so a new column has to be added to every row.
	/// </summary>
	public static int[,] bonusLevelCoinAmount = {
		{ 50, 100, 150, 200, 250, 300, 350, 400, 450 },
		{ 75, 150, 225, 300, 375, 450, 525, 600, 675 },
		{ 100, 200, 300, 400, 500, 600, 700, 800, 900 },
		{ 125, 250, 375, 500, 625, 750, 875, 1000, 1125 },
		{ 150, 300, 450, 600, 750, 900, 1050, 1200, 1350 },
		{ 175, 350, 525, 700, 875, 1050, 1225, 1400, 1575 },
		{ 200, 400, 600, 800, 1000, 1200, 1400, 1600, 1800 },
		{ 225, 450, 675, 900, 1125, 1350, 1575, 1800, 2025 }
	};
	/// <summary>
	/// Costs rise by 500 coins and 5 gems per street index. The coin reward is four times the coin
	/// cost (index 2: 1500 spent, 6000 rewarded), and the gem reward is 10·(i + 2), so index 0 pays
	/// 20 gems for a 5-gem cost.
	/// </summary>
	public static int[] challengeCoinCost = { 500, 1000, 1500, 2000, 2500, 3000, 3500, 4000 };
	public static int[] challengeGemCost = { 5, 10, 15, 20, 25, 30, 35, 40 };
	public static int[] challengeCoinRewarded = { 2000, 4000, 6000, 8000, 10000, 12000, 14000, 16000 };
	public static int[] challengeGemRewarded = { 20, 30, 40, 50, 60, 70, 80, 90 };
	public static int[] Lfirebase_allproductUnlockedIncity = { 10, 10, 10, 10, 10, 10, 10, 10 };
	public static int welcomeBackRewardAmount = 5;
	public static int dishBurnTime = 10;
	public static int totalCakeSlices = 8;
	public static float traverseBackSpeed = 20f;
	/// <summary>
	/// Holds six entries, unlike the 8-entry per-street arrays, so reading it with a street index
	/// of 6 or 7 throws IndexOutOfRangeException.
	/// </summary>
	public static int[] bundleVersion = { 1, 1, 1, 1, 1, 1 };
	public static bool isCasinoEnabled = true;
	public static bool isCheatEnabled;
	public static string characterFrontLayer = "CharacterFront";
	public static string[] defaultCharacterLayer = { "Customer1", "Customer2", "Customer3", "Customer4", "Customer5", "Customer6" };
	public static string gameData;
	public static string levelGamedata;

	// Notification IDs
	public static int upgradeDoneNotificationID = 1;
	/// <summary>
	/// All the notification IDs in this block are distinct. The single IDs run from 1 to 11, and
	/// the four nudge arrays take 101 to 140 in blocks of ten, so a new ID has to stay outside
	/// these ranges to keep every number unique.
	/// </summary>
	public static int upgradeDoneNotificationID1 = 2;
	public static int incompleteOnboardingNotificationID1 = 3;
	public static int incompleteOnboardingNotificationID2 = 4;
	public static int dailyRewardNotificationID = 5;
	public static int limitedEventNotificationID1 = 6;
	public static int limitedEventNotificationID2 = 7;
	public static int limitedEventNotificationID3 = 8;
	public static int limitedEventNotificationID4 = 9;
	public static int limitedEventNotificationID5 = 10;
	public static int limitedEventNotificationID6 = 11;
	public static int[] nudgeOnboardingIDs = { 101, 102, 103, 104, 105, 106, 107, 108, 109, 110 };
	public static int[] nudgeGemsIDs = { 111, 112, 113, 114, 115, 116, 117, 118, 119, 120 };
	public static int[] nudgeLocationIDs = { 121, 122, 123, 124, 125, 126, 127, 128, 129, 130 };
	public static int[] nudgeLevelIDs = { 131, 132, 133, 134, 135, 136, 137, 138, 139, 140 };

	// Settings and sessions (saved under their own names)
	public static bool isSfxOn { get { return GetB(true); } set { SetB(value); } }
	/// <summary>
	/// Each property hands its own name to the helper: this getter reads
	/// PlayerPrefsX.GetBool("isBGMusicOn", true), so sound and music read as on until a value is
	/// written. Renaming a property moves it to a new key, and values saved under the old name are
	/// no longer read.
	/// </summary>
	public static bool isBGMusicOn { get { return GetB(true); } set { SetB(value); } }
	/// <summary>
	/// GetS checks HasKey before reading, so the "English" default applies only while the key is
	/// absent. Once any value has been set, including null, which SetS stores as "", the stored
	/// string is returned.
	/// </summary>
	public static string oldLanguageSelected { get { return GetS("English"); } set { SetS(value); } }
	public static string userSelectedLanguage { get { return GetS("English"); } set { SetS(value); } }
	/// <summary>
	/// Unlike the other strings here, this one has a null default: it reads null until first
	/// written, and after a null assignment it reads "" because SetS replaces null with an empty
	/// string.
	/// </summary>
	public static string SystemOldlanguage { get { return GetS(null); } set { SetS(value); } }
	public static bool setlanguageOnce { get { return GetB(); } set { SetB(value); } }
	public static bool IsFirstLaunch { get { return GetB(true); } set { SetB(value); } }
	public static bool isTablet { get { return GetB(); } set { SetB(value); } }
	/// <summary>
	/// Each access is a storage call rather than a cached field, so SessionCount++ performs one
	/// PlayerPrefs.GetInt and one PlayerPrefs.SetInt, and every read reflects the last write.
	/// </summary>
	public static int SessionCount { get { return GetI(); } set { SetI(value); } }
	/// <summary>
	/// Float values go through GetF and SetF and start at 0 until first written. Like every
	/// property here, they are read from storage again on each access.
	/// </summary>
	public static float LifeTimeSessionTime { get { return GetF(); } set { SetF(value); } }
	public static float CurrentSessionTime { get { return GetF(); } set { SetF(value); } }
	public static int LatestPlayedCityID { get { return GetI(); } set { SetI(value); } }
	public static bool isGoogleplayLoggedinOnce { get { return GetB(); } set { SetB(value); } }
	public static bool isGoogleplayLoggedinOnceFreenCoin { get { return GetB(); } set { SetB(value); } }
	public static bool isFbInviteDoneFirstTime { get { return GetB(); } set { SetB(value); } }
	public static bool IsRatingPopUpShown { get { return GetB(); } set { SetB(value); } }
	public static bool Enable_count { get { return GetB(); } set { SetB(value); } }
	public static bool ow_engagement_1 { get { return GetB(); } set { SetB(value); } }
	public static bool ow_engagement_2 { get { return GetB(); } set { SetB(value); } }
	public static bool ow_engagement_3 { get { return GetB(); } set { SetB(value); } }
	public static bool isFirstSpinDone { get { return GetB(); } set { SetB(value); } }

	// Tutorials (saved)
	public static bool isAchievementOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	/// <summary>
	/// Tutorial flags take the false default, so each reads false on a fresh install until its
	/// setter stores true under the property's name.
	/// </summary>
	public static bool isBasilUnlockedOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isBruschettaOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isBurnedPastaOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isCheeseCakeOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isCheeseUnlockedOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool IsCityUnlockOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isCoffeeOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isCollectAllCoinsOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isCornDogOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isCruiseRoyaleOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isExteriorUpgradeOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isGarlicBreadOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isGrilledCornOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isLemonTeaOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isLetsStartCookingOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isLevelUpOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isMacNCheeseOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isMashPotatoOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isMissionOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isOlivesUnlockedOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isPastaOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isPeachTeaOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isPizzaBakeWithOliveOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isPizzaFirstOrderOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isRanOutOfBruschettaOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isRanOutOfCheeseOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isStatEarningInfoOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isStatUpgradeInfoOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isUpgradeScreenOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isWelcomingOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool isWhitePastaOnBoardingDone { get { return GetB(); } set { SetB(value); } }
	public static bool showOnBoardingForMissions { get { return GetB(); } set { SetB(value); } }
	public static bool pizzaFirstOrder { get { return GetB(); } set { SetB(value); } }
	public static bool pizzaUnlockCheese { get { return GetB(); } set { SetB(value); } }
	public static bool Slot_FtueSlotMachineFirstTimeRun { get { return GetB(); } set { SetB(value); } }
	public static bool Slot_FtueSlotMachineFirstTimeShown { get { return GetB(); } set { SetB(value); } }
	public static bool Slot_FtueSlotMachineHintInLevelSelectionShown { get { return GetB(); } set { SetB(value); } }
	public static bool Slot_FtueSlotMachineUnlockPopUpShown { get { return GetB(); } set { SetB(value); } }

	// First-time funnel events already sent (saved)
	public static bool IsFTUE008_SecondPrompt { get { return GetB(); } set { SetB(value); } }
	/// <summary>
	/// Same false default: each flag stores one already-sent event under its property name, so it
	/// survives a restart as long as that PlayerPrefs key is kept.
	/// </summary>
	public static bool IsFTUE015 { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE019 { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE021_SecondLevelStart { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE022 { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE023 { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE024 { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE025_SecondLevelClear { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE026_SecondUpgradeDone { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE027_WhiteSaucePastaFTUEPrompt { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE028_WhiteSaucePastaFTUEDone { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE029_L2_FTUETapOnPizzaBase_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE032_L2_FTUEPutItInTheOven_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE033_L2_FTUEPizzaBaking_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE035_L2_FTUEPizzaServeToCustomer_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE038_L2_FTUETapOnPizzaBase2_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE041_L2_FTUEPutItInTheOven2_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE042_L2_FTUEPizzaBaking2_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE046_L2_FTUEPizza2DragToEmptySLot_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE048_L2_FTUEPizza2ServeToCustomer_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE053_L2_FTUEPutItInTheOven3_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE054_L2_FTUEPizzaBaking3_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUE056_L2_FTUENonLinearPizzaBurned { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUECustomer01CookedPastaDragSuccessEventRegistered { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUECustomer02CoffeeDragSuccessEventRegistered { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUEFirstGameOverEventRegistered { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUEGoaLShownEventRegistered { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUENonLinear_FTUELevelUp { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUENonLinear_GoHomeAtLevel1End { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUENonLinear_MissionFTUE { get { return GetB(); } set { SetB(value); } }
	public static bool IsFTUENonLinear_RetryFirstLevel { get { return GetB(); } set { SetB(value); } }

	// Unlocked items, 0 or 1 (saved)
	public static int AsianPuddingUnlocked { get { return GetI(); } set { SetI(value); } }
	/// <summary>
	/// Unlocks in this block are ints rather than bools, so callers compare them against 0 or 1.
	/// SetI does no range check, so any other number written is stored and read back unchanged.
	/// </summary>
	public static int BaconUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int BakedBeanUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int BakeryCherryUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int BakeryGlazeUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int BakeryKiwiUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int BakeryPineappleUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int BakeryRoundCakeBaseUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int BakeryStrawberryUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int BBQBakedBeansUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BBQBreadUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BBQCapsUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BBQCornDogUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BBQGrilledCornUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BBQGrilledZucchiniUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BBQKeyLimePieUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BBQLollipopUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BBQMacCheeseUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BBQMugsUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BBQRootBeerUnlock { get { return GetI(); } set { SetI(value); } }
	public static int BreakfastDanishPastryUnlock { get { return GetI(); } set { SetI(value); } }
	public static int ChickenSteakUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int ChimichangaUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int ChocolateTruffleUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int ChurrosUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int CookiesUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int CornUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int DonutUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int DumplingUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int FishUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int Ingredient2Unlocked { get { return GetI(); } set { SetI(value); } }
	public static int Ingredient3Unlocked { get { return GetI(); } set { SetI(value); } }
	public static int IsSpecialItem_1_Unlocked { get { return GetI(); } set { SetI(value); } }
	public static int IsSpecialItem_2_Unlocked { get { return GetI(); } set { SetI(value); } }
	public static int PancakeUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int PizzaBaseSquareUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int PizzaBaseTriangleUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int PizzaJalapenoUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int PizzaOliveUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int PizzaPepperoniUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int RiceUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int SandwichAvocadoUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int SandwichHamUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int SandwichLettuceUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int SandwichOnionUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int SandwichTomatoUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int SausageUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int SideBeverage2Unlocked { get { return GetI(); } set { SetI(value); } }
	public static int SoupUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int SoyGravy { get { return GetI(); } set { SetI(value); } }
	public static int SteakUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int WhiteSaucePastaUnlocked { get { return GetI(); } set { SetI(value); } }
	/// <summary>
	/// These unlock states are bools stored through PlayerPrefsX, while the int unlocks above use
	/// PlayerPrefs.GetInt directly. Changing a member between int and bool therefore changes which
	/// call reads its stored value.
	/// </summary>
	public static bool isAppetizerUnlocked { get { return GetB(); } set { SetB(value); } }
	public static bool isBakeryWaffleUnlocked { get { return GetB(); } set { SetB(value); } }
	public static bool isBasilUnlocked { get { return GetB(); } set { SetB(value); } }
	public static bool isChickenWingsUnlockedPizzaStreet { get { return GetB(); } set { SetB(value); } }
	public static bool isFoodWarmerUnlocked { get { return GetB(); } set { SetB(value); } }

	// Desserts left on the counter (saved)
	public static int SI_2_Count { get { return GetI(); } set { SetI(value); } }
	/// <summary>
	/// Counters default to 0 and keep whatever is assigned, including negative numbers, since SetI
	/// writes the value as given.
	/// </summary>
	public static int ChocolateTruffleCount { get { return GetI(); } set { SetI(value); } }
	public static int ChurrosCount { get { return GetI(); } set { SetI(value); } }
	public static int DonutCount { get { return GetI(); } set { SetI(value); } }
	public static int AsianPuddingCount { get { return GetI(); } set { SetI(value); } }
	public static int BBQKeyLimePieCount { get { return GetI(); } set { SetI(value); } }
	public static int BreakfastDanishPastryCount { get { return GetI(); } set { SetI(value); } }
	/// <summary>
	/// The only counter here with a non-zero default: it reads 8 until first written, while the
	/// others start at 0.
	/// </summary>
	public static int CookiesCount { get { return GetI(8); } set { SetI(value); } }

	// Auto-cookers (saved)
	public static bool isAutoCookerEnabledForAsian { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerEnabledForBreakfast { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerEnabledForMaxicon { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerEnabledForPasta { get { return GetB(); } set { SetB(value); } }
	/// <summary>
	/// The purchase, unlock, enabled and timer-end flags are separate keys, so setting one of them
	/// leaves the others for the same street unchanged.
	/// </summary>
	public static bool isAutoCookerPurchased { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerPurchasedForAsian { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerPurchasedForBreakFast { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerPurchasedForMaxicon { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerPurchasedTimerEnd { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerPurchasedTimerEndAsian { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerPurchasedTimerEndBreakFast { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerPurchasedTimerEndTexMex { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerUnlockedForAsian { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerUnlockedForBreakFast { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerUnlockedForMaxicon { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoCookerUnlockedForPasta { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoOvenEnabledForBBQ { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoOvenPurchasedForBBQ { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoOvenPurchasedTimerEndBBQ { get { return GetB(); } set { SetB(value); } }
	public static bool isAutoOvenUnlockedForBBQ { get { return GetB(); } set { SetB(value); } }

	// Challenge, offer and discount timing (saved)
	public static bool ChallengeFirstTime { get { return GetB(true); } set { SetB(value); } }
	/// <summary>
	/// Stored as text with an empty default, so GetS returns "" until the key exists. A null
	/// assignment is also saved as "", so callers see "" both before the first write and after
	/// clearing the value.
	/// </summary>
	public static string ChallengeTriggerTime { get { return GetS(); } set { SetS(value); } }
	public static int RoundRobinIndexForChallenge { get { return GetI(); } set { SetI(value); } }
	public static bool IsChallengeTimerStarted { get { return GetB(); } set { SetB(value); } }
	public static bool SettingChallengeFnshPopup { get { return GetB(); } set { SetB(value); } }
	public static string OfferTriggerTime { get { return GetS(); } set { SetS(value); } }
	public static bool isPitchingSystemVariableSet { get { return GetB(); } set { SetB(value); } }
	/// <summary>
	/// Same string rules as the trigger times above; the two Is…New flags beside it default to
	/// false and are stored under separate keys.
	/// </summary>
	public static string LocationDiscountStartTimeNew { get { return GetS(); } set { SetS(value); } }
	public static bool IsLocationDiscountShownNew { get { return GetB(); } set { SetB(value); } }
	public static bool IsLocationDiscountTimerExpiredNew { get { return GetB(); } set { SetB(value); } }

	// Lifetime counters behind missions and achievements (saved)
	public static int noOfAnyLevelClearedWithoutLosingCustomer { get { return GetI(); } set { SetI(value); } }
	/// <summary>
	/// Each counter is read from and written to storage on every access, so adding to one inside a
	/// loop costs a GetInt and a SetInt on each pass. All start at 0.
	/// </summary>
	public static int NoOfAsianFishServed { get { return GetI(); } set { SetI(value); } }
	public static int NoOfAsianPuddingServed { get { return GetI(); } set { SetI(value); } }
	public static int NoOfAsianSoyGravyServed { get { return GetI(); } set { SetI(value); } }
	public static int NoOfBBQPorkChopServed { get { return GetI(); } set { SetI(value); } }
	public static int NoOfBreakfastIngredientsServed { get { return GetI(); } set { SetI(value); } }
	public static int NoOfBreakfastPanCakeServed { get { return GetI(); } set { SetI(value); } }
	public static int noOfCakeServedWithCherry { get { return GetI(); } set { SetI(value); } }
	public static int NoOfChurrosServed { get { return GetI(); } set { SetI(value); } }
	public static int noOfCookiesServed { get { return GetI(); } set { SetI(value); } }
	public static int NoOfCornDishesServed { get { return GetI(); } set { SetI(value); } }
	public static int NoOfCornPancakeServed { get { return GetI(); } set { SetI(value); } }
	public static int noOfCustomerServedWearingGlasses { get { return GetI(); } set { SetI(value); } }
	public static int NoOfCustomersServedInAsiaStreat { get { return GetI(); } set { SetI(value); } }
	public static int NoOfCustomersServedInBreakfast { get { return GetI(); } set { SetI(value); } }
	public static int NoOfCustomersServedInTexMex { get { return GetI(); } set { SetI(value); } }
	public static int NoOfDumplingDishesServed { get { return GetI(); } set { SetI(value); } }
	public static int noOfFriendsInvited { get { return GetI(); } set { SetI(value); } }
	public static int noOfHappyCustomer { get { return GetI(); } set { SetI(value); } }
	public static int noOfInvitesUsed { get { return GetI(); } set { SetI(value); } }
	public static int noOfLevelClearedConsecutivelyByServingAllPasta { get { return GetI(); } set { SetI(value); } }
	public static int noOfLevelClearedConsecutivelyWith3Stars { get { return GetI(); } set { SetI(value); } }
	public static int noOfLevelClearedWithoutBurningDish { get { return GetI(); } set { SetI(value); } }
	public static int noOfLevelClearedWithoutBurningDishInARow { get { return GetI(); } set { SetI(value); } }
	public static int noOfLevelsClearedWithAllCheeseCakeServed { get { return GetI(); } set { SetI(value); } }
	public static int noOfLevelsClearedWithoutLosingCustomerConsecutively { get { return GetI(); } set { SetI(value); } }
	public static int noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ { get { return GetI(); } set { SetI(value); } }
	public static int noOfLevelsClearedWithTipFromAllCustomers { get { return GetI(); } set { SetI(value); } }
	public static int NoOfMainDishesServedInAsianStreat { get { return GetI(); } set { SetI(value); } }
	public static int NoOfMainDishesServedInSandwichStreet { get { return GetI(); } set { SetI(value); } }
	public static int NoOfMainDishesServedInTexMex { get { return GetI(); } set { SetI(value); } }
	public static int noOfPurchasesDone { get { return GetI(); } set { SetI(value); } }
	public static int NoOfSandwichWithCheesServedInSandwichStreet { get { return GetI(); } set { SetI(value); } }
	public static int NumberOfUpgardesDoneThroughoutTheGame { get { return GetI(); } set { SetI(value); } }
	public static int RepetALevelRightAfterPlayingIt { get { return GetI(); } set { SetI(value); } }
	public static int totalCoinsCollectedByCompletingTask { get { return GetI(); } set { SetI(value); } }
	public static int totalCoinsCollectedFromDailyReward { get { return GetI(); } set { SetI(value); } }
	/// <summary>
	/// Plain int arithmetic, which is unchecked by default in C#: adding past 2,147,483,647 wraps
	/// to a negative number, and that wrapped value is what SetI stores.
	/// </summary>
	public static int totalCoinsEarnedThroughoutTheGame { get { return GetI(); } set { SetI(value); } }
	public static int totalCoinsSpent { get { return GetI(); } set { SetI(value); } }
	public static int TotalDailyCoinCollectInAsianStreat { get { return GetI(); } set { SetI(value); } }
	public static int totalGemsCollectedFromDailReward { get { return GetI(); } set { SetI(value); } }
	public static int totalGemsEarnedThroughoutTheGame { get { return GetI(); } set { SetI(value); } }
	public static int totalGemsSpent { get { return GetI(); } set { SetI(value); } }
	public static int totalNoCustomersLost { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfCakeBaked { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfCheesePastaServed { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfChickenWingsServed { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfChocolateTruffleServed { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfCoffeeServed { get { return GetI(); } set { SetI(value); } }
	public static int TotalNoOfCoinsCollectedFromRTtoLT { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfCoinsEarnedFromServingPasta { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfCustomersServed { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfDishesBurned { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfDrinksServed { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfDrinksServedInSandwichStreet { get { return GetI(); } set { SetI(value); } }
	public static int TotalNoOfPeachIcedTeaServed { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfRedPastaServed { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfTimesLevelFailed { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfWaffleServed { get { return GetI(); } set { SetI(value); } }
	public static int totalNoOfWhitePastaServed { get { return GetI(); } set { SetI(value); } }
	public static int totalNumberOfItemsUnlocked { get { return GetI(); } set { SetI(value); } }
	public static int totalNumberOfRedPastaSauceBurnt { get { return GetI(); } set { SetI(value); } }
	public static int totalTipsEarned { get { return GetI(); } set { SetI(value); } }
	public static int totalXPEarned { get { return GetI(); } set { SetI(value); } }
	/// <summary>
	/// Achievement conditions stored as bools with a false default; once set true, they stay true
	/// in storage until something assigns false.
	/// </summary>
	public static bool is4CoinsPickedInASec { get { return GetB(); } set { SetB(value); } }
	public static bool IsAllCustermerServedInComingOrder { get { return GetB(); } set { SetB(value); } }
	public static bool IsAsianNinePanAreUsedOnce { get { return GetB(); } set { SetB(value); } }
	public static bool isBreakfastEggPanEmptyFor6Sec { get { return GetB(); } set { SetB(value); } }
	public static bool isCollectMoneyOf4PeopleFromLeftToRight { get { return GetB(); } set { SetB(value); } }
	public static bool isCollectTipFromEveryCustomer { get { return GetB(); } set { SetB(value); } }
	public static bool isCollectTipFromEveryCustomerInAsian { get { return GetB(); } set { SetB(value); } }
	public static bool isCollectTipFromEveryCustomerInBBQ { get { return GetB(); } set { SetB(value); } }
	public static bool isCollectTipFromEveryCustomerInMexican { get { return GetB(); } set { SetB(value); } }
	public static bool isdifferentCakeOnTableTop { get { return GetB(); } set { SetB(value); } }
	public static bool isdifferentDishesOnTableTop { get { return GetB(); } set { SetB(value); } }
	public static bool isdifferentPizzaOnTableTop { get { return GetB(); } set { SetB(value); } }
	public static bool isDishDumpInDustbinWhileEarningZero { get { return GetB(); } set { SetB(value); } }
	public static bool isEarnedFromStoreFreeSection { get { return GetB(); } set { SetB(value); } }
	public static bool isEarningDifferenceFromTargetIs200 { get { return GetB(); } set { SetB(value); } }
	public static bool isEveryBakeryAppUpgrdToLv1 { get { return GetB(); } set { SetB(value); } }
	public static bool isFillTheTabletopWithDifferentAsianDishes { get { return GetB(); } set { SetB(value); } }
	public static bool isFillTheTabletopWithDifferentDishes { get { return GetB(); } set { SetB(value); } }
	public static bool isFillTheTabletopWithDifferentDishesInBreakfastCity { get { return GetB(); } set { SetB(value); } }
	public static bool isSandwichMadewithAllIngredients { get { return GetB(); } set { SetB(value); } }
	public static bool leaveBurntMealMoreThanAMinute { get { return GetB(); } set { SetB(value); } }

	// Street progress (SaveCityDetails / SaveStarsAchievedPerLevel / SaveCurrentLevelOfCities / SaveLevelBonusIndex)
	public static bool[] citiesUnlocked = { true, false, false, false, false, false, false, false };
	/// <summary>
	/// Arrays sized from totalNumberOfCities get 8 entries. SaveCityDetails and LoadCityDetails
	/// loop over citiesUnlocked.Length and index four other arrays with the same i, so each of
	/// those must be at least as long as citiesUnlocked.
	/// </summary>
	public static bool[] citiesDownloaded = new bool[totalNumberOfCities];
	/// <summary>
	/// Starts at level 1 on every street. This is the one per-street value saved through Shuffle,
	/// and GetSecureInt falls back to 1 when nothing has been saved.
	/// </summary>
	public static int[] latestLevelUnlocked = { 1, 1, 1, 1, 1, 1, 1, 1 };
	public static bool[] lastLevelPopUpShowedPerCity = new bool[totalNumberOfCities];
	public static bool[] lastLevelPopUpShowedPerCityWithAll3StarComplete = new bool[totalNumberOfCities];
	/// <summary>
	/// 320 entries written as "starsAchievedPerLevel0" through "starsAchievedPerLevel319" by
	/// SaveStarsAchievedPerLevel and read back with a default of 0.
	/// </summary>
	public static int[] starsAchievedPerLevel = new int[totalNumberOfCities * 40];
	public static int[] allStarLevelsCountPerCity = new int[totalNumberOfCities];
	/// <summary>
	/// Maps a street index to a list of strings. Only keys 0 to 7, the length of
	/// allStarLevelsCountPerCity, are saved; each list is joined with '|' and split on '|' when
	/// loaded, so an entry that contains '|' comes back as two entries.
	/// </summary>
	public static Dictionary<int, List<string>> levelAllStars = new Dictionary<int, List<string>>();
	public static int[] currentLevelNo = new int[totalNumberOfCities];
	public static int[] nextLevelNo = new int[totalNumberOfCities];
	public static int[] bonusLevelIndexPerCity = new int[totalNumberOfCities];
	/// <summary>
	/// Starting amounts per street. LoadDailyBonus overwrites each entry with the saved value or,
	/// if none exists, with CitySelectionState.defaultDailyBonusAmount[i], so after a load the
	/// entries come from storage or that array rather than from these literals.
	/// </summary>
	public static int[] dailyBonusAmount = { 50, 50, 60, 60, 60, 60, 48, 60 };
	public static string[] dailyBonusTimer = { "", "", "", "", "", "", "", "" };

	// Challenge streets (SaveChallengeCityDetails, SaveChallangeTimer and the other Challange… pairs)
	public static int cityIDForEnableChallenge { get { return GetI(-1); } set { SetI(value); } }
	/// <summary>
	/// A plain field, unlike the property above it. It keeps -1 until LoadChallengeCityDetails
	/// reads it, and it reaches storage only through SaveChallengeCityDetails.
	/// </summary>
	public static int preCityIDForEnableChallenge = -1;
	public static bool[] isChallangeUnlocked = new bool[totalNumberOfCities];
	public static bool[] isChallengeEnabled = new bool[totalNumberOfCities];
	public static bool[] isChallangeCompleted = new bool[totalNumberOfCities];
	public static bool[] isChallangeRewardClaimed = new bool[totalNumberOfCities];
	public static bool[] isChallangedtimerEnd = new bool[totalNumberOfCities];
	public static bool[] Lfirebase_Unlocked = new bool[totalNumberOfCities];
	public static bool[] Lfirebase_Enabled = new bool[totalNumberOfCities];
	/// <summary>
	/// Starts at 1 on every street, and LoadChallengeCityDetails uses 1 as the default when no
	/// value was saved, so a fresh install reads the same before and after loading.
	/// </summary>
	public static int[] latestChallangeLevelUnlocked = { 1, 1, 1, 1, 1, 1, 1, 1 };
	/// <summary>
	/// 120 entries saved as "starsChallangeAchievedPerLevel0" through
	/// "starsChallangeAchievedPerLevel119" by SaveChallangeStarsAchievedPerLevel.
	/// </summary>
	public static int[] starsAchievedPerChallangeLevel = new int[totalNumberOfCities * 15];
	public static int[] challangeCurrentLevelNo = new int[totalNumberOfCities];
	public static int[] challangeNextLevelNo = new int[totalNumberOfCities];
	/// <summary>
	/// Both string arrays are saved with ?? "", so a null entry is stored as "" and loads back as
	/// "", not null.
	/// </summary>
	public static string[] challangeTimer = { "", "", "", "", "", "", "", "" };
	public static string[] notificationDateForChallenge = { "", "", "", "", "", "", "", "" };
	public static int[] challangeRemaingTimeForNotifiInSec = new int[totalNumberOfCities];
	public static int[] totalCoinsEarnedPerChallengeLocation = new int[totalNumberOfCities];
	public static int[] totalGemsEarnedPerChallengeLocation = new int[totalNumberOfCities];
	/// <summary>
	/// The start date is kept as separate parts, each with its own Save/Load pair and key, so
	/// saving one part leaves the stored values of the others unchanged.
	/// </summary>
	public static int challangeStartDate;
	public static int challangeStartMonth;
	public static int challangeStartYear;
	public static string challangeStartTime = "";
	/// <summary>
	/// LoadElapsedTime uses the same 96 as its default, so a value that was never saved reads the
	/// same before and after loading.
	/// </summary>
	public static int challangeElapsedTime = 96;

	// Player level-up days (SavePlayerLevelUpDay)
	public static int levelPlayedSincePlayerLevelUp;
	/// <summary>
	/// These three counters are saved and loaded together by SavePlayerLevelUpDay and
	/// LoadPlayerLevelUpDay, each under a key equal to its field name, with a default of 0.
	/// </summary>
	public static int noOfDaysPlayerPlayed;
	public static int noOfLevelCompletedInADay;

	// Analytics values (ResetFlurryData clears the totals)
	public static bool[] seg_container = new bool[25];
	public static bool[] seg_temp_container = new bool[25];
	public static bool[] ftue_temp_container = { true, false, false, false };
	/// <summary>
	/// Built by NewAttemptCounts when the class initializes; that method reads totalNumberOfCities,
	/// which is already 8 by then because of text order. The result has keys 0 to 7, each holding a
	/// zeroed array of 40 doubles.
	/// </summary>
	public static Dictionary<int, double[]> levelAttemptCountPerCity = NewAttemptCounts();
	public static double achievementCompletedCount;
	public static double monetizedGCCollection;
	public static double monetizedPCCollection;
	public static double gcSourcedDouble;
	public static double pcSourcedDouble;
	public static double udidForAmazonaPart1;
	public static double udidForAmazonaPart2;
	public static double udidForAmazonaPart3;
	public static double udidForAmazonaPart4;
	public static int gcSunkDouble;
	public static int pcSunkDouble;
	public static int missionCompletedCount;
	public static int FBFriendsCount;
	/// <summary>
	/// Both slots hold the four-letter text "null", not a null reference, so a null check on either
	/// entry is false until the entry is replaced.
	/// </summary>
	public static string[] UserFBAgeRange = { "null", "null" };

	// Event details, server answers and other text (not saved)
	public static string bucketID = "";
	/// <summary>
	/// None of these strings is saved. They start as "" each time the class initializes and hold
	/// only what other code assigns during the session.
	/// </summary>
	public static string ctaSource = "";
	public static string dismissType = "";
	public static string experimentID = "";
	public static string FirebaseMessage = "";
	public static string flurryID = "";
	public static string gcSourced = "";
	public static string gcSunk = "";
	public static string getAccountPermissionStatus = "";
	public static string IAPCurrencyCode = "";
	public static string IAPPrice = "";
	public static string invokedFromState = "";
	public static string itemServed = "";
	public static string launchSource = "";
	public static string missionAchievementID = "";
	public static string NetworkType = "";
	public static string newScreenTab = "";
	public static string offerID = "";
	public static string offerWeekOnServer = "";
	public static string pcSourced = "";
	public static string pcSunk = "";
	public static string permissions = "";
	public static string pitchID = "";
	public static string pitchResult = "";
	public static string ServerTime = "";
	public static string sinkType = "";
	public static string skuOfProduct = "";
	public static string sourceName = "";
	public static string sourceType = "";
	public static string transitionType = "";
	public static string upgradeName = "";
	public static string userFBGender = "";
	public static string userGPlayID = "";
	public static string writePermissionStatus = "";

	// Current screen and level (not saved)
	public static int cityID;
	/// <summary>
	/// Not saved: cityID starts at 0, and levelNumber and challangeLevelNumber start at 1, each
	/// time the class initializes.
	/// </summary>
	public static int levelNumber = 1;
	public static int challangeLevelNumber = 1;
	public static int latestCityUnlocked = 1;
	public static int LatestUnlockedCityID;
	public static List<string> orderedItemsList = new List<string>();
	public static bool canShowPitchingSystem;
	public static bool allLevelComplete;
	public static bool isCustomerLost;
	public static bool isCustomerWentSad;
	public static bool isCustomPermissionPopupShown;
	public static bool isDiscountAvailableForCity;
	public static bool isDishBurned;
	public static bool isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel;
	public static bool isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4;
	public static bool isGamePlayState;
	public static bool isGrillEmptyFor5Sec;
	public static bool isMainDishMadeInKitchen;
	public static bool isOfferEnableFromServer;
	public static bool isPastasInAllPlates;
	public static bool isPlayerLevelUp;
	public static bool isRateEnabledFromServer;
	public static bool isShowingDailyReward;
	public static bool isTapped;
	public static bool loadCitySelectionState;
	public static bool loadCitySelectionStateFromIngame;
	public static bool loadExteriorUpgradeScreen;
	public static bool loadInteriorUpgradeScreen;
	public static bool loadLevelResetScreen;
	public static bool loadLevelSelectionScreen;
	public static bool tappedInside;

	// Per-level and timed counters (not saved)
	public static int customersComingOrederInAsianStreat;
	/// <summary>
	/// In-memory counters that start at 0 at launch and are never written to PlayerPrefs by this
	/// class.
	/// </summary>
	public static int discardDishesIntoDustbinInALevel;
	public static int itemCurrentUpgradeLevel;
	public static int MakeEverySingleAsianDish;
	public static int MakeEverySingleDish;
	public static int noOfBBQCornDogsServe3In6Seconds;
	public static int noOfBBQMac_N_CheeseServe3In6Seconds;
	public static int noOfBBQPork_N_ZucchiniServedIn10Seconds;
	public static int noOfBBQRootBeersServe3In6Seconds;
	public static int noOfBreakfast2EggsServeIn3Seconds;
	public static int noOfBreakfast2JuiceServeIn2Seconds;
	public static int noOfBreakfast2PancakeServeIn7Seconds;
	public static int noOfBreakfast4SausageServeIn6Seconds;
	public static int noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds;
	public static int noOfBreakfastCustomerServeIn1Seconds;
	public static int noOfCakeServedIn5Seconds;
	public static int noOfCheeseCakeOrderedInALevel;
	public static int noOfCheeseCakeServedInALevel;
	public static int noOfChickenWingsServedIn8Seconds;
	public static int noOfChimichangaServedIn6Seconds;
	public static int noOfChocolateTruffleOrderedInALevel;
	public static int noOfChocolateTruffleServedInALevel;
	public static int noOfCoffeeServedIn3Seconds;
	public static int noOfCoffeeServedIn5Seconds;
	public static int noOfCustomerServedIn3Seconds;
	public static int noOfCustomersGaveTipInALevel;
	public static int noOfCustomersLostInALevel;
	public static int noOfCustomersServedInCurrentLevel;
	public static int noOfCustomerWhoPayedTipInALevel;
	public static int noOfGarlicBreadOrderedInALevel;
	public static int noOfGreenTeaServedIn8Seconds;
	public static int noOfHotCholteServedIn5sec;
	public static int noOfKidServedInALevel;
	public static int noOfKidServedInSandwichStreetALevel;
	public static int noOfLemonIcedTeaServedIn7Seconds;
	public static int noOfPastaOrderedInALevel;
	public static int noOfPastaServedInALevel;
	public static int noOfPizzaServedIn10Seconds;
	public static int noOfPizzaServedIn5Seconds;
	public static int noOfPuddingServedIn2Seconds;
	public static int noOfQuesadillaServedIn10Seconds;
	public static int noOfQuesadillaServedIn4Seconds;
	public static int noOfSmoothiesServedIn7Seconds;
	public static int noOfTofuServedIn7Seconds;
	public static int noOfWomenServedInALevelBreakFast;
	public static int sausageKeepOnTableTimeInSec;
	public static int tapCount;
	public static int tipAmount;
	public static int tipEarnedInCurrentLevel;
	public static int totalItemsOrdered;
	public static int totalItemsServed;
	public static int TotalNoOfCakesServedIn8Sec;
	public static int totalNoOfClientsServedIn3SecondsInSandwich;
	public static int totalNoOfCustomers;
	public static int TotalNoOfSandWichServedIn3Sec;
	public static int totalNooFSpeakersOwned;
	public static int totalTipPayableInALevel;
	public static int totalTipRecievedInALevel;
	public static int upgradeCostForMission;
	public static int upgradeNotificationTime;
	public static int waffleKeepOnTableTimeInSec;
	public static float delayInDelivery;
	public static float gameStartTime;
	public static float loadDelay;

	// Keys of the saved per-city values
	const string CityUnlockedKey = "CUL";
	/// <summary>
	/// The prefixes get the street index appended, so street 3's unlocked flag is stored as "CUL3"
	/// and its latest level as "latestLevelUnlocked3". Changing a prefix leaves every value saved
	/// under the old prefix unread.
	/// </summary>
	const string LatestLevelKey = "latestLevelUnlocked";
	const string ChallengeStarsKey = "starsChallangeAchievedPerLevel";

	/// <summary>
	/// Writes five values per street, each under its own prefix plus the index, and keeps no other
	/// state.
	/// </summary>
	public static void SaveCityDetails()
	{
		for (int i = 0; i < citiesUnlocked.Length; i++)
		{
			PlayerPrefsX.SetBool(CityUnlockedKey + i, citiesUnlocked[i]);
			PlayerPrefsX.SetBool("citiesDownloaded" + i, citiesDownloaded[i]);
			// Only this value goes through Shuffle: level 1 is stored as Shuffle(1) = 0x55555554,
			// and LoadCityDetails must read it with GetSecureInt, not PlayerPrefs.GetInt, to get 1
			// back.
			PlayerPrefs.SetInt(LatestLevelKey + i, Shuffle(latestLevelUnlocked[i]));
			PlayerPrefsX.SetBool("lastLevelPopUpShowedPerCity" + i, lastLevelPopUpShowedPerCity[i]);
			PlayerPrefsX.SetBool("lastLevelPopUpShowedPerCityWithAll3StarComplete" + i, lastLevelPopUpShowedPerCityWithAll3StarComplete[i]);
		}
	}

	/// <summary>
	/// Overwrites the existing arrays element by element, so references held elsewhere see the
	/// loaded values. A street with no saved keys falls back to the defaults passed here.
	/// </summary>
	public static void LoadCityDetails()
	{
		for (int i = 0; i < citiesUnlocked.Length; i++)
		{
			// The default i == 0 leaves street 0 unlocked on a fresh install and every other
			// street locked, matching the citiesUnlocked initializer.
			citiesUnlocked[i] = PlayerPrefsX.GetBool(CityUnlockedKey + i, i == 0);
			citiesDownloaded[i] = PlayerPrefsX.GetBool("citiesDownloaded" + i, false);
			// Reads the shuffled value written by SaveCityDetails; if the key is missing, the
			// default of 1 is returned without unshuffling.
			latestLevelUnlocked[i] = GetSecureInt(LatestLevelKey + i, 1);
			lastLevelPopUpShowedPerCity[i] = PlayerPrefsX.GetBool("lastLevelPopUpShowedPerCity" + i, false);
			lastLevelPopUpShowedPerCityWithAll3StarComplete[i] = PlayerPrefsX.GetBool("lastLevelPopUpShowedPerCityWithAll3StarComplete" + i, false);
		}
	}

	/// <summary>
	/// Writes 320 star keys, then, for each of the 8 streets, its all-star count and its
	/// levelAllStars list joined with '|'.
	/// </summary>
	public static void SaveStarsAchievedPerLevel()
	{
		for (int i = 0; i < starsAchievedPerLevel.Length; i++)
		{
			PlayerPrefs.SetInt("starsAchievedPerLevel" + i, starsAchievedPerLevel[i]);
		}
		for (int i = 0; i < allStarLevelsCountPerCity.Length; i++)
		{
			PlayerPrefs.SetInt("allStarLevelsCountPerCity" + i, allStarLevelsCountPerCity[i]);
			List<string> entries;
			// TryGetValue avoids the KeyNotFoundException that an indexer would throw for a street
			// with no list, and that street is saved as an empty string.
			PlayerPrefs.SetString("levelAllStars" + i, levelAllStars.TryGetValue(i, out entries) ? string.Join("|", entries.ToArray()) : "");
		}
	}

	/// <summary>
	/// Reads the 320 stars with a default of 0, then rebuilds levelAllStars from scratch for the 8
	/// streets.
	/// </summary>
	public static void LoadStarsAchievedPerLevel()
	{
		for (int i = 0; i < starsAchievedPerLevel.Length; i++)
		{
			starsAchievedPerLevel[i] = PlayerPrefs.GetInt("starsAchievedPerLevel" + i, 0);
		}
		// Cleared first because Dictionary.Add throws on a key that is already present, so a
		// second load into a filled dictionary would fail without it.
		levelAllStars.Clear();
		for (int i = 0; i < allStarLevelsCountPerCity.Length; i++)
		{
			allStarLevelsCountPerCity[i] = PlayerPrefs.GetInt("allStarLevelsCountPerCity" + i, 0);
			string entries = PlayerPrefs.GetString("levelAllStars" + i, "");
			// An empty string means no list, so that street gets no dictionary entry. A saved list
			// that was empty, or that held a single empty string, also reads back as no entry.
			if (entries.Length > 0)
			{
				// Split('|') turns "a|b" back into two entries; a string with no separator becomes
				// a one-entry list.
				levelAllStars.Add(i, new List<string>(entries.Split('|')));
			}
		}
	}

	public static void SaveCurrentLevelOfCities()
	{
		// Plain ints, not shuffled, written as "currentLevelNo0" through "currentLevelNo7".
		SaveInts("currentLevelNo", currentLevelNo);
	}

	public static void LoadCurrentLevelOfCities()
	{
		LoadInts("currentLevelNo", currentLevelNo, 0);
	}

	public static void SaveLevelBonusIndex()
	{
		// Same prefix-plus-index scheme; LoadLevelBonusIndex reads the values back with a default
		// of 0.
		SaveInts("bonusLevelIndexPerCity", bonusLevelIndexPerCity);
	}

	public static void LoadLevelBonusIndex()
	{
		LoadInts("bonusLevelIndexPerCity", bonusLevelIndexPerCity, 0);
	}

	public static void SaveDailyBonus()
	{
		// Loops over dailyBonusAmount.Length and, through the per-street overload, also indexes
		// dailyBonusTimer, so the timer array must be at least as long.
		for (int i = 0; i < dailyBonusAmount.Length; i++)
		{
			SaveDailyBonus(i);
		}
	}

	/// <summary>
	/// Writes one street. An index outside the array throws IndexOutOfRangeException before
	/// anything is stored, and a null timer is saved as "", so LoadDailyBonus returns "" rather
	/// than null.
	/// </summary>
	public static void SaveDailyBonus(int i)
	{
		PlayerPrefs.SetInt("dailyBonusAmount" + i, dailyBonusAmount[i]);
		PlayerPrefs.SetString("dailyBonusTimer" + i, dailyBonusTimer[i] ?? "");
	}

	/// <summary>
	/// The fallback amount is read from CitySelectionState.defaultDailyBonusAmount at the same
	/// index, so that array must be at least as long as dailyBonusAmount.
	/// </summary>
	public static void LoadDailyBonus()
	{
		for (int i = 0; i < dailyBonusAmount.Length; i++)
		{
			dailyBonusAmount[i] = PlayerPrefs.GetInt("dailyBonusAmount" + i, CitySelectionState.defaultDailyBonusAmount[i]);
			dailyBonusTimer[i] = PlayerPrefs.GetString("dailyBonusTimer" + i, "");
		}
	}

	public static void SavePlayerLevelUpDay()
	{
		// Three fixed keys named after the fields, each written as a plain int.
		PlayerPrefs.SetInt("levelPlayedSincePlayerLevelUp", levelPlayedSincePlayerLevelUp);
		PlayerPrefs.SetInt("noOfDaysPlayerPlayed", noOfDaysPlayerPlayed);
		PlayerPrefs.SetInt("noOfLevelCompletedInADay", noOfLevelCompletedInADay);
	}

	public static void LoadPlayerLevelUpDay()
	{
		levelPlayedSincePlayerLevelUp = PlayerPrefs.GetInt("levelPlayedSincePlayerLevelUp", 0);
		noOfDaysPlayerPlayed = PlayerPrefs.GetInt("noOfDaysPlayerPlayed", 0);
		noOfLevelCompletedInADay = PlayerPrefs.GetInt("noOfLevelCompletedInADay", 0);
	}

	/// <summary>
	/// Saves the selected challenge street, the previous one, four flag arrays and the latest
	/// challenge level per street. Timers, end flags, stars, current levels and totals have their
	/// own Save methods, so calling only this one leaves their stored values as they were.
	/// </summary>
	public static void SaveChallengeCityDetails()
	{
		// Reading the property loads it from this same key, so this write stores the value that
		// key already holds.
		PlayerPrefs.SetInt("cityIDForEnableChallenge", cityIDForEnableChallenge);
		PlayerPrefs.SetInt("preCityIDForEnableChallenge", preCityIDForEnableChallenge);
		SaveBools("isChallangeUnlocked", isChallangeUnlocked);
		SaveBools("isChallengeEnabled", isChallengeEnabled);
		SaveBools("isChallangeCompleted", isChallangeCompleted);
		SaveBools("isChallangeRewardClaimed", isChallangeRewardClaimed);
		SaveInts("latestChallangeLevelUnlocked", latestChallangeLevelUnlocked);
	}

	public static void LoadChallengeCityDetails()
	{
		// Assigning the property writes the loaded value straight back to the same key through
		// SetI.
		cityIDForEnableChallenge = PlayerPrefs.GetInt("cityIDForEnableChallenge", -1);
		preCityIDForEnableChallenge = PlayerPrefs.GetInt("preCityIDForEnableChallenge", -1);
		LoadBools("isChallangeUnlocked", isChallangeUnlocked);
		LoadBools("isChallengeEnabled", isChallengeEnabled);
		LoadBools("isChallangeCompleted", isChallangeCompleted);
		LoadBools("isChallangeRewardClaimed", isChallangeRewardClaimed);
		LoadInts("latestChallangeLevelUnlocked", latestChallangeLevelUnlocked, 1);
	}

	// The completed flags are saved with the challenge street details.
	public static void LoadLFiredCompleted()
	{
		// Reads the same "isChallangeCompleted" keys that LoadChallengeCityDetails reads,
		// refreshing only that one array.
		LoadBools("isChallangeCompleted", isChallangeCompleted);
	}

	/// <summary>
	/// Saves a single street's flag. The index is used on the array before anything is written, so
	/// a value outside 0 to 7 throws and stores nothing.
	/// </summary>
	public static void SaveLFiredUnlock(int cityIDsforSegment)
	{
		PlayerPrefsX.SetBool("Lfirebase_Unlocked" + cityIDsforSegment, Lfirebase_Unlocked[cityIDsforSegment]);
	}

	public static void LoadLFiredUnlock()
	{
		LoadBools("Lfirebase_Unlocked", Lfirebase_Unlocked);
	}

	public static void SaveLFiredEnable()
	{
		// Saves all 8 flags, unlike SaveLFiredUnlock, which saves one.
		SaveBools("Lfirebase_Enabled", Lfirebase_Enabled);
	}

	public static void LoadLFiredEnable()
	{
		LoadBools("Lfirebase_Enabled", Lfirebase_Enabled);
	}

	public static void SaveChallangeStarsAchievedPerLevel()
	{
		// Uses the shared prefix constant so the save and the load build identical keys.
		SaveInts(ChallengeStarsKey, starsAchievedPerChallangeLevel);
	}

	public static void LoadChallangeStarsAchievedPerLevel()
	{
		LoadInts(ChallengeStarsKey, starsAchievedPerChallangeLevel, 0);
	}

	public static void SaveChallangeCurrentLevelOfCities()
	{
		// Plain ints, with the same default of 0 on load as the non-challenge current levels.
		SaveInts("challangeCurrentLevelNo", challangeCurrentLevelNo);
	}

	public static void LoadChallangeCurrentLevelOfCities()
	{
		LoadInts("challangeCurrentLevelNo", challangeCurrentLevelNo, 0);
	}

	// The timer pair also carries the end flags and notification dates, which change with the timers.
	public static void SaveChallangeTimer()
	{
		// Calls the per-street overload for each of the 8 entries, so one call writes 24 keys: the
		// timer, the notification date and the end flag for every street.
		for (int i = 0; i < challangeTimer.Length; i++)
		{
			SaveChallangeTimer(i);
		}
	}

	/// <summary>
	/// The parameter shares its name with the cityIDForEnableChallenge property, so inside this
	/// method the name means the argument, not the saved challenge street. This method writes the
	/// timer, SavenotificationDateForChallenge writes the date, and that method in turn calls
	/// SaveChallangedtimerEnd.
	/// </summary>
	public static void SaveChallangeTimer(int cityIDForEnableChallenge)
	{
		PlayerPrefs.SetString("challangeTimer" + cityIDForEnableChallenge, challangeTimer[cityIDForEnableChallenge] ?? "");
		SavenotificationDateForChallenge(cityIDForEnableChallenge);
	}

	/// <summary>
	/// Mirrors the save chain: it loads all timers, then LoadnotificationDateForChallenge loads the
	/// dates, and that method then loads the end flags.
	/// </summary>
	public static void LoadChallangeTimer()
	{
		for (int i = 0; i < challangeTimer.Length; i++)
		{
			challangeTimer[i] = PlayerPrefs.GetString("challangeTimer" + i, "");
		}
		LoadnotificationDateForChallenge();
	}

	/// <summary>
	/// Saves only the end flag. Calling it on its own leaves the timer and the notification date as
	/// stored, while the save chain above always includes it.
	/// </summary>
	public static void SaveChallangedtimerEnd(int cityIDForEnableChallenge)
	{
		PlayerPrefsX.SetBool("isChallangedtimerEnd" + cityIDForEnableChallenge, isChallangedtimerEnd[cityIDForEnableChallenge]);
	}

	public static void LoadChallangedtimerEnd()
	{
		LoadBools("isChallangedtimerEnd", isChallangedtimerEnd);
	}

	/// <summary>
	/// Saving a date always saves that street's end flag too, so the two stay written together.
	/// </summary>
	public static void SavenotificationDateForChallenge(int cityIDForEnableChallenge)
	{
		PlayerPrefs.SetString("notificationDateForChallenge" + cityIDForEnableChallenge, notificationDateForChallenge[cityIDForEnableChallenge] ?? "");
		SaveChallangedtimerEnd(cityIDForEnableChallenge);
	}

	public static void LoadnotificationDateForChallenge()
	{
		for (int i = 0; i < notificationDateForChallenge.Length; i++)
		{
			notificationDateForChallenge[i] = PlayerPrefs.GetString("notificationDateForChallenge" + i, "");
		}
		LoadChallangedtimerEnd();
	}

	/// <summary>
	/// Saves one street's coin total. The index must be within 0 to 7, or the array read throws
	/// before the write happens.
	/// </summary>
	public static void SaveChallTotCoins(int cityID)
	{
		PlayerPrefs.SetInt("totalCoinsEarnedPerChallengeLocation" + cityID, totalCoinsEarnedPerChallengeLocation[cityID]);
	}

	public static void LoadChallTotCoins()
	{
		LoadInts("totalCoinsEarnedPerChallengeLocation", totalCoinsEarnedPerChallengeLocation, 0);
	}

	/// <summary>
	/// Reads "totalGemsEarnedPerChallengeLocation" plus each index with a default of 0, filling the
	/// existing array in place.
	/// </summary>
	public static void LoadChallTotGems()
	{
		LoadInts("totalGemsEarnedPerChallengeLocation", totalGemsEarnedPerChallengeLocation, 0);
	}

	public static void SaveDate()
	{
		// Each part of the start date is a single int key; loading a part that was never saved
		// gives 0.
		PlayerPrefs.SetInt("challangeStartDate", challangeStartDate);
	}

	public static void LoadDate()
	{
		challangeStartDate = PlayerPrefs.GetInt("challangeStartDate", 0);
	}

	public static void SaveMonth()
	{
		PlayerPrefs.SetInt("challangeStartMonth", challangeStartMonth);
	}

	public static void LoadMonth()
	{
		challangeStartMonth = PlayerPrefs.GetInt("challangeStartMonth", 0);
	}

	public static void SaveYear()
	{
		PlayerPrefs.SetInt("challangeStartYear", challangeStartYear);
	}

	public static void LoadYear()
	{
		challangeStartYear = PlayerPrefs.GetInt("challangeStartYear", 0);
	}

	public static void SaveTime()
	{
		// A null start time is stored as "", and LoadTime also defaults to "", so the field never
		// reads null after a load.
		PlayerPrefs.SetString("challangeStartTime", challangeStartTime ?? "");
	}

	public static void LoadTime()
	{
		challangeStartTime = PlayerPrefs.GetString("challangeStartTime", "");
	}

	public static void SaveElapsedTime()
	{
		PlayerPrefs.SetInt("challangeElapsedTime", challangeElapsedTime);
	}

	public static void LoadElapsedTime()
	{
		challangeElapsedTime = PlayerPrefs.GetInt("challangeElapsedTime", 96);
	}

	/// <summary>
	/// Clears the analytics totals kept here; the reset wipes the saved ones.
	/// </summary>
	public static void ResetFlurryData()
	{
		// Resets the analytics totals kept in this class to zero.
		achievementCompletedCount = 0;
		missionCompletedCount = 0;
		monetizedGCCollection = 0;
		monetizedPCCollection = 0;
		gcSourcedDouble = 0;
		pcSourcedDouble = 0;
		gcSunkDouble = 0;
		pcSunkDouble = 0;
		// One chained assignment sets all four strings to "".
		gcSourced = gcSunk = pcSourced = pcSunk = "";
		FBFriendsCount = 0;
		// Replaces the dictionary with a new one holding 8 zeroed 40-entry arrays instead of
		// clearing the old arrays, so code still holding the previous dictionary keeps the old
		// counts.
		levelAttemptCountPerCity = NewAttemptCounts();
		Debug.Log("Global.ResetFlurryData");
	}

	/// <summary>
	/// A reversible bit permutation followed by a fixed XOR (the same function as CustSupport.Shuffle),
	/// used to store coins, gems, XP and levels without their plain value.
	/// </summary>
	public static int Shuffle(int x)
	{
		// Each step is a delta swap: temp marks the positions where x differs from the bits k
		// places higher, and XORing in both temp and temp << k exchanges the two groups. This step
		// swaps bits 8–15 with bits 16–23.
		int temp = (x ^ (x >> 8)) & 0x0000FF00;
		x = x ^ temp ^ (temp << 8);
		// Swaps each masked nibble (bits 4–7, 12–15 and 20–23) with the nibble just above it.
		temp = (x ^ (x >> 4)) & 0x00F0F0F0;
		x = x ^ temp ^ (temp << 4);
		// Swaps bits 2–3 with bits 4–5 inside every byte.
		temp = (x ^ (x >> 2)) & 0x0C0C0C0C;
		x = x ^ temp ^ (temp << 2);
		// Swaps bit 1 with bit 2 inside every nibble. No mask includes bit 31, and the bits read
		// from x >> k at masked positions come from bit 30 or lower, so the sign fill of the
		// arithmetic shift never matters and negative values round-trip as well.
		temp = (x ^ (x >> 1)) & 0x22222222;
		x = x ^ temp ^ (temp << 1);
		// A final XOR with a fixed mask. For example, 1 passes through all four swaps unchanged,
		// so Shuffle(1) is 1 ^ 0x55555555 = 0x55555554, and Shuffle(0) is 0x55555555.
		x = x ^ 0x55555555;
		return x;
	}

	/// <summary>
	/// Undoes Shuffle: the XOR first, then each swap step in reverse order (every step is its own
	/// inverse). For example, Unshuffle(Shuffle(500)) is 500.
	/// </summary>
	static int Unshuffle(int x)
	{
		// Private, so callers outside this class read shuffled values only through GetSecureInt.
		x = x ^ 0x55555555;
		int temp = (x ^ (x >> 1)) & 0x22222222;
		x = x ^ temp ^ (temp << 1);
		temp = (x ^ (x >> 2)) & 0x0C0C0C0C;
		x = x ^ temp ^ (temp << 2);
		temp = (x ^ (x >> 4)) & 0x00F0F0F0;
		x = x ^ temp ^ (temp << 4);
		temp = (x ^ (x >> 8)) & 0x0000FF00;
		x = x ^ temp ^ (temp << 8);
		return x;
	}

	/// <summary>
	/// Reads a value stored through Shuffle, or initialTarget when the key was never written.
	/// </summary>
	public static int GetSecureInt(string key, int initialTarget)
	{
		// The HasKey check matters because PlayerPrefs.GetInt returns 0 for a missing key, and
		// Unshuffle(0) is not 0, since Shuffle(0) is 0x55555555. Without the check, a level that
		// was never saved would load as an unrelated number.
		if (!PlayerPrefs.HasKey(key))
		{
			return initialTarget;
		}
		// The key must only ever be written through Shuffle; a value stored with a plain SetInt
		// would come back scrambled by Unshuffle.
		return Unshuffle(PlayerPrefs.GetInt(key));
	}

	static Dictionary<int, double[]> NewAttemptCounts()
	{
		// One entry per street, keyed 0 to totalNumberOfCities - 1, each a new array, so no two
		// streets share counts.
		Dictionary<int, double[]> counts = new Dictionary<int, double[]>();
		for (int i = 0; i < totalNumberOfCities; i++)
		{
			// 40 slots per street, matching the 40 levels in totalLevelsPerCity.
			counts.Add(i, new double[40]);
		}
		return counts;
	}

	static void SaveInts(string key, int[] values)
	{
		// Keys are the prefix plus the index; for example, SaveInts("currentLevelNo", …) writes
		// currentLevelNo0 through currentLevelNo7. An empty array writes nothing.
		for (int i = 0; i < values.Length; i++)
		{
			PlayerPrefs.SetInt(key + i, values[i]);
		}
	}

	static void LoadInts(string key, int[] values, int defaultValue)
	{
		// Fills the caller's array in place, and its length decides how many keys are read. Slots
		// with no saved key, such as those added by a longer array, get defaultValue.
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = PlayerPrefs.GetInt(key + i, defaultValue);
		}
	}

	static void SaveBools(string key, bool[] values)
	{
		for (int i = 0; i < values.Length; i++)
		{
			// Bools go through PlayerPrefsX, so arrays saved here must be loaded with LoadBools or
			// PlayerPrefsX.GetBool, not PlayerPrefs.GetInt.
			PlayerPrefsX.SetBool(key + i, values[i]);
		}
	}

	static void LoadBools(string key, bool[] values)
	{
		for (int i = 0; i < values.Length; i++)
		{
			// The default is always false, so arrays that need a true default, such as
			// citiesUnlocked for street 0, use their own loop instead.
			values[i] = PlayerPrefsX.GetBool(key + i, false);
		}
	}

	// Saved values named after the member that reads them
	static bool GetB(bool defaultValue = false, [CallerMemberName] string key = null)
	{
		// CallerMemberName fills key with the calling member's name when the caller passes none.
		// For a property accessor that is the property name, so isTablet's getter reads the key
		// "isTablet"; passing a key explicitly overrides it.
		return PlayerPrefsX.GetBool(key, defaultValue);
	}

	static void SetB(bool value, [CallerMemberName] string key = null)
	{
		// The setter side gets the same property name as the getter, so a property's get and set
		// always use one key.
		PlayerPrefsX.SetBool(key, value);
	}

	static int GetI(int defaultValue = 0, [CallerMemberName] string key = null)
	{
		// GetInt returns defaultValue only while the key is absent; a stored 0 is returned as 0.
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	static void SetI(int value, [CallerMemberName] string key = null)
	{
		// Stores the plain value with no Shuffle, so GetSecureInt must not be used on keys written
		// here.
		PlayerPrefs.SetInt(key, value);
	}

	static string GetS(string defaultValue = "", [CallerMemberName] string key = null)
	{
		// HasKey decides the result, so the default, null included as for SystemOldlanguage, is
		// returned exactly when nothing has been stored, and a stored "" is returned as "".
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultValue;
	}

	static void SetS(string value, [CallerMemberName] string key = null)
	{
		// Null is stored as "", so a string property set to null reads back as "" on its next
		// access.
		PlayerPrefs.SetString(key, value ?? "");
	}

	static float GetF(float defaultValue = 0f, [CallerMemberName] string key = null)
	{
		// Same rule as GetI: the default applies only while the key is absent.
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	static void SetF(float value, [CallerMemberName] string key = null)
	{
		// Written immediately on each assignment, so a float such as CurrentSessionTime updated
		// every frame costs a storage write each time.
		PlayerPrefs.SetFloat(key, value);
	}
}
