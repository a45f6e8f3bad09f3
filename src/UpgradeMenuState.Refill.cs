/*
 * Sells gem-paid refills of each kitchen's special product, refreshes the upgrade menu's
 * availability badges, and handles the back, next and store buttons of the upgrade screen. Every
 * Refill method runs the same sequence. It first stops during onboarding or when the count is
 * already full. It then prices the refill from a cost table indexed by the upgrade level of one
 * product slot of the current city. If gems are short, it shows the not-enough-gems popup, pausing
 * the game first when in play. Otherwise it fills the count, charges the gems and refreshes the
 * treasury and upgrade UI. Global.cityID picks which kitchen manager singleton is touched, and the
 * storeID set on a failed refill is read later by OnStoreClick.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Only city ids 0 to 7 reach a manager; any other id does nothing, and a manager whose
	/// singleton is null is skipped, so calling this outside a kitchen scene is harmless.
	/// </summary>
	private void DisableDustBinCollider()
	{
		print(" Global.cityID " + Global.cityID);
		switch (Global.cityID)
		{
		case 0:
			if (KitchenManager.instance != null)
			{
				KitchenManager.instance.DisableDustBinCollider();
			}
			break;
		case 1:
			if (PizzaKitchenManager.instance != null)
			{
				PizzaKitchenManager.instance.DisableDustBinCollider();
			}
			break;
		case 2:
			if (MaxiconKitchenManager.instance != null)
			{
				MaxiconKitchenManager.instance.DisableDustBinCollider();
			}
			break;
		case 3:
			if (BakeryKitchenManager.instance != null)
			{
				BakeryKitchenManager.instance.DisableDustBinCollider();
			}
			break;
		case 4:
			if (SandwichKitchenManager.instance != null)
			{
				SandwichKitchenManager.instance.DisableDustBinCollider();
			}
			break;
		case 5:
			if (AsianKitchenManager.instance != null)
			{
				AsianKitchenManager.instance.DisableDustBinCollider();
			}
			break;
		case 6:
			if (BBQKitchenManager.instance != null)
			{
				BBQKitchenManager.instance.DisableDustBinCollider();
			}
			break;
		case 7:
			if (BreakfastKitchenManager.instance != null)
			{
				BreakfastKitchenManager.instance.DisableDustBinCollider();
			}
			break;
		}
	}

	public void RefillCookies()
	{
		// Returns silently, with no sound or charge, while onboarding plays or when the stock is
		// already at or above its maximum.
		if (OnBoarding.instance.onBoardingPlaying || Global.CookiesCount >= UpgradeManager.maxCountCookies)
		{
			return;
		}
		// The price comes from the upgrade level of product slot 2 of the current city, e.g. level
		// 1 reads refillCostCookies[1]; the strict less-than means an exact balance is enough to
		// buy.
		if (GameManager.TG < UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				// The game is paused and SFX muted only when the refill is attempted from the
				// in-game state, so the popup does not cover a running kitchen.
				Time.timeScale = 0f;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			// Store tab 1 and a call-to-action source of product name plus "_" are recorded so a
			// following OnStoreClick opens that tab with this origin.
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		if (GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		// The stock is set straight to the maximum for a flat price, so refilling from 3 of 10
		// costs the same as from 9 of 10.
		Global.CookiesCount = UpgradeManager.maxCountCookies;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			// The in-game item display is only filled when the in-game state is current; from
			// menus just the saved count changes.
			SpecialItem2.instance.Fill();
		}
		if (!refilledOnceCookies)
		{
			refilledOnceCookies = true;
		}
		// Charged with the same index expression used for the check, so the amount taken matches
		// the amount tested.
		GameManager.TG -= UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		Global.totalGemsSpent += UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();
		CheckAchievement();
		// The tray is re-enabled only when the sandwich kitchen is loaded.
		if (SandwichKitchenManager.instance != null)
		{
			SandwichKitchenManager.instance.cookiesTray.enabled = true;
		}
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		// The locked-item check and the upgrade list refresh run after the gem balance drops, so
		// items the player can no longer afford are shown as such.
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Same sequence as RefillCookies, applied to the pudding count, its own cost table and its own
	/// refilled-once flag, still priced from product slot 2.
	/// </summary>
	public void RefillPudding()
	{
		if (OnBoarding.instance.onBoardingPlaying || Global.AsianPuddingCount >= UpgradeManager.maxCountPudding)
		{
			return;
		}
		if (GameManager.TG < UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0f;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		if (GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		Global.AsianPuddingCount = UpgradeManager.maxCountPudding;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}
		if (!refilledOnceAsianPudding)
		{
			refilledOnceAsianPudding = true;
		}
		GameManager.TG -= UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		Global.totalGemsSpent += UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();
		CheckAchievement();
		// The pudding tray exists only in the Asian kitchen, so this step is skipped elsewhere.
		if (AsianKitchenManager.instance != null)
		{
			AsianKitchenManager.instance.puddingTray.enabled = true;
		}
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Same sequence as RefillCookies for donuts, priced from product slot 2; here the bakery tray
	/// is re-enabled before the achievement check.
	/// </summary>
	public void RefillDonuts()
	{
		if (OnBoarding.instance.onBoardingPlaying || Global.DonutCount >= UpgradeManager.maxCountDonuts)
		{
			return;
		}
		if (GameManager.TG < UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0f;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		if (GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		Global.DonutCount = UpgradeManager.maxCountDonuts;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}
		if (!refilledOnceDonuts)
		{
			refilledOnceDonuts = true;
		}
		GameManager.TG -= UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		Global.totalGemsSpent += UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();
		if (BakeryKitchenManager.instance != null)
		{
			BakeryKitchenManager.instance.donutTray.enabled = true;
		}
		CheckAchievement();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Unlike the cookie, pudding and donut refills, this one prices from product slot 0 and also
	/// uses slot 0's name for the call-to-action source.
	/// </summary>
	public void RefillKeyLime()
	{
		if (OnBoarding.instance.onBoardingPlaying || Global.BBQKeyLimePieCount >= UpgradeManager.maxCountKeyLime)
		{
			return;
		}
		if (GameManager.TG < UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0f;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		if (GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		Global.BBQKeyLimePieCount = UpgradeManager.maxCountKeyLime;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}
		if (!refilledOnceBBQ_KeyLime)
		{
			refilledOnceBBQ_KeyLime = true;
		}
		GameManager.TG -= UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
		Global.totalGemsSpent += UpgradeManager.refillCostBBQ_KeyLime[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
		InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();
		CheckAchievement();
		if (BBQKitchenManager.instance != null)
		{
			// The key lime pie tray belongs to the BBQ kitchen and is re-enabled only when that
			// kitchen is loaded.
			BBQKitchenManager.instance.KeyLimePieTray.enabled = true;
		}
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Priced from product slot 0 like the key lime refill; no tray is re-enabled after this
	/// purchase.
	/// </summary>
	public void RefillDanishPastry()
	{
		if (OnBoarding.instance.onBoardingPlaying || Global.BreakfastDanishPastryCount >= UpgradeManager.maxCountDanishPastry)
		{
			return;
		}
		if (GameManager.TG < UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel])
		{
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				Time.timeScale = 0f;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].productName + "_";
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		if (GetComponent<InGameState>().refillSpecialItem2.activeSelf)
		{
			GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
		}
		Global.BreakfastDanishPastryCount = UpgradeManager.maxCountDanishPastry;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SpecialItem2.instance.Fill();
		}
		if (!refilledOnceDanishPastry)
		{
			refilledOnceDanishPastry = true;
		}
		GameManager.TG -= UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
		Global.totalGemsSpent += UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
		InGameState.instance.refillPopup.SetActive(false);
		EnableDustBinCollider();
		CheckAchievement();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		CheckLockedItems();
		UpdateUpgradeItems();
	}

	/// <summary>
	/// Recomputes the upgrade lists and then the red availability badges built from the two
	/// counters.
	/// </summary>
	public void UpdateUpgradeItems()
	{
		// Both counters are zeroed before the three UI updates run and are read only after them,
		// so each refresh starts from zero rather than adding to the last one.
		availableIngredients = (availableKitchenItems = 0);
		UpdateApplianceUI();
		UpdateIngredientsUI();
		UpdateProductsUI();
		UpgradeManager.CalculateUpgradeAffected();
		// Indicator 1 tracks ingredients and indicator 0 tracks kitchen items; each is shown only
		// when its own counter is non-zero.
		if (availableIngredients == 0)
		{
			availabilityIndicators.indicators[1].SetActive(false);
		}
		else
		{
			availabilityIndicators.indicators[1].SetActive(true);
		}
		if (availableKitchenItems == 0)
		{
			availabilityIndicators.indicators[0].SetActive(false);
		}
		else
		{
			availabilityIndicators.indicators[0].SetActive(true);
		}
		// Indicators from index 2 upward are only touched outside the upgrade menu and only when
		// the array has more than two entries.
		if (MenuSystem.instance.CurrentStateID != StateID.UpgradeMenuState && availabilityIndicators.indicators.Length > 2)
		{
			// They show the combined total, e.g. 2 kitchen items plus 3 ingredients gives a badge
			// reading "5", and they are hidden when the total is 0.
			int num = availableKitchenItems + availableIngredients;
			for (int i = 2; i < availabilityIndicators.indicators.Length; i++)
			{
				if (num == 0)
				{
					availabilityIndicators.indicators[i].SetActive(false);
					continue;
				}
				availabilityIndicators.indicators[i].SetActive(true);
				// The number is written to the Text on the indicator's last child, so each of
				// these indicators must keep its label as the final child.
				availabilityIndicators.indicators[i].transform.GetChild(availabilityIndicators.indicators[i].transform.childCount - 1).GetComponent<Text>().text = num.ToString();
			}
		}
	}

	/// <summary>
	/// Ignored entirely during onboarding; during a level-up it only plays the disabled tap sound
	/// and stays on this screen.
	/// </summary>
	public void OnClickBackButton()
	{
		if (!OnBoarding.instance.onBoardingPlaying)
		{
			if (Global.isPlayerLevelUp)
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
				return;
			}
			// Open popups are closed and their text cleared before leaving, so a stale message
			// does not reappear when the popup is next shown.
			if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
			{
				MainMenuState.instance.notificationPopUp.SetActive(false);
				MainMenuState.instance.notificationText.text = string.Empty;
				MainMenuState.instance.notificationTitleText.text = string.Empty;
			}
			if (MainMenuState.instance.textPopUp.activeInHierarchy)
			{
				MainMenuState.instance.textPopUp.SetActive(false);
				MainMenuState.instance.popupText.text = string.Empty;
			}
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			// Returns to whatever state backID holds rather than a fixed screen.
			MenuSystem.instance.changeState(backID, false);
		}
	}

	/// <summary>
	/// Same guards and popup clearing as the back button, but it always moves to level selection.
	/// </summary>
	public void OnClickNextButton()
	{
		if (!OnBoarding.instance.onBoardingPlaying)
		{
			if (Global.isPlayerLevelUp)
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
				return;
			}
			if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
			{
				MainMenuState.instance.notificationPopUp.SetActive(false);
				MainMenuState.instance.notificationText.text = string.Empty;
				MainMenuState.instance.notificationTitleText.text = string.Empty;
			}
			if (MainMenuState.instance.textPopUp.activeInHierarchy)
			{
				MainMenuState.instance.textPopUp.SetActive(false);
				MainMenuState.instance.popupText.text = string.Empty;
			}
			// With an enabled and unlocked challenge, the teleport effect is placed 26 units above
			// the current challenge level's truck.
			if (Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID])
			{
				((Component)levelSelectionScript.teleportEffect).transform.localPosition = new Vector2(levelSelectionScript.challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelSelectionScript.challengeLevelDetails[Global.challangeCurrentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
			}
			else if (CitySelectionState.levelCompleted != Global.totalLevelsPerCity[Global.cityID])
			{
				((Component)levelSelectionScript.teleportEffect).transform.localPosition = new Vector2(levelSelectionScript.levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.x, levelSelectionScript.levelDetails[Global.currentLevelNo[Global.cityID]].truckObj.transform.localPosition.y + 26f);
			}
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			MenuSystem.instance.changeState(StateID.LevelSelectionState, false);
		}
	}

	/// <summary>
	/// Unlike the other buttons this has no onboarding check; only a level-up blocks it.
	/// </summary>
	public void OnStoreClick()
	{
		if (Global.isPlayerLevelUp)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		((Component)MenuSystem.instance).GetComponent<StoreMenuState>().OnClickStoreState();
		((Component)MenuSystem.instance).GetComponent<StoreMenuState>().OnClickChooseInApp(CitySelectionState.instance.storeID);
		storeOkButton.SetActive(false);
	}

	/// <summary>
	/// Puts both scroll grids back at their saved positions before regridding and reordering the
	/// items.
	/// </summary>
	private void ResetScrollArea()
	{
		appliancesGrid.localPosition = appliancesGridPos;
		ingredientsGrid.localPosition = ingredientsGridPos;
		ResetGrid();
		SetSequence();
		// Only cities 0, 2, 5, 6 and 7 have an auto-cooker flag here; cities 1, 3 and 4 leave that
		// UI unchanged.
		switch (Global.cityID)
		{
		case 0:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForPasta);
			break;
		case 2:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForMaxicon);
			break;
		case 5:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForAsian);
			break;
		case 6:
			SetUIForAutoCooker(Global.isAutoOvenEnabledForBBQ);
			break;
		case 7:
			SetUIForAutoCooker(Global.isAutoCookerEnabledForBreakfast);
			break;
		}
	}

	/// <summary>
	/// Reorders only the first entry of each details array, moving each item to the sibling index
	/// given by its priority.
	/// </summary>
	private void SetSequence()
	{
		for (int i = 0; i < kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length; i++)
		{
			// Calls run in array order, and each SetSiblingIndex shifts the siblings around it, so
			// the final order depends on both the priorities and the sequence of these calls.
			kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].itemTransform.SetSiblingIndex(kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].priority);
		}
		for (int i = 0; i < ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length; i++)
		{
			ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].itemTransform.SetSiblingIndex(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].priority);
		}
		for (int i = 0; i < productUpgradeDetails[0].upgradeDetailsForProduct.Length; i++)
		{
			productUpgradeDetails[0].upgradeDetailsForProduct[i].itemTransform.SetSiblingIndex(productUpgradeDetails[0].upgradeDetailsForProduct[i].priority);
		}
	}

	/// <summary>
	/// Counts every upgrade made in the game and sends the second-upgrade analytics event once,
	/// when the count reaches 2.
	/// </summary>
	private void CalculateTotalUpgradesNumber()
	{
		Global.NumberOfUpgardesDoneThroughoutTheGame++;
		if (Global.NumberOfUpgardesDoneThroughoutTheGame == 2 && !Global.IsFTUE026_SecondUpgradeDone)
		{
			// The flag is set before the event is sent, so the event is not repeated even if the
			// count is later reset to 2.
			Global.IsFTUE026_SecondUpgradeDone = true;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_second_upgrade_done);
		}
	}
}
