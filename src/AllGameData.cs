/*
 * Holds one snapshot of the player's progress as public fields with no behaviour of its own, so
 * what each value means lies wholly in the code that copies it in and out. Because the class is
 * [Serializable], every field is written by name, so renaming, retyping or removing one changes
 * what older cloud saves read back into.
 */
using System;

/// <summary>
/// The cloud copy of the player's progress. GoogleCloudSave fills it from Global and the other
/// static holders, sends it BinaryFormatter-serialised to Saved Games, and reads it back into them.
/// GameData.DefineSize sizes its arrays.
/// </summary>
[Serializable]
public class AllGameData
{
	// Currency, experience and social flags
	public int coins;
	public int gems;
	public int playerExperience;
	public int playerExperienceTarget;
	public int playerLevel;
	public bool isGoogleplayLoggedinOnce;
	public bool isFBLikedOnce;
	public bool isFBLoggedinOnce;
	public bool isTwitterFollowed;
	public bool twitterFollowedPopShown;

	// Auto-cookers
	public bool isAutoCookerUnlockedForPasta;
	public bool isAutoCookerEnabledForPasta;
	public bool isAutoCookerPurchased;
	public bool isAutoCookerUnlockedForMaxicon;
	public bool isAutoCookerEnabledForMaxicon;
	public bool isAutoCookerPurchasedForMaxicon;
	public bool isAutoCookerUnlockedForAsian;
	public bool isAutoCookerEnabledForAsian;
	public bool isAutoCookerPurchasedForAsian;

	// Offers (PitchSystem)
	public bool canShowPitchingSystem;
	public bool isPitchingSystemVariableSet;
	public bool IsStarterPackTimerEnded;
	public bool IsStarterPackTimerStarted;
	public bool IsStarterPackShown;
	public bool IsPurchasedHigherThanStarterPack;
	public bool IsPurchasedStarterPack;
	public int PurchasedIAP_ID;
	/// <summary>
	/// This is the only plain string among the scalar fields, and it is null rather than empty
	/// until something assigns it.
	/// </summary>
	public string CityIDStr;

	// Streets and levels
	public SaveCityData[] city;
	/// <summary>
	/// Every array field starts null, like any unassigned reference, until GameData.DefineSize
	/// sizes it, so code that reads one before that runs has to expect null.
	/// </summary>
	public int[] starsInEachLevel;

	// Onboarding
	public bool IsCityUnlockOnboardingDone;
	public bool isWelcomingOnBoardingDone;
	public bool isLevelUpOnBoardingDone;
	public bool isPastaOnboardingDone;
	public bool isBurnedPastaOnBoardingDone;
	public bool isLemonTeaOnBoardingDone;
	public bool isCheeseCakeOnBoardingDone;
	public bool isRanOutOfCheeseOnBoardingDone;
	public bool isRanOutOfBruschettaOnBoardingDone;
	public bool isPeachTeaOnBoardingDone;
	public bool isBruschettaOnBoardingDone;
	public bool isCollectAllCoinsOnBoardingDone;
	public bool pizzaFirstOrder;
	public bool pizzaUnlockCheese;
	public bool showOnBoardingForMissions;

	// Unlocked dishes
	public int dumplingUnlocked;
	public int fishUnlocked;
	public int steakUnlocked;
	public int noodlesUnlocked;
	public int asianPuddingUnlocked;
	public int totalNoOfWaffleServed;
	public int CookiesUnlocked;
	public int ChurrosUnlocked;
	public int ChocolateTruffleUnlocked;
	public int IsSpecialItem_1_Unlocked;
	public int IsSpecialItem_2_Unlocked;
	public int DonutUnlocked;
	public int BBQKeyLimePieUnlock;

	public SaveCityAchievements[] saveCityAchievements;

	// Challenge mode
	public int[] starsAchievedPerChallangeLevel;
	public bool[] isChallengeEnabled;
	public bool[] isChallangeUnlocked;
	public bool[] isChallangeCompleted;
	public bool[] isChallangeRewardClaimed;
	public int[] latestChallangeLevelUnlocked;
	public bool[] isChallangedtimerEnd;
	/// <summary>
	/// A new string array holds null elements, so each timer entry stays null until it is filled.
	/// </summary>
	public string[] challangeTimer;
	public int challangeElapsedTime;
	/// <summary>
	/// The challenge start is kept as separate day, month and year integers with the time as a
	/// string, so all four have to be written together to stay consistent.
	/// </summary>
	public int challangeStartDate;
	public int challangeStartMonth;
	public int challangeStartYear;
	public string challangeStartTime;
	public bool challengeFirstTime;
	public int roundRobinIndexForChallenge;
}
