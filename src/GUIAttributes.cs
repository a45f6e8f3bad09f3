/*
 * Groups of Unity UI references for the city unlock popup, the stats screen ingredient and dish
 * sprites, the city cards and the stats screen. [System.Serializable] lets Unity store these plain
 * classes as fields of components and show them as nested groups in the Inspector. They hold only
 * fields and no logic, so every value is assigned in the Inspector or by the code that owns them.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Popup widgets shown for a locked city, with text for its name, unlock info and the coin and gem
/// prices.
/// </summary>
[System.Serializable]
public class CityUnlockInfoObjects
{
    public GameObject cityLockedPopUp;
    public GameObject unlockGreen;
    public GameObject unlockGray;
    public Text cityName;
    public Text cityInfo1;
    public Text unlockInfoText;
    public Text coinsForUnlock;
    public Text gemsForUnlock;
    public GameObject[] bGIngredientImages;
    public GameObject[] dishImages;
    public Text downloadingText;

    /// <summary>
    /// Plain strings, unlike the Text fields, so their values are typed into the Inspector next to
    /// the downloadingText label.
    /// </summary>
    public string[] downloadingTextString;
}
/// <summary>
/// Two sprites, the same count as the two ingredient Image fields in Stat.
/// </summary>
[System.Serializable]
public class StatScreenIngredientImage
{
    public Sprite ingredient1;
    public Sprite ingredient2;
}
[System.Serializable]
public class CityUnlockPopUpDishesImage
{
    public Sprite dish1;
    public Sprite dish2;
    public Sprite dish3;
}
/// <summary>
/// Per-city widgets. Locked and unlocked states each have their own objects, name text and
/// UiLocalize fields, and the name field is a plain string.
/// </summary>
[System.Serializable]
public class Cities
{

    public string name;
    public GameObject itemLocked;
    public GameObject itemUnlocked;
    public GameObject cityHighlight;
    public Text nameText;
    public Text lockedNameText;
    public Text totalLevelsText;
    public Text allStarsAchievedText;
    public Image lockImage;
	public Text truckForSaleText;
	public Image lockedCityBG;

	public GameObject greyShadow;


	/// <summary>
	/// Challenge popup parts. The participate button has separate enabled and disabled objects, and
	/// only the disabled one has its own text.
	/// </summary>
	public GameObject challangeModepopup;
    public GameObject challangeModepopupProducts;
    public GameObject challangeModeParticipateButtonEnabled;
    public GameObject challangeModeParticipateButtonDisabled;
    public Text challangeModeParticipateButtonDisabledText;
    public GameObject challangeButton;
    public GameObject challangeImage;
    public Text coincost;
    public Text gemcost;
    public Text coinreward;
    public Text gemreward;
    public Text TimeText;
	public Text complete15LevelText;
	public GameObject glowButton;
	public Animator glowButtonAnimator;
	public GameObject forsaleText;
	public Text carnivalChallangeText1;
	public Text carnivalChallangeText2;
	public Text challengeText;
	public Text carnivalText;
	public UiLocalize lockedCityName;
	public UiLocalize lockedStreetName;
	public UiLocalize unlockedCityName;
	public UiLocalize unlockedStreetName;
}



/// <summary>
/// Stats screen widgets. Most figures come as an Image bar paired with a Text of the same prefix,
/// such as foodUpgradeBar and foodUpgradeText.
/// </summary>
[System.Serializable]
public class Stat
{

    public Text statsScreenHeading;
    public GameObject statScreen;
    public GameObject levelRewardPopUp;
    public GameObject challangestatScreen;
    public Image statsScreenIngredientImage1;
    public Image statsScreenIngredientImage2;
	public Image statScreenFoodPriceIncreaseIngredientImage;
    public Text infoText;
    public Image foodUpgradeBar;
    public Text foodUpgradeText;
    public Image priceIncreasedBar;
    public Text priceIncreasedText;
    public Image timeDecreasedBar;
    public Text timeDecreasedText;
    public Image exteriorUpgradeBar;
    public Text exteriorUpgradeText;
    public Image extraCustomerProgressBar;
    public Text extraCustomerProgressText;
    public Image waitTimeProgressBar;
    public Text waitTimeProgressText;
    public Image tipTimeProgressBar;
    public Text tipTimeProgressText;
    public Image tipAmountProgressBar;
    public Text tipAmountProgressText;
    public Image missionProgressBar;
    public Text missionProgressText;
    public Image achievementProgressBar;
    public Text achievementProgressText;
    public Image levelCompletedWith3StarsBar;
    public Text levelCompletedWith3StarsText;
    public Image levelCompletedWith2StarsBar;
    public Text levelCompletedWith2StarsText;
    public Image levelCompletedWith1StarBar;
    public Text levelCompletedWith1StarText;
    public Image levelWithoutAnyStarBar;
    public Text levelWithoutAnyStarText;
    public Text levelCompletedText;
	public Text dailyBonusAmountText;
	public GameObject dailyBonusClaimButton;
	public Text dailyBonusTimer;
	public Image dailyBonusTimerProgressBar;
	public Image dailyBonusTimerProgressBarBG;

    /// <summary>
    /// The challenge timer has a bar and its own background image, the same layout as the daily
    /// bonus timer above.
    /// </summary>
    public Text challangeTimer;
    public Image challangeTimerProgressBar;
    public Image challangeTimerProgressBarBG;
    public Sprite challangeStarImg;
    public Image[] challangeStatRoadImg;
    public Text coinReward;
    public Text gemReward;
    public Text completeLevelstext;
	public GameObject exteriorUpgradeIndicator;
	public GameObject foodUpgradeIndicator;
	public Animator exteriorUpgradeButtonAnimator;
	public Animator foodUpgradeButtonAnimator;
	public Text chalangeText;
	public Text carnivalText;
}
