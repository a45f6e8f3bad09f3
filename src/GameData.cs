using System;
using UnityEngine;

/// <summary>
/// Holds the cloud copy of the progress on the GoogleCloudSave object, which reads it with
/// GetComponent. GoogleCloudSave also creates a plain GameData with new to hold a copy read back
/// from the cloud; that one never wakes, so instance is always the component.
/// </summary>
public class GameData : MonoBehaviour
{
	public static GameData instance;
	public AllGameData allGameData = new AllGameData();

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Sizes every array that GoogleCloudSave.OnClickSaveDataButton fills by index: the streets with
	/// their upgrades and missions, the level stars, the achievements and the challenge state.
	/// Street 0 keeps its upgrade levels in the one-dimensional UpgradeManager arrays, the other
	/// streets in the rows of the newCities tables.
	/// </summary>
	public void DefineSize()
	{
		if (allGameData == null)
			allGameData = new AllGameData();
		int[] missionCounts = { MissionSystemManager.missIDs.Length, MissionSystemManager.miss2IDs.Length, MissionSystemManager.miss3IDs.Length,
			MissionSystemManager.miss4IDs.Length, MissionSystemManager.miss5IDs.Length, MissionSystemManager.miss6IDs.Length,
			MissionSystemManager.miss7IDs.Length, MissionSystemManager.miss8IDs.Length };
		ExteriorUpgradePerCity[] exterior = UpgradeManager.exteriorUpgradePerCity;
		allGameData.city = new SaveCityData[Global.citiesUnlocked.Length];
		for (int i = 0; i < allGameData.city.Length; i++)
		{
			SaveCityData city = allGameData.city[i] = new SaveCityData();
			city.products = new SaveKitchenProducts[i == 0 ? Size(UpgradeManager.productUpgradeLevel) : UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1)];
			city.ingredients = new SaveKitchenIngredients[i == 0 ? Size(UpgradeManager.ingredientUpgradeLevel) : UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1)];
			city.appliances = new SaveKitchenAppliances[i == 0 ? Size(UpgradeManager.applianceUpgradeLevel) : UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1)];
			city.exteriorUpgrades = new SaveExteriorUpgrades[exterior != null && i < exterior.Length ? Size(exterior[i].interiorUpgrade) : 0];
			city.cityMissions = new SaveCityMissions[i < missionCounts.Length ? missionCounts[i] : 0];
		}
		allGameData.starsInEachLevel = new int[Global.starsAchievedPerLevel.Length];
		allGameData.saveCityAchievements = new SaveCityAchievements[CustomAchievementsManager.noOfAchievements];
		allGameData.starsAchievedPerChallangeLevel = new int[Global.starsAchievedPerChallangeLevel.Length];
		allGameData.isChallengeEnabled = new bool[Global.isChallengeEnabled.Length];
		allGameData.isChallangeUnlocked = new bool[Global.isChallangeUnlocked.Length];
		allGameData.isChallangeCompleted = new bool[Global.isChallangeCompleted.Length];
		allGameData.isChallangeRewardClaimed = new bool[Global.isChallangeRewardClaimed.Length];
		allGameData.latestChallangeLevelUnlocked = new int[Global.latestChallangeLevelUnlocked.Length];
		allGameData.isChallangedtimerEnd = new bool[Global.isChallangedtimerEnd.Length];
		allGameData.challangeTimer = new string[Global.challangeTimer.Length];
		Debug.Log("GameData sized for " + allGameData.city.Length + " streets");
	}

	static int Size(Array array)
	{
		return array == null ? 0 : array.Length;
	}
}
