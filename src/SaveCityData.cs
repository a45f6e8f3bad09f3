using System;

/// <summary>
/// One street in the cloud copy (AllGameData.city[i]): unlock state, level progress, the kitchen
/// and exterior upgrade levels and the street's missions.
/// </summary>
[Serializable]
public class SaveCityData
{
	public bool isUnlocked;
	public int unlockedLevels;
	public int allStarLevelsCountPerCity;
	public bool lastLevelPopUpShowedPerCity;
	public SaveKitchenProducts[] products;
	public SaveKitchenIngredients[] ingredients;
	public SaveKitchenAppliances[] appliances;
	public SaveExteriorUpgrades[] exteriorUpgrades;
	public SaveCityMissions[] cityMissions;
}
