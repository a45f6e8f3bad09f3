using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Upgrade all truck items i.e ingredients and kitchen
/// </summary>

[System.Serializable]
public class UpgradeDetailsForIngredients
{
	/// <summary>
	/// Inspector data for one upgradable ingredient. Array fields such as itemInfoString,
	/// itemSprite and itemSpriteName are read per upgrade step.
	/// </summary>
	public string name;
	public int id;
	public Transform itemTransform;
	public Text itemLable; // containing upgrade number "0" no need to show
	public int priority;
	public string[] itemInfoString;
	public Sprite[] itemSprite;
	public string[] itemSpriteName;
	public Image itemImage;
	public Text itemInfoText;
	public Text coinForUpgrade;
	public Text goldForUpgrade;
	public Text xpText;
	public Text unlockLevelText;
	public GameObject itemInfo;
	public GameObject upgradeMaxedOut;
	public GameObject highLight;
	public GameObject lockImgObj;
	/// <summary>
	/// Per the note above, at most four entries are expected. The same array serves as either the
	/// upgradation indicator or the upgrade level indicator.
	/// </summary>
	public GameObject[] upgradeLevelIndicator; // max four, either use for upgradation indicator or upgrade level indicator
	public Animator itemAnimator;
	public ParticleSystem upgradeEffect;
	public Transform xpObject;
}

/// <summary>
/// Product variant of the same layout. It adds gemForUnlock and gemForRefill texts, which the
/// ingredient and kitchen variants lack.
/// </summary>
[System.Serializable]
public class UpgradeDetailsForProduct
{
	public string name;
	public int id;
	public Transform itemTransform;
	public Text itemLable; // containing upgrade number "0" no need to show
	public int priority;
	public string[] itemInfoString;
	public Sprite[] itemSprite;
	public string[] itemSpriteName;
	public Image itemImage;
	public Text itemInfoText;
	public Text coinForUpgrade;
	public Text goldForUpgrade;
	public Text gemForUnlock;
	public Text gemForRefill;
	public Text xpText;
	public Text unlockLevelText;
	public GameObject itemInfo;
	public GameObject upgradeMaxedOut;
	public GameObject highLight;
	public GameObject lockImgObj;
	public GameObject[] upgradeLevelIndicator; // max four, either use for upgradation indicator or upgrade level indicator
	public Animator itemAnimator;
	public ParticleSystem upgradeEffect;
	public Transform xpObject;
}

/// <summary>
/// Kitchen variant. It adds itemDescription strings and an itemDescriptionText target alongside
/// itemInfoString.
/// </summary>
[System.Serializable]
public class UpgradeDetailsForKitchen
{
	public string name;
	public int id;
	public Transform itemTransform;
	public Text itemLable; // containing upgrade number "0" no need to show
	public int priority;
	public string[] itemDescription;
	public string[] itemInfoString;
	public Sprite[] itemSprite;
	public string[] itemSpriteName;
	public Image itemImage;
	public Text itemDescriptionText;
	public Text itemInfoText;
	public Text coinForUpgrade;
	public Text goldForUpgrade;
	public Text xpText;
	public Text unlockLevelText;
	public GameObject itemInfo;
	public GameObject upgradeMaxedOut;
	public GameObject highLight;
	public GameObject lockImgObj;
	public GameObject[] upgradeLevelIndicator; // max four, either use for upgradation indicator or upgrade level indicator
	public Animator itemAnimator;
	public ParticleSystem upgradeEffect;
	public Transform xpObject;
}


/// <summary>
/// Wrapper classes like this let Unity serialize arrays of arrays, which it cannot show in the
/// inspector directly.
/// </summary>
[System.Serializable]
public class UiButtonsUpgradeMenu
{
	public GameObject[] buttons;
}

[System.Serializable]
public class AvailabilityIndicators
{
	public GameObject[] indicators;
}

/// <summary>
/// Groups kitchen entries into one serializable array so a list of these can be assigned in the
/// inspector.
/// </summary>
[System.Serializable]
public class KitchenUpgradeDetails
{
	public UpgradeDetailsForKitchen[] upgradeDetailsForKitchen;
}

[System.Serializable]
public class IngredientUpgradeDetails
{
	public UpgradeDetailsForIngredients[] upgradeDetailsForIngredients;
}

[System.Serializable]
public class ProductUpgradeDetails
{
	public UpgradeDetailsForProduct[] upgradeDetailsForProduct;
}
