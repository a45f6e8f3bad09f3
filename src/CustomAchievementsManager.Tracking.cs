using System;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

/// <summary>
/// The game's own achievements: read from the configuration, checked against the play
/// statistics in Global, stored in PlayerPrefs (isUnlocked{i}, isClaimed{i}, currentProgress{i})
/// and paid out as coins and XP when claimed. Entries follow the order of CustomAchievementsIDs.
/// </summary>
public class CustomAchievementsManager : MonoBehaviour
{
	public static CustomAchievementsManager instance;

	public static CustomAchievements[] customAchievements;
	public static int noOfAchievements;
	public static float achievementCompletedProgress;

	// Where the reward icons of a claimed entry start, and the HUD targets they fly to.
	public StartPosition[] startAchievementPosition;
	public Transform coinTargetPos;
	public Transform xpTargetPos;

	public bool claimAchievementClicked;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	#region Json Parsing

	/// <summary>
	/// Reads the "Achievements" list: achievement_title, achievement_value (target),
	/// achievement_description, achievement_xp, achievement_coins and "cheat value". Parses only
	/// once, then loads the saved state.
	/// </summary>
	public static void ParseAchievementData(string jsonString)
	{
		if (customAchievements != null)
			return;
		Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		List<object> list = dict["Achievements"] as List<object>;
		int count = Math.Min(list.Count, Enum.GetValues(typeof(CustomAchievementsIDs)).Length);
		customAchievements = new CustomAchievements[count];
		for (int i = 0; i < count; i++)
		{
			Dictionary<string, object> data = list[i] as Dictionary<string, object>;
			CustomAchievements entry = new CustomAchievements();
			entry.achievementsIDs = (CustomAchievementsIDs)i;
			foreach (KeyValuePair<string, object> pair in data)
			{
				switch (pair.Key)
				{
				case "achievement_title":
					entry.title = pair.Value.ToString();
					break;
				case "achievement_value":
					entry.targetProgress = int.Parse(pair.Value.ToString());
					break;
				case "achievement_description":
					entry.description = pair.Value.ToString();
					break;
				case "achievement_xp":
					entry.xp = int.Parse(pair.Value.ToString());
					break;
				case "achievement_coins":
					entry.coins = int.Parse(pair.Value.ToString());
					break;
				case "cheat value":
					entry.cheatValue = int.Parse(pair.Value.ToString());
					break;
				}
			}
			customAchievements[i] = entry;
		}
		noOfAchievements = count;
		LoadSavedState();
	}

	#endregion

	#region Save and load

	public void SaveCustomAchievements()
	{
		for (int i = 0; i < noOfAchievements; i++)
		{
			SaveCustomAchievements(i);
		}
	}

	public void SaveCustomAchievements(int Achievments)
	{
		PlayerPrefsX.SetBool("isUnlocked" + Achievments, customAchievements[Achievments].isUnlocked);
		PlayerPrefsX.SetBool("isClaimed" + Achievments, customAchievements[Achievments].isClaimed);
		PlayerPrefs.SetInt("currentProgress" + Achievments, customAchievements[Achievments].currentProgress);
	}

	/// <summary>
	/// Reloads the stored state and the completed share shown on the stat screen.
	/// </summary>
	public void LoadCustomAchievements()
	{
		LoadSavedState();
	}

	static void LoadSavedState()
	{
		int completed = 0;
		for (int i = 0; i < noOfAchievements; i++)
		{
			customAchievements[i].isUnlocked = PlayerPrefsX.GetBool("isUnlocked" + i, false);
			customAchievements[i].isClaimed = PlayerPrefsX.GetBool("isClaimed" + i, false);
			customAchievements[i].currentProgress = PlayerPrefs.GetInt("currentProgress" + i, 0);
			// As with missions, cheat mode replaces each target with its cheat value.
			if (Global.isCheatEnabled)
			{
				customAchievements[i].targetProgress = customAchievements[i].cheatValue;
			}
			if (customAchievements[i].isUnlocked)
			{
				completed++;
			}
		}
		Global.achievementCompletedCount = completed;
		achievementCompletedProgress = noOfAchievements > 0 ? (float)completed / noOfAchievements : 0f;
	}

	#endregion

	#region Checks

