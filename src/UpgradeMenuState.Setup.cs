/*
 * Drives the kitchen upgrade menu for whichever town is current in Global.cityID. Awake caches the
 * grid start positions and applies one-time onboarding charges from the first town's upgrade data.
 * OnEnter then works out which screen opened the menu, refreshes that town's auto cooker panel,
 * sprites, category and lock states, shows one of the two level-selection panels, runs onboarding
 * and restarts challenge timers. The lock pass branches on the town ID to a per-town routine that
 * sets each appliance, ingredient and product slot from unlock values held in Global. The
 * refilled-once flags are static and stored through PlayerPrefsX, so every instance reads the same
 * values and they persist between runs.
 */
using System;
using UnityEngine;
using Firebase.Analytics;
using Facebook.Unity;
using UnityEngine.UI;



public partial class UpgradeMenuState : MenuState
{
    public GameObject upgradeScreen;
    public Transform xpHUDTargetPos;
    public RectTransform appliancesGrid;
    public RectTransform ingredientsGrid;
    /// <summary>
    /// Read from the grids in Awake, so they hold the local positions the grids had when the object
    /// first woke, before any scrolling.
    /// </summary>
    Vector3 appliancesGridPos, ingredientsGridPos;
    public GameObject levelSelection;
    public GameObject storeOkButton;
    public GameObject challangeLevelSelection;
    public UiButtonsUpgradeMenu upgradeCategory;
    public UiButtonsUpgradeMenu enableButtons;
    public UiButtonsUpgradeMenu disableButtons;
    public AvailabilityIndicators availabilityIndicators;
    public UpgradeDetailsForKitchen tutorialForUpgrade;
    public KitchenUpgradeDetails[] kitchenUpgradeDetails;
    public IngredientUpgradeDetails[] ingredientUpgradeDetails;
    public ProductUpgradeDetails[] productUpgradeDetails;
    private static int availableIngredients;
    /// <summary>
    /// Static, so the last chosen category outlives this instance; OnEnter selects it again only
    /// when the menu is reopened from the store.
    /// </summary>
    static int categoryID;
    private bool isUpgradeProductOrIngredient;
    private bool isUpgradeAppliance;
    LevelSelection levelSelectionScript;
    public GameObject autoCookerPanel;
    public GameObject autoCookerUnlockButton;
    public GameObject autoCookerToggleButton;
    public GameObject autoCookerOnButton;
    public GameObject autoCookerOffButton;
    public GameObject redSaucePanPanel;
    public GameObject whiteSaucePanPanel;
    public GameObject autoCookerUnlockInfoPopup;
    public Text autoCookerTimerLable;
    public Text autoCookerUnlockInfoPopupTimerLable;
    public Transform autoCookerXPObj;
    public Transform autoCookerUnlockInfoPopupXPObj;
    public GameObject timerObject;
    public GameObject timerObjectUnlockInfoPopup;
    public GameObject autoCookerGemCost;
    public GameObject pastaAutoCookerNotifyIcon;
    public GameObject texMexAutoCookerNotifyIcon;
    public GameObject asianAutoCookerNotifyIcon;
    public GameObject bbqAutoOvenNotifyIcon;
    public GameObject breakFastAutoCookerNotifyIcon;
    public AutoCookerTexMex autoCookerTexMex;
    public AutoCookerAsianCafe autoCookerAsian;
    public AutoOvenBBQ autoOvenBBQ;
    public AutoCookerBreakFast autoCookerBreakFast;
    /// <summary>
    /// In towns 2 and 5, AssignSprites reads each entry's autoCookerSpriteName straight from that
    /// town's sprite dictionary, so every name must be present there as a key.
    /// </summary>
    public AutoCookerForAssetBundle[] autoCookerUI;
    bool isToggleClicked;
    public Text upgradeStateChallangerTimer;
    public DateTime startDateAutoCookerAvailableForPasta;
    public DateTime startDateAutoCookerAvailableForTexMex;
    public DateTime startDateAutoCookerAvailableForAsian;
	public DateTime startDateAutoOvenAvailableForBBQ;
    public DateTime startDateAutoCookerAvailableForBreakFast;
    DateTime endDateBBQ,endDate, endDateTexMex, endDateAsian, endDateBreakFast;

