/*
 * Drives the upgrade menu's lock, unlock and upgrade display for ingredient, product and kitchen
 * appliance slots. CheckLockedItemsForBreakFast decides which slots are open, using fixed indices
 * plus the Global unlock flags, and passes each decision to the three Set...Availabilty helpers.
 * Each helper switches a slot's info and image against its lock icon and unlock-level text, and
 * reads per-city data from UpgradeManager indexed by Global.cityID. UpdateIngredientsUI then fills
 * every ingredient slot with next-level costs, sprite, info text, XP and level pips, and counts
 * affordable upgrades. Every method here reads only entry [0] of each details array.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Appliances 0–4, ingredients 0–2 and product 2 are always opened. Every other slot is set in
	/// both branches of its flag test, so a slot that was open on an earlier call is locked again
	/// when its flag reads zero. Any nonzero flag value counts as unlocked. One flag can open an
	/// ingredient and an appliance together, as with bacon (ingredient 3 and appliance 5).
	/// </summary>
	private void CheckLockedItemsForBreakFast()
	{
		this.SetKitchenApplianceAvailabilty(3, true);
		this.SetKitchenApplianceAvailabilty(2, true);
		this.SetKitchenApplianceAvailabilty(1, true);
		this.SetKitchenApplianceAvailabilty(0, true);
		this.SetKitchenApplianceAvailabilty(4, true);
		this.SetIngredientsAvailabilty(0, true);
		this.SetIngredientsAvailabilty(1, true);
		this.SetIngredientsAvailabilty(2, true);
		this.SetProductAvailabilty(2, true);
		if (Global.BaconUnlocked != 0)
		{
			this.SetIngredientsAvailabilty(3, true);
			this.SetKitchenApplianceAvailabilty(5, true);
		}
		else
		{
			this.SetIngredientsAvailabilty(3, false);
			this.SetKitchenApplianceAvailabilty(5, false);
		}
		if (Global.SausageUnlocked != 0)
		{
			this.SetIngredientsAvailabilty(4, true);
			this.SetKitchenApplianceAvailabilty(7, true);
		}
		else
		{
			this.SetIngredientsAvailabilty(4, false);
			this.SetKitchenApplianceAvailabilty(7, false);
		}
		if (Global.BakedBeanUnlocked != 0)
		{
			this.SetIngredientsAvailabilty(5, true);
		}
		else
		{
			this.SetIngredientsAvailabilty(5, false);
		}
		if (Global.PancakeUnlocked != 0)
		{
			this.SetProductAvailabilty(1, true);
			this.SetKitchenApplianceAvailabilty(6, true);
		}
		else
		{
			this.SetProductAvailabilty(1, false);
			this.SetKitchenApplianceAvailabilty(6, false);
		}
		if (Global.BreakfastDanishPastryUnlock != 0)
		{
			this.SetProductAvailabilty(0, true);
		}
		else
		{
			this.SetProductAvailabilty(0, false);
		}
	}

	/// <summary>
	/// The true state shows info and image and hides the lock icon and unlock text, and the false
	/// state does the reverse. ingredientID indexes both the UI array and the per-city
	/// UpgradeManager array, so the two must line up and hold that index.
	/// </summary>
	private void SetIngredientsAvailabilty(int ingredientID, bool availability)
	{
		this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemInfo.SetActive(availability);
		// In city 6, ids 1, 2 and 8 switch the image's parent object. The next statement after
		// this if/else switches the image object itself for every city, so in city 6 those ids get
		// both the parent and the image set to the same state.
		if (Global.cityID == 6 && (ingredientID == 1 || ingredientID == 8 || ingredientID == 2))
		{
			this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemImage.transform.parent.gameObject.SetActive(availability);
		}
		else
		{
			this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemImage.gameObject.SetActive(availability);
		}
		this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemImage.gameObject.SetActive(availability);
		// Using the negated flag keeps the lock icon and unlock text visible exactly when the info
		// and image are hidden.
		this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].lockImgObj.SetActive(!availability);
		this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].unlockLevelText.gameObject.SetActive(!availability);
		if (!availability)
		{
			// The text joins the localized "itemUnlockLvl" string, a space and the city's
			// unlockLevel. With an unlockLevel of 5 it reads as that string followed by " 5".
			this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].unlockLevelText.text = Localization.Get("itemUnlockLvl") + " " + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[ingredientID].unlockLevel;
		}
		else
		{
			// Clearing the text stops an old unlock message from staying once the slot opens.
			this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].unlockLevelText.text = string.Empty;
			switch (Global.cityID)
			{
			// Only city 0 has extra handling here. For ids 2 and up, the last child of itemInfo is
			// shown while upgradeLevel is 0 and hidden after the first upgrade. In other cities
			// that child keeps whatever state it had.
			case 0:
				if (ingredientID >= 2)
				{
					if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[ingredientID].upgradeLevel == 0)
					{
						this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemInfo.transform.GetChild(this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemInfo.transform.childCount - 1).gameObject.SetActive(true);
					}
					else
					{
						this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemInfo.transform.GetChild(this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Info and image are switched only while upgradeLevel is at most maxUpgradeLevel. Otherwise
	/// they keep their earlier state, while the lock icon and unlock text still follow
	/// availability.
	/// </summary>
	private void SetProductAvailabilty(int productID, bool availability)
	{
		if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel <= UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].maxUpgradeLevel)
		{
			this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.SetActive(availability);
			this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemImage.gameObject.SetActive(availability);
		}
		this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].lockImgObj.SetActive(!availability);
		this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].unlockLevelText.gameObject.SetActive(!availability);
		if (!availability)
		{
			this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].unlockLevelText.text = Localization.Get("itemUnlockLvl") + " " + UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].unlockLevel;
			
			// While locked, one product per city shows its first gold cost (upgradeCostGolds[0])
			// in gemForUnlock. That product is ids 4 and 5 in city 0, id 2 in cities 1–5, and id 0
			// in cities 6–7. Any other city id matches no case, so nothing is written.
			switch (Global.cityID)
			{
			case 0:
				if (productID == 4 || productID == 5)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeCostGolds[0].ToString();
				}
				break;
			case 1:
				if (productID == 2)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeCostGolds[0].ToString();
				}
				break;
			case 2:
				if (productID == 2)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeCostGolds[0].ToString();
				}
				break;
			case 3:
				if (productID == 2)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeCostGolds[0].ToString();
				}
				break;
			case 4:
				if (productID == 2)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeCostGolds[0].ToString();
				}
				break;
			case 5:
				if (productID == 2)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeCostGolds[0].ToString();
				}
				break;
			case 6:
				if (productID == 0)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeCostGolds[0].ToString();
				}
				break;
			case 7:
				if (productID == 0)
				{
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForUnlock.text = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeCostGolds[0].ToString();
				}
				break;
			}

		}
		else
		{
			this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].unlockLevelText.text = string.Empty;

			// When open, each city's special product shows a gem refill button while its Global
			// count is zero. Each city uses its own count and refill-cost table, and the table is
			// indexed by the product's current upgradeLevel, so it needs an entry for every level
			// up to maxUpgradeLevel.
			switch (Global.cityID)
			{
			case 0:
				if (productID == 5)
				{
					Vector2 infoTextPos = Vector2.zero;
					// When the count is zero, the refill cost is shown and the info text's parent
					// sits at (-42, -37). When some stock remains, the refill button is hidden and
					// the info drops to (-42, -55), 18 units lower, to take its place.
					if (Global.SI_2_Count == 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						infoTextPos = new Vector2(-42f, -37f);
					}
					else
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						infoTextPos = new Vector2(-42f, -55f);
					}
					
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = infoTextPos;
				}
				
				// For city 0 products 1 and up, the last child of itemInfo is shown only while
				// upgradeLevel is 0. Product 5 also needs refilledOnceSI1 to be false. Any upgrade
				// level above 0 hides it.
				if (productID >= 1)
				{
					if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel == 0)
					{
						if (productID == 5)
						{
							if (!UpgradeMenuState.refilledOnceSI1)
							{
								this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.childCount - 1).gameObject.SetActive(true);
							}
							else
							{
								this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
							}
						}
						else
						{
							this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.childCount - 1).gameObject.SetActive(true);
						}
						
					}
					else
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.GetChild(this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				break;
			case 1:
				// Cities 1 through 7 follow the same refill pattern as city 0 product 5. The
				// product id differs by city: 2 for cities 1–5 and 0 for cities 6–7.
				if (productID == 2)
				{
					Vector2 infoTextPos = Vector2.zero;
					if (Global.ChocolateTruffleCount == 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						infoTextPos = new Vector2(-42f, -37f);
					}
					else
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						infoTextPos = new Vector2(-42f, -55f);
					}
					
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = infoTextPos;
				}
				break;
			case 2:
				if (productID == 2)
				{
					Vector2 infoTextPos = Vector2.zero;
					if (Global.ChurrosCount == 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						infoTextPos = new Vector2(-42f, -37f);
					}
					else
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						infoTextPos = new Vector2(-42f, -55f);
					}
					
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = infoTextPos;
				}
				break;
			case 3:
				if (productID == 2)
				{
					Vector2 infoTextPos = Vector2.zero;
					if (Global.DonutCount == 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						infoTextPos = new Vector2(-42f, -37f);
					}
					else
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						infoTextPos = new Vector2(-42f, -55f);
					}
					
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = infoTextPos;
				}
				break;
			case 4:
				if (productID == 2)
				{
					Vector2 infoTextPos = Vector2.zero;
					if (Global.CookiesCount == 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						infoTextPos = new Vector2(-42f, -37f);
					}
					else
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						infoTextPos = new Vector2(-42f, -55f);
					}
					
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = infoTextPos;
				}
				break;
			case 5:
				if (productID == 2)
				{
					Vector2 infoTextPos = Vector2.zero;
					if (Global.AsianPuddingCount == 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						infoTextPos = new Vector2(-42f, -37f);
					}
					else
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						infoTextPos = new Vector2(-42f, -55f);
					}
					
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = infoTextPos;
				}
				break;
			case 6:
				if (productID == 0)
				{
					Vector2 infoTextPos = Vector2.zero;
					if (Global.BBQKeyLimePieCount == 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						infoTextPos = new Vector2(-42f, -37f);
					}
					else
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						infoTextPos = new Vector2(-42f, -55f);
					}
					
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = infoTextPos;
				}
				break;
			case 7:
				if (productID == 0)
				{
					Vector2 infoTextPos = Vector2.zero;
					if (Global.BreakfastDanishPastryCount == 0)
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(true);
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.text = UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[productID].upgradeLevel].ToString();
						infoTextPos = new Vector2(-42f, -37f);
					}
					else
					{
						this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].gemForRefill.transform.parent.gameObject.SetActive(false);
						infoTextPos = new Vector2(-42f, -55f);
					}
					
					this.productUpgradeDetails[0].upgradeDetailsForProduct[productID].itemInfoText.transform.parent.GetComponent<RectTransform>().localPosition = infoTextPos;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Follows the same show and hide pattern as the ingredient helper. It has no city-6 parent
	/// case and no max-level guard, so info and image always follow availability.
	/// </summary>
	private void SetKitchenApplianceAvailabilty(int applianceID, bool availability)
	{
		this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemInfo.SetActive(availability);
		this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemImage.gameObject.SetActive(availability);
		this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].lockImgObj.SetActive(!availability);
		this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].unlockLevelText.gameObject.SetActive(!availability);
		if (!availability)
		{
			this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].unlockLevelText.text = Localization.Get("itemUnlockLvl") + " " + UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[applianceID].unlockLevel;
		}
		else
		{
			this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].unlockLevelText.text = string.Empty;
			switch (Global.cityID)
			{
			case 0:
				// In city 0, appliances 3 and up show the last child of itemInfo while
				// upgradeLevel is 0 and hide it once upgraded.
				if (applianceID >= 3)
				{
					if (UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[applianceID].upgradeLevel == 0)
					{
						this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemInfo.transform.GetChild(this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemInfo.transform.childCount - 1).gameObject.SetActive(true);
					}
					else
					{
						this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemInfo.transform.GetChild(this.kitchenUpgradeDetails[0].upgradeDetailsForKitchen[applianceID].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
					}
				}
				break;
			}
		}
	}
	/// <summary>
	/// Refreshes every ingredient slot in order. Slot i is paired with ingredientUpgrade[i] of the
	/// current city, so the UI array must not be longer than the city's data array. The static
	/// availableIngredients counter is only incremented in this method, never reset.
	/// </summary>
	public void UpdateIngredientsUI()
	{
		for (int i = 0; i < this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length; i++)
		{
			this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemTransform.gameObject.SetActive(true);
			this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemLable.text = Localization.Get(this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].name);
			IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
			string ingredientName = ingredientUpgrade.ingredientName;
			int upgradeLevel = ingredientUpgrade.upgradeLevel;
			int maxUpgradeLevel = ingredientUpgrade.maxUpgradeLevel;
			// Below the maximum, costs, sprite and XP come from index upgradeLevel + 1, the next
			// level. For example, at level 2 of 4, the costs, sprite and XP all come from index 3.
			// The cost, sprite and XP arrays therefore need maxUpgradeLevel + 1 entries.
			if (upgradeLevel < maxUpgradeLevel)
			{
				Vector2 coinPos;
				Vector2 goldPos;
				
				// Each position depends on the other currency. With both costs nonzero, coin sits
				// at (-35, -90) and gold at (43.2, -90), side by side. With coin 200 and gold 0,
				// the gold badge is hidden and coin is centred at (0, -90).
				if(ingredientUpgrade.upgradeCostCoins[upgradeLevel+1]!=0)
				{
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].coinForUpgrade.text = ingredientUpgrade.upgradeCostCoins[upgradeLevel + 1].ToString();
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].coinForUpgrade.transform.parent.gameObject.SetActive(true);
					goldPos = new Vector2(43.2f, -90f);
				}
				else
				{
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].coinForUpgrade.transform.parent.gameObject.SetActive(false);
					goldPos = new Vector2(0f, -90f);
				}
				
				if(ingredientUpgrade.upgradeCostGolds[upgradeLevel+1]!=0)
				{
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].goldForUpgrade.text = ingredientUpgrade.upgradeCostGolds[upgradeLevel + 1].ToString();
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].goldForUpgrade.transform.parent.gameObject.SetActive(true);
					coinPos = new Vector2(-35f, -90f);
				}
				else
				{
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].goldForUpgrade.transform.parent.gameObject.SetActive(false);
					coinPos = new Vector2(0f, -90f);
				}
				
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemImage.sprite = this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSprite[upgradeLevel + 1];
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].coinForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = coinPos;
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].goldForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = goldPos;
				// itemInfo is active only for slots left open by the availability helpers and not
				// maxed out, so locked slots are never counted. A zero cost always passes its half
				// of the affordability check.
				if (this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.activeSelf)
				{
					if (ingredientUpgrade.upgradeCostCoins[upgradeLevel + 1] <= GameManager.TC && ingredientUpgrade.upgradeCostGolds[upgradeLevel + 1] <= GameManager.TG)
					{
						// An affordable slot turns on menu indicator 1, the second-to-last child
						// of itemInfo, the highlight and the animator. It then increments the
						// counter and writes it into the Text on the indicator's last child. For
						// example, three affordable ingredients in one pass raise the counter by
						// three.
						if (!this.availabilityIndicators.indicators[1].activeSelf)
						{
							this.availabilityIndicators.indicators[1].SetActive(true);
						}
						this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 2).gameObject.SetActive(true);
						this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].highLight.SetActive(true);
						if (this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator != null)
						{
							this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator.enabled = true;
						}
						UpgradeMenuState.availableIngredients++;
						this.availabilityIndicators.indicators[1].transform.GetChild(this.availabilityIndicators.indicators[1].transform.childCount - 1).GetComponent<Text>().text = UpgradeMenuState.availableIngredients.ToString();
					}
					else
					{
						this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 2).gameObject.SetActive(false);
						this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].highLight.SetActive(false);
						if (this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator != null)
						{
							// Rebind returns the animated properties to their defaults before the
							// animator is disabled, so the item does not stay frozen in a
							// mid-animation pose.
							this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator.Rebind();
							this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator.enabled = false;
						}
					}
				}
				// City ids below 8 pass the info string through LocalizeAndReplaceVal, while 8 and
				// above show it raw. The info text uses the current level index, unlike the costs,
				// which use the next level.
				if (Global.cityID < 8)
				{
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoText.text = Localization.LocalizeAndReplaceVal(this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoString[upgradeLevel]);
				}
				else
				{
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoText.text = this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfoString[upgradeLevel];
				}
				// Shows the XP reward for the next level with a leading plus sign, for example
				// "+50".
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].xpText.text = "+" + ingredientUpgrade.xpRewarded[upgradeLevel + 1].ToString();
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeMaxedOut.SetActive(false);
			}
			else
			{
				// At or above the maximum, the slot shows the sprite for its current level, hides
				// the cost panel and shows the maxed marker. Its highlight and animation are
				// stopped, and it is never counted as affordable.
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemImage.sprite = this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemSprite[upgradeLevel];
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.SetActive(false);
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeMaxedOut.SetActive(true);
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].highLight.SetActive(false);
				if (this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator != null)
				{
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator.Rebind();
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemAnimator.enabled = false;
				}
			}
			// Shows a frame for each of the first maxUpgradeLevel pips, then fills the first
			// upgradeLevel of them. At level 2 of 4 that gives four frames with two filled.
			// Neither loop turns any pip off, so pips switched on earlier stay on.
			for (int j = 0; j < maxUpgradeLevel; j++)
			{
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(true);
			}
			for (int k = 0; k < upgradeLevel; k++)
			{
				this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeLevelIndicator[k].SetActive(true);
			}
		}
		// City 7 runs an extra pass over ingredients 3 to 5. Any of them with a nonzero
		// upgradeLevel has the last child of its itemInfo hidden. This needs at least six
		// ingredient slots in both the UI and the city data.
		if (Global.cityID == 7)
		{
			for (int i = 3; i <= 5; i++)
			{
				IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[i];
				if (ingredientUpgrade.upgradeLevel != 0)
				{
					this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.GetChild(this.ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
				}
			}
		}
	}
}
