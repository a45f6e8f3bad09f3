/*
 * Serializable record types for the upgrade tables. Each numeric array is a per-level table read
 * at the record's upgradeLevel, as SpecialItem2.Fill does with price[upgradeLevel]. The PerCity
 * wrappers group these records so each city can have its own set.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

[Serializable]
public class IngredientUpgrade
{
    public string ingredientName;
    public int ingredientID;
    public int upgradeLevel;
    public int maxUpgradeLevel;
    public int unlockLevel;
    /// <summary>
    /// These tables are indexed by upgradeLevel, so each one needs an entry for every level that
    /// can be reached.
    /// </summary>
    public int[] price;
    public int[] upgradeCostCoins;
    public int[] upgradeCostGolds;
    public int[] xpRewarded;
}

[Serializable]
public class ApplianceUpgrade
{
    public string applianceName;
    public int applianceID;
    public int upgradeLevel;
    public int maxUpgradeLevel;
    public int unlockLevel;
    public int[] preprationTime;
    public int[] capacity;
    public int[] upgradeCostCoins;
    public int[] upgradeCostGolds;
    public int[] xpRewarded;
}

[Serializable]
public class ProductUpgrade
{
    public string productName;
    public int productID;
    /// <summary>
    /// SpecialItem1 and SpecialItem2 use this value directly as the index into their sprite arrays.
    /// </summary>
    public int upgradeLevel;
    public int maxUpgradeLevel;
    public int unlockLevel;
    /// <summary>
    /// SpecialItem2.Fill writes price[upgradeLevel] into each piece's ProductDetails.
    /// </summary>
    public int[] price;
    public int[] upgradeCostCoins;
    public int[] upgradeCostGolds;
    public int[] xpRewarded;
}

[Serializable]
public class PlayerXP
{
    public int initialTarget;
    public int variable;
    public int[] target;
    public int[] rewardedCoins;
    public int[] rewardedGolds;
}

[Serializable]
public class CustomerAttribute
{
    public float waitTime;
    public float specialOrderWaitTime;
    public int baseTipAmount;
    public float customerHappyTime;
    public float customerSadTime;
    public float customerAngryTime;
    public float customerTipTime;
}

[Serializable]
public class InteriorUpgrade
{
    public string name;
    public int id;
    public int upgradeLevel;
    public int maxUpgradeLevel;
    public int[] upgradeCostCoins;
    public int[] upgradeCostGolds;

    public int[] xpRewarded;

    public int[] extraCustomer;

    public float[] customerWaitTime;

    public float[] tipTime;

    public int[] tipValue;

    public float[] installTime;

    public int[] speedUpCostGems;

    public string timeRemaining;

    public bool isUpgradeStarted;

    public string startDate;

    public float timeProgress;

}

/// <summary>
/// UpgradeManager's array of these is indexed by Global.cityID; ScaleItem then reads the inner
/// array at ingredient slot 1.
/// </summary>
[Serializable]
public class IngredientUpgardePerCity
{
    public IngredientUpgrade[] ingredientUpgrade;
}

[Serializable]
public class ApplianceUpgradePerCity
{
    public ApplianceUpgrade[] applianceUpgrade;
}

/// <summary>
/// SpecialItem2 reads slot 5, 2 or 0 of the inner array, depending on the city.
/// </summary>
[Serializable]
public class ProductUpgradePerCity
{
    public ProductUpgrade[] productUpgrade;
}

[Serializable]
public class ExteriorUpgradePerCity
{
    /// <summary>
    /// The elements are InteriorUpgrade records, so the exterior table uses the same fields as the
    /// interior one.
    /// </summary>
    public InteriorUpgrade[] interiorUpgrade;
}
