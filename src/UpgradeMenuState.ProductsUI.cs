/*
 * Refreshes the upgrade menu's product rows for the city in Global.cityID. Each row's state comes
 * from UpgradeManager.productUpgradePerCity and is written into the entry of
 * productUpgradeDetails[0].upgradeDetailsForProduct at the same index. A row below a per-city
 * level cap shows the next level's sprite, costs, info text and XP. A row at or above the cap
 * shows a maxed-out state with an optional refill offer. On either path, a row that can be acted
 * on is highlighted, has its animator enabled, and raises the shared availableIngredients counter
 * shown under availabilityIndicators.indicators[1]. A final pass for city 7 re-applies a
 * child-hiding rule to its first two rows after every row has been drawn.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState {
	/// <summary>
	/// Rows are handled in index order, and each row depends only on its own data, apart from the
	/// city 2 repositioning of row 2 and the shared badge. The method never resets
	/// availableIngredients; it counts up from whatever value it held on entry, so a caller that
	/// wants a fresh count must set it before calling. It switches many row objects on but turns
	/// off only the ones its branches name.
	/// </summary>
	public void UpdateProductsUI()
	{
		// The loop bound comes from the UI array, not from the city's upgrade data, so the city's
		// productUpgrade array must be at least this long or the lookup below throws
		// IndexOutOfRangeException.
		for (int i = 0; i < productUpgradeDetails[0].upgradeDetailsForProduct.Length; i++)
		{
			if(Global.cityID == 0)
			{
				// In city 0, rows whose id is 10, 8 or 9 are neither switched on nor off here, so
				// they keep whatever active state they already had. All the remaining work below
				// still runs for them.
				int id = productUpgradeDetails[0].upgradeDetailsForProduct[i].id;
				if (id != 10 && id != 8 && id != 9)
				{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].itemTransform.gameObject.SetActive(true);
				}
			}
			else{
				// Every city other than 0 switches each row on unconditionally.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].itemTransform.gameObject.SetActive(true);
			}
			// The label is fetched again through Localization.Get on every call, using the row's
			// name, rather than being set once.
			productUpgradeDetails[0].upgradeDetailsForProduct[i].itemLable.text = Localization.Get (productUpgradeDetails[0].upgradeDetailsForProduct[i].name);
			// Row i reads the i-th upgrade of the current city; its level and maximum are copied
			// out once and reused for the rest of the iteration.
			ProductUpgrade productUpgrade = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [i];
			int upgradeLevel = productUpgrade.upgradeLevel;
			int maxUpgradeLevel = productUpgrade.maxUpgradeLevel;
			// maxUpgradeLevelForButton is the level at which a row stops offering an upgrade and
			// switches to the maxed-out display. It is 3, except that one row per city gets 2: row
			// 2 in cities 1 to 5 and 8 to 11, and row 0 in cities 6 and 7. It is separate from
			// productUpgrade.maxUpgradeLevel, which only drives the pip count. For example, city 1
			// row 2 at level 2 takes the maxed-out path even if its maxUpgradeLevel is 3.
			int maxUpgradeLevelForButton;
			if (Global.cityID == 1) {
				if (i == 2) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else if (Global.cityID == 2) {
				if (i == 2) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else if (Global.cityID == 3) {
				if (i == 2) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else if (Global.cityID == 4) {
				if (i == 2) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else if (Global.cityID == 5) {
				if (i == 2) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else if (Global.cityID == 6) {
				// Cities 6 and 7 cap row 0 instead of row 2.
				if (i == 0) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else if (Global.cityID == 7) {
				if (i == 0) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else if (Global.cityID == 8) {
				if (i == 2) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else if (Global.cityID == 9) {
				if (i == 2) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else if (Global.cityID == 10) {
				if (i == 2) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else if (Global.cityID == 11) {
				if (i == 2) {
					maxUpgradeLevelForButton = 2;
				} else {
					maxUpgradeLevelForButton = 3;
				}
			} else {
				// City 0, and any city id not listed above, gives every row a cap of 3.
				maxUpgradeLevelForButton = 3;
			}
			// This adjustment looks only at row 2, whatever i is, so it repeats with the same
			// result on every pass. It reads activeSelf of child 4 of row 2's item transform; that
			// reflects the child's own flag, not whether row 2 is active yet. If the child is on,
			// child 1 of row 2's info panel is anchored at (-42, -36); otherwise it is anchored at
			// (-42, -64).
			if(Global.cityID == 2)
			{
				if (productUpgradeDetails [0].upgradeDetailsForProduct [2].itemTransform.transform.GetChild(4).gameObject.activeSelf) {
					productUpgradeDetails [0].upgradeDetailsForProduct [2].itemInfo.transform.GetChild (1).GetComponent<RectTransform> ().anchoredPosition = new Vector3(-42, -36, 0);
				} else {
					productUpgradeDetails [0].upgradeDetailsForProduct [2].itemInfo.transform.GetChild (1).GetComponent<RectTransform> ().anchoredPosition = new Vector3(-42, -64, 0);
				}
			}
			// This is the upgrade path. Costs, sprite and XP are read at index upgradeLevel + 1,
			// the level the next upgrade would reach. Since upgradeLevel is below the cap, that
			// index is at most the cap, so upgradeCostCoins, upgradeCostGolds, itemSprite and
			// xpRewarded each need at least cap + 1 entries.
			if (upgradeLevel < maxUpgradeLevelForButton)
			{
				// Both offsets are chosen while deciding which cost panels to show, then applied
				// crosswise a few lines below.
				Vector2 coinRT, goldRT;

				// A zero cost for the next level hides that currency's panel (the parent of its
				// text) instead of displaying 0.
				if (productUpgrade.upgradeCostCoins [upgradeLevel + 1] != 0) {
					productUpgradeDetails [0].upgradeDetailsForProduct [i].coinForUpgrade.text = productUpgrade.upgradeCostCoins [upgradeLevel + 1].ToString();
					productUpgradeDetails [0].upgradeDetailsForProduct [i].coinForUpgrade.transform.parent.gameObject.SetActive (true);
					coinRT = new Vector2(43.2f, -90f);
				} else {
					productUpgradeDetails [0].upgradeDetailsForProduct [i].coinForUpgrade.transform.parent.gameObject.SetActive (false);
					// With no coin cost, coinRT sits at the centre, x = 0.
					coinRT = new Vector2(0f, -90f);
				}

				if (productUpgrade.upgradeCostGolds [upgradeLevel + 1] != 0) {
					productUpgradeDetails [0].upgradeDetailsForProduct [i].goldForUpgrade.text = productUpgrade.upgradeCostGolds [upgradeLevel + 1].ToString();
					productUpgradeDetails [0].upgradeDetailsForProduct [i].goldForUpgrade.transform.parent.gameObject.SetActive (true);
					// The gold offset is x = -35 when the gold panel is shown and 0 when it is
					// hidden.
					goldRT = new Vector2(-35, -90f);
				} else {
					productUpgradeDetails [0].upgradeDetailsForProduct [i].goldForUpgrade.transform.parent.gameObject.SetActive (false);
					goldRT = new Vector2(0f, -90f);
				}

				// The row's picture previews the sprite of the level an upgrade would reach.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].itemImage.sprite = productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSprite[upgradeLevel + 1];
				// Positions are applied crosswise: the coin panel gets goldRT and the gold panel
				// gets coinRT. With both costs nonzero, coin sits at x = -35 and gold at x = 43.2.
				// With only a coin cost, goldRT is (0, -90), so the visible coin panel lands
				// centred at x = 0 while the hidden gold panel moves to 43.2. A lone gold cost is
				// centred the same way.
				productUpgradeDetails [0].upgradeDetailsForProduct [i].coinForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = goldRT;
				productUpgradeDetails [0].upgradeDetailsForProduct [i].goldForUpgrade.transform.parent.GetComponent<RectTransform>().localPosition = coinRT;
				// itemInfo's active flag splits the rows in two. Active rows are checked against
				// the next level's costs; inactive rows go to the per-city checks in the else
				// branch.
				if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.activeSelf)
				{
					// The row counts as available when the next coin cost is at most
					// GameManager.TC and the next gold cost is at most GameManager.TG. A zero cost
					// always passes its half. For example, coin 500 and gold 0 pass with
					// GameManager.TC at 500, and fail with it at 499.
					if (productUpgrade.upgradeCostCoins [upgradeLevel + 1] <= GameManager.TC && productUpgrade.upgradeCostGolds [upgradeLevel + 1] <= GameManager.TG)
					{
						// The badge is switched on the first time any row qualifies. Nothing in
						// this method switches it off, so when no row qualifies it keeps its
						// earlier state.
						if(!availabilityIndicators.indicators [1].activeInHierarchy)
						{
							availabilityIndicators.indicators [1].SetActive (true);
						}
						// Children of itemInfo are addressed from the end. The second-to-last
						// child is the available marker toggled here, while the last child is the
						// one the city 7 rules hide.
						productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.childCount - 2).gameObject.SetActive (true);
						productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
						if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
							productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
						}
						// Each available row adds one and the badge text is rewritten straight
						// away. After the loop the badge therefore shows the running total,
						// including any value carried in from before the call.
						availableIngredients++;
						// The badge's Text component is the last child of indicators[1].
						availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
					}
					else{
						// The row is not available, so its marker and highlight go off.
						productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.childCount - 2).gameObject.SetActive (false);
						productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
						if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
							// Rebind returns the animated properties to their defaults before the
							// animator is disabled, so the row does not stay frozen mid-animation.
							productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
							productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
						}
					}
				}
				else
				{
					
					// Inactive-itemInfo rows get a per-city check, and only specific rows take
					// part: row 5 in city 0, row 2 in cities 1 to 5, row 0 in city 6, and rows 0
					// and 1 in city 7. Cities 8 to 11 do nothing. Rows that do not match keep
					// whatever marker, highlight and animator state they already had.
					switch (Global.cityID) {
					case 0:
						if (i == 5) {
							// The row is available when its level-0 gold cost,
							// upgradeCostGolds[0], is at most GameManager.TG, or when
							// Global.SI_2_Count is 0 and GameManager.TG reaches refillCostSI2 at
							// the row's current level. The marker here is the last child of
							// unlockLevelText, not the itemInfo child used above.
							if(productUpgrade.upgradeCostGolds[0] <= GameManager.TG || ((Global.SI_2_Count == 0 && GameManager.TG >= UpgradeManager.refillCostSI2[productUpgrade.upgradeLevel])))
							{
								if(!availabilityIndicators.indicators [1].activeInHierarchy)
								{
									availabilityIndicators.indicators [1].SetActive (true);
								}
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (true);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
								}
								availableIngredients++;
								availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
							}
							else{
								
								// The row fails both conditions, so the unlockLevelText marker,
								// highlight and animator are cleared.
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (false);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
								}
							}
						}
						break;
					case 1:
						if (i == 2) {
							// This is the same rule for row 2, keyed on
							// Global.ChocolateTruffleUnlocked and refillCostChoclateTruffle.
							// productUpgrade[2] is the same entry as productUpgrade because i is
							// 2.
							if(productUpgrade.upgradeCostGolds[0] <= GameManager.TG || ((Global.ChocolateTruffleUnlocked == 0 && GameManager.TG >= UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])))
							{
								if(!availabilityIndicators.indicators [1].activeInHierarchy)
								{
									availabilityIndicators.indicators [1].SetActive (true);
								}
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (true);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
								}
								availableIngredients++;
								availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
							}
							else{
								
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (false);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
								}
							}
						}
						break;
					case 2:
						if (i == 2) {
							// City 2 uses Global.ChurrosUnlocked and refillCostChurros at row 2's
							// level.
							if(productUpgrade.upgradeCostGolds[0] <= GameManager.TG || ((Global.ChurrosUnlocked == 0 && GameManager.TG >= UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])))
							{
								if(!availabilityIndicators.indicators [1].activeInHierarchy)
								{
									availabilityIndicators.indicators [1].SetActive (true);
								}
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (true);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
								}
								availableIngredients++;
								availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
							}
							else{
								
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (false);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
								}
							}
						}
						break;
					case 3:
						if (i == 2) {
							// City 3 uses Global.DonutUnlocked and refillCostDonuts.
							if(productUpgrade.upgradeCostGolds[0] <= GameManager.TG || ((Global.DonutUnlocked == 0 && GameManager.TG >= UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])))
							{
								if(!availabilityIndicators.indicators [1].activeInHierarchy)
								{
									availabilityIndicators.indicators [1].SetActive (true);
								}
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (true);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
								}
								availableIngredients++;
								availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
							}
							else{
								
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (false);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
								}
							}
						}
						break;
					case 4:
						if (i == 2) {
							// City 4 uses Global.CookiesUnlocked and refillCostCookies.
							if(productUpgrade.upgradeCostGolds[0] <= GameManager.TG || ((Global.CookiesUnlocked == 0 && GameManager.TG >= UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])))
							{
								if(!availabilityIndicators.indicators [1].activeInHierarchy)
								{
									availabilityIndicators.indicators [1].SetActive (true);
								}
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (true);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
								}
								availableIngredients++;
								availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
							}
							else{
								
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (false);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
								}
							}
						}
						break;
					case 5:
						if (i == 2) {
							// City 5 uses Global.AsianPuddingCount and refillCostAsianPudding.
							if(productUpgrade.upgradeCostGolds[0] <= GameManager.TG || ((Global.AsianPuddingCount == 0 && GameManager.TG >= UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])))
							{
								if(!availabilityIndicators.indicators [1].activeInHierarchy)
								{
									availabilityIndicators.indicators [1].SetActive (true);
								}
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (true);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
								}
								availableIngredients++;
								availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
							}
							else{
								
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (false);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
								}
							}
						}
						break;
					case 6:
						if (i == 0) {
							// City 6 uses the same AsianPudding count and cost table as city 5,
							// but on row 0, indexed by row 0's level.
							if(productUpgrade.upgradeCostGolds[0] <= GameManager.TG || ((Global.AsianPuddingCount == 0 && GameManager.TG >= UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeLevel])))
							{
								if(!availabilityIndicators.indicators [1].activeInHierarchy)
								{
									availabilityIndicators.indicators [1].SetActive (true);
								}
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (true);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
								}
								availableIngredients++;
								availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
							}
							else{
								
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (false);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
								}
							}
						}
						break;
					case 7:
						// In city 7, row 1 hides the last child of its itemInfo once its level is
						// above 0. itemInfo itself is inactive on this path, so only the child's
						// own flag changes. The pass after the loop repeats this rule for rows on
						// every path.
						if (i == 1) {
							if (productUpgrade.upgradeLevel != 0) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
							}
						}
						if (i == 0) {
							// Row 0 hides the same child only when its level is above 0 and
							// Global.BreakfastDanishPastryUnlock is nonzero.
							if (productUpgrade.upgradeLevel != 0 && Global.BreakfastDanishPastryUnlock != 0) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
							}
							// Row 0 then gets the usual availability rule, keyed on
							// Global.BreakfastDanishPastryCount and refillCostDanishPastry at row
							// 0's level.
							if(productUpgrade.upgradeCostGolds[0] <= GameManager.TG || ((Global.BreakfastDanishPastryCount == 0 && GameManager.TG >= UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeLevel])))
							{
								if(!availabilityIndicators.indicators [1].activeInHierarchy)
								{
									availabilityIndicators.indicators [1].SetActive (true);
								}
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (true);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
								}
								availableIngredients++;
								availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
							}
							else{
								
								productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].unlockLevelText.transform.childCount - 1).gameObject.SetActive (false);
								productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
								if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
									productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
								}
							}
						}
						break;
					// Cities 8 to 11 have no check for rows whose itemInfo is inactive.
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
				// Cities below 8 pass the info string through Localization.LocalizeAndReplaceVal;
				// cities 8 and above show it as stored. This string is read at the current
				// upgradeLevel, unlike the costs and sprite, so itemInfoString needs entries 0
				// through cap - 1.
				if (Global.cityID < 8) {
					productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoText.text = Localization.LocalizeAndReplaceVal(productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoString[upgradeLevel]);
				}
				else{
					productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoText.text = productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfoString[upgradeLevel];
				}
				// The XP shown is the reward for reaching the next level, with a leading plus
				// sign.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].xpText.text = "+" + productUpgrade.xpRewarded[upgradeLevel+1].ToString();
				// This clears the maxed-out marker in case an earlier call set it for this row.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeMaxedOut.SetActive (false);
			}
			else
			{
				// This is the maxed-out path. The sprite is the current level's, so itemSprite
				// needs an entry at the cap index.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].itemImage.sprite = productUpgradeDetails[0].upgradeDetailsForProduct[i].itemSprite[upgradeLevel];
				// Nothing in this method turns itemInfo back on. A later call that finds this row
				// below the cap would send it through the per-city checks for inactive rows.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].itemInfo.SetActive (false);
				productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeMaxedOut.SetActive (true);
				// Highlight and animator are reset before the refill check so it can switch them
				// back on. In the reverse order, a qualifying refill highlight would be cleared at
				// once.
				productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
				if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
					productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
					productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
				}
				// Maxed rows can offer a refill for the same specific rows as above, except that
				// city 7 has no row 1 rule here. A row qualifies when gemForRefill's parent is
				// active and GameManager.TG reaches the city's refill cost at the row's level. The
				// marker is the last child under that parent.
				switch (Global.cityID) {
				case 0:
					if (i == 5) {
						// The refill panel must already be active for the row to count; this
						// method never switches that panel on.
						if(productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.gameObject.activeSelf && GameManager.TG >= UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [i].upgradeLevel])
						{
							if(!availabilityIndicators.indicators [1].activeInHierarchy)
							{
								availabilityIndicators.indicators [1].SetActive (true);
							}
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (true);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
							}
							availableIngredients++;
							availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
						}
						else{
							
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (false);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 1:
					if (i == 2) {
						// City 1 checks row 2 against refillCostChoclateTruffle; the cases below
						// change only the table and the row.
						if(productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.gameObject.activeSelf && GameManager.TG >= UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators [1].activeInHierarchy)
							{
								availabilityIndicators.indicators [1].SetActive (true);
							}
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (true);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
							}
							availableIngredients++;
							availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
						}
						else{
							
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (false);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 2:
					if (i == 2) {
						// City 2 uses refillCostChurros.
						if(productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.gameObject.activeSelf && GameManager.TG >= UpgradeManager.refillCostChurros[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators [1].activeInHierarchy)
							{
								availabilityIndicators.indicators [1].SetActive (true);
							}
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (true);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
							}
							availableIngredients++;
							availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
						}
						else{
							
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (false);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 3:
					if (i == 2) {
						// City 3 uses refillCostDonuts.
						if(productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.gameObject.activeSelf && GameManager.TG >= UpgradeManager.refillCostDonuts[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators [1].activeInHierarchy)
							{
								availabilityIndicators.indicators [1].SetActive (true);
							}
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (true);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
							}
							availableIngredients++;
							availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
						}
						else{
							
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (false);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 4:
					if (i == 2) {
						// City 4 uses refillCostCookies.
						if(productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.gameObject.activeSelf && GameManager.TG >= UpgradeManager.refillCostCookies[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators [1].activeInHierarchy)
							{
								availabilityIndicators.indicators [1].SetActive (true);
							}
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (true);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
							}
							availableIngredients++;
							availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
						}
						else{
							
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (false);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 5:
					if (i == 2) {
						// City 5 uses refillCostAsianPudding at row 2's level.
						if(productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.gameObject.activeSelf && GameManager.TG >= UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel])
						{
							if(!availabilityIndicators.indicators [1].activeInHierarchy)
							{
								availabilityIndicators.indicators [1].SetActive (true);
							}
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (true);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
							}
							availableIngredients++;
							availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
						}
						else{
							
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (false);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 6:
					if (i == 0) {
						// City 6 uses the AsianPudding refill table on row 0.
						if(productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.gameObject.activeSelf && GameManager.TG >= UpgradeManager.refillCostAsianPudding[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeLevel])
						{
							if(!availabilityIndicators.indicators [1].activeInHierarchy)
							{
								availabilityIndicators.indicators [1].SetActive (true);
							}
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (true);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
							}
							availableIngredients++;
							availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
						}
						else{
							
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (false);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				case 7:
					if (i == 0) {
						// City 7 checks row 0 against refillCostDanishPastry.
						if(productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.gameObject.activeSelf && GameManager.TG >= UpgradeManager.refillCostDanishPastry[UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeLevel])
						{
							if(!availabilityIndicators.indicators [1].activeInHierarchy)
							{
								availabilityIndicators.indicators [1].SetActive (true);
							}
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (true);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(true);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = true;
							}
							availableIngredients++;
							availabilityIndicators.indicators [1].transform.GetChild (availabilityIndicators.indicators [1].transform.childCount - 1).GetComponent<Text>().text = availableIngredients.ToString();
						}
						else{
							
							productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].gemForRefill.transform.parent.childCount - 1).gameObject.SetActive (false);
							productUpgradeDetails[0].upgradeDetailsForProduct[i].highLight.SetActive(false);
							if (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator != null) {
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.Rebind ();
								productUpgradeDetails [0].upgradeDetailsForProduct [i].itemAnimator.enabled = false;
							}
						}
					}
					break;
				// Maxed rows in cities 8 to 11 never count as available.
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
			// Level pips: the parents of the first maxUpgradeLevel entries of
			// upgradeLevelIndicator are shown, so that array needs at least maxUpgradeLevel
			// entries. For example, maxUpgradeLevel 3 with upgradeLevel 1 shows three pip slots
			// with one lit. Neither pip loop switches anything off.
			for (int j = 0; j < maxUpgradeLevel; j++)
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator[j].transform.parent.gameObject.SetActive(true);
			}
			// Lit pips follow the stored upgradeLevel, not the button cap.
			for (int j = 0; j < upgradeLevel; j++)
			{
				productUpgradeDetails[0].upgradeDetailsForProduct[i].upgradeLevelIndicator[j].SetActive(true); 
			}
		}
		// After all rows are drawn, city 7 re-applies the row 0 and row 1 hiding rules whatever
		// path each row took, so the rules also hold for rows whose itemInfo is active or was just
		// hidden. Only the last child of itemInfo is touched, so the second-to-last available
		// marker is unaffected.
		if (Global.cityID == 7) {
			for (int i = 0; i < 2; i++) {
				ProductUpgrade productUpgrade = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [i];
				// Row 1's child is hidden as soon as its level is above 0.
				if (i == 1) {
					if (productUpgrade.upgradeLevel != 0) {
						productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
					}
				}
				// Row 0's child is hidden only when its level is above 0 and
				// Global.BreakfastDanishPastryUnlock is nonzero. Otherwise the child keeps its
				// current state, because nothing here switches it back on.
				if (i == 0) {
					if (productUpgrade.upgradeLevel != 0 && Global.BreakfastDanishPastryUnlock != 0) {
						productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.GetChild (productUpgradeDetails [0].upgradeDetailsForProduct [i].itemInfo.transform.childCount - 1).gameObject.SetActive (false);
					}
				}
			}
		}
	}
}
