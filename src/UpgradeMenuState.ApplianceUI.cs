/*
 * Builds the kitchen-appliance upgrade cards for the current city and handles the upgrade menu's
 * navigation, tab switching and ingredient purchases. UpdateApplianceUI reads the per-city
 * ApplianceUpgrade entries from UpgradeManager and, for each card, sets its cost badges, sprite,
 * texts, highlight and level pips. It then adds affordable upgrades and unbought auto cookers to
 * the shared availableKitchenItems counter, which feeds the badge on
 * availabilityIndicators.indicators[0]. The flags isUpgradeAppliance and
 * isUpgradeProductOrIngredient decide whether UpdateApplianceUI and SelectCategory re-lay out the
 * item grids; OnIngredientsBuyClick sets one of them and OnExit clears both. OnIngredientsBuyClick
 * charges the player, raises the ingredient level, saves it, checks missions and achievements, and
 * ends by calling UpdateUpgradeItems.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState
{
    /// <summary>
    /// Moves the image of product slot 3 on card group 0 sideways and keeps its current y. It uses
    /// x 18 while that product's upgrade level in the current city is still 0, and x 0 once it has
    /// been upgraded.
    /// </summary>
    private void SetSideBeverage2UIPosition(int productID)
    {
        if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel == 0)
        {
            productUpgradeDetails[0].upgradeDetailsForProduct[3].itemImage.gameObject.GetComponent<RectTransform>().localPosition = new Vector2(18, productUpgradeDetails[0].upgradeDetailsForProduct[3].itemImage.gameObject.GetComponent<RectTransform>().localPosition.y);
        }
        else
        {
            productUpgradeDetails[0].upgradeDetailsForProduct[3].itemImage.gameObject.GetComponent<RectTransform>().localPosition = new Vector2(0, productUpgradeDetails[0].upgradeDetailsForProduct[3].itemImage.gameObject.GetComponent<RectTransform>().localPosition.y);
        }
    }
    /// <summary>
    /// Refreshes every kitchen card from the current city's appliance data, then re-lays out the
    /// appliance grid and updates the kitchen-tab badge. availableKitchenItems is only incremented
    /// in this method, never reset, so the number shown on the badge depends on the counter's value
    /// before the call.
    /// </summary>
    public void UpdateApplianceUI()
    {
        // Card i is paired with applianceUpgrade[i] of the current city. Both arrays must
        // therefore be in the same order, and the city's appliance array needs at least as many
        // entries as there are cards.
        for (int i = 0; i < kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length; i++)
        {
            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemLable.text = Localization.Get(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].name);
            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemTransform.gameObject.SetActive(true);
            ApplianceUpgrade appliance = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[i];
            int applianceUpgradeLevel = appliance.upgradeLevel;
            int maxUpgradeLevel = appliance.maxUpgradeLevel;

            // lastUpgradeLevel is the level at which this method shows a card as maxed out. It is
            // separate from appliance.maxUpgradeLevel, which only decides how many pip slots are
            // shown. Example: in city 3, slot 1 is capped at 2, so an appliance at level 2 takes
            // the maxed-out branch even if its maxUpgradeLevel is higher.
            int lastUpgradeLevel;

            if (Global.cityID == 0)
            {
                if ((i == 0) || (i == 4))
                {
                    lastUpgradeLevel = 2;
                }
                else
                {
                    lastUpgradeLevel = 3;
                }
            }
            else if (Global.cityID == 3)
            {
                if ((i == 0) || (i == 1))
                {
                    lastUpgradeLevel = 2;
                }
                else
                {
                    lastUpgradeLevel = 3;
                }
            }
            else
            {

                lastUpgradeLevel = 3;
            }

            // Below the cap, the card shows the next level, so every cost, sprite and xp array is
            // read at index level+1. These arrays need at least lastUpgradeLevel+1 entries; for
            // example, level 2 with a cap of 3 reads index 3.
            if (applianceUpgradeLevel < lastUpgradeLevel)
            {
                Vector2 goldPos;
                Vector2 coinPos;

                // A zero coin cost for the next level hides the coin badge. coinPos records
                // whether a coin cost exists, and it is later used to place the gold badge.
                if (appliance.upgradeCostCoins[applianceUpgradeLevel + 1] != 0)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].coinForUpgrade.text = appliance.upgradeCostCoins[applianceUpgradeLevel + 1].ToString();
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].coinForUpgrade.transform.parent.gameObject.SetActive(true);
                    coinPos = new Vector2(43.2f, -90);
                }
                else
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].coinForUpgrade.transform.parent.gameObject.SetActive(false);
                    coinPos = new Vector2(0, -90);
                }

                // Same rule for gems: a zero gem cost hides the gold badge, and goldPos is later
                // used to place the coin badge.
                if (appliance.upgradeCostGolds[applianceUpgradeLevel + 1] != 0)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].goldForUpgrade.text = appliance.upgradeCostGolds[applianceUpgradeLevel + 1].ToString();
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].goldForUpgrade.transform.parent.gameObject.SetActive(true);
                    goldPos = new Vector2(-35, -90);
                }
                else
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].goldForUpgrade.transform.parent.gameObject.SetActive(false);
                    goldPos = new Vector2(0, -90);
                }
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemImage.sprite = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSprite[(applianceUpgradeLevel + 1)];

                // Each badge is placed according to whether the other badge is shown. The coin
                // badge sits at x -35 when a gold cost exists and at 0 otherwise. The gold badge
                // sits at x 43.2 when a coin cost exists and at 0 otherwise. A lone badge ends up
                // centred, and two badges sit side by side.
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].coinForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = goldPos;
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].goldForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = coinPos;

                // The affordability check runs only while the card's info panel is active. The
                // maxed-out branch switches that panel off, so maxed cards skip the check.
                if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.activeSelf)
                {
                    // The upgrade counts as affordable only if both the coin cost and the gem cost
                    // of the next level are within GameManager.TC and GameManager.TG respectively.
                    if ((appliance.upgradeCostCoins[(applianceUpgradeLevel + 1)] <= GameManager.TC) && (appliance.upgradeCostGolds[(applianceUpgradeLevel + 1)] <= GameManager.TG))
                    {
                        if (!availabilityIndicators.indicators[0].activeSelf)
                        {
                            availabilityIndicators.indicators[0].SetActive(true);
                        }
                        // The child second from the end of itemInfo is switched on as the "can
                        // upgrade" marker. This depends on the prefab's child order staying fixed.
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.childCount - 2).gameObject.SetActive(true);
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].highLight.SetActive(true);
                        // itemAnimator is optional per card, so it is null-checked before use.
                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator != null)
                        {
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator.enabled = true;
                        }

                        //Increment Available Upgrades
                        switch (Global.cityID)
                        {
                            // In cities 0, 2, 5 and 7, an unlocked and enabled auto cooker removes
                            // some card ids from the count: ids 1 and 5 in city 0, ids 1, 5 and 6
                            // in cities 2 and 5, and ids 1, 5 and 7 in city 7. An affordable card
                            // with one of those ids stays highlighted but does not raise the badge
                            // number. City ids outside 0 to 11 add nothing.
                            case 0:
                                //Check if the AutoCooker For Pasta is Unlocked or Not
                                if (Global.isAutoCookerUnlockedForPasta)
                                {
                                    //Check whether AutoCooker For Pasta is Enabled Or Not
                                    if (Global.isAutoCookerEnabledForPasta)
                                    {
                                        if ((kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1) && (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5))
                                        {
                                            availableKitchenItems = availableKitchenItems + 1;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems = availableKitchenItems + 1;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems = availableKitchenItems + 1;
                                }
                                break;
                            case 1:
                                availableKitchenItems = availableKitchenItems + 1;
                                break;
                            case 2:
                                //Check if the AutoCooker For Mexican is Unlocked or Not
                                if (Global.isAutoCookerUnlockedForMaxicon)
                                {
                                    //Check whether AutoCooker For Mexican is Enabled Or Not
                                    if (Global.isAutoCookerEnabledForMaxicon)
                                    {
                                        if ((kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1) && (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5) && (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 6))
                                        {
                                            availableKitchenItems = availableKitchenItems + 1;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems = availableKitchenItems + 1;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems = availableKitchenItems + 1;
                                }
                                break;
                            case 3:
                                availableKitchenItems = availableKitchenItems + 1;
                                break;
                            case 4:
                                availableKitchenItems = availableKitchenItems + 1;
                                break;
                            case 5:
                                //Check if the AutoCooker For Asian Cafe is Unlocked or Not
                                if (Global.isAutoCookerUnlockedForAsian)
                                {
                                    //Check whether AutoCooker For Asian Cafe is Enabled Or Not
                                    if (Global.isAutoCookerEnabledForAsian)
                                    {
                                        if ((kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1) && (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5) && (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 6))
                                        {
                                            availableKitchenItems = availableKitchenItems + 1;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems = availableKitchenItems + 1;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems = availableKitchenItems + 1;
                                }
                                break;
                            case 6:
                                // In city 6, the "Faster Text" child of card id 5 is hidden while
                                // that appliance is at upgrade level 1 and shown at any other
                                // level. This runs before the auto-oven check, so it happens
                                // whether or not the oven is enabled.
                                if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id == 5)
                                {
                                    if (appliance.upgradeLevel == 1)
                                    {
                                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.FindChild("Faster Text").gameObject.SetActive(false);
                                    }
                                    else
                                    {
                                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.FindChild("Faster Text").gameObject.SetActive(true);
                                    }
                                }

                                //Check whether AutoOvenBBQ is Enabled Or Not
                                if (Global.isAutoOvenEnabledForBBQ)
                                {
                                    if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5)
                                    {
                                        availableKitchenItems = availableKitchenItems + 1;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems = availableKitchenItems + 1;
                                }
                                break;
                            case 7:
                                //Check if the AutoCooker For Waffles & Pancakes is Unlocked or Not
                                if (Global.isAutoCookerUnlockedForBreakFast)
                                {
                                    //Check whether AutoCooker For Waffles & Pancakes is Enabled Or Not
                                    if (Global.isAutoCookerEnabledForBreakfast)
                                    {
                                        if ((kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 1) && (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 5) && (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].id != 7))
                                        {
                                            availableKitchenItems = availableKitchenItems + 1;
                                        }
                                    }
                                    else
                                    {
                                        availableKitchenItems = availableKitchenItems + 1;
                                    }
                                }
                                else
                                {
                                    availableKitchenItems = availableKitchenItems + 1;
                                }
                                break;
                            case 8:
                                availableKitchenItems = availableKitchenItems + 1;
                                break;

                            case 9:
                                availableKitchenItems = availableKitchenItems + 1;
                                break;

                            case 10:
                                availableKitchenItems = availableKitchenItems + 1;
                                break;

                            case 11:
                                availableKitchenItems = availableKitchenItems + 1;
                                break;

                        }
                        // If the counter is still 0 after this card, for example because the
                        // card's id was excluded, the badge is hidden. Its last child's Text is
                        // updated with the count either way.
                        if (availableKitchenItems == 0)
                        {
                            availabilityIndicators.indicators[0].SetActive(false);
                        }
                        availabilityIndicators.indicators[0].transform.GetChild(availabilityIndicators.indicators[0].transform.childCount - 1).GetComponent<Text>().text = availableKitchenItems.ToString();
                    }
                    else
                    {
                        // For an unaffordable card, the marker and highlight are hidden. Rebind
                        // returns the animator's animated properties to their default state before
                        // the animator is switched off, so the card does not freeze partway
                        // through its animation.
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.transform.childCount - 2).gameObject.SetActive(false);
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].highLight.SetActive(false);
                        if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator != null)
                        {
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator.Rebind();
                            kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator.enabled = false;
                        }
                    }
                }
                // Cities below 8 run the info and description strings through
                // Localization.LocalizeAndReplaceVal, while higher cities use the raw strings.
                // These strings are indexed by the current level, not level+1.
                if (Global.cityID < 8)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoText.text = Localization.LocalizeAndReplaceVal(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoString[applianceUpgradeLevel]);
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.text = Localization.LocalizeAndReplaceVal(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescription[applianceUpgradeLevel]);
                }
                else
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoText.text = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfoString[applianceUpgradeLevel];
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.text = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescription[applianceUpgradeLevel];
                }

                // An empty description hides its parent panel, so no empty box is left on the
                // card.
                if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.text == string.Empty)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemDescriptionText.transform.parent.gameObject.SetActive(true);
                }

                // The xp label shows the reward for the next level, with a "+" prefix.
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].xpText.text = "+" + appliance.xpRewarded[applianceUpgradeLevel + 1];
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeMaxedOut.SetActive(false);
            }
            else
            {
                // At or above the cap, the card shows the current level's sprite, hides the info
                // and highlight, shows the maxed-out marker and resets the animator the same way
                // as an unaffordable card does.
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemImage.sprite = kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemSprite[applianceUpgradeLevel];
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemInfo.SetActive(false);
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeMaxedOut.SetActive(true);
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].highLight.SetActive(false);
                if (kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator != null)
                {
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator.Rebind();
                    kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemAnimator.enabled = false;
                }

            }
            // This switches on the pip slots up to maxUpgradeLevel and then fills one pip per
            // level reached. Example: level 2 with a max of 3 shows three slots and fills pips 0
            // and 1. Pips are only switched on here.
            for (int j = 0; j < maxUpgradeLevel; j++)
            {
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(true);
            }


            for (int k = 0; k < applianceUpgradeLevel; k++)
            {
                kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeLevelIndicator[k].SetActive(true);
            }
        }


        // When not in appliance-upgrade mode, the grid is resized to fit only its active children
        // and shifted left by half a cell for each inactive child. Example with 7 children and 5
        // active: the width is 5×210 = 1050 and x is appliancesGridPos.x − 2×105. The integer
        // 210/2 gives 105.
        if (!isUpgradeAppliance)
        {
            int activeItemsInTotal = 0;
            int cellWidth = 210;
            int totalItems = appliancesGrid.transform.childCount;
            for (int j = 0; j < totalItems; j++)
            {
                if (appliancesGrid.transform.GetChild(j).gameObject.activeSelf)
                {
                    activeItemsInTotal++;
                }
            }

            int inactiveActiveItemsInTotal = totalItems - activeItemsInTotal;
            float xPos = appliancesGridPos.x - (inactiveActiveItemsInTotal * (cellWidth / 2));
            float width = (activeItemsInTotal * cellWidth);

            //set width to change viewport size and localpos to set proper offset
            appliancesGrid.sizeDelta = new Vector2(width, 300);
            appliancesGrid.localPosition = new Vector3(xPos, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
        }


        // For cities that have an auto cooker or auto oven, once it is unlocked but not bought and
        // the player's GameManager.TG covers its fixed gem cost, the notify icon is shown and the
        // badge count goes up by one. Once it is bought, the icon is hidden. SetUIForAutoCooker is
        // then given that city's enabled flag.
        switch (Global.cityID)
        {
            case 0:
                //Check if the AutoCooker in Pasta City is unlocked or not
                if (Global.isAutoCookerUnlockedForPasta)
                {
                    int gemCostForAutoCooker = 15;
                    if (!Global.isAutoCookerPurchased)
                    {
                        if (gemCostForAutoCooker <= GameManager.TG)
                        {
                            pastaAutoCookerNotifyIcon.SetActive(true);
                            availableKitchenItems = availableKitchenItems + 1;
                        }
                    }
                    else
                    {
                        pastaAutoCookerNotifyIcon.SetActive(false);
                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForPasta);
                }
                break;
            case 2:
                //Check if the AutoCooker in Mexican City is unlocked or not
                if (Global.isAutoCookerUnlockedForMaxicon)
                {
                    // Cities 2 and 5 use a gem cost of 30, while city 0 uses 15 and city 7 uses
                    // 27.
                    int gemCostForAutoCooker = 30;
                    if (!Global.isAutoCookerPurchasedForMaxicon)
                    {
                        if (gemCostForAutoCooker <= GameManager.TG)
                        {
                            texMexAutoCookerNotifyIcon.SetActive(true);
                            availableKitchenItems = availableKitchenItems + 1;
                        }
                    }
                    else
                    {
                        texMexAutoCookerNotifyIcon.SetActive(false);
                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForMaxicon);
                }
                break;

            case 5:
                //Check if the AutoCooker in Asian City is unlocked or not
                if (Global.isAutoCookerUnlockedForAsian)
                {
                    int gemCostForAutoCooker = 30;
                    if (!Global.isAutoCookerPurchasedForAsian)
                    {
                        if (gemCostForAutoCooker <= GameManager.TG)
                        {
                            asianAutoCookerNotifyIcon.SetActive(true);
                            availableKitchenItems = availableKitchenItems + 1;
                        }
                    }
                    else
                    {
                        asianAutoCookerNotifyIcon.SetActive(false);
                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForAsian);
                }
                break;

            case 6:
                //Check if the AutoOven in BBQ City is unlocked or not
                if (Global.isAutoOvenUnlockedForBBQ)
                {
                    // In city 6 the auto oven uses the same flow with its own unlock, purchase and
                    // enabled flags and a gem cost of 15.
                    int gemCostForAutoOven = 15;
                    if (!Global.isAutoOvenPurchasedForBBQ)
                    {
                        if (gemCostForAutoOven <= GameManager.TG)
                        {
                            bbqAutoOvenNotifyIcon.SetActive(true);
                            availableKitchenItems = availableKitchenItems + 1;
                        }
                    }
                    else
                    {
                        bbqAutoOvenNotifyIcon.SetActive(false);
                    }
                    SetUIForAutoCooker(Global.isAutoOvenEnabledForBBQ);
                }
                break;

            case 7:
                // In city 7, appliance slots 5 to 7 hide the last child of their info panel once
                // their level is above 0. This runs on every refresh, independently of the
                // affordability pass.
                for (int a = 5; a <= 7; a++)
                {
                    ApplianceUpgrade appliance = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[a];
                    if (appliance.upgradeLevel != 0)
                    {
                        kitchenUpgradeDetails[0].upgradeDetailsForKitchen[a].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[a].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
                    }
                }

                //Check if the AutoCooker for Waffles & Pancakes is unlocked or not
                if (Global.isAutoCookerUnlockedForBreakFast)
                {
                    int gemCostForAutoCooker = 27;
                    if (!Global.isAutoCookerPurchasedForBreakFast)
                    {
                        if (gemCostForAutoCooker <= GameManager.TG)
                        {
                            breakFastAutoCookerNotifyIcon.SetActive(true);
                            availableKitchenItems = availableKitchenItems + 1;
                        }
                    }
                    else
                    {
                        breakFastAutoCookerNotifyIcon.SetActive(false);
                    }
                    SetUIForAutoCooker(Global.isAutoCookerEnabledForBreakfast);
                }
                break;

        }

        // This is the final badge update and includes any auto-cooker counts added above. A count
        // of 0 hides the indicator.
        if (availableKitchenItems == 0)
        {
            availabilityIndicators.indicators[0].SetActive(false);
        }
        availabilityIndicators.indicators[0].transform.GetChild(availabilityIndicators.indicators[0].transform.childCount - 1).GetComponent<Text>().text = availableKitchenItems.ToString();

        // An active auto-cooker panel for the current city is moved to the start of its parent's
        // child order. That puts it first in a layout group and draws it beneath its siblings.
        if ((Global.cityID == 0 && autoCookerPanel.activeSelf) == true)
        { autoCookerPanel.transform.SetAsFirstSibling(); }

        if ((Global.cityID == 2 && autoCookerTexMex.autoCookerPanelTexMex.activeSelf) == true)
        { autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsFirstSibling(); }

        if ((Global.cityID == 5 && autoCookerAsian.autoCookerPanelAsian.activeSelf) == true)
        { autoCookerAsian.autoCookerPanelAsian.transform.SetAsFirstSibling(); }

        if ((Global.cityID == 6 && autoOvenBBQ.autoOvenPanel.activeSelf) == true)
        { autoOvenBBQ.autoOvenPanel.transform.SetAsFirstSibling(); }

        if ((Global.cityID == 7 && autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf) == true)
        { autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsFirstSibling(); }
    }

    /// <summary>
    /// Handles back input in a fixed order of precedence. During onboarding the press is only
    /// recorded. Otherwise level-up screens close first, then the notification popup, then the text
    /// popup, then the current city's auto-cooker or auto-oven unlock popup. Only when none of
    /// these is open does the menu return to level selection.
    /// </summary>
    override public void OnBack()
    {
        // While onboarding plays, back presses only set Global.isTapped and return, so the player
        // cannot leave the menu mid-tutorial.
        if (OnBoarding.instance.onBoardingPlaying)
        {
            Global.isTapped = true;
            return;
        }
        if (!OnBoarding.instance.onBoardingPlaying)
        {
            // A pending or visible level-up screen takes priority over every popup.
            if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();
            }
            else
            {
                if (MainMenuState.instance.notificationPopUp.activeSelf)
                {
                    MainMenuState.instance.DisableNotificationPopUp();
                }
                else if (MainMenuState.instance.textPopUp.activeSelf)
                {
                    MainMenuState.instance.DisableTextPopUp();
                }
                else if ((Global.cityID == 0 && autoCookerUnlockInfoPopup.activeSelf) == true)
                {
                    DisableAutoCookerUnlockInfoPopup();
                }
                else if ((Global.cityID == 2 && autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.activeSelf) == true)
                {
                    DisableAutoCookerUnlockInfoPopupTexMex();
                }
                else if ((Global.cityID == 5 && autoCookerAsian.autoCookerUnlockInfoPopupAsian.activeSelf) == true)
                {
                    DisableAutoCookerUnlockInfoPopupAsian();
                }
                else if ((Global.cityID == 6 && autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.activeSelf) == true)
                {
                    DisableAutoOvenUnlockInfoPopupBBQ();
                }
                else if ((Global.cityID == 7 && autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.activeSelf) == true)
                {
                    DisableAutoCookerUnlockInfoPopupBreakFast();
                }
                else
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    // Leaving goes to LevelSelectionState; the false argument is passed through to
                    // MenuSystem.changeState unchanged.
                    MenuSystem.instance.changeState(StateID.LevelSelectionState, false);
                }
            }
        }
    }


    /// <summary>
    /// Disabling the component stops Update, and with it Escape handling and timer refresh, once
    /// the menu is left. The screen's animator is rebound so it starts from its default state next
    /// time, and both mode flags are cleared so grid re-layout runs again on the next visit.
    /// </summary>
    override public void OnExit()
    {
        enabled = false;
        upgradeScreen.SetActive(false);
        isUpgradeAppliance = false;
        upgradeScreen.GetComponent<Animator>().Rebind();
        isUpgradeAppliance = false;
        isUpgradeProductOrIngredient = false;
    }

    /// <summary>
    /// Runs every frame while enabled. It copies the challenge countdown text when one exists, and
    /// it routes Escape, which Unity also reports for the Android back button, to OnBack.
    /// </summary>
    void Update()
    {
        if (!string.IsNullOrEmpty(LevelSelection.challengeTimeRemaining))
        {
            upgradeStateChallangerTimer.text = LevelSelection.challengeTimeRemaining;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
    }

    /// <summary>
    /// Select appropriate category buttons 
    /// </summary>
    /// <param name="buttonIndex"></param>
    private void SelectCategory(int buttonIndex)
    {
        // Records the chosen tab and toggles the three parallel button arrays. Only the chosen
        // index gets its category panel and enabled button shown, and its disabled-look button
        // hidden. enableButtons and disableButtons must be at least as long as
        // upgradeCategory.buttons.
        categoryID = buttonIndex;
        for (int i = 0; i < upgradeCategory.buttons.Length; i++)
        {
            if (i == buttonIndex)
            {
                upgradeCategory.buttons[i].SetActive(true);
                enableButtons.buttons[i].SetActive(true);
                disableButtons.buttons[i].SetActive(false);
            }
            else
            {
                upgradeCategory.buttons[i].SetActive(false);
                enableButtons.buttons[i].SetActive(false);
                disableButtons.buttons[i].SetActive(true);
            }
        }
        // Index 0 is the equipment tab and clears the ingredient-upgrade flag; index 1 is the
        // ingredients tab and clears the appliance-upgrade flag. Any other index leaves
        // Global.newScreenTab as it was, and the grid branch below then follows that previous tab.
        if (buttonIndex == 0)
        {
            Global.newScreenTab = "EquipmentsTab";
            isUpgradeProductOrIngredient = false;
        }
        else if (buttonIndex == 1)
        {
            Global.newScreenTab = "IngredientsTab";
            isUpgradeAppliance = false;
        }
        // The analytics event is sent on every tab selection, including reselecting the current
        // tab.
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.upgrade_screen_shown);

        // The ingredients grid is resized to the active children (active count × 210 wide, 300
        // high) and put back at its stored position ingredientsGridPos. This is skipped right
        // after an ingredient purchase, while isUpgradeProductOrIngredient is set.
        if (Global.newScreenTab.Equals("IngredientsTab") && !isUpgradeProductOrIngredient)
        {
            int activeItemsInTotal = 0;
            int cellWidth = 210;
            int totalItems = ingredientsGrid.transform.childCount;
            for (int j = 0; j < totalItems; j++)
            {
                if (ingredientsGrid.transform.GetChild(j).gameObject.activeSelf)
                {
                    activeItemsInTotal++;
                }
            }

            int inactiveActiveItemsInTotal = totalItems - activeItemsInTotal;
            float xPos = ingredientsGrid.transform.localPosition.x - (inactiveActiveItemsInTotal * (cellWidth / 2));
            float width = (activeItemsInTotal * cellWidth);

            //set width to change viewport size and localpos to set proper offset
            ingredientsGrid.sizeDelta = new Vector2(width, 300);
            ingredientsGrid.localPosition = ingredientsGridPos;
        }
        else if (!isUpgradeAppliance)
        {
            // The same active-children sizing and half-cell shift as in UpdateApplianceUI, applied
            // when the equipment tab is shown outside appliance-upgrade mode.
            int activeItemsInTotal = 0;
            int cellWidth = 210;
            int totalItems = appliancesGrid.transform.childCount;
            for (int j = 0; j < totalItems; j++)
            {
                if (appliancesGrid.transform.GetChild(j).gameObject.activeSelf)
                {
                    activeItemsInTotal++;
                }
            }

            int inactiveActiveItemsInTotal = totalItems - activeItemsInTotal;
            float xPos = appliancesGridPos.x - (inactiveActiveItemsInTotal * (cellWidth / 2));
            float width = (activeItemsInTotal * cellWidth);

            //set width to change viewport size and localpos to set proper offset
            appliancesGrid.sizeDelta = new Vector2(width, 300);
            appliancesGrid.localPosition = new Vector3(xPos, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
        }
    }

    /// <summary>
    /// Invoke when player press kitchen utensils or ingredients button.
    /// </summary>
    /// <param name="buttonIndex">Button index.</param>
    public void OnClickUpgradeType(int buttonIndex)
    {
        // Tab presses are ignored during onboarding. While a level-up is pending, they play the
        // disabled-tap sound and do not switch tabs.
        if (!OnBoarding.instance.onBoardingPlaying)
        {
            if (Global.isPlayerLevelUp)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                return;
            }
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            SelectCategory(buttonIndex);
        }
    }

    /// <summary>
    /// Re-evaluates the spend-based achievements in both achievement managers. Callers should
    /// update Global.totalCoinsSpent and Global.totalGemsSpent first, as OnIngredientsBuyClick
    /// does.
    /// </summary>
    private void CheckAchievement()
    {
        CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend20Gems);
        CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend50Gems);
        CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend10000CoinsOnUpgrades);
        CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spent50000CoinsOnUpgrades);

        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend50Gems);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend10000CoinsOnUpgrades);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend25000CoinsOnUpgrades);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spent50000CoinsOnUpgrades);

        CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.Spend2000diamonds);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
    }

    /// <summary>
    /// Buys the next level of ingredient id in the current city. It checks coins and then gems,
    /// deducts both costs, updates missions, spend totals and achievements, adds XP, raises and
    /// saves the level, plays effects, and redraws the cards.
    /// </summary>
    public void OnIngredientsBuyClick(int id)
    {

        // The flag is set before the affordability checks, so even a failed attempt stops
        // SelectCategory from re-laying out the ingredients grid.
        isUpgradeProductOrIngredient = true;
        IngredientUpgrade ingredientUpgraddeDetails = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
        int ingredientUpgradeLevel = ingredientUpgraddeDetails.upgradeLevel;
        // Both costs come from index level+1, the level being bought. Example: an ingredient at
        // level 0 costs upgradeCostCoins[1] and upgradeCostGolds[1].
        int coinCost = ingredientUpgraddeDetails.upgradeCostCoins[ingredientUpgradeLevel + 1];
        int gemCost = ingredientUpgraddeDetails.upgradeCostGolds[ingredientUpgradeLevel + 1];
        // Coins are checked before gems, so a player short on both sees only the coin message.
        // storeID 0 or 1 picks which store the popup's OK button leads to, and ctaSource records
        // the ingredient name followed by "_".
        if (GameManager.TC < coinCost)
        {
            MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughCoins"), true, 0);
            storeOkButton.SetActive(true);
            CitySelectionState.instance.storeID = 0;
            Global.ctaSource = ingredientUpgraddeDetails.ingredientName + "_";
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        else if (GameManager.TG < gemCost)
        {
            MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
            storeOkButton.SetActive(true);
            CitySelectionState.instance.storeID = 1;
            Global.ctaSource = ingredientUpgraddeDetails.ingredientName + "_";
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }

        // Costs are deducted only after both checks pass.
        GameManager.TC = GameManager.TC - coinCost;
        GameManager.TG = GameManager.TG - gemCost;
        // City 1 passes the coin cost to its mission check through Global.upgradeCostForMission,
        // which must be set before the check runs. City 3 checks its three ingredient-upgrade
        // missions.
        if (Global.cityID == 1)
        {
            Global.upgradeCostForMission = coinCost;
            MissionSystemManager.instance.CheckMissionSet2(Mission2Ids.purchaseAnUpgradeWorthAtLeast4000Coins);
        }
        if (Global.cityID == 3)
        {
            MissionSystemManager.instance.CheckMissionSet4(Mission4Ids.UpgradeBothCakeMouldsToLevel1);
            MissionSystemManager.instance.CheckMissionSet4(Mission4Ids.UpgradeGreenButterCreamToLevel1);
            MissionSystemManager.instance.CheckMissionSet4(Mission4Ids.UpgradeYourIngredients7Times);
        }

        // The lifetime spend totals are updated before CheckAchievement so the achievement checks
        // see this purchase.
        Global.totalCoinsSpent += coinCost;
        Global.totalGemsSpent += gemCost;
        CheckAchievement();
        // The XP for the purchased level is added to both PlayerExperience.PX and
        // Global.totalXPEarned before CalculatePlayerExperience runs. Global.isPlayerLevelUp is
        // read further down, after this step.
        PlayerExperience.PX = PlayerExperience.PX + ingredientUpgraddeDetails.xpRewarded[ingredientUpgradeLevel + 1];
        Global.totalXPEarned += ingredientUpgraddeDetails.xpRewarded[ingredientUpgradeLevel + 1];
        PlayerExperience.CalculatePlayerExperience();
        // City 0 stores levels in the one-dimensional ingredientUpgradeLevel. Other cities use
        // newCitiesIngredientUpgradeLevel, whose row is cityID − 1; for example, city 3,
        // ingredient 2 increments [2, 2].
        if (Global.cityID == 0)
        {
            UpgradeManager.ingredientUpgradeLevel[id]++;
            if (UpgradeManager.ingredientUpgradeLevel[id] > 2)
            {
                SoundManager.instance.purchasePitch = false;
            }
            else
            {
                SoundManager.instance.purchasePitch = false;
            }
        }
        else
        {
            UpgradeManager.newCitiesIngredientUpgradeLevel[Global.cityID - 1, id]++;
            if (UpgradeManager.newCitiesIngredientUpgradeLevel[Global.cityID - 1, id] > 2)
            {
                SoundManager.instance.purchasePitch = false;
            }
            else
            {
                SoundManager.instance.purchasePitch = false;
            }
        }
        // The ingredient upgrade data is refreshed from the stored levels before saving.
        // Global.itemCurrentUpgradeLevel and the city checks below read
        // ingredientUpgraddeDetails.upgradeLevel after this refresh.
        UpgradeManager.UpdateUpgradeLevelIngredients();
        UpgradeManager.SaveUpgradeLevel();
        CalculateTotalUpgradesNumber();
        // The XP fly-out uses the reward for the purchased level and travels from the card's
        // xpObject to xpHUDTargetPos. The treasury display is refreshed afterwards so it shows the
        // new balances.
        GenerateCollectableCoins.instance.GenerateXP(ingredientUpgraddeDetails.xpRewarded[ingredientUpgradeLevel + 1], ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].xpObject.position, xpHUDTargetPos.position);
        MainMenuState.instance.UpdateTreasury();
        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
        Global.itemCurrentUpgradeLevel = ingredientUpgraddeDetails.upgradeLevel;

        // A level-up screen is started as a coroutine on this component, so it runs alongside the
        // rest of this method rather than blocking it.
        if (Global.isPlayerLevelUp)
        {
            StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
        }

        // Once the ingredient's level is above 0, the last child of its info panel is hidden. This
        // applies to ids 2 and up in city 0, to any id in city 1 (only if that child is still
        // active), and to ids 3 and up in city 7. The other cities change nothing here.
        switch (Global.cityID)
        {
            case 0:
                if (id >= 2)
                {
                    if (ingredientUpgraddeDetails.upgradeLevel != 0)
                    {
                        ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
                    }
                }
                break;
            case 1:
                GameObject upgrade = ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount - 1).gameObject;
                if (ingredientUpgraddeDetails.upgradeLevel != 0)
                {
                    if (upgrade.activeSelf)
                    {
                        upgrade.SetActive(false);
                    }
                }
                break;
            case 2:

                break;
            case 3:

                break;
            case 4:
                break;
            case 5:

                break;
            case 7:
                if (ingredientUpgraddeDetails.upgradeLevel != 0)
                {
                    if (id >= 3)
                    {
                        ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
                    }
                }
                break;
        }

        // Stopping before playing restarts the upgrade effect from the beginning, even if it is
        // still running from an earlier purchase.
        ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].upgradeEffect.Stop();
        ingredientUpgradeDetails[0].upgradeDetailsForIngredients[id].upgradeEffect.Play();
        SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
        // The cards are redrawn last, so they show the new level, costs and balances.
        UpdateUpgradeItems();
    }
}
