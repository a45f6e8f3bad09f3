using UnityEngine;
using UnityEngine.UI;

// class for an item on the Item Info Panel on Exterior UI screen
[System.Serializable]
public class ExteriorUpgradeItemInfo {
    /// <summary>
    /// The four bar arrays are set up apart in the inspector, so nothing here makes their lengths
    /// equal.
    /// </summary>
    public Image[] extraCustomerBar;				    // customer level Bar - highlighted if the item upgrade
    public Image[] extraWaitTimeBar;					// Maximum wait time allowed - highlighted if the item upgrade
    public Image[] extraTipTimeBar;					    // Maximum Tip time required - highlighted if the item upgrade
    public Image[] extraTipAmountBar;					// Tip earned - highlighted if the item upgrade
    public Image itemImageInPopUp;					    // item's image - image changes with the next item's image
    public Text itemName;							    // name of the section
    public Text coinCostInPopUp;						// the total coin cost for upgrade
    public Text goldCostInPopUp;						// the total gold cost for upgrade
    public GameObject upgradeButtonObj;				    // upgrade button object
    public GameObject upgradeMaxedOut;				    // add a "Maxed Out" Text to the upgrade button, making it inactive
    public Text xpTextInPopUp;                          // the total xp earned for upgrade
    /// <summary>
    /// This text reads "FREE" when the item is not available, so the same text field shows both
    /// states.
    /// </summary>
    public Text instantInstallCostInPopUp;              // instant install cost to replace the item. Only active if the item is available; if not, it would read "FREE"
    public GameObject timeBarObj;                       // time bar containing the remaining time for the item to be installed
    public Image timeProgress;                          // overall look of the time bar
    public Text installTimer;                           // remaining time until installation
    /// <summary>
    /// Same index order as the item's own indicators: ready to install, searching for worker,
    /// installing.
    /// </summary>
    public GameObject[] upgradeLevelIndicator;          // [0] - notifying that the item has being built and is ready to be installed
    // [1] - searching for an available worker
    // [2] - installing
}