    /// <summary>
    /// Each refilled-once property reads and writes a PlayerPrefsX bool whose key is the property's
    /// own name. A key that has never been written reads as false, and setting it stores the value
    /// at once, so the flag outlives the session and is visible to every caller through the static
    /// property.
    /// </summary>
    public static bool refilledOnceSI1
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceSI1", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceSI1", value);
        }
    }

    public static bool refilledOnceSI2
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceSI2", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceSI2", value);
        }
    }

    public static bool refilledOnceChocolateTruffle
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceChocolateTruffle", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceChocolateTruffle", value);
        }
    }

    public static bool refilledOnceChurros
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceChurros", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceChurros", value);
        }
    }

    public static bool refilledOnceCookies
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceCookies", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceCookies", value);
        }
    }

    public static bool refilledOnceAsianPudding
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceAsianPudding", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceAsianPudding", value);
        }
    }

    public static bool refilledOnceDonuts
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceDonuts", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceDonuts", value);
        }
    }

    public static bool refilledOnceBBQ_KeyLime
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceBBQ_KeyLime", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceBBQ_KeyLime", value);
        }
    }

    public static bool refilledOnceDanishPastry
    {
        get
        {
            return PlayerPrefsX.GetBool("refilledOnceDanishPastry", false);
        }
        set
        {
            PlayerPrefsX.SetBool("refilledOnceDanishPastry", value);
        }
    }

    void Awake()
    {
        // The component stays disabled from wake-up until OnEnter sets enabled back to true.
        this.enabled = false;
        stateID = StateID.UpgradeMenuState;
        // Captured before the onboarding checks below so the stored positions come from the scene
        // layout, whatever those checks change.
        appliancesGridPos = appliancesGrid.localPosition;
        ingredientsGridPos = ingredientsGrid.localPosition;
        // Runs once per object. If the first town's appliance 2 already has an upgrade level and
        // that onboarding is not yet marked done, it is marked done, and its first-level coin cost
        // is taken off the coin total only when the player can cover it.
        if (UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[2].upgradeLevel > 0 && !Global.isUpgradeScreenOnBoardingDone)
        {
            Global.isUpgradeScreenOnBoardingDone = true;
            if (GameManager.TC >= UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[2].upgradeCostCoins[0])
            {
                GameManager.TC -= UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[2].upgradeCostCoins[0];
            }
        }
        // Mirrors the block above for exterior onboarding: a first-town interior upgrade still at
        // level 0 is raised to level 1, and its first gold cost is taken only when gold covers it.
        // With TG at 20 and a cost of 50, the level still becomes 1 and no gold is taken.
        if (Global.isExteriorUpgradeOnBoardingDone && UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeLevel == 0)
        {
            UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeLevel = 1;
            if (GameManager.TG >= UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeCostGolds[0])
            {
                GameManager.TG -= UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeCostGolds[0];
            }
        }
        // MenuSystem.instance must already be set when this object wakes, or this lookup throws
        // before the script reference is stored.
        levelSelectionScript = MenuSystem.instance.GetComponent<LevelSelection>();        
    }


    public override void OnEnter()
    {		
		// Stops the platform activity indicator through Unity's Handheld API, so any spinner shown
		// while the menu loaded is gone once it is entered.
		Handheld.StopActivityIndicator();
        // Re-enables the component that Awake disabled.
        enabled = true;
        SetSequence();
        CustSupport.SavePlayerLostData();
        // Records the town being entered as the latest one played.
        Global.LatestPlayedCityID = Global.cityID;
        // A return from the store only reselects the stored category; the else branch is the only
        // path that runs the auto cooker checks, sprite assignment, scroll reset and the reset to
        // category 0.
        if (backID == StateID.StoreMenuState)
        {
            Global.invokedFromState = "StoreScreen";
            SelectCategory(categoryID);
        }
        else
        {
            // Global.invokedFromState is set from backID for these three screens; any other backID
            // leaves the value the field already held.
            if(backID == StateID.LevelSelectionState)
            {
                Global.invokedFromState = "LevelSelectionScreen";
            }
            else if (backID == StateID.ExteriorUpgradeState)
            {
                Global.invokedFromState = "ExteriorUpgradeScreen";
            }
            else if (backID == StateID.CitySelectionState)
            {
                Global.invokedFromState = "LocationStatScreen";
                // Only the town-stats entry path sets a next action and sends the stat-screen
                // analytics event.
                Param3.nextAction = "GoToKitchenUpgrades";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.location_stat_screen_shown);
                // The stat screen is switched off only when it is active, so entering from another
                // route leaves it untouched.
                if (CitySelectionState.instance.stats.statScreen.activeSelf)
                {
                    CitySelectionState.instance.stats.statScreen.SetActive(false);
                }
            }
            // Only towns 0, 2, 5, 6 and 7 have an auto cooker or auto oven check; every other town
            // ID skips all five.
            if (Global.cityID == 0)
            {
                CheckForAutoCookerUnlocked();
            }
            if (Global.cityID == 2)
            {
                CheckForAutoCookerUnlockedTexMex();
            }
            if (Global.cityID == 5)
            {
                CheckForAutoCookerUnlockedAsian();
            }
            if (Global.cityID == 6)
            {
                CheckForAutoOvenUnlockedBBQ();
            }
            if (Global.cityID == 7)
            {
                CheckForAutoCookerUnlockedBreakFast();
            }
            // Once a town's auto cooker or oven is bought, its unlock timer and gem cost stay
            // hidden on each later entry that goes through this branch.
            if (Global.cityID == 0 && Global.isAutoCookerPurchased)
            {
                timerObject.SetActive(false);
                autoCookerGemCost.SetActive(false);
            }
            if (Global.cityID == 2 && Global.isAutoCookerPurchasedForMaxicon)
            {
                autoCookerTexMex.timerObjectTexMex.SetActive(false);
                autoCookerTexMex.autoCookerGemCostTexMex.SetActive(false);
            }

            if (Global.cityID == 5 && Global.isAutoCookerPurchasedForAsian)
            {
                autoCookerAsian.timerObjectAsian.SetActive(false);
                autoCookerAsian.autoCookerGemCostAsian.SetActive(false);
            }

            if (Global.cityID == 6 && Global.isAutoOvenPurchasedForBBQ)
            {
                autoOvenBBQ.timerObjectBBQ.SetActive(false);
                autoOvenBBQ.autoOvenGemCostBBQ.SetActive(false);
            }

            if (Global.cityID == 7 && Global.isAutoCookerPurchasedForBreakFast)
            {
                autoCookerBreakFast.timerObjectBreakFast.SetActive(false);
                autoCookerBreakFast.autoCookerGemCostBreakFast.SetActive(false);
            }

            // Sprites are set and the scroll area is reset before category 0 is selected, so the
            // fresh entry starts from the first category with the current town's artwork.
            AssignSprites();
            ResetScrollArea();
            SelectCategory(0);
        }
        // The steps from here run on every entry path, the store return included, so lock states
        // and upgrade items are refreshed each time the menu opens.
        upgradeScreen.SetActive(true);
        CheckLockedItems();
        UpdateUpgradeItems();
        // Both the enabled and the unlocked flag for the current town must be true to show the
        // challenge level panel; if either is false the normal level panel is shown.
        if (Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID])
        {
            this.challangeLevelSelection.SetActive(true);
        }
        else
        {
            this.levelSelection.SetActive(true);
        }
        InvokeOnBoarding();
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);

        // Timers are loaded before the loop so the saved timer strings it checks are current.
        Global.LoadChallangeTimer();
            // For each index whose challenge is unlocked, the timer coroutine starts only when
            // CitySelectionState has not marked its timer started and that index has a saved timer
            // string. The coroutine is always given the current town ID, not the loop index, and
            // runs on this component, so it follows this object's lifetime.
            for (int i = 0; i < Global.isChallangeUnlocked.Length; i++)
            {
                if (Global.isChallangeUnlocked[i])
                {
                    if (CitySelectionState.instance.isChallangedtimerstarted == false)
                    {
                        if (!String.IsNullOrEmpty(Global.challangeTimer[i]))
                        {
                            CitySelectionState.instance.isChallangedtimerRunning = true;
                            StartCoroutine(CitySelectionState.instance.StartChallangeTimer(Global.cityID));
                        }
                    }
                }
            }
    }
    /// <summary>
    /// Sprite swaps happen only for towns 2 to 5 and only when that town's sprite dictionary holds
    /// entries. Each upgrade list uses only element 0 of its details array. Every item's
    /// itemSpriteName[j] is looked up, and a hit replaces itemSprite[j], while a missing name
    /// leaves the sprite already assigned. Each itemSprite array must be at least as long as its
    /// itemSpriteName array.
    /// </summary>
    private void AssignSprites()
    {
        if (Global.cityID == 2 || Global.cityID == 3 || Global.cityID == 4 || Global.cityID == 5)
        {
            if (Game.spriteDict[Global.cityID].Count > 0)
            {
                for (int i = 0; i < ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length; i++)
                {
                    for (int j = 0; j < ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSpriteName.Length; j++)
                    {
                        String spritename = ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSpriteName[j];
                        if (Game.spriteDict[Global.cityID].ContainsKey(spritename))
                        {
                            ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSprite[j] = Game.spriteDict[Global.cityID][spritename];
                        }
                    }
                }

                for (int i = 0; i < productUpgradeDetails[0].upgradeDetailsForProduct.Length; i++)
                {
                    for (int j = 0; j < productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSpriteName.Length; j++)
                    {
                        String spritename = productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSpriteName[j];
                        if (Game.spriteDict[Global.cityID].ContainsKey(spritename))
                        {
                            productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSprite[j] = Game.spriteDict[Global.cityID][spritename];
                        }
                    }
                }

                for (int i = 0; i < kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length; i++)
                {
                    for (int j = 0; j < kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSpriteName.Length; j++)
                    {
                        String spritename = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSpriteName[j];
                        if (Game.spriteDict[Global.cityID].ContainsKey(spritename))
                        {
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSprite[j] = Game.spriteDict[Global.cityID][spritename];
                        }
                    }
                }

                // Auto cooker images are replaced only for towns 5 and 2, using the dictionary
                // indexer with no key check.
                if (Global.cityID == 5 || Global.cityID == 2)
                {
                    for (int i = 0; i < autoCookerUI.Length; i++)
                    {
                        String spritename = autoCookerUI[i].autoCookerSpriteName;

                        autoCookerUI[i].autoCookerUI_Image.sprite = Game.spriteDict[Global.cityID][spritename];                        
                    }
                }
            }
        }
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// Only town 0 has this onboarding. The tap-here prompt is hidden on every entry, and while
    /// upgrade onboarding is not done the next prompt is shown after one second, onboarding is
    /// marked as playing, and the tutorial panel is filled.
    /// </summary>
    public void InvokeOnBoarding()
    {
        if (Global.cityID == 0)
        {
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tapHereForUpgrade);
            if (!Global.isUpgradeScreenOnBoardingDone)
            {
                StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.withMoneyYouCanUpgrade, 1f));
                OnBoarding.instance.onBoardingPlaying = true;
                FillTutorialUpgradeDetails();
            }
        }
    }

    /// <summary>
    /// Fills the tutorial panel from appliance 2 of the current town's upgrade data and from entry
    /// 2 of kitchenUpgradeDetails[0]. The costs and XP shown come from index 1 of their arrays,
    /// whereas Awake charges the index 0 coin cost.
    /// </summary>
    void FillTutorialUpgradeDetails()
    {
        ApplianceUpgrade applianceUpgradeGetter = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2];
        tutorialForUpgrade.itemImage.sprite = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[2].itemSprite[1];
        tutorialForUpgrade.itemDescriptionText.text = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[2].itemDescription[0];
        tutorialForUpgrade.itemInfoText.text = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[2].itemInfoString[0];
        Vector2 coinPanelPos, goldPanelPos;
        
        // Each currency branch sets the other panel's position. With both costs non-zero the coin
        // panel goes to x -27.3 and the gold panel to x 43.2, side by side. With coins 500 and
        // gold 0 the gold panel is hidden and the coin panel is centred at x 0.
        if (applianceUpgradeGetter.upgradeCostCoins[1] != 0)
        {
            tutorialForUpgrade.coinForUpgrade.text = applianceUpgradeGetter.upgradeCostCoins[1].ToString();
            tutorialForUpgrade.coinForUpgrade.transform.parent.gameObject.SetActive(true);
            goldPanelPos = new Vector2(43.2f, -90f);
        }
        else
        {
            tutorialForUpgrade.coinForUpgrade.transform.parent.gameObject.SetActive(false);
            goldPanelPos = new Vector2(0f, -90f);
        }

        if (applianceUpgradeGetter.upgradeCostGolds[1] != 0)
        {
            tutorialForUpgrade.goldForUpgrade.text = applianceUpgradeGetter.upgradeCostGolds[1].ToString();
            tutorialForUpgrade.goldForUpgrade.transform.parent.gameObject.SetActive(true);
            coinPanelPos = new Vector2(-27.3f, -90f);
        }
        else
        {
            tutorialForUpgrade.goldForUpgrade.transform.parent.gameObject.SetActive(false);
            coinPanelPos = new Vector2(0f, -90f);
        }
        tutorialForUpgrade.coinForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = coinPanelPos;
        tutorialForUpgrade.goldForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = goldPanelPos;

        // Affordability is shown only while the info panel is active. Both the coin and the gold
        // cost must be within the totals; the second-to-last child of itemInfo is then shown, so
        // itemInfo needs at least two children.
        if (tutorialForUpgrade.itemInfo.activeSelf)
        {
            if (applianceUpgradeGetter.upgradeCostCoins[1] <= GameManager.TC && applianceUpgradeGetter.upgradeCostGolds[1] <= GameManager.TG)
            {
                // Availability indicator 0 is switched on here and never switched off in this
                // method.
                if (!availabilityIndicators.indicators[0].activeSelf)
                {
                    availabilityIndicators.indicators[0].SetActive(true);
                }
                tutorialForUpgrade.itemInfo.transform.GetChild(tutorialForUpgrade.itemInfo.transform.childCount - 2).gameObject.SetActive(true);
                if (tutorialForUpgrade.itemAnimator != null)
                {
                    tutorialForUpgrade.itemAnimator.enabled = true;
                }
                tutorialForUpgrade.highLight.SetActive(true);
            }
            else
            {
                tutorialForUpgrade.itemInfo.transform.GetChild(tutorialForUpgrade.itemInfo.transform.childCount - 2).gameObject.SetActive(false);
                if (tutorialForUpgrade.itemAnimator != null)
                {
                    // Rebind resets the animator to its default pose before it is disabled, so the
                    // item does not freeze partway through its animation.
                    tutorialForUpgrade.itemAnimator.Rebind();
                    tutorialForUpgrade.itemAnimator.enabled = false;
                }
                tutorialForUpgrade.highLight.SetActive(false);
            }
        }
        // The description's parent panel is hidden when the text is empty, so an item with no
        // description leaves no empty box.
        if (tutorialForUpgrade.itemDescriptionText.text == string.Empty)
        {
            tutorialForUpgrade.itemDescriptionText.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            tutorialForUpgrade.itemDescriptionText.transform.parent.gameObject.SetActive(true);
        }
        // The XP reward is shown with a plus sign; an xpRewarded[1] of 15 is shown as +15.
        tutorialForUpgrade.xpText.text = "+" + applianceUpgradeGetter.xpRewarded[1].ToString();
    }

    /// <summary>
    /// Sends the current town ID to its own lock routine. IDs 8 to 11, and any ID with no case,
    /// leave every slot's availability as it was.
    /// </summary>
    public void CheckLockedItems()
    {
        switch (Global.cityID)
        {
            case 0: //Italian           
                CheckLockedItemsForPastaStreet();
                break;
            case 1: //Pizza          
                CheckLockedItemsForPizzaStreet();
                break;
            case 2: //Mexico
                CheckLockedItemsForMexiconStreet();
                break;
            case 3: //Baker
                CheckLockedItemsForBakersStreet();
                break;
            case 4: //SandWich
                CheckLockedItemsForSandwichStreet();
                break;
            case 5: //Asian              
                CheckLockedItemsForAsianCafe();
                break;
            case 6: //BBQ           
                CheckLockedItemsForBBQStreet();
                break;
            case 7: //BreakFast               
                CheckLockedItemsForBreakFast();
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 11:
                break;
        }
    }

    /// <summary>
    /// Appliances 0 to 2, ingredients 0 and 1 and product 0 are always set available. The rest
    /// follow unlock values: white sauce controls appliances 4 and 5 with ingredients 4 and 5, and
    /// the appetizer flag controls product 1 with appliance 3.
    /// </summary>
    void CheckLockedItemsForPastaStreet()
    {
        SetKitchenApplianceAvailabilty(0, true);
        SetKitchenApplianceAvailabilty(1, true);
        SetKitchenApplianceAvailabilty(2, true);
        SetIngredientsAvailabilty(1, true);
        SetIngredientsAvailabilty(0, true);
        SetProductAvailabilty(0, true);
        // Integer unlock values use zero for locked and any other value for unlocked; the bool
        // flags below are used as they are.
        if (Global.WhiteSaucePastaUnlocked == 0)
        {
            SetKitchenApplianceAvailabilty(4, false);
            SetKitchenApplianceAvailabilty(5, false);
            SetIngredientsAvailabilty(4, false);
            SetIngredientsAvailabilty(5, false);
        }
        else
        {
            SetKitchenApplianceAvailabilty(4, true);
            SetKitchenApplianceAvailabilty(5, true);
            SetIngredientsAvailabilty(4, true);
            SetIngredientsAvailabilty(5, true);
        }

        if (Global.isFoodWarmerUnlocked)
        {
            SetKitchenApplianceAvailabilty(6, true);
        }
        else
        {
            SetKitchenApplianceAvailabilty(6, false);
        }
        if (Global.Ingredient2Unlocked == 0)
        {
            SetIngredientsAvailabilty(2, false);
        }
        else
        {
            SetIngredientsAvailabilty(2, true);
        }
        if (Global.Ingredient3Unlocked == 0)
        {
            SetIngredientsAvailabilty(3, false);
        }
        else
        {
            SetIngredientsAvailabilty(3, true);
        }
        if (Global.isBasilUnlocked)
        {
            SetIngredientsAvailabilty(6, true);
        }
        else
        {
            SetIngredientsAvailabilty(6, false);
        }
        if (Global.isAppetizerUnlocked)
        {
            SetProductAvailabilty(1, true);
            SetKitchenApplianceAvailabilty(3, true);
        }
        else
        {
            SetProductAvailabilty(1, false);
            SetKitchenApplianceAvailabilty(3, false);
        }
        // A special item value of 0 locks product 5; any other value, including a negative one,
        // unlocks it.
        if (Global.IsSpecialItem_2_Unlocked != 0)
        {
            SetProductAvailabilty(5, true);
        }
        else
        {
            SetProductAvailabilty(5, false);
        }
        
    }

    /// <summary>
    /// Appliances 0 to 3, ingredients 0 and 3 and products 0 and 1 are always available. The square
    /// and triangle bases, the three toppings and product 2 each follow their own non-zero unlock
    /// value.
    /// </summary>
    void CheckLockedItemsForPizzaStreet()
    {
        SetKitchenApplianceAvailabilty(0, true);
        SetKitchenApplianceAvailabilty(1, true);
        SetKitchenApplianceAvailabilty(2, true);
        SetKitchenApplianceAvailabilty(3, true);
        SetIngredientsAvailabilty(0, true);
        SetIngredientsAvailabilty(3, true);
        SetProductAvailabilty(0, true);
        SetProductAvailabilty(1, true);
        if (Global.PizzaBaseSquareUnlocked != 0)
        {
            SetIngredientsAvailabilty(1, true);
        }
        else
        {
            SetIngredientsAvailabilty(1, false);
        }
        if (Global.PizzaBaseTriangleUnlocked != 0)
        {
            SetIngredientsAvailabilty(2, true);
        }
        else
        {
            SetIngredientsAvailabilty(2, false);
        }
        if (Global.PizzaOliveUnlocked != 0)
        {
            SetIngredientsAvailabilty(4, true);
        }
        else
        {
            SetIngredientsAvailabilty(4, false);
        }
        if (Global.PizzaPepperoniUnlocked != 0)
        {
            SetIngredientsAvailabilty(5, true);
        }
        else
        {
            SetIngredientsAvailabilty(5, false);
        }
        if (Global.PizzaJalapenoUnlocked != 0)
        {
            SetIngredientsAvailabilty(6, true);
        }
        else
        {
            SetIngredientsAvailabilty(6, false);
        }
        SetProductAvailabilty(0, true);
        SetProductAvailabilty(1, true);
        if (Global.ChocolateTruffleUnlocked != 0)
        {
            SetProductAvailabilty(2, true);
        }
        else
        {
            SetProductAvailabilty(2, false);
        }
    }

    /// <summary>
    /// Several slots are first set available here and then set again by the unlock checks below.
    /// Because those checks run later, the flag value is the last one passed for ingredients 1 and
    /// 2, appliances 5 to 7 and products 1 and 2. For example, a ChickenSteakUnlocked of 0 sends
    /// true to ingredient 1 and appliance 5 here, then false in the check below.
    /// </summary>
    void CheckLockedItemsForMexiconStreet()
    {
        //Appliance availability check
        SetKitchenApplianceAvailabilty(3, true);
        SetKitchenApplianceAvailabilty(0, true);
        SetKitchenApplianceAvailabilty(1, true);
        SetKitchenApplianceAvailabilty(2, true);
        SetKitchenApplianceAvailabilty(4, true);
        //Ingredient availablity check
        SetIngredientsAvailabilty(0, true);
        SetIngredientsAvailabilty(4, true);
        SetIngredientsAvailabilty(3, true);
        //Product availablity check
        SetProductAvailabilty(0, true);

        SetIngredientsAvailabilty(1, true);
        SetKitchenApplianceAvailabilty(5, true);

        SetProductAvailabilty(1, true);
        SetKitchenApplianceAvailabilty(7, true);

        SetProductAvailabilty(2, true);
        SetIngredientsAvailabilty(2, true);
        SetKitchenApplianceAvailabilty(6, true);
        SetProductAvailabilty(2, true);

        // Chicken steak and chimichanga each unlock one ingredient together with one appliance, so
        // the pair always ends in the same state.
        if (Global.ChickenSteakUnlocked != 0)
        {
            SetIngredientsAvailabilty(1, true);
            SetKitchenApplianceAvailabilty(5, true);
        }
        else
        {
            SetIngredientsAvailabilty(1, false);
            SetKitchenApplianceAvailabilty(5, false);
        }

        if (Global.ChimichangaUnlocked != 0)
        {
            SetIngredientsAvailabilty(2, true);
            SetKitchenApplianceAvailabilty(6, true);
        }
        else
        {
            SetIngredientsAvailabilty(2, false);
            SetKitchenApplianceAvailabilty(6, false);
        }

        // Ingredient 5 is set only by this check, with no earlier call that sets it available.
        if (Global.RiceUnlocked != 0)
        {
            SetIngredientsAvailabilty(5, true);
        }
        else
        {
            SetIngredientsAvailabilty(5, false);
        }
        // Corn controls product 1 and appliance 7 together.
        if (Global.CornUnlocked != 0)
        {
            SetProductAvailabilty(1, true);
            SetKitchenApplianceAvailabilty(7, true);
        }
        else
        {
            SetProductAvailabilty(1, false);
            SetKitchenApplianceAvailabilty(7, false);
        }
        if (Global.ChurrosUnlocked != 0)
        {
            SetProductAvailabilty(2, true);
        }
        else
        {
            SetProductAvailabilty(2, false);
        }
    }

    /// <summary>
    /// Appliances 0, 2, 3 and 4, ingredients 0 and 2 and products 0 and 1 are always available.
    /// Appliance 1 is not in that list, because it is unlocked together with the round cake base
    /// ingredient.
    /// </summary>
    void CheckLockedItemsForBakersStreet()
    {
        //Kitchen available availability check
        SetKitchenApplianceAvailabilty(0, true);
        SetKitchenApplianceAvailabilty(4, true);
        SetKitchenApplianceAvailabilty(3, true);
        SetKitchenApplianceAvailabilty(2, true);
        //Ingredient availablility check

        SetIngredientsAvailabilty(0, true);
        SetIngredientsAvailabilty(2, true);
        SetProductAvailabilty(0, true);
        SetProductAvailabilty(1, true);
        

        if (Global.BakeryRoundCakeBaseUnlocked != 0)
        {
            SetIngredientsAvailabilty(1, true);
            SetKitchenApplianceAvailabilty(1, true);
        }
        else
        {
            SetIngredientsAvailabilty(1, false);
            SetKitchenApplianceAvailabilty(1, false);
        }
        if (Global.BakeryGlazeUnlocked != 0)
        {
            SetIngredientsAvailabilty(3, true);
        }
        else
        {
            SetIngredientsAvailabilty(3, false);
        }
        if (Global.BakeryStrawberryUnlocked != 0)
        {
            SetIngredientsAvailabilty(4, true);
        }
        else
        {
            SetIngredientsAvailabilty(4, false);
        }
        if (Global.BakeryPineappleUnlocked != 0)
        {
            SetIngredientsAvailabilty(5, true);
        }
        else
        {
            SetIngredientsAvailabilty(5, false);
        }
        if (Global.BakeryCherryUnlocked != 0)
        {
            SetIngredientsAvailabilty(6, true);
        }
        else
        {
            SetIngredientsAvailabilty(6, false);
        }

        //Product availablity check	
        if (Global.DonutUnlocked != 0)
        {
            SetProductAvailabilty(2, true);
        }
        else
        {
            SetProductAvailabilty(2, false);
        }

        if (Global.BakeryKiwiUnlocked != 0)
        {
            SetIngredientsAvailabilty(7, true);
        }
        else
        {
            SetIngredientsAvailabilty(7, false);
        }
    }

    /// <summary>
    /// Appliances 0 to 2, ingredients 0 to 2 and product 0 are always available. Tomato, lettuce,
    /// ham and onion control ingredients 3 to 6 in that order.
    /// </summary>
    void CheckLockedItemsForSandwichStreet()
    {
        SetKitchenApplianceAvailabilty(0, true);
        SetKitchenApplianceAvailabilty(1, true);
        SetKitchenApplianceAvailabilty(2, true);

        SetIngredientsAvailabilty(2, true);
        SetIngredientsAvailabilty(0, true);
        SetIngredientsAvailabilty(1, true);
        SetProductAvailabilty(0, true);
        if (Global.SandwichTomatoUnlocked != 0)
        {
            SetIngredientsAvailabilty(3, true);
        }
        else
        {
            SetIngredientsAvailabilty(3, false);
        }
        if (Global.SandwichLettuceUnlocked != 0)
        {
            SetIngredientsAvailabilty(4, true);
        }
        else
        {
            SetIngredientsAvailabilty(4, false);
        }
        if (Global.SandwichHamUnlocked != 0)
        {
            SetIngredientsAvailabilty(5, true);
        }
        else
        {
            SetIngredientsAvailabilty(5, false);
        }
        if (Global.SandwichOnionUnlocked != 0)
        {
            SetIngredientsAvailabilty(6, true);
        }
        else
        {
            SetIngredientsAvailabilty(6, false);
        }

        //Product availability check
        if (Global.CookiesUnlocked != 0)
        {
            SetProductAvailabilty(2, true);
        }
        else
        {
            SetProductAvailabilty(2, false);
        }
        // Soup controls product 1 and appliance 3 together, so the soup appliance is offered only
        // once the soup product is unlocked.
        if (Global.SoupUnlocked != 0)
        {
            SetProductAvailabilty(1, true);
            SetKitchenApplianceAvailabilty(3, true);
        }
        else
        {
            SetProductAvailabilty(1, false);
            SetKitchenApplianceAvailabilty(3, false);
        }
    }

    /// <summary>
    /// Appliances 0 to 3, ingredients 0, 3 and 5 and product 0 are always available. Fish, steak
    /// and dumpling each control one item together with one appliance: appliance 4, 6 and 5
    /// respectively.
    /// </summary>
    void CheckLockedItemsForAsianCafe()
    {
        //Kitchen available availability check
        SetKitchenApplianceAvailabilty(0, true);
        SetKitchenApplianceAvailabilty(1, true);
        SetKitchenApplianceAvailabilty(2, true);
        SetKitchenApplianceAvailabilty(3, true);

        //Ingredient availablility check
        SetIngredientsAvailabilty(0, true);
        SetIngredientsAvailabilty(3, true);
        SetIngredientsAvailabilty(5, true);

        SetProductAvailabilty(0, true);
        // SoyGravy follows the same rule as the Unlocked values: zero locks ingredient 4 and any
        // other value unlocks it.
        if (Global.SoyGravy != 0)
        {
            SetIngredientsAvailabilty(4, true);
        }
        else
        {
            SetIngredientsAvailabilty(4, false);
        }

        if (Global.FishUnlocked != 0)
        {
            SetIngredientsAvailabilty(1, true);
            SetKitchenApplianceAvailabilty(4, true);
        }
        else
        {
            SetIngredientsAvailabilty(1, false);
            SetKitchenApplianceAvailabilty(4, false);
        }
        if (Global.SteakUnlocked != 0)
        {
            SetIngredientsAvailabilty(2, true);
            SetKitchenApplianceAvailabilty(6, true);
        }
        else
        {
            SetIngredientsAvailabilty(2, false);
            SetKitchenApplianceAvailabilty(6, false);
        }

        //Product availablity check
        
        if (Global.AsianPuddingUnlocked != 0)
        {
            SetProductAvailabilty(2, true);
        }
        else
        {
            SetProductAvailabilty(2, false);
        }
        if (Global.DumplingUnlocked != 0)
        {
            SetProductAvailabilty(1, true);
            SetKitchenApplianceAvailabilty(5, true);
        }
        else
        {
            SetProductAvailabilty(1, false);
            SetKitchenApplianceAvailabilty(5, false);
        }
    }

    /// <summary>
    /// Appliances 0 to 3, ingredients 0 to 2 and product 3 are always available. Root beer, mac and
    /// cheese and corn dog each control one ingredient together with one appliance, pairing
    /// ingredients 4, 6 and 9 with appliances 4, 5 and 6.
    /// </summary>
    void CheckLockedItemsForBBQStreet()
    {
        SetKitchenApplianceAvailabilty(0, true);
        SetKitchenApplianceAvailabilty(1, true);
        SetKitchenApplianceAvailabilty(2, true);
        SetKitchenApplianceAvailabilty(3, true);
        if (Global.BBQRootBeerUnlock != 0)
        {
            SetIngredientsAvailabilty(4, true);
            SetKitchenApplianceAvailabilty(4, true);
        }
        else
        {
            SetIngredientsAvailabilty(4, false);
            SetKitchenApplianceAvailabilty(4, false);
        }
        if (Global.BBQMacCheeseUnlock != 0)
        {
            SetIngredientsAvailabilty(6, true);
            SetKitchenApplianceAvailabilty(5, true);
        }
        else
        {
            SetIngredientsAvailabilty(6, false);
            SetKitchenApplianceAvailabilty(5, false);
        }
        if (Global.BBQCornDogUnlock != 0)
        {
            SetIngredientsAvailabilty(9, true);
            SetKitchenApplianceAvailabilty(6, true);
        }
        else
        {
            SetIngredientsAvailabilty(9, false);
            SetKitchenApplianceAvailabilty(6, false);
        }
        SetIngredientsAvailabilty(0, true);
        SetIngredientsAvailabilty(1, true);
        SetIngredientsAvailabilty(2, true);
        // Bread, baked beans, grilled corn and grilled zucchini control ingredients 7, 8, 3 and 5
        // on their own, with no appliance tied to them.
        if (Global.BBQBreadUnlock != 0)
        {
            SetIngredientsAvailabilty(7, true);
        }
        else
        {
            SetIngredientsAvailabilty(7, false);
        }
        if (Global.BBQBakedBeansUnlock != 0)
        {
            SetIngredientsAvailabilty(8, true);
        }
        else
        {
            SetIngredientsAvailabilty(8, false);
        }
        if (Global.BBQGrilledCornUnlock != 0)
        {
            SetIngredientsAvailabilty(3, true);
        }
        else
        {
            SetIngredientsAvailabilty(3, false);
        }
        if (Global.BBQGrilledZucchiniUnlock != 0)
        {
            SetIngredientsAvailabilty(5, true);
        }
        else
        {
            SetIngredientsAvailabilty(5, false);
        }
        // Product 3 is the only product that is always available here. Products 0, 1, 2 and 4 each
        // follow their own unlock value.
        SetProductAvailabilty(3, true);
        if (Global.BBQKeyLimePieUnlock != 0)
        {
            SetProductAvailabilty(0, true);
        }
        else
        {
            SetProductAvailabilty(0, false);
        }
        if (Global.BBQLollipopUnlock != 0)
        {
            SetProductAvailabilty(1, true);
        }
        else
        {
            SetProductAvailabilty(1, false);
        }
        if (Global.BBQMugsUnlock != 0)
        {
            SetProductAvailabilty(2, true);
        }
        else
        {
            SetProductAvailabilty(2, false);
        }
        if (Global.BBQCapsUnlock != 0)
        {
            SetProductAvailabilty(4, true);
        }
        else
        {
            SetProductAvailabilty(4, false);
        }
    }    
}
