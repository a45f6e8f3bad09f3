using UnityEngine;
using UnityEngine.UI;

// Class for each upgrade item in the exterior upgrade screen
[System.Serializable]
public class ExteriorUpgradeItemsUI {
	/// <summary>
	/// Serializable so Unity shows each entry in the inspector and saves its references with the
	/// scene; every field here is filled there, not in code.
	/// </summary>
	public string name;												    // name of the upgrade item
	/// <summary>
	/// Kept parallel with itemSpriteName, so index i of each array should describe the same upgrade
	/// step.
	/// </summary>
	public Sprite[] itemSprite;										    // sprites of the item (assigned in the inspector)
	public string[] itemSpriteName;									    // name of the sprite of each upgrade (new sprite/shinier/golden ...)
	public Image itemImage;											    // the itemImage component for the exterior view of the mini-game
	public Image shadowImage;											// the shadowImage component of the item
	/// <summary>
	/// A separate sprite array from itemSprite, so each upgrade step can set the shadow image to
	/// its own shadow sprite.
	/// </summary>
	public Sprite[] updatedShadowImage;									// shadow image for the item - and it changes as the item get upgraded (soild/hollow)
	public Image timeProgressBar;										// filling image that represents time progress (in the installing phase)
	public Text nameText;											    // text component to display the item's name
	public Text coinForUpgrade;										    // the total coin required for next upgrade
	public Text goldForUpgrade;										    // the total gold required for next upgrade
    public Text instantInstallCost;                                     // cost to instant install
    public Text installTimer;                                           // text that represents time remaining for the item to fully install
	public ParticleSystem poofEffect;									// particle effect for the item once it's been upgraded
    public GameObject itemInfoButtonObj;								// button object that takes to the item_info_panel
    public GameObject upgradeMaxedOut;									// indicates that the item has been upgraded to it max
	public GameObject timerObject;										// item installing time. It is visible only when the 1st checkBox 
																		// is ticked. In other words, it's visible only when the item needs 
																		// time to be built and installed
	public GameObject upgradeButtonObj;									// button to upgrade/replace an item
	public GameObject instantInstallButtonObj;							// button to instant install an item (also activated if the instantInstall is made available at this level)
	public GameObject freeTextObj;										// "FREE" text
    /// <summary>
    /// The indices carry meaning, so the inspector order must stay ready-to-install, searching for
    /// worker, installing.
    /// </summary>
    public GameObject[] upgradeLevelIndicator;                          // [0] - notifying that the item has being built and is ready to be installed
                                                                        // [1] - searching for an available worker
                                                                        // [2] - installing
    public GameObject notifyIcon;                                       // notification icon for the bottom upgrade item button
}

// class containing all the shadow images
[System.Serializable]
public class ExteriorShadowUI {
	/// <summary>
	/// Plain holder of inspector references; nothing in this class links a shadow image to a sprite
	/// by index.
	/// </summary>
	public Image[] shadowImage;						// an array of shadow images to be assigned in the inspector
	public Sprite[] updatedShadowSprite;			// sprite of the shadow image - the sprites need to be updated at run time
}

// main class
[System.Serializable]
public class ExteriorUpgradeDetails {
	/// <summary>
	/// One entry per upgradeable item in the exterior section; the inspector fixes the array's
	/// order and length.
	/// </summary>
	public ExteriorUpgradeItemsUI[] exteriorUpgradeItems;	// array of objects for each item in this section
}
