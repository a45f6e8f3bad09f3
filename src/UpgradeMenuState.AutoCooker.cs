/*
 * Drives the upgrade menu's auto-cooker feature for five cities, chosen by Global.cityID values 0,
 * 2, 5, 6 and 7. SetUIForAutoCooker sets the panel and its unlock, toggle, on and off buttons from
 * the Global unlocked and purchased flags and the enabled state it is given. It also hides the
 * manual pan panels while that state is true and resizes the appliances grid to its active
 * children. ToggleAutoCooker flips a city's enabled flag, and the Unlock methods charge gemCost
 * and set the purchased and enabled flags; both then call SetUIForAutoCooker and afterwards move
 * an active panel to the front of its siblings. isToggleClicked, set only by ToggleAutoCooker, is
 * what lets the refresh reposition the grid as well as resize it, and the SaveDate and LoadDate
 * pairs keep one start date per city in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Refreshes the active city's auto-cooker UI for the given enabled state; ToggleAutoCooker and
	/// the Unlock methods pass that city's own enabled flag. A cityID other than 0, 2, 5, 6 or 7
	/// changes nothing and leaves isToggleClicked as it was. Each branch runs the same order: panel
	/// and buttons, manual pan panels, a count of active grid children, the panel moved last among
	/// its siblings, then grid size and, after a toggle, grid position.
	/// </summary>
	public void SetUIForAutoCooker(bool isAutoCookerEnabled)
	{
		//Pasta - Italian
		if (Global.cityID == 0)
		{
			// The unlocked flag alone decides whether the panel shows, and activeSelf is read back
			// right after, so the button setup below runs only for an unlocked city.
			bool isUnlockedForPasta = Global.isAutoCookerUnlockedForPasta;
			autoCookerPanel.SetActive(isUnlockedForPasta);
			if (autoCookerPanel.activeSelf)
			{
				//Purchased
				if (Global.isAutoCookerPurchased)
				{
					// A purchased cooker swaps the unlock button for the toggle, and exactly one
					// of the on and off buttons is shown, chosen by the argument rather than by a
					// Global flag.
					autoCookerUnlockButton.SetActive(false);
					autoCookerToggleButton.SetActive(true);
	
					if (isAutoCookerEnabled)
					{
						autoCookerOffButton.SetActive(false);
						autoCookerOnButton.SetActive(true);
					}
					else
					{
						autoCookerOffButton.SetActive(true);
						autoCookerOnButton.SetActive(false);
					}
	
				}
				else
				{
					// Not yet purchased: only the unlock button shows, and the on and off buttons
					// keep whatever state they already had.
					autoCookerUnlockButton.SetActive(true);
					autoCookerToggleButton.SetActive(false);
				}
			}
	
			// The manual pan panels follow only the argument, not the unlocked or purchased flags,
			// so passing true hides them even when the auto-cooker panel itself is hidden.
			if (isAutoCookerEnabled)
			{
				redSaucePanPanel.SetActive(false);
				whiteSaucePanPanel.SetActive(false);
			}
			else
			{
				redSaucePanPanel.SetActive(true);
				whiteSaucePanPanel.SetActive(true);
			}
	
	
			// Counts the grid's children whose own activeSelf is true; this ignores whether the
			// grid itself is active, so ToggleAutoCooker switching the grid off around this call
			// does not change the count. Hidden pan panels drop out of the count only if they are
			// children of appliancesGrid.
			int availableItemCount = 0;
			int gridItemWidth = 210;
			int gridItemCount = appliancesGrid.transform.childCount;
			for (int i = 0; i < gridItemCount; i ++)
			{
				if (appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					availableItemCount ++;
				}
			}
	
			// The panel goes to the end of its sibling list here; every caller that then finds it
			// active moves it back to the front right after this method returns.
			autoCookerPanel.transform.SetAsLastSibling();
	
			/*elsewhere you should also know for sure that the number of buttons will always be lower or pair*/
			int offset = gridItemCount - availableItemCount;
			// Each inactive child shifts the grid left by half a slot, with gridItemWidth / 2
			// computed in integers as 105. For example, with 6 children and 4 active, offset is 2,
			// newX is appliancesGridPos.x minus 210, and newWidth is 4 × 210 = 840.
			float newX = appliancesGridPos.x - offset * (gridItemWidth / 2);
			float newWidth = availableItemCount * gridItemWidth ;
			// The height is fixed at 300 and the width follows only the active count, so zero
			// active children gives a width of 0.
			appliancesGrid.sizeDelta = new Vector2(newWidth, 300);
	
			/*you should not only resize it, but also reposition it to keep visually centered, you'll just need the info about the original center and the width, knowing you are trimming an even number of buttons =========== it's a bit hard to explain it without drawings so bare with me.*/
			if(isToggleClicked)
			{
				// Only a refresh that follows a toggle moves the grid, and clearing the flag here
				// means a later refresh from an unlock resizes without moving. newX is measured
				// from the stored appliancesGridPos rather than from the grid's current
				// localPosition.
				appliancesGrid.localPosition = new Vector3(newX, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}
		}
		//TexMex
		else if (Global.cityID == 2)
		{
			// Same steps as the cityID 0 branch, reading the Maxicon unlocked and purchased flags
			// and driving the objects held in autoCookerTexMex.
			bool isUnlockedForTexMex = Global.isAutoCookerUnlockedForMaxicon;
			autoCookerTexMex.autoCookerPanelTexMex.SetActive(isUnlockedForTexMex);
			if (autoCookerTexMex.autoCookerPanelTexMex.activeSelf)
			{
				//Purchased
				if (Global.isAutoCookerPurchasedForMaxicon)
				{
					autoCookerTexMex.autoCookerUnlockButtonTexMex.SetActive(false);
					autoCookerTexMex.autoCookerToggleButtonTexMex.SetActive(true);
	
					if (isAutoCookerEnabled)
					{
							autoCookerTexMex.autoCookerOffButtonTexMex.SetActive(false);
							autoCookerTexMex.autoCookerOnButtonTexMex.SetActive(true);
					}
					else
					{
							autoCookerTexMex.autoCookerOffButtonTexMex.SetActive(true);
							autoCookerTexMex.autoCookerOnButtonTexMex.SetActive(false);
					}
				}
				else
				{
					autoCookerTexMex.autoCookerUnlockButtonTexMex.SetActive(true);
					autoCookerTexMex.autoCookerToggleButtonTexMex.SetActive(false);
	
				}
			}
	
			// Three pan panels here, hidden or shown together by the argument.
			if (isAutoCookerEnabled)
			{
				autoCookerTexMex.quesadillaPanPanel.SetActive(false);
				autoCookerTexMex.chickenSteakPanPanel.SetActive(false);
				autoCookerTexMex.chimichangaPanPanel.SetActive(false);
	
			}
			else
			{
				autoCookerTexMex.quesadillaPanPanel.SetActive(true);
				autoCookerTexMex.chickenSteakPanPanel.SetActive(true);
				autoCookerTexMex.chimichangaPanPanel.SetActive(true);
	
			}
	
			int availableItemCount = 0;
			int gridItemWidth = 210;
			int gridItemCount = appliancesGrid.transform.childCount;
			for (int i = 0; i < gridItemCount; i ++)
			{
				if (appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
						availableItemCount ++;
				}
			}
	
			// As in the other branches, the active count above is taken before this sibling move,
			// which changes order but not how many children are active.
			autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsLastSibling();
	
			/*elsewhere you should also know for sure that the number of buttons will always be lower or pair*/
			int offset = gridItemCount - availableItemCount;
			// Same arithmetic as the cityID 0 branch: each inactive child moves the grid 105
			// further left of appliancesGridPos.x.
			float newX = appliancesGridPos.x - offset * (gridItemWidth / 2);
			float newWidth = availableItemCount * gridItemWidth ;
			appliancesGrid.sizeDelta = new Vector2(newWidth, 300);
	
			/*you should not only resize it, but also reposition it to keep visually centered, you'll just need the info about the original center and the width, knowing you are trimming an even number of buttons =========== it's a bit hard to explain it without drawings so bare with me.*/
			if(isToggleClicked)
			{
				appliancesGrid.localPosition = new Vector3(newX, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}
		}
		//Asian
		else if (Global.cityID == 5)
		{
			// Same steps again, using the Asian unlocked and purchased flags and the
			// autoCookerAsian objects, with the tofu, fish and steak pan panels hidden while
			// enabled.
			bool isUnlockedForAsian = Global.isAutoCookerUnlockedForAsian;
			autoCookerAsian.autoCookerPanelAsian.SetActive(isUnlockedForAsian);
			if (autoCookerAsian.autoCookerPanelAsian.activeSelf)
			{
				//Purchased
				if (Global.isAutoCookerPurchasedForAsian)
				{
					autoCookerAsian.autoCookerUnlockButtonAsian.SetActive(false);
					autoCookerAsian.autoCookerToggleButtonAsian.SetActive(true);
	
					if (isAutoCookerEnabled)
					{
							autoCookerAsian.autoCookerOffButtonAsian.SetActive(false);
							autoCookerAsian.autoCookerOnButtonAsian.SetActive(true);
					}
					else
					{
							autoCookerAsian.autoCookerOffButtonAsian.SetActive(true);
							autoCookerAsian.autoCookerOnButtonAsian.SetActive(false);
					}
				}
				else
				{
					autoCookerAsian.autoCookerUnlockButtonAsian.SetActive(true);
					autoCookerAsian.autoCookerToggleButtonAsian.SetActive(false);
	
				}
			}
	
			if (isAutoCookerEnabled)
			{
				autoCookerAsian.tofuPanPanel.SetActive(false);
				autoCookerAsian.fishPanPanel.SetActive(false);
				autoCookerAsian.steakPanPanel.SetActive(false);
	
			}
			else
			{
				autoCookerAsian.tofuPanPanel.SetActive(true);
				autoCookerAsian.fishPanPanel.SetActive(true);
				autoCookerAsian.steakPanPanel.SetActive(true);
	
			}
	
			int availableItemCount = 0;
			int gridItemWidth = 210;
			int gridItemCount = appliancesGrid.transform.childCount;
			for (int i = 0; i < gridItemCount; i ++)
			{
				if (appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
						availableItemCount ++;
				}
			}
	
			autoCookerAsian.autoCookerPanelAsian.transform.SetAsLastSibling();
	
			/*elsewhere you should also know for sure that the number of buttons will always be lower or pair*/
			int offset = gridItemCount - availableItemCount;
			float newX = appliancesGridPos.x - offset * (gridItemWidth / 2);
			float newWidth = availableItemCount * gridItemWidth ;
			appliancesGrid.sizeDelta = new Vector2(newWidth, 300);
	
			/*you should not only resize it, but also reposition it to keep visually centered, you'll just need the info about the original center and the width, knowing you are trimming an even number of buttons =========== it's a bit hard to explain it without drawings so bare with me.*/
			if(isToggleClicked)
			{
				appliancesGrid.localPosition = new Vector3(newX, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}
		}
		// BBQ
		else if (Global.cityID == 6)
		{
			// This branch reads auto-oven flags instead of auto-cooker ones, and its callers pass
			// the oven's enabled flag through the isAutoCookerEnabled parameter.
			bool isUnlockedForBBQ = Global.isAutoOvenUnlockedForBBQ;
			autoOvenBBQ.autoOvenPanel.SetActive(isUnlockedForBBQ);
			if (autoOvenBBQ.autoOvenPanel.activeSelf)
			{
				//Purchased
				if (Global.isAutoOvenPurchasedForBBQ)
				{
					autoOvenBBQ.autoOvenUnlockButtonBBQ.SetActive(false);
					autoOvenBBQ.autoOvenToggleButtonBBQ.SetActive(true);
	
					if (isAutoCookerEnabled)
					{
						autoOvenBBQ.autoOvenOffButtonBBQ.SetActive(false);
						autoOvenBBQ.autoOvenOnButtonBBQ.SetActive(true);
					}
					else
					{
						autoOvenBBQ.autoOvenOffButtonBBQ.SetActive(true);
						autoOvenBBQ.autoOvenOnButtonBBQ.SetActive(false);
					}
				}
				else
				{
					autoOvenBBQ.autoOvenUnlockButtonBBQ.SetActive(true);
					autoOvenBBQ.autoOvenToggleButtonBBQ.SetActive(false);	
				}
			}
	
			// Only one manual panel, macNCheeseOvenPanel, is swapped out here.
			if (isAutoCookerEnabled)
			{
				autoOvenBBQ.macNCheeseOvenPanel.SetActive(false);
			}
			else
			{
				autoOvenBBQ.macNCheeseOvenPanel.SetActive(true);
			}
	
			int availableItemCount = 0;
			int gridItemWidth = 210;
			int gridItemCount = appliancesGrid.transform.childCount;
			for (int i = 0; i < gridItemCount; i ++)
			{
				if (appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					availableItemCount ++;
				}
			}
	
			autoOvenBBQ.autoOvenPanel.transform.SetAsLastSibling();
	
			/*elsewhere you should also know for sure that the number of buttons will always be lower or pair*/
			int offset = gridItemCount - availableItemCount;
			float newX = appliancesGridPos.x - offset * (gridItemWidth / 2);
			float newWidth = availableItemCount * gridItemWidth ;
			appliancesGrid.sizeDelta = new Vector2(newWidth, 300);
	
			/*you should not only resize it, but also reposition it to keep visually centered, you'll just need the info about the original center and the width, knowing you are trimming an even number of buttons =========== it's a bit hard to explain it without drawings so bare with me.*/
			if(isToggleClicked)
			{
				appliancesGrid.localPosition = new Vector3(newX, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}
		}
		// Breakfast
		else if (Global.cityID == 7)
		{
			// The unlocked and purchased flags here are spelled BreakFast, while the enabled flag
			// passed in by the callers is isAutoCookerEnabledForBreakfast.
			bool isUnlockedForBreakfast = Global.isAutoCookerUnlockedForBreakFast;
			autoCookerBreakFast.autoCookerPanelBreakFast.SetActive(isUnlockedForBreakfast);
			if (autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf)
			{
				//Purchased
				if (Global.isAutoCookerPurchasedForBreakFast)
				{
					autoCookerBreakFast.autoCookerUnlockButtonBreakFast.SetActive(false);
					autoCookerBreakFast.autoCookerToggleButtonBreakFast.SetActive(true);
	
					if (isAutoCookerEnabled)
					{
						autoCookerBreakFast.autoCookerOffButtonBreakFast.SetActive(false);
						autoCookerBreakFast.autoCookerOnButtonBreakFast.SetActive(true);
					}
					else
					{
						autoCookerBreakFast.autoCookerOffButtonBreakFast.SetActive(true);
						autoCookerBreakFast.autoCookerOnButtonBreakFast.SetActive(false);
					}
				}
				else
				{
					autoCookerBreakFast.autoCookerUnlockButtonBreakFast.SetActive(true);
					autoCookerBreakFast.autoCookerToggleButtonBreakFast.SetActive(false);
				}
			}
	
			// The egg, bacon and sausage pan panels follow the argument together.
			if (isAutoCookerEnabled)
			{
				autoCookerBreakFast.eggPanPanel.SetActive(false);
				autoCookerBreakFast.baconPanPanel.SetActive(false);
				autoCookerBreakFast.sausagePanPanel.SetActive(false);
			}
			else
			{
				autoCookerBreakFast.eggPanPanel.SetActive(true);
				autoCookerBreakFast.baconPanPanel.SetActive(true);
				autoCookerBreakFast.sausagePanPanel.SetActive(true);
			}
	
			int availableItemCount = 0;
			int gridItemWidth = 210;
			int gridItemCount = appliancesGrid.transform.childCount;
			for (int i = 0; i < gridItemCount; i ++)
			{
				if (appliancesGrid.transform.GetChild(i).gameObject.activeSelf)
				{
						availableItemCount ++;
				}
			}
	
			autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsLastSibling();
	
			/*elsewhere you should also know for sure that the number of buttons will always be lower or pair*/
			int offset = gridItemCount - availableItemCount;
			float newX = appliancesGridPos.x - offset * (gridItemWidth / 2);
			float newWidth = availableItemCount * gridItemWidth ;
			appliancesGrid.sizeDelta = new Vector2(newWidth, 300);
	
			/*you should not only resize it, but also reposition it to keep visually centered, you'll just need the info about the original center and the width, knowing you are trimming an even number of buttons =========== it's a bit hard to explain it without drawings so bare with me.*/
			if(isToggleClicked)
			{
				appliancesGrid.localPosition = new Vector3(newX, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}
		}
	}
		
	/// <summary>
	/// Click handler for the toggle button: it flips the current city's enabled flag only once that
	/// city's cooker has been purchased, then refreshes the UI. The sound, the reset of
	/// availableKitchenItems to 0 and the closing UpdateApplianceUI call happen on every click,
	/// including for unpurchased cookers and unknown cityIDs.
	/// </summary>
	public void ToggleAutoCooker()
	{
		// Set before SetUIForAutoCooker so that call repositions the grid as well as resizing it;
		// SetUIForAutoCooker clears it again in each city branch.
		isToggleClicked = true;
		availableKitchenItems = 0;
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		//Pasta
		if (Global.cityID == 0)
		{
			if (Global.isAutoCookerPurchased)
			{
				// The flag is flipped before the refresh and its new value is passed in, so the on
				// and off buttons and the pan panels show the state after the click.
				Global.isAutoCookerEnabledForPasta = !Global.isAutoCookerEnabledForPasta;
				// The grid is switched off while its children, size and position change and back
				// on afterwards, so it reappears only in its updated layout.
				appliancesGrid.gameObject.SetActive(false);
				SetUIForAutoCooker(Global.isAutoCookerEnabledForPasta);
				// SetUIForAutoCooker left the panel last among its siblings; an active panel is
				// brought to the front here.
				if (autoCookerPanel.activeSelf)
				{
					autoCookerPanel.transform.SetAsFirstSibling();
				}
				appliancesGrid.gameObject.SetActive(true);
			}
		}
		//TexMex
		else if (Global.cityID == 2)
		{
			if (Global.isAutoCookerPurchasedForMaxicon)
			{
				Global.isAutoCookerEnabledForMaxicon = !Global.isAutoCookerEnabledForMaxicon;
				appliancesGrid.gameObject.SetActive(false);
				SetUIForAutoCooker(Global.isAutoCookerEnabledForMaxicon);
				if (autoCookerTexMex.autoCookerPanelTexMex.activeSelf)
				{
					autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsFirstSibling();
				}
				appliancesGrid.gameObject.SetActive(true);
			}
		}
		//Asian
		else if (Global.cityID == 5)
		{
			if (Global.isAutoCookerPurchasedForAsian)
			{
				Global.isAutoCookerEnabledForAsian = !Global.isAutoCookerEnabledForAsian;
				appliancesGrid.gameObject.SetActive(false);
				SetUIForAutoCooker(Global.isAutoCookerEnabledForAsian);
				if (autoCookerAsian.autoCookerPanelAsian.activeSelf)
				{
						autoCookerAsian.autoCookerPanelAsian.transform.SetAsFirstSibling();
				}
				appliancesGrid.gameObject.SetActive(true);
			}
		}
		// BBQ
		else if (Global.cityID == 6)
		{
			if (Global.isAutoOvenPurchasedForBBQ)
			{
				// BBQ flips the oven flag, with the same grid-off, refresh, grid-on sequence.
				Global.isAutoOvenEnabledForBBQ = !Global.isAutoOvenEnabledForBBQ;
				appliancesGrid.gameObject.SetActive(false);

				SetUIForAutoCooker(Global.isAutoOvenEnabledForBBQ);
				if (autoOvenBBQ.autoOvenPanel.activeSelf)
				{
					autoOvenBBQ.autoOvenPanel.transform.SetAsFirstSibling();
				}
				appliancesGrid.gameObject.SetActive(true);
			}
		}
		// Breakfast
		else if (Global.cityID == 7)
		{
			if (Global.isAutoCookerPurchasedForBreakFast)
			{
				Global.isAutoCookerEnabledForBreakfast = !Global.isAutoCookerEnabledForBreakfast;
				appliancesGrid.gameObject.SetActive(false);
				SetUIForAutoCooker(Global.isAutoCookerEnabledForBreakfast);
				if (autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf)
				{
					autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsFirstSibling();
				}
				appliancesGrid.gameObject.SetActive(true);
			}
		}
		UpdateApplianceUI();
	}
	
	/// <summary>
	/// Returns the upgrade UI to a blank state. For the first entry of each of the ingredient,
	/// product and kitchen detail arrays it switches off every highlight, every level indicator and
	/// each indicator's parent, then every child of appliancesGrid and ingredientsGrid. Only index
	/// 0 of each details array is touched, and each array needs at least one entry or the indexer
	/// throws.
	/// </summary>
	void ResetGrid()
	{
			for (int i = 0; i < ingredientUpgradeDetails[0].upgradeDetailsForIngredients.Length; i ++)
			{
				ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].highLight.SetActive(false);
				for (int j = 0; j < ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeLevelIndicator.Length; j ++)
				{
					// The parent is switched off once per indicator, so indicators sharing one
					// parent just repeat the same deactivation.
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(false);
					ingredientUpgradeDetails[0].upgradeDetailsForIngredients[i].upgradeLevelIndicator[j].SetActive(false);
				}
			}
			
			for (int i = 0; i < productUpgradeDetails[0].upgradeDetailsForProduct.Length; i ++)
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
				for (int j = 0; j < productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator.Length; j ++)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(false);
					productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator[j].SetActive(false);
				}
			}
			
			for (int i = 0; i < kitchenUpgradeDetails[0].upgradeDetailsForKitchen.Length; i ++)
			{
				kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].highLight.SetActive(false);
				for (int j = 0; j < kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeLevelIndicator.Length; j ++)
				{
					kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(false);
					kitchenUpgradeDetails[0].upgradeDetailsForKitchen[i].upgradeLevelIndicator[j].SetActive(false);
				}
			}
			
			// appliancesGrid and ingredientsGrid are used as Transforms here, so childCount and
			// GetChild are called on them directly.
			for (int i = 0; i < appliancesGrid.childCount; i ++)
			{
				appliancesGrid.GetChild(i).gameObject.SetActive(false);
			}
			
			for (int i = 0; i < ingredientsGrid.childCount; i ++)
			{
				ingredientsGrid.GetChild(i).gameObject.SetActive(false);
			}
	}
	
	/// <summary>
	/// Buys the Pasta auto-cooker for gemCost 15 and awards xpEarned 100. When GameManager.TG is
	/// below the cost it shows the notEnoughGems popup, shows storeOkButton, sets storeID to 1 and
	/// ctaSource to a label, plays the disabled tap sound and returns with no flag changed. On
	/// success it subtracts the cost, marks the cooker purchased and enabled together, refreshes
	/// the panel, adds to the spent and experience totals and plays the effects.
	/// </summary>
	public void UnlockAutoCookerForPasta()
	{
		int gemCost = 15;
		int xpEarned = 100;

		// Strict less-than: a value exactly equal to gemCost is enough and leaves 0 after the
		// subtraction.
		if (GameManager.TG < gemCost)
		{
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCooker_";
			
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			
			return;
		}

		GameManager.TG -= gemCost;
		MainMenuState.instance.UpdateTreasury();	
		// Purchased and enabled are set together, so the refresh below treats the cooker as on:
		// the pan panels hide, and if the panel is unlocked the toggle shows its on button.
		Global.isAutoCookerPurchased = true;
		Global.isAutoCookerEnabledForPasta = true;

		timerObject.SetActive(false);
		autoCookerGemCost.SetActive(false);

		// isToggleClicked is cleared by each refresh that ToggleAutoCooker triggers, so this call
		// normally resizes the grid without moving it.
		SetUIForAutoCooker(Global.isAutoCookerEnabledForPasta);
		if (autoCookerPanel.activeSelf)
		{
			autoCookerPanel.transform.SetAsFirstSibling();
		}
		// The spent total is raised before CheckAchievement runs.
		Global.totalGemsSpent += gemCost;

		CheckAchievement();

		Global.totalXPEarned += xpEarned;
		PlayerExperience.PX += xpEarned;
		// Global.isPlayerLevelUp is read at the end of the method, after this recalculation and
		// the item refresh.
		PlayerExperience.CalculatePlayerExperience();

		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

	 	// When the unlock info popup is open, its timer is hidden, the popup is closed half a
	 	// second later, and the experience particle starts at the popup's XP object; otherwise it
	 	// starts at the panel's XP object.
	 	if (autoCookerUnlockInfoPopup.activeSelf){
			timerObjectUnlockInfoPopup.SetActive(false); 
			// Invoke finds the method by its string name at run time, so renaming
			// DisableAutoCookerUnlockInfoPopup without changing this string stops the popup from
			// closing with no compile error.
			Invoke("DisableAutoCookerUnlockInfoPopup",0.5f);

				//Exp Particle
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerUnlockInfoPopupXPObj.position, xpHUDTargetPos.position);	
		}
		else
		{
				//Exp Particle
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerXPObj.position, xpHUDTargetPos.position);			
		}

		UpdateUpgradeItems();
		
		if (Global.isPlayerLevelUp)
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
	}
	
	/// <summary>
	/// TexMex purchase: gemCost 30, xpEarned 200, ctaSource AutoCookerTexMex_, and the Maxicon
	/// purchased and enabled flags; the steps and their order match UnlockAutoCookerForPasta.
	/// </summary>
	public void UnlockAutoCookerForTexMex()
	{
		int gemCost = 30;
		int xpEarned = 200;

		if (GameManager.TG < gemCost)
		{
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerTexMex_";
			
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			
			return;
		}

		GameManager.TG -= gemCost;
		MainMenuState.instance.UpdateTreasury();	
		Global.isAutoCookerPurchasedForMaxicon = true;
		Global.isAutoCookerEnabledForMaxicon = true;
		
		// The timer and price objects come from autoCookerTexMex, not from the timerObject and
		// autoCookerGemCost fields used by the Pasta purchase.
		autoCookerTexMex.timerObjectTexMex.SetActive(false);
		autoCookerTexMex.autoCookerGemCostTexMex.SetActive(false);
		
		SetUIForAutoCooker(Global.isAutoCookerEnabledForMaxicon);
		if (autoCookerTexMex.autoCookerPanelTexMex.activeSelf)
		{
			autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsFirstSibling();
		}
		Global.totalGemsSpent += gemCost;

		CheckAchievement();

		Global.totalXPEarned += xpEarned;
		PlayerExperience.PX += xpEarned;
		PlayerExperience.CalculatePlayerExperience();

		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

	 	if (autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.activeSelf){
			autoCookerTexMex.timerObjectUnlockInfoPopupTexMex.SetActive(false); 
			// The popup is closed through a string-named Invoke, so this string must match the
			// method name exactly.
			Invoke("DisableAutoCookerUnlockInfoPopupTexMex",0.5f);

				//Exp Particle
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerTexMex.autoCookerUnlockInfoPopupXPObjTexMex.position, xpHUDTargetPos.position);
		}
		else
		{
				//Exp Particle
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerTexMex.autoCookerXPObjTexMex.position, xpHUDTargetPos.position);			
		}

		UpdateUpgradeItems();
		
		if (Global.isPlayerLevelUp)
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
	}
	
	/// <summary>
	/// Asian purchase: gemCost 30, xpEarned 200, ctaSource AutoCookerAsian_. Besides the shared
	/// steps it hides asianAutoCookerNotifyIcon and, with the info popup open, can hide the first
	/// availability indicator.
	/// </summary>
	public void UnlockAutoCookerForAsian()
	{
		int gemCost = 30;
		int xpEarned = 200;

		if (GameManager.TG < gemCost)
		{
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerAsian_";
			
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			
			return;
		}

		GameManager.TG -= gemCost;
		MainMenuState.instance.UpdateTreasury();	
		Global.isAutoCookerPurchasedForAsian = true;
		Global.isAutoCookerEnabledForAsian = true;
		
		autoCookerAsian.timerObjectAsian.SetActive(false);
		autoCookerAsian.autoCookerGemCostAsian.SetActive(false);

		asianAutoCookerNotifyIcon.SetActive(false);
		
		SetUIForAutoCooker(Global.isAutoCookerEnabledForAsian);
		if (autoCookerAsian.autoCookerPanelAsian.activeSelf)
		{
			autoCookerAsian.autoCookerPanelAsian.transform.SetAsFirstSibling();
		}
		Global.totalGemsSpent += gemCost;

		CheckAchievement();

		Global.totalXPEarned += xpEarned;
		PlayerExperience.PX += xpEarned;
		PlayerExperience.CalculatePlayerExperience();

		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

	 	if (autoCookerAsian.autoCookerUnlockInfoPopupAsian.activeSelf){
			autoCookerAsian.timerObjectUnlockInfoPopupAsian.SetActive(false); 

			// availableKitchenItems is reset to 0 by ToggleAutoCooker and lowered by the BBQ
			// purchase; here the first availability indicator is hidden only when that count is
			// exactly 0.
			if(availableKitchenItems == 0)
			availabilityIndicators.indicators[0].SetActive(false);

			Invoke("DisableAutoCookerUnlockInfoPopupAsian",0.5f);

				//Exp Particle
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerAsian.autoCookerUnlockInfoPopupXPObjAsian.position, xpHUDTargetPos.position);
		}
		else
		{
				//Exp Particle
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerAsian.autoCookerXPObjAsian.position, xpHUDTargetPos.position);			
		}

		UpdateUpgradeItems();
		
		if (Global.isPlayerLevelUp)
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
	}
	 /// <summary>
	 /// BBQ auto-oven purchase: gemCost 15, xpEarned 125, ctaSource AutoOvenBBQ_. Unlike the other
	 /// unlocks it lowers availableKitchenItems by one and calls UpdateApplianceUI instead of
	 /// UpdateUpgradeItems, after the level-up check.
	 /// </summary>
	 public void UnlockAutoOvenForBBQ() 
	 {
	 	int gemCost = 15;
		int xpEarned = 125;

		if (GameManager.TG < gemCost)
		{
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoOvenBBQ_";
			
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			
			return;
		}

		GameManager.TG -= gemCost;
		MainMenuState.instance.UpdateTreasury();	
		Global.isAutoOvenPurchasedForBBQ = true;
		Global.isAutoOvenEnabledForBBQ = true;
		// Lowered only on the success path, after the cost check has passed and the flags are set.
		availableKitchenItems --;
	
		autoOvenBBQ.timerObjectBBQ.SetActive(false);
		autoOvenBBQ.autoOvenGemCostBBQ.SetActive(false);
	
		SetUIForAutoCooker(Global.isAutoOvenEnabledForBBQ);
		if (autoOvenBBQ.autoOvenPanel.activeSelf)
		{
			autoOvenBBQ.autoOvenPanel.transform.SetAsFirstSibling();
		}
		Global.totalGemsSpent += gemCost;

		CheckAchievement();

		Global.totalXPEarned += xpEarned;
		PlayerExperience.PX += xpEarned;
		PlayerExperience.CalculatePlayerExperience();

		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

	 	if (autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.activeSelf){
			autoOvenBBQ.timerObjectUnlockInfoPopupBBQ.SetActive(false); 
			Invoke("DisableAutoOvenUnlockInfoPopupBBQ",0.5f);

				//Exp Particle
			GenerateCollectableCoins.instance.GenerateXP(20, autoOvenBBQ.autoOvenUnlockInfoPopupXPObjBBQ.position, xpHUDTargetPos.position);
		}
		else
		{
				//Exp Particle
			GenerateCollectableCoins.instance.GenerateXP(20, autoOvenBBQ.autoOvenXPObjBBQ.position, xpHUDTargetPos.position);			
		}
		
		if (Global.isPlayerLevelUp)
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());

		// Runs last, after the level-up coroutine may have been started.
		UpdateApplianceUI();
	 }

	/// <summary>
	/// Breakfast purchase: gemCost 30, xpEarned 200, ctaSource AutoCookerBreakfast_, setting the
	/// BreakFast purchased flag and the Breakfast enabled flag; otherwise the same order of steps
	/// as UnlockAutoCookerForPasta.
	/// </summary>
	public void UnlockAutoCookerForBreakFast()
	{
		int gemCost = 30;
		int xpEarned = 200;

		if (GameManager.TG < gemCost)
		{
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			Global.ctaSource = "AutoCookerBreakfast_";
			
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			
			return;
		}

		GameManager.TG -= gemCost;
		MainMenuState.instance.UpdateTreasury();	
		Global.isAutoCookerPurchasedForBreakFast = true;
		Global.isAutoCookerEnabledForBreakfast = true;
		
		autoCookerBreakFast.timerObjectBreakFast.SetActive(false);
		autoCookerBreakFast.autoCookerGemCostBreakFast.SetActive(false);
		
		SetUIForAutoCooker(Global.isAutoCookerEnabledForBreakfast);
		if (autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf)
		{
			autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsFirstSibling();
		}
		Global.totalGemsSpent += gemCost;

		CheckAchievement();

		Global.totalXPEarned += xpEarned;
		PlayerExperience.PX += xpEarned;
		PlayerExperience.CalculatePlayerExperience();

		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

	 	if (autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.activeSelf){
			autoCookerBreakFast.timerObjectUnlockInfoPopupBreakFast.SetActive(false); 
			Invoke("DisableAutoCookerUnlockInfoPopupBreakFast",0.5f);

				//Exp Particle
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerBreakFast.autoCookerUnlockInfoPopupXPObjBreakFast.position, xpHUDTargetPos.position);
		}
		else
		{
				//Exp Particle
			GenerateCollectableCoins.instance.GenerateXP(20, autoCookerBreakFast.autoCookerXPObjBreakFast.position, xpHUDTargetPos.position);			
		}

		UpdateUpgradeItems();
		
		if (Global.isPlayerLevelUp)
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
	}
	
	/// <summary>
	/// Stores the Pasta start date as the text DateTime.ToString() produces, under the key
	/// startDateAutoCookerTimer that LoadDate reads back.
	/// </summary>
	void SaveDate() 
	{
		PlayerPrefs.SetString("startDateAutoCookerTimer", startDateAutoCookerAvailableForPasta.ToString());
	}
	
	/// <summary>
	/// Same as SaveDate for TexMex under its own key, so each city's start date is stored and
	/// restored independently.
	/// </summary>
	void SaveDateTexMex() 
	{
		PlayerPrefs.SetString("startDateAutoCookerTimerTexMex", startDateAutoCookerAvailableForTexMex.ToString());
	}
		
	void SaveDateAsian() 
	{
		PlayerPrefs.SetString("startDateAutoCookerTimerAsian", startDateAutoCookerAvailableForAsian.ToString());
	}	
	void SaveDateBBQ()
	{
		PlayerPrefs.SetString("startDateAutoOvenTimerBBQ", startDateAutoOvenAvailableForBBQ.ToString());
	}

	/// <summary>
	/// This key has no Timer suffix, unlike the Pasta, TexMex, Asian and BBQ keys;
	/// LoadDateBreakFast reads the same key.
	/// </summary>
	void SaveDateBreakFast() 
	{
		PlayerPrefs.SetString("startDateAutoCookerBreakFast", startDateAutoCookerAvailableForBreakFast.ToString());
	}
		
	/// <summary>
	/// Restores the Pasta start date written by SaveDate. A missing key returns the string.Empty
	/// default, which leaves the field holding whatever value it already had; a stored string that
	/// Convert.ToDateTime cannot parse throws a FormatException.
	/// </summary>
	void LoadDate() 
	{
		string strStartDate = PlayerPrefs.GetString("startDateAutoCookerTimer", string.Empty);
		
		if (!string.IsNullOrEmpty(strStartDate))
		{
			startDateAutoCookerAvailableForPasta = Convert.ToDateTime(strStartDate);
		}
	}
	
	void LoadDateTexMex() 
	{
		string strStartDate = PlayerPrefs.GetString("startDateAutoCookerTimerTexMex", string.Empty);
		
		if (!string.IsNullOrEmpty(strStartDate))
		{
			startDateAutoCookerAvailableForTexMex = Convert.ToDateTime(strStartDate);
		}
	}

	void LoadDateAsian() 
	{
		// Writes a line to the Unity console each time the Asian date is loaded.
		print("LoadDateAsian");
		string strStartDate = PlayerPrefs.GetString("startDateAutoCookerTimerAsian", string.Empty);
		
		if (!string.IsNullOrEmpty(strStartDate))
		{
			startDateAutoCookerAvailableForAsian = Convert.ToDateTime(strStartDate);
		}
	}	
	/// <summary>
	/// The BBQ key uses AutoOven, matching the key written by SaveDateBBQ.
	/// </summary>
	void LoadDateBBQ() 
	{
	 	string strStartDate = PlayerPrefs.GetString("startDateAutoOvenTimerBBQ", string.Empty);
		
		if (!string.IsNullOrEmpty(strStartDate))
		{
			startDateAutoOvenAvailableForBBQ = Convert.ToDateTime(strStartDate);
		}
	}

	void LoadDateBreakFast() 
	{
		string strStartDate = PlayerPrefs.GetString("startDateAutoCookerBreakFast", string.Empty);
		
		if (!string.IsNullOrEmpty(strStartDate))
		{
			startDateAutoCookerAvailableForBreakFast = Convert.ToDateTime(strStartDate);
		}
	}
}
