/*
 * Spends coins and gems from the upgrade menu to upgrade products and appliances, unlock special
 * items and refill limited-stock items, keyed throughout by Global.cityID. The upgrade paths read
 * the owned level from the city's upgrade record and price the next level at index upgradeLevel +
 * 1. If either balance is short, they show a "not enough" popup, choose the store tab and return
 * without charging. Otherwise they deduct, add to lifetime totals, run CheckAchievement, award XP,
 * bump the stored level, save and refresh the rows. Refills charge gems from a per-item table
 * indexed by the item's current upgrade level and reset the stock count to its maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// This method is called when the player tries to buy a product.
	/// </summary>
	/// <param name="id">Index of the product to be purchased.</param>
	public void OnProductsBuyClick(int id)
	{
		// In city 1, button index 5 is redirected to product slot 2. The record lookup, the level
		// increment and the UI details row all use the remapped id.
		if(Global.cityID == 1 && id == 5)
			id = 2;
		
		// Set before the affordability checks, so it is already true when a purchase is then
		// rejected for lack of funds.
		isUpgradeProductOrIngredient = true;
		
		// upgradeLevel on this record is the level already owned; the next one is bought.
		ProductUpgrade productUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id];
		int upgradeLevel		= productUpgrade.upgradeLevel;
		// Prices come from the next level's slot, so at level 0 both cost arrays are read at index
		// 1. The arrays must hold an entry at upgradeLevel + 1 for the current level.
		int upgradePriceCoins	= productUpgrade.upgradeCostCoins[upgradeLevel + 1];
		int upgradePriceGold	= productUpgrade.upgradeCostGolds[upgradeLevel + 1];

		// Coins are checked before gems, so when both are short only the coins popup appears.
		// storeID 0 selects the coins store and 1 the gems store.
		if(GameManager.TC < upgradePriceCoins)
		{
			MainMenuState.instance.DisplayTextPopUp(true,Localization.Get("notEnoughCoins"),true,0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 0;
			// The product name plus an underscore is recorded as the source of the store visit.
			Global.ctaSource = productUpgrade.productName+"_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

			// No currency has been touched yet on this path.
			return;			// DISABLE UPGRADE PRODUCT
		}
		else if(GameManager.TG < upgradePriceGold)
		{
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = productUpgrade.productName+"_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;		// DISABLE UPGRADE PRODUCT
		}
		
		// Both balances are charged only after both checks pass. A zero gold cost leaves gems
		// unchanged.
		GameManager.TC -= upgradePriceCoins;
		GameManager.TG -= upgradePriceGold;

        // Only city 1 passes the coin price to the mission check. The value is stored in Global
        // just before CheckMissionSet2 runs.
        if (Global.cityID == 1)
        {
            Global.upgradeCostForMission = upgradePriceCoins;
            MissionSystemManager.instance.CheckMissionSet2(Mission2Ids.purchaseAnUpgradeWorthAtLeast4000Coins);
        }
        // Lifetime totals are raised before CheckAchievement, so the check sees this purchase.
        Global.totalCoinsSpent	+= upgradePriceCoins;
		Global.totalGemsSpent	+= upgradePriceGold;
		CheckAchievement();


		// The reward for the level just bought goes to both the lifetime XP total and PX before
		// experience is recalculated. Global.isPlayerLevelUp is read further down to decide on the
		// level-up display.
		Global.totalXPEarned        += productUpgrade.xpRewarded[upgradeLevel+1];
		PlayerExperience.PX         += productUpgrade.xpRewarded[upgradeLevel + 1];
		PlayerExperience.CalculatePlayerExperience();

		// City 0 stores product levels in a one-dimensional array by id. Other cities share a
		// two-dimensional array whose first index is cityID - 1; for example, city 3, product 2 is
		// [2, 2].
		if(Global.cityID == 0)
		{
			UpgradeManager.productUpgradeLevel[id]++;

            if (UpgradeManager.productUpgradeLevel[id] > 2)
                SoundManager.instance.purchasePitch = false;
            else
                SoundManager.instance.purchasePitch = false;
        }
		else
        {
            UpgradeManager.newCitiesProductUpgradeLevel[Global.cityID - 1, id]++;

            if (UpgradeManager.newCitiesProductUpgradeLevel[Global.cityID - 1, id] > 2)
                SoundManager.instance.purchasePitch = false;
            else
                SoundManager.instance.purchasePitch = false;
        }
		
		// The stored level is raised, the manager refresh runs, and only then is SaveUpgradeLevel
		// called, so the saved data includes this purchase.
		UpgradeManager.UpdateUpgradeLevelProduct();
		
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		UpgradeManager.SaveUpgradeLevel();
		CalculateTotalUpgradesNumber();
		// The XP amount matches the reward granted above, using the level captured before the
		// increment. It flies from the item's xpObject toward the HUD target.
		GenerateCollectableCoins.instance.GenerateXP(productUpgrade.xpRewarded[upgradeLevel +1], productUpgradeDetails[0].upgradeDetailsForProduct[id].xpObject.position, xpHUDTargetPos.position);

		MainMenuState.instance.UpdateTreasury();
		// Reads the record's level again after the manager refresh, not the local upgradeLevel
		// captured at the start.
		Global.itemCurrentUpgradeLevel = productUpgrade.upgradeLevel;
		// The level-up display runs as a coroutine on this component, so this method continues
		// without waiting for it.
		if(Global.isPlayerLevelUp)
			StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp());
		
		
		// Per-city touch-ups on the details row. Several cases hide the item info's last child
		// once the level is nonzero. The city's limited item gets its refill gem label set from
		// that city's refill table, indexed by the current level. Cases 8 to 11 change nothing.
		switch(Global.cityID)
		{
		case 0:
			if(id >=1 && productUpgrade.upgradeLevel !=0)
			{
				// In city 0 this applies only to ids 1 and up, so product 0's last child is never
				// hidden here.
				productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount-1).gameObject.SetActive(false);
			}
			if(productUpgrade.productName == "Cheese Cake")
			{
				// The refill label is indexed by the level just reached, so it shows the refill
				// price that refills will now charge.
				productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text =       UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
			}
				break;
		case 1:
			if(productUpgrade.productName == "Chocolate Truffle")
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text =      UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
				// In city 1 the last child is hidden only for the Chocolate Truffle row, and only
				// once its level is nonzero.
				if(productUpgrade.upgradeLevel !=0)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount-1).gameObject.SetActive(false);
				}
			}
			break;
		case 2:
			if(productUpgrade.productName == "Churros")
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text =      UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
			}
			break;
		case 3:
			if(productUpgrade.productName == "Donuts")
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text =      UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
			}
			break;
		case 4:
			if(productUpgrade.productName == "Cookies")
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text =      UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
			}
			break;
		case 5:
			if(productUpgrade.productName == "AsianPudding")
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text =      UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
			}
			break;
		case 6:
			if(productUpgrade.productName == "Key Lime Pie")
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text =      UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
			}
			break;			
		case 7:
			if(id ==1 && productUpgrade.upgradeLevel !=0)
            {
				productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount-1).gameObject.SetActive(false);
            }

            // Product slot 0 in city 7 hides its last child only when both its level is nonzero
            // and BreakfastDanishPastryUnlock is nonzero.
            if (id == 0 && productUpgrade.upgradeLevel != 0 && Global.BreakfastDanishPastryUnlock != 0)
            {
                productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.GetChild(productUpgradeDetails[0].upgradeDetailsForProduct[id].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
            }
            if (productUpgrade.productName == "Danish Pastry")
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[id].gemForRefill.text =      UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[id].upgradeLevel].ToString();
			}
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
		
		
		// Calling Stop before Play restarts the effect from the beginning when it is still playing
		// from an earlier tap.
		productUpgradeDetails[0].upgradeDetailsForProduct[id].upgradeEffect.Stop();
		productUpgradeDetails[0].upgradeDetailsForProduct[id].upgradeEffect.Play();
		
		SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
		
		// The rows are rebuilt last, after every balance, level and label change above.
		UpdateUpgradeItems();
	}
    
    /// <summary>
    /// Sets Global.isTapped only while the upgrade-screen onboarding is unfinished; after that it
    /// does nothing.
    /// </summary>
    public void UpgradeOnBoarding()
    {
        if (!Global.isUpgradeScreenOnBoardingDone)
        {
            Global.isTapped = true;
            
        }
    }
	/// <summary>
	/// Mirrors OnProductsBuyClick with the appliance records and arrays. While onboarding plays,
	/// only appliance 2 is accepted; taps on any other appliance return without a popup or sound.
	/// </summary>
	public void OnApplianceBuyClick(int id)		
	{
		//Checking for OnBoarding
		if( (id == 2 && OnBoarding.instance.onBoardingPlaying) || !OnBoarding.instance.onBoardingPlaying)
		{
			// Set before the affordability checks, so a rejected purchase still leaves it true.
			isUpgradeAppliance = true;
			
			ApplianceUpgrade applianceUpgrade	= UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[id];
			int upgradeLevel		= applianceUpgrade.upgradeLevel;
			// Same next-level pricing as products: at level 2, index 3 of both cost arrays is
			// read.
			int upgradePriceCoins	= applianceUpgrade.upgradeCostCoins[upgradeLevel + 1];
			int upgradePriceGold	= applianceUpgrade.upgradeCostGolds[upgradeLevel + 1];
			
			if(GameManager.TC < upgradePriceCoins)
			{
				MainMenuState.instance.DisplayTextPopUp(true,Localization.Get("notEnoughCoins"),true,0);
				storeOkButton.SetActive(true);
				CitySelectionState.instance.storeID = 0;
				Global.ctaSource =  applianceUpgrade.applianceName+"_";
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
				return;		// DISABLE UPGRADE APPLIANCES
			}
			else if(GameManager.TG < upgradePriceGold)
			{
				MainMenuState.instance.DisplayTextPopUp(true,Localization.Get("notEnoughGems"),true,0);
				storeOkButton.SetActive(true);
				CitySelectionState.instance.storeID = 1;
				Global.ctaSource = applianceUpgrade.applianceName+"_";
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
				return;		// DISABLE UPGRADE APPLIANCES
			}
			
			GameManager.TC -= upgradePriceCoins;
			GameManager.TG -= upgradePriceGold;
			// The treasury is refreshed straight after the deduction here, whereas the product
			// path refreshes it after the XP effect.
			MainMenuState.instance.UpdateTreasury();

            if (Global.cityID == 1)
            {
                Global.upgradeCostForMission = upgradePriceCoins;
                MissionSystemManager.instance.CheckMissionSet2(Mission2Ids.purchaseAnUpgradeWorthAtLeast4000Coins);
            }
            Global.totalCoinsSpent	+= upgradePriceCoins;
			Global.totalGemsSpent	+= upgradePriceGold;
			CheckAchievement();
			// XP for the level just bought is added before the stored level is incremented,
			// exactly as for products.
			Global.totalXPEarned        += applianceUpgrade.xpRewarded[upgradeLevel+1];
			PlayerExperience.PX         += applianceUpgrade.xpRewarded[upgradeLevel + 1];
			PlayerExperience.CalculatePlayerExperience();
			// Same storage split as products: a flat array for city 0, and [cityID - 1, id] for
			// the other cities.
			if(Global.cityID == 0)
			{
				UpgradeManager.applianceUpgradeLevel[id]++;
				
				if(UpgradeManager.applianceUpgradeLevel[id] > 2)
					SoundManager.instance.purchasePitch = false;
				else 
					SoundManager.instance.purchasePitch	= false;
			}
			else
			{
				UpgradeManager.newCitiesApplianceUpgradeLevel[Global.cityID-1, id]++;
				
				if(UpgradeManager.newCitiesApplianceUpgradeLevel[Global.cityID-1, id] > 2)
					SoundManager.instance.purchasePitch = false;
				else 
					SoundManager.instance.purchasePitch	= false;
			}
			UpgradeManager.UpdateUpgradeLevelAppliance();
			
			SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
			UpgradeManager.SaveUpgradeLevel();
			CalculateTotalUpgradesNumber();
			// The XP effect starts from the appliance row's xpObject in kitchenUpgradeDetails, not
			// the product rows.
			GenerateCollectableCoins.instance.GenerateXP(applianceUpgrade.xpRewarded[upgradeLevel +1], kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].xpObject.position, xpHUDTargetPos.position);
			Global.itemCurrentUpgradeLevel = applianceUpgrade.upgradeLevel;
			if(Global.isPlayerLevelUp)
				StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp());
			// Set after every successful appliance purchase. The test of this flag at the end of
			// the method is therefore already false, and the boarding ID alone decides that
			// branch.
			Global.isUpgradeScreenOnBoardingDone = true;
			
			switch(Global.cityID)
			{
			case 0:
				// In city 0, only appliances with id 3 and up hide the item info's last child.
				if(id >=3 && applianceUpgrade.upgradeLevel !=0)
				{
					kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.childCount-1).gameObject.SetActive(false);
				}
				break;
			case 6:
				// City 6 compares the details entry's own id field, not the id argument. Its
				// "Faster Text" child is hidden at level 1 and shown at every other level.
				if(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].id ==5)
				{
					if(applianceUpgrade.upgradeLevel == 1)
					{
						kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.FindChild("Faster Text").gameObject.SetActive(false);
					}
					else
					{
						kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.FindChild("Faster Text").gameObject.SetActive(true);
					}
				}
				break;
			case 7:
				// In city 7, the last child is hidden only for appliance ids 5 and up with a
				// nonzero level.
				if(id >=5 && applianceUpgrade.upgradeLevel !=0)
				{
					kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.GetChild(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].itemInfo.transform.childCount-1).gameObject.SetActive(false);
				}
				break;
			}
			
			kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].upgradeEffect.Stop();
			kitchenUpgradeDetails[0].upgradeDetailsForKitchen[id].upgradeEffect.Play();
			
			SoundManager.instance.PlaySFX(SoundState.SFX_TRUCK_POOF);
			
			UpdateUpgradeItems();
			
			// Closes the tap-the-upgrade-button hint when it is the current boarding step. It also
			// clears onBoardingPlaying, so other appliances become purchasable again.
			if(!Global.isUpgradeScreenOnBoardingDone || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapOnTheUpgradeBtn)
			{
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tapOnTheUpgradeBtn);
				OnBoarding.instance.onBoardingPlaying = false;
				Global.isUpgradeScreenOnBoardingDone = true;
			}
		}
	}
	
	/// <summary>
	/// Unlocks an item for gems only, priced at cost index 0 of the product record. itemIndex then
	/// chooses what is unlocked: 2 is the city's limited item, 4 and 5 are the two special items.
	/// Any other index spends the gems and only runs the final refreshes.
	/// </summary>
	public void UnlockSpecialItems(int itemIndex)
	{
		Debug.Log("CID:"+Global.cityID);
		// Same city 1 remap as purchases. An index 5 in city 1 becomes 2, so the switch below
		// unlocks the Chocolate Truffle case instead of special item 2.
		if(Global.cityID == 1 && itemIndex == 5)
			itemIndex = 2;
		
		ProductUpgrade productUpgrade	= UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[itemIndex];
		// City 6 always prices the unlock from product slot 0, whatever itemIndex is.
		if(Global.cityID == 6)
		{
			productUpgrade	= UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0];
		}
		// Index 0 holds the unlock price, unlike upgrades, which read upgradeLevel + 1.
		int 	upgradePriceGold		=	productUpgrade.upgradeCostGolds[0];

		// Only gems are checked. Unlike the upgrade paths, this sets no storeOkButton and no
		// ctaSource.
		if(GameManager.TG < upgradePriceGold)
		{
			MainMenuState.instance.DisplayTextPopUp(true,Localization.Get("notEnoughGems"),true,0);
			CitySelectionState.instance.storeID = 1;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;		// DISABLE BUY ITEM
		}
		GameManager.TG 			-= upgradePriceGold;
		Global.totalGemsSpent	+= upgradePriceGold;
		CheckAchievement();
		MainMenuState.instance.UpdateTreasury();

		// Cleared before the success sound plays.
		SoundManager.instance.purchasePitch = false;
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

		switch (itemIndex) 
		{
		case 2:
			// Each listed city sets its unlock flag to 1, fills the count to that item's maximum
			// and adds one to the unlocked-items total. City 0 is not listed, so itemIndex 2 there
			// unlocks nothing after charging.
			switch(Global.cityID)
			{
			case 1:
					Global.ChocolateTruffleUnlocked =1;
					Global.ChocolateTruffleCount 	= UpgradeManager.maxCountChoclateTruffle;
					Global.totalNumberOfItemsUnlocked ++;
					break;
			case 2:
					Global.ChurrosUnlocked =1;
					Global.ChurrosCount 	= UpgradeManager.maxCountChurros;
					Global.totalNumberOfItemsUnlocked ++;
					break;
			case 3:
					Global.DonutUnlocked =1;
					Global.DonutCount 	= UpgradeManager.maxCountDonuts;
					Global.totalNumberOfItemsUnlocked ++;
					break;
			case 4:
					Global.CookiesUnlocked =1;
					Global.CookiesCount 	= UpgradeManager.maxCountCookies;
					Global.totalNumberOfItemsUnlocked ++;
					break;
			case 5:
					Global.AsianPuddingUnlocked =1;
					Global.AsianPuddingCount 	= UpgradeManager.maxCountPudding;
					Global.totalNumberOfItemsUnlocked ++;
					break;	
			case 6:
					Global.BBQKeyLimePieUnlock =1;
					Global.BBQKeyLimePieCount 	= UpgradeManager.maxCountKeyLime;
					Global.totalNumberOfItemsUnlocked ++;
					break;					
			case 7:
					Global.BreakfastDanishPastryUnlock =1;
					Global.BreakfastDanishPastryCount 	= UpgradeManager.maxCountDanishPastry;
					Global.totalNumberOfItemsUnlocked ++;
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
			break;
		case 4:
			// Special item 1 gets only its flag and the total. Unlike item 2, it has no count to
			// fill.
			Global.IsSpecialItem_1_Unlocked = 1;
			Global.totalNumberOfItemsUnlocked ++;
			// Starts the onboarding only once. The message shown depends on whether the Cheese
			// Cake onboarding is already done.
			if(!Global.isBruschettaOnBoardingDone)
			{
				OnBoarding.instance.onBoardingPlaying = true;
				if(Global.isCheeseCakeOnBoardingDone)
					OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.onceBruschettaMsgUI);
				else
					OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.youCanServeBruschettaUI);
			}
			break;
		case 5:
			Global.IsSpecialItem_2_Unlocked = 1;
			Global.SI_2_Count = UpgradeManager.maxSI2;
			Global.totalNumberOfItemsUnlocked ++;
			// The message choice mirrors case 4, with the two onboarding flags swapped.
			if(!Global.isCheeseCakeOnBoardingDone)
			{
				OnBoarding.instance.onBoardingPlaying = true;
				if(Global.isBruschettaOnBoardingDone)
					OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.onceCheeseCakeMsgUI);
				else
					OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.youCanServeCheeseCakeUI);
			}
			break;
		}
		
		// The lock overlays are updated before the rows are rebuilt.
		CheckLockedItems();
		UpdateUpgradeItems();
	}
	
	/// <summary>
	/// City 0 refills inline here. Cities 1 to 7 forward to their own refill methods, and cities 8
	/// to 11 do nothing.
	/// </summary>
	public void RefillSpecialItem2()
	{
		switch(Global.cityID)
		{
		case 0:
			// Runs when no onboarding is playing, or when the onboarding step on screen is the
			// out-of-cheese-cakes one.
			if(!OnBoarding.instance.onBoardingPlaying || (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.ranOutOfCheeseCakes))
			{
				// A full stock makes the call a no-op, with no gems charged and no popup.
				if(Global.SI_2_Count < UpgradeManager.maxSI2)
				{				
					// Closes the out-of-stock onboarding step and resumes time. startTime is
					// shifted by the time spent in onboarding: if timeBeforeOnBoarding was 30 and
					// Time.time is 42, startTime grows by 12. This runs before the gem check, so
					// the step closes even when the refill is then refused.
					if( (OnBoarding.instance.onBoardingPlaying && (!Global.isRanOutOfCheeseOnBoardingDone && !Global.isRanOutOfBruschettaOnBoardingDone )))
					{
						Time.timeScale = 1f;
						OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.ranOutOfCheeseCakes);
						CustomerHandler.instance.startTime+= Time.time - OnBoarding.instance.timeBeforeOnBoarding;
						OnBoarding.instance.onBoardingPlaying = false;
						OnBoarding.instance.disableTimer = false;
						Global.isRanOutOfCheeseOnBoardingDone = true;
					}
					
					// Price is read from refillCostSI2 at the level of product slot 5 in this
					// city, the same index the refill labels use.
					if(GameManager.TG < UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel])
					{
						// During play, time is frozen and effects are muted while the popup shows.
						// In menus nothing is paused.
						if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
						{
							Time.timeScale  = 0;
							SoundManager.instance.MuteAllSFXFromList(true);
						}
							
						CitySelectionState.instance.storeID = 1;
						MainMenuState.instance.DisplayTextPopUp(true,Localization.Get("notEnoughGems"),true,0);
						Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].productName+"_"; 
						SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
						return;
					}
					
					if(GetComponent<InGameState>().refillSpecialItem2.activeSelf)
					{
						GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
					}
					
					// The count is restored before gems are taken. The in-game display is filled
					// only while InGameState is current.
					Global.SI_2_Count = UpgradeManager.maxSI2;
					//Update the UI
					if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						SpecialItem2.instance.Fill();
					}
						
					if(!refilledOnceSI2)
					{
						refilledOnceSI2 = true;
					}
					// The price is read again from the same table and level, so it equals the
					// amount checked above.
					GameManager.TG -= UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel];
					Global.totalGemsSpent	+= UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel];
					
					// Closing the popup pairs with re-enabling the dust bin collider that
					// EnableRefillPopupForSpecialItem2 disabled when it opened.
					InGameState.instance.refillPopup.SetActive(false);
					EnableDustBinCollider();
					CheckAchievement();
					MainMenuState.instance.UpdateTreasury();
					SoundManager.instance.purchasePitch = false;
					SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
					CheckLockedItems();
					UpdateUpgradeItems();
				}
			}
			break;
		case 1:
			RefillChocolateTruffle();
			break;
		case 2:
			RefillChurros();
			break;
		case 3:
			RefillDonuts();
			break;
		case 4:
			RefillCookies();
			break;
		case 5:
			RefillPudding();
			break;
		case 6: 
			RefillKeyLime();
			break;
		case 7:
			RefillDanishPastry();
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
	/// Shows the refill popup and disables the dust bin collider, then sets the popup position and
	/// gem label for the current city. The price slot used is 5 for city 0, 2 for cities 1 to 5,
	/// and 0 for cities 6 and 7, matching the refill methods. For cities 8 to 11 the popup still
	/// opens and the collider stays off, but no position or label is set.
	/// </summary>
	public void EnableRefillPopupForSpecialItem2()
	{
		InGameState.instance.refillPopup.SetActive(true);
		DisableDustBinCollider();
		switch(Global.cityID)
		{
		case 0:
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel].ToString();;
			// Only cities 0, 1 and 2 also hide their kitchen's own refill button here.
			KitchenManager.instance.refillSpecialItem2.SetActive(false);	
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			break;
		case 1:
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();;
			PizzaKitchenManager.instance.refillSpecialItem2.SetActive(false);
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			break;
		case 2:
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();;
			MaxiconKitchenManager.instance.refillSpecialItem.SetActive (false);
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			break;
		case 3:
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			break;
		case 4:
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			break;
		case 5:
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			break;
		case 6:
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel].ToString();
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			break;				
		case 7:
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel].ToString();
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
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
	/// Same flow as the city 0 refill, priced from product slot 2. It is refused outright while any
	/// onboarding plays and does no onboarding handling of its own.
	/// </summary>
	public void RefillChocolateTruffle()
	{
		if(!OnBoarding.instance.onBoardingPlaying)
		{
			// A full stock returns without charging.
			if(Global.ChocolateTruffleCount < UpgradeManager.maxCountChoclateTruffle)
			{
				if(GameManager.TG < UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
				{
					if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						Time.timeScale  = 0;
						SoundManager.instance.MuteAllSFXFromList(true);
					}
						
					
					MainMenuState.instance.DisplayTextPopUp(true,Localization.Get("notEnoughGems"),true,0);
					CitySelectionState.instance.storeID = 1;
					Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName+"_";
					SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
					return;
				}
				
				if(GetComponent<InGameState>().refillSpecialItem2.activeSelf)
				{
					GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
				}
				
				// The count is filled before the gems are deducted. The charge reads the same
				// table entry as the check.
				Global.ChocolateTruffleCount = UpgradeManager.maxCountChoclateTruffle;
				//Update the UI
				if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					SpecialItem2.instance.Fill();
				}
					
				if(!refilledOnceChocolateTruffle)
				{
					refilledOnceChocolateTruffle = true;
				}
				GameManager.TG -= UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
				Global.totalGemsSpent	+= UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
				
				// Closes the popup and restores the dust bin collider disabled when the popup
				// opened.
				InGameState.instance.refillPopup.SetActive (false);
				EnableDustBinCollider();
				CheckAchievement();
				MainMenuState.instance.UpdateTreasury();
				SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
				CheckLockedItems();
				UpdateUpgradeItems();
			}
		}
	}
	/// <summary>
	/// Same as RefillChocolateTruffle with the churros count, table and flag. It additionally
	/// re-enables the churros tray on the Maxicon kitchen.
	/// </summary>
	public void RefillChurros()
	{
		if(!OnBoarding.instance.onBoardingPlaying)
		{
			if(Global.ChurrosCount < UpgradeManager.maxCountChurros)
			{
				if(GameManager.TG < UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
				{
					if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						Time.timeScale  = 0;
						SoundManager.instance.MuteAllSFXFromList(true);
					}
					
					MainMenuState.instance.DisplayTextPopUp(true,Localization.Get("notEnoughGems"),true,0);
					CitySelectionState.instance.storeID = 1;
					Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName+"_";
					SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
					return;
				}
				
				if(GetComponent<InGameState>().refillSpecialItem2.activeSelf)
				{
					GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
				}
				
				Global.ChurrosCount = UpgradeManager.maxCountChurros;
				//Update the UI
				if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					SpecialItem2.instance.Fill();
				}
					
				if(!refilledOnceChurros)
				{
					refilledOnceChurros = true;
				}
				GameManager.TG -= UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
				Global.totalGemsSpent	+= UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
				InGameState.instance.refillPopup.SetActive (false);
				EnableDustBinCollider();
				CheckAchievement();
				// The null check lets the refill finish even when no Maxicon kitchen manager
				// instance exists.
				if(MaxiconKitchenManager.instance != null)
				{
					MaxiconKitchenManager.instance.churrosTray.enabled = true;
				}
				MainMenuState.instance.UpdateTreasury();
				SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
				CheckLockedItems();
				UpdateUpgradeItems();
			}
		}
	}
	/// <summary>
	/// Routes to the current city's kitchen manager, each guarded so that a missing instance is
	/// skipped. Cities 8 to 11 have no manager and do nothing.
	/// </summary>
	private void EnableDustBinCollider()
	{
		print (" Global.cityID "+ Global.cityID); 
		switch(Global.cityID)
		{
		case 0:
			if(KitchenManager.instance != null)
			{
				KitchenManager.instance.EnableDustBinCollider();
			}
			
			break;
		case 1:
			if(PizzaKitchenManager.instance != null)
			{
				PizzaKitchenManager.instance.EnableDustBinCollider();
			}
			break;
		case 2:
			if(MaxiconKitchenManager.instance != null)
			{
				MaxiconKitchenManager.instance.EnableDustBinCollider();
			}
			break;
		case 3:
			// City 3 tests the instance through its conversion to bool rather than through a
			// comparison with null.
			if(BakeryKitchenManager.instance)
			{
				BakeryKitchenManager.instance.EnableDustBinCollider();
			}
			break;
		case 4:
			if(SandwichKitchenManager.instance != null)
			{
				SandwichKitchenManager.instance.EnableDustBinCollider();
			}
			break;
		case 5:
			if(AsianKitchenManager.instance != null)
			{
				AsianKitchenManager.instance.EnableDustBinCollider();
			}
			break;
		case 6:
			if(BBQKitchenManager.instance != null)
			{
				BBQKitchenManager.instance.EnableDustBinCollider();
			}
			break;
		case 7:
			if(BreakfastKitchenManager.instance != null)
			{
				BreakfastKitchenManager.instance.EnableDustBinCollider();
			}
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
}