	/// <summary>
	/// Updates one entry's progress from the play statistics and unlocks it once the target is
	/// reached. An unlocked entry is left as it is.
	/// </summary>
	public void CheckAchievements(CustomAchievementsIDs id)
	{
		int i = (int)id;
		if (customAchievements == null || i < 0 || i >= noOfAchievements)
			return;
		CustomAchievements entry = customAchievements[i];
		if (entry.isUnlocked)
			return;
		// This one is only unlocked by CheckCustomerServedIn3Sec.
		if (id == CustomAchievementsIDs.serve4CustomerIn3Secs)
			return;
		int progress = ProgressOf(id.ToString());
		if (progress >= entry.targetProgress)
		{
			Unlock(i);
		}
		else
		{
			entry.currentProgress = Math.Max(progress, 0);
		}
	}

	/// <summary>
	/// Called 3 seconds after the first customer of a serving burst; four or more customers served
	/// in that window unlock the entry. The window count starts again from 0.
	/// </summary>
	public void CheckCustomerServedIn3Sec()
	{
		if (Global.noOfCustomerServedIn3Seconds >= 4)
		{
			int i = (int)CustomAchievementsIDs.serve4CustomerIn3Secs;
			if (customAchievements != null && i < noOfAchievements && !customAchievements[i].isUnlocked)
			{
				Unlock(i);
			}
			if (GPAchievementManager.instance != null)
			{
				GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve4CustomerIn3Secs);
			}
		}
		Global.noOfCustomerServedIn3Seconds = 0;
	}

	void Unlock(int i)
	{
		customAchievements[i].isUnlocked = true;
		customAchievements[i].currentProgress = customAchievements[i].targetProgress;
		SaveCustomAchievements(i);
		Global.achievementCompletedCount++;
		achievementCompletedProgress = (float)Global.achievementCompletedCount / noOfAchievements;
		Global.missionAchievementID = ((CustomAchievementsIDs)i).ToString();
		Debug.Log("Achievement unlocked: " + Global.missionAchievementID);
		if (AnalyticsManager.instance != null)
		{
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.achievement_cleared);
		}
	}

	/// <summary>
	/// Levels with three stars in one city, or in every city for -1.
	/// </summary>
	public int CalculateStarsPerCity(int cityID)
	{
		if (Global.starsAchievedPerLevel == null)
			return 0;
		int start = 0;
		int end = Global.starsAchievedPerLevel.Length;
		if (cityID >= 0)
		{
			start = cityID * Global.totalLevelsPerCity[cityID];
			end = Math.Min(end, start + Global.totalLevelsPerCity[cityID]);
		}
		int count = 0;
		for (int i = start; i < end; i++)
		{
			if (Global.starsAchievedPerLevel[i] >= 3)
				count++;
		}
		return count;
	}

	// Levels with at least one star, over every city.
	static int LevelsCompleted()
	{
		int count = 0;
		if (Global.starsAchievedPerLevel != null)
		{
			foreach (int stars in Global.starsAchievedPerLevel)
			{
				if (stars > 0)
					count++;
			}
		}
		return count;
	}

	// Cities whose exterior items are all at their last level.
	static int FullyUpgradedTrucks()
	{
		int count = 0;
		if (UpgradeManager.exteriorUpgradePerCity == null)
			return 0;
		foreach (ExteriorUpgradePerCity city in UpgradeManager.exteriorUpgradePerCity)
		{
			bool full = city.interiorUpgrade.Length > 0;
			foreach (InteriorUpgrade item in city.interiorUpgrade)
			{
				if (item.upgradeLevel < item.maxUpgradeLevel)
					full = false;
			}
			if (full)
				count++;
		}
		return count;
	}

	// The most XP a single bought upgrade level gave.
	static int BestUpgradeXP()
	{
		int best = 0;
		if (UpgradeManager.ingredientUpgardePerCity == null)
			return 0;
		for (int c = 0; c < UpgradeManager.ingredientUpgardePerCity.Length; c++)
		{
			foreach (IngredientUpgrade item in UpgradeManager.ingredientUpgardePerCity[c].ingredientUpgrade)
				best = Math.Max(best, BestXP(item.xpRewarded, item.upgradeLevel));
			foreach (ProductUpgrade item in UpgradeManager.productUpgradePerCity[c].productUpgrade)
				best = Math.Max(best, BestXP(item.xpRewarded, item.upgradeLevel));
			foreach (ApplianceUpgrade item in UpgradeManager.applianceUpgradePerCity[c].applianceUpgrade)
				best = Math.Max(best, BestXP(item.xpRewarded, item.upgradeLevel));
			foreach (InteriorUpgrade item in UpgradeManager.exteriorUpgradePerCity[c].interiorUpgrade)
				best = Math.Max(best, BestXP(item.xpRewarded, item.upgradeLevel));
		}
		return best;
	}

	static int BestXP(int[] xp, int level)
	{
		int best = 0;
		for (int l = 1; l <= level && l < xp.Length; l++)
			best = Math.Max(best, xp[l]);
		return best;
	}

	static int CitiesUnlocked()
	{
		int count = 0;
		if (Global.citiesUnlocked != null)
		{
			foreach (bool unlocked in Global.citiesUnlocked)
			{
				if (unlocked)
					count++;
			}
		}
		return count;
	}

	/// <summary>
	/// The statistic an achievement counts, by its name in CustomAchievementsIDs or
	/// GPAchievementID. Entries that are a single event give 1 once it happened.
	/// </summary>
	internal static int ProgressOf(string achievementName)
	{
		switch (achievementName)
		{
		case "serveACustomers":
		case "serve700Customers":
		case "serve1500Customers":
		case "serve5000Customers":
			return Global.totalNoOfCustomersServed;
		case "serve50CustomersWithSpectacles":
			return Global.noOfCustomerServedWearingGlasses;
		case "dontLoseASingleCustomerForAny7LevelsInARow":
		case "dontLoseAnyCustomerFor7LevelsInARow":
			return Global.noOfLevelsClearedWithoutLosingCustomerConsecutively;
		case "complete5LevelsWithoutLosingACustomer":
		case "complete21LevelsWithoutLosingACustomer":
			return Global.noOfAnyLevelClearedWithoutLosingCustomer;
		case "complete15LevelsInARowWithoutBurningDish":
		case "complete30LevelsInARowWithoutBurningDish":
		case "complete15LevelsWithoutBurningDishInARow":
		case "complete5LevelsWithoutBurningDishInARow":
		case "complete30LevelsWithoutBurningDishInARow":
			return Global.noOfLevelClearedWithoutBurningDishInARow;
		case "collectATotalOf100CoinsInTipsFromCustomers":
		case "Earn10000CoinsInTips":
		case "Earn100000tips":
		case "earn1000CoinsInTips":
		case "earn3000CoinsInTips":
			return Global.totalTipsEarned;
		case "serve75CupsOfCoffee":
		case "serve1000CupsOfCoffee":
		case "serve200CupsOfCoffee":
		case "serve500CupsOfCoffee":
			return Global.totalNoOfCoffeeServed;
		case "serve3000Drinks":
			return Global.totalNoOfDrinksServed;
		case "reachExperienceLevel10":
		case "reachExperienceLevel20":
		case "reachExperienceLevel30":
			return PlayerExperience.PL;
		case "earn500CoinsFromCompletedTasks":
		case "earn5000CoinsForCompletedMissions":
		case "Earn10000CoinsForCompletedMissions":
		case "earn1000CoinsFromCompletedTasks":
			return Global.totalCoinsCollectedByCompletingTask;
		case "lose50Customers":
		case "loseTotal50Customers":
			return Global.totalNoCustomersLost;
		case "spend10000CoinsOnUpgrades":
		case "spent50000CoinsOnUpgrades":
		case "spend200000CoinsOnUpgrades":
		case "spend25000CoinsOnUpgrades":
			return Global.totalCoinsSpent;
		case "spend20Gems":
		case "spend50Gems":
		case "Spend2000diamonds":
			return Global.totalGemsSpent;
		case "burn100Dishes":
			return Global.totalNoOfDishesBurned;
		case "earn50000Coins":
		case "earn1000000Coins":
		case "Earn20000Coins":
			return Global.totalCoinsEarnedThroughoutTheGame;
		case "playTheGame10DaysInARow":
			return Global.noOfDaysPlayerPlayed;
		case "playFor1HourStraight":
			// Minutes of the current session.
			return (int)((Time.realtimeSinceStartup - Global.CurrentSessionTime) / 60f);
		case "complete20LevelsInADay":
			return Global.noOfLevelCompletedInADay;
		case "Complete200Levels":
			return LevelsCompleted();
		case "fullyUpgradeYourFoodTruck":
		case "fullyUpgradeThreeFoodTrucks":
		case "FullyUpgradeFiveFoodTrucks":
		case "fullyUpgradeSevenFoodTrucks":
			return FullyUpgradedTrucks();
		case "earn200MoreCoinsThanTheTargetScore":
			return Global.isEarningDifferenceFromTargetIs200 ? 1 : 0;
		case "discard10DishesIntoTheRecycleBinInOneLevel":
			return Global.discardDishesIntoDustbinInALevel;
		case "throwAwayFood":
			return Global.discardDishesIntoDustbinInALevel > 0 ? 1 : 0;
		case "leaveBurntMeal":
			return Global.leaveBurntMealMoreThanAMinute ? 1 : 0;
		case "loseALevel3TimesInARow":
			return Global.totalNoOfTimesLevelFailed;
		case "get5000CoinsJustFromDailyReward":
		case "earn5000CoinsFromDailyReward":
			return Global.totalCoinsCollectedFromDailyReward;
		case "get10GemsJustFromDailyRewards":
		case "collect10GemsFromDailyRewards":
			return Global.totalGemsCollectedFromDailReward;
		case "unlock1AdditionalLocation":
		case "unlock6AdditionalLocation":
			return CitiesUnlocked() - 1;
		case "buy6Speakers":
			return Global.totalNooFSpeakersOwned;
		case "earn500XpFromSingleUpgrade":
			return BestUpgradeXP();
		case "completeEveryLevelInPastaStreetWith3Stars":
			return instance != null ? instance.CalculateStarsPerCity(0) : 0;
		case "completeAllLevelInPizzaStreetWith3Stars":
			return instance != null ? instance.CalculateStarsPerCity(1) : 0;
		case "CompleteAllLevelsInTexMexStreetWith3Stars":
			return instance != null ? instance.CalculateStarsPerCity(2) : 0;
		case "CompleteAllLevelsInBakerStreetWith3Stars":
			return instance != null ? instance.CalculateStarsPerCity(3) : 0;
		case "CompleteAllLevelsinSandwichStreetWith3Stars":
			return instance != null ? instance.CalculateStarsPerCity(4) : 0;
		case "CompleteAllLevelsInAsianStreetWith3Stars":
			return instance != null ? instance.CalculateStarsPerCity(5) : 0;
		case "Complete250LevelsWith3Stars":
			return instance != null ? instance.CalculateStarsPerCity(-1) : 0;
		case "completeWithoutMakingAnyOfMainDish":
			return Global.isMainDishMadeInKitchen ? 0 : 1;
		}
		return 0;
	}

	#endregion

	#region Claim

	/// <summary>
	/// Pays out an unlocked entry when its claim button is tapped: the coins and XP fly to the HUD
	/// and are added when they arrive (MoveCollectable). Nothing is paid while the level-up screen
	/// is shown or for an entry already claimed.
	/// </summary>
	public void ClaimAchievementReward(int achievementID)
	{
		if (Global.isPlayerLevelUp && MainMenuState.instance.playerLevelUpScreen.activeSelf)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		if (achievementID < 0 || achievementID >= noOfAchievements || !customAchievements[achievementID].isUnlocked || customAchievements[achievementID].isClaimed)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		claimAchievementClicked = true;
		customAchievements[achievementID].isClaimed = true;
		SaveCustomAchievements(achievementID);
		// The guided first claim ends its onboarding step, which turns the other claim buttons back on.
		if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.achievementClaimBtn)
		{
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.achievementClaimBtn);
			OnBoarding.instance.onBoardingPlaying = false;
		}
		Global.isAchievementOnBoardingDone = true;
		if (startAchievementPosition != null && achievementID < startAchievementPosition.Length && coinTargetPos != null && xpTargetPos != null)
		{
			GenerateCollectableCoins.instance.GenerateCoinsForAchievement(10, startAchievementPosition[achievementID].coin.position, coinTargetPos.position, achievementID);
			GenerateCollectableCoins.instance.GenerateXPForAchievement(5, startAchievementPosition[achievementID].xp.position, xpTargetPos.position, achievementID);
		}
		else
		{
			// No reward icons to fly: the reward is paid at once.
			GameManager.TC += customAchievements[achievementID].coins;
			PlayerExperience.PX += customAchievements[achievementID].xp;
			Global.totalXPEarned += customAchievements[achievementID].xp;
			TriggerCurrencySourceAnalyticsEvent(achievementID);
			PlayerExperience.CalculatePlayerExperience();
			MainMenuState.instance.UpdateTreasury();
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_REWARD_CLAIM);
		if (MenuSystem.instance != null && MenuSystem.instance.CurrentStateID == StateID.AchievementState)
		{
			MenuSystem.instance.GetComponent<AchievementsState>().UpdateUI();
		}
	}

	public void TriggerCurrencySourceAnalyticsEvent(int achievementId)
	{
		Global.sourceType = "Achievement";
		Global.gcSourced = customAchievements[achievementId].coins.ToString();
		Global.pcSourced = "0";
		Global.gcSourcedDouble = customAchievements[achievementId].coins;
		Global.pcSourcedDouble = 0;
		Global.sourceName = "Achievement_" + customAchievements[achievementId].achievementsIDs;
		Global.offerID = "null";
		Global.pitchResult = "null";
		Global.pitchID = "null";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
	}

	#endregion
}
