/*
 * Finishes a pointer release in the breakfast kitchen. OnMouseUpCustom finds the drop target by
 * casting a short ray forward from the held object and branching on the hit collider's name:
 * plate, customer, storage slot, dust bin or refill button. Some outcomes set shouldMove;
 * TraverseBack then slides the object back to destinationPos and calls OnMouseUpCustom1, which
 * restores visuals, runs the same dispatch again (destroying or resetting the held object), and
 * plays return sounds by object type. Both stages share selectedObject, itemSelected,
 * isItemSelected, moved, matched, canMatchWithCustomers, scaleX, scaleY and doScale. The remaining
 * methods check coin onboarding and pass mission checks to MissionSystemManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class BreakfastKitchenManager : MonoBehaviour
{
	#region Unity Functions

	/// <summary>
	/// First stage of a release, used only in SelectAndPut mode. After a drag (moved), a forward
	/// ray from the object picks the drop target. After a plain tap, a camera ray from the mouse
	/// handles only the refill popup and button, and the selection is reset. On either path the
	/// per-release flags are cleared, and shouldMove chooses between sliding the object back and
	/// enabling plate particles.
	/// </summary>
	public void OnMouseUpCustom ()
	{
		// The dust bin is always switched to its closed sprite on release, whatever the target
		// was.
		dustbin.transform.FindChild ("open").gameObject.SetActive (false);
		dustbin.transform.FindChild ("close").gameObject.SetActive (true);

		Global.isTapped = false;

		if (inputType == InputType.SelectAndPut) {
			if (moved) {
				// Starting at z -5 and casting 5 units along +z covers z from -5 to 0 at the
				// object's x,y. For example, an object at (1.2, -0.4) casts from (1.2, -0.4, -5)
				// to (1.2, -0.4, 0).
				Vector3 objectMovedPos = new Vector3 (selectedObject.transform.position.x, selectedObject.transform.position.y, -5f);
				if (Physics.Raycast (objectMovedPos, Vector3.forward, out hit1, 5.0f)) {
					// Any hit other than the popup itself closes an open refill popup without a
					// purchase.
					if (!hit1.collider.gameObject.name.Equals ("Refill_Popup")) {
						if (InGameState.instance.refillPopup.activeSelf) {
							InGameState.instance.DisableRefillPopupNotPurchased ();
						}
					}

					// The popup opens only when the press began on the refill button
					// (isRefillButtonPressed) and ended on it. The gem cost is read from
					// refillCostDanishPastry at the city's first product upgrade level; level 2,
					// for example, shows refillCostDanishPastry[2].
					if (isRefillButtonPressed && hit1.collider.gameObject.name.Equals ("DanishPastryRefillButton")) {
						InGameState.instance.refillPopup.SetActive (true);
						InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
						InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostDanishPastry [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeLevel].ToString ();
						refillSpecialItem.SetActive (false);

						SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
					}

					// Contains("Plate") would also match PlateChunk colliders, so those are
					// excluded. A held object that is not an item goes onto the plate. The
					// tabletop mission check runs only until CheckTableTopForDifferentDishes first
					// returns true, because the global flag then stays set. A held item does not
					// land on a plate and is sent back through shouldMove.
					if (hit1.collider.gameObject.name.Contains ("Plate") && !hit1.collider.gameObject.name.Contains ("PlateChunk")) {
						if (selectedObject != null) {
							if (!isItemSelected) {
								PutSelectedToTarget (hit1.collider.transform);
								if (!Global.isFillTheTabletopWithDifferentDishesInBreakfastCity) {
									Global.isFillTheTabletopWithDifferentDishesInBreakfastCity = CheckTableTopForDifferentDishes ();
									MissionSystemManager.instance.CheckMissionSet8 (Mission8Ids.FillTheWholeTabletopWithDifferentDishes);
								}
							} else {
								if (selectedObject != null) {
									shouldMove = true;
								}
							}
						}
					} else if (hit1.collider.gameObject.name.Contains ("Customer")) {
						// Customers still arriving or leaving (isComing or isGoing) are ignored.
						// Cooked eggs, bacon and sausage, raw or burnt, are never checked against
						// orders. CheckProduct is given itemSelected's transform and decides
						// matched.
						Transform obj = hit1.collider.transform;
						MoveCustomer moveCustomer = obj.GetComponent<MoveCustomer> ();
						if (!moveCustomer.isComing && !moveCustomer.isGoing) {
							if (canMatchWithCustomers) {

								if (!selectedObject.name.Equals ("Eggs") && !selectedObject.name.Equals ("Egg_Burnt") && !selectedObject.name.Equals ("Bacon")
								    && !selectedObject.name.Equals ("Bacon_Burnt") && !selectedObject.name.Equals ("Sausage") && !selectedObject.name.Equals ("Sausage_Burnt")) {
									CheckProduct (obj, itemSelected.transform);
								}
							}
						}
						// Each customer drop uses up canMatchWithCustomers. With no match the
						// selection is reset; with a match the item is shown again and the order
						// scale restored. matched is then cleared for the next drop.
						canMatchWithCustomers = false;
						if (!matched) {
							if (selectedObject != null) {
								checkWithPlate = false;
								resetSelected ();
							}
						} else {
							EnableItem ();
							ResetCustomerOrderScale ();
						}
						matched = false;
					} else if (hit1.collider.gameObject.name.Contains ("Storage")) {
						// Only objects named exactly Bacon, Eggs or Sausage, and not containing
						// "Item", can be stored. The slot's collider is disabled so the slot
						// cannot take a second object, and the slot's first child becomes the
						// stored ingredient.
						string name = hit1.collider.gameObject.name;
						Transform obj = hit1.collider.transform;
						string tmp1 = "Bacon";
						string tmp2 = "Eggs";
						string tmp3 = "Sausage";
						if (selectedObject != null && !selectedObject.name.Contains ("Item")) {
							if (selectedObject.name.Equals (tmp1) || selectedObject.name.Equals (tmp2) || selectedObject.name.Equals (tmp3)) {
								hit1.collider.enabled = false;

								GameObject go = obj.GetChild (0).gameObject;
								go.SetActive (true);
								if (selectedObject.name.Equals (tmp2)) {
									// The slot number is read from the collider name by testing
									// the digits 1 to 4. Each matching digit overwrites the scale,
									// so the highest digit wins; a name containing both "1" and
									// "3" uses storageItemScale[2]. Eggs are scaled down by 1.22,
									// so an x of 1.22 becomes 1.0.
									for (int i = 0; i < 4; i++) {
										if (name.Contains ((i + 1).ToString ())) {
											go.transform.localScale = new Vector3 (storageItemScale [i].x / 1.22f, storageItemScale [i].y / 1.22f,
											                                       go.transform.localScale.z);
										}
									}
								} else {
									for (int i = 0; i < 4; i++) {
										if (name.Contains ((i + 1).ToString ())) {
											go.transform.localScale = new Vector3 (storageItemScale [i].x, storageItemScale [i].y, go.transform.localScale.z);
										}
									}
								}

								// Each ingredient gets a fixed ID and takes its XP from
								// IngredientXP at that ID. Its price comes from the city's
								// ingredient upgrade entry (slot 3 for Bacon, 0 for Eggs, 4 for
								// Sausage) at the current level; upgradeLevel 1 gives price[1].
								if (selectedObject.name.Equals (tmp1)) {
									go.name = tmp1;
									go.GetComponent<IngredientDetails> ().ID = 54;
									IngredientUpgrade upgradeIngredient = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3];
									go.GetComponent<IngredientDetails> ().price = upgradeIngredient.price [upgradeIngredient.upgradeLevel];
									go.GetComponent<IngredientDetails> ().XP = Ingredients.IngredientXP [54];
									SoundManager.instance.PlaySFX (SoundState.SFX_BREAKFAST_COSTER);
								} else if (selectedObject.name.Equals (tmp2)) {
									go.name = tmp2;
									go.GetComponent<IngredientDetails> ().ID = 51;
									IngredientUpgrade upgradeIngredient = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [0];
									go.GetComponent<IngredientDetails> ().price = upgradeIngredient.price [upgradeIngredient.upgradeLevel];
									go.GetComponent<IngredientDetails> ().XP = Ingredients.IngredientXP [51];
									SoundManager.instance.PlaySFX (SoundState.SFX_BREAKFAST_COSTER);
								} else if (selectedObject.name.Equals (tmp3)) {
									go.name = tmp3;
									go.GetComponent<IngredientDetails> ().ID = 55;
									IngredientUpgrade upgradeIngredient = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [4];
									go.GetComponent<IngredientDetails> ().price = upgradeIngredient.price [upgradeIngredient.upgradeLevel];
									go.GetComponent<IngredientDetails> ().XP = Ingredients.IngredientXP [55];
									SoundManager.instance.PlaySFX (SoundState.SFX_BREAKFAST_COSTER);
								}
								// The stored child takes the held object's sprite so it looks the
								// same.
								go.GetComponent<SpriteRenderer> ().sprite = selectedObject.GetComponent<SpriteRenderer> ().sprite;

								// Cleans up where the object came from. A frying pan resets
								// itself. If the object came from another storage slot, that
								// slot's collider is turned back on, and the held object gets ID
								// -1, price 0 and a new name, so it no longer matches the storable
								// names.
								if (selectedObject.transform.parent.GetComponent<FryingPanDetails> ()) {
									selectedObject.transform.parent.GetComponent<FryingPanDetails> ().ResetAfterPuttingInRightPlace ();
								} else {
									if (selectedObject.transform.parent != null && selectedObject.transform.parent.name.Contains ("Storage")) {
										selectedObject.transform.parent.GetComponent<BoxCollider> ().enabled = true;
										selectedObject.GetComponent<IngredientDetails> ().ID = -1;
										selectedObject.GetComponent<IngredientDetails> ().price = 0;
										selectedObject.name = "Cooked Ingredients";
										SoundManager.instance.PlaySFX (SoundState.SFX_BREAKFAST_COSTER);
									}			
								}
								// The held object goes back to itemPos with no sprite and its
								// scale taken from scaleX and scaleY. It is then hidden, and the
								// saved scale is zeroed with doScale set.
								selectedObject.transform.position = itemPos;
								selectedObject.GetComponent<SpriteRenderer> ().sprite = null;
								selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
								selectedObject.SetActive (false);
								scaleX = 0;
								scaleY = 0;
								doScale = true;

								// When the grandparent has an AutoCookerManager, the lane for the
								// ingredient is reset: 0 for Eggs, 1 for Bacon, 2 for Sausage. The
								// name tests use the name as it stands after the rename above.
								if (Global.isAutoCookerEnabledForBreakfast) {
									if (selectedObject.transform.parent.parent.GetComponent<AutoCookerManager> ()) {
										if (selectedObject.name.Contains ("Bacon")) {
											AutoCookerManager.instance.ResetAfterPuttingOnRightPlace (1);
										}
										if (selectedObject.name.Contains ("Eggs")) {
											AutoCookerManager.instance.ResetAfterPuttingOnRightPlace (0);
										}
										if (selectedObject.name.Contains ("Sausage")) {
											AutoCookerManager.instance.ResetAfterPuttingOnRightPlace (2);
										}
									}
								}
								selectedObject = null;
							} else if (selectedObject.name.Equals ("Egg_Burnt") || selectedObject.name.Equals ("Sausage_Burnt") || selectedObject.name.Equals ("Bacon_Burnt")) {
								shouldMove = true;
							} else {
								shouldMove = true;
							}
						} else {
							// A held item, or no held object at all, also bounces back.
							shouldMove = true;
						}
					} else if (hit1.collider.gameObject.name.Contains ("DustBin")) {
						HandleDustBin ();
					} else {
						// Any other collider resets the selection in place, with no slide back.
						if (selectedObject != null) {
							checkWithPlate = false;
							resetSelected ();
						}
					}
				}
			} else {
				// Tap without a drag: the item is shown again, and the mouse ray is used only to
				// open or close the refill popup.
				EnableItem ();
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit2;
				if (Physics.Raycast (ray, out hit2)) {

					if (!hit2.collider.gameObject.name.Equals ("Refill_Popup")) {
						if (InGameState.instance.refillPopup.activeSelf) {
							InGameState.instance.DisableRefillPopupNotPurchased ();
						}
					}

					if (isRefillButtonPressed && hit2.collider.gameObject.name.Equals ("DanishPastryRefillButton")) {
						InGameState.instance.refillPopup.SetActive (true);
						InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
						InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostDanishPastry [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeLevel].ToString ();
						refillSpecialItem.SetActive (false);

						SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
					}
				}

				if (selectedObject != null) {
					checkWithPlate = false;
					resetSelected ();
				}
			}
		}
		// These flags are cleared on every release, whichever branch ran.
		moved = false;
		matched = false;
		isRefillButtonPressed = false;

		// At zero pastries the refill button is shown. ComputeSize runs only when the button first
		// becomes visible, and the first pastry shadow is hidden.
		if (Global.BreakfastDanishPastryCount <= 0) {
			if (!refillSpecialItem.activeSelf) {
				refillSpecialItem.SetActive (true);
				InGameState.instance.ComputeSize ();
			}
			SpecialItem2.instance.shadowObj [0].SetActive (false);
		}
		// Every slab gets platesOrignalScale on x and y and keeps its own z.
		for (int i = 0; i < slab.Length; i++) {
			slab [i].transform.localScale = new Vector3 (platesOrignalScale, platesOrignalScale, slab [i].transform.localScale.z);
		}

		GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.playFor1HourStraight);
		
		// shouldMove is consumed here. TraverseBack calls OnMouseUpCustom1 once the slide ends, so
		// the second-stage cleanup runs after the animation. Otherwise plate particles are enabled
		// at once.
		if (shouldMove) {
			shouldMove = false;
			StartCoroutine (TraverseBack ());
		} else {
			EnablePlateParticle ();
		}
	}

	/// <summary>
	/// Second stage, reached from TraverseBack after the slide back. It undoes visual changes,
	/// sorts the held object by component, repeats the drop dispatch (now destroying the dragged
	/// object when a drop fails), then plays sounds based on wrongDelivery and resets the sound
	/// flags.
	/// </summary>
	public void OnMouseUpCustom1 ()
	{
		doScale = false;

		// An "Item" child is shown again with its parent's renderer. A "Main Beverage" gets its
		// shadow back and the glass-return sound.
		if (itemSelected != null) {
			if (itemSelected.transform.name.Equals ("Item")) {
				itemSelected.SetActive (true);
				itemSelected.transform.parent.GetComponent<SpriteRenderer> ().enabled = true;
			}
			if (itemSelected.name.Equals ("Main Beverage")) {
				if (itemSelected.transform.parent != null) {
					if (itemSelected.transform.parent.FindChild ("Shadow") != null) {
						itemSelected.transform.parent.FindChild ("Shadow").gameObject.SetActive (true);
						SoundManager.instance.PlaySFX (SoundState.SFX_GLASS_RETURN);
					}
				}
			}
		}

		if (selectedObject != null) {

			// Meat and eggs whose parent has StorageDetails play the storage sound.
			if (selectedObject.transform.name.Contains ("Bacon") || selectedObject.transform.name.Contains ("Eggs") || selectedObject.transform.name.Contains ("Sausage")) {
				if (selectedObject.transform.parent != null) {
					if (selectedObject.transform.parent.GetComponent<StorageDetails> ()) {
						SoundManager.instance.PlaySFX (SoundState.SFX_BREAKFAST_COSTER);
					}
				}
			}
			for (int i = 0; i < slab.Length; i++) {
				slab [i].transform.localScale = new Vector3 (platesOrignalScale, platesOrignalScale, slab [i].transform.localScale.z);
			}

			// The enlarged object, if any, goes back to originalScale on x and y and is forgotten.
			if (scaledObj != null && scaledObj.objTransform != null) {
				scaledObj.objTransform.transform.localScale = new Vector3 (scaledObj.originalScale, scaledObj.originalScale, scaledObj.objTransform.transform.localScale.z);
				scaledObj = null;
			}

			GameObject productToBeMoved = null;
			GameObject appetizer = null;
			GameObject ingredient = null;
			// Checked in order ProductManager, then IngredientDetails, then ProductDetails, so at
			// most one of the three locals is set. They are used after the dispatch to choose
			// sounds.
			if (selectedObject != null) {
				if (selectedObject.GetComponent<ProductManager> ()) {
					productToBeMoved = selectedObject;
				} else if (selectedObject.GetComponent<IngredientDetails> ()) {
					ingredient = selectedObject;
				} else if (selectedObject.GetComponent<ProductDetails> ()) {
					appetizer = selectedObject;
				}
			}

			// When the result screen is open or canGoInside is false, the method returns here.
			// moved, matched, wrongDelivery and the sound flags then keep their values.
			if (resultScreen.activeSelf || !GameManager.canGoInside) {
				return;
			}
			if (inputType == InputType.SelectAndPut) {
				if (moved) {
					Vector3 objectMovedPos = new Vector3 (selectedObject.transform.position.x, selectedObject.transform.position.y, -5f);
					if (Physics.Raycast (objectMovedPos, Vector3.forward, out hit1, 5.0f)) {
						// A hit on the background overlay also returns early, skipping the resets
						// at the end.
						if (hit1.collider.gameObject.name.Equals ("BG Overlay")) {
							return;
						} else if (hit1.collider.gameObject.name.Contains ("Plate") && !hit1.collider.gameObject.name.Contains ("PlateChunk")) {
							if (selectedObject != null) {
								// A held item dropped on a plate destroys the dragged object and
								// shows itemSelected again.
								if (!isItemSelected) {
									PutSelectedToTarget1 (hit1.collider.transform);
								} else {
									if (isItemSelected) {
										itemSelected.SetActive (true);
										itemSelected.GetComponent<SpriteRenderer> ().enabled = true;
										itemSelected = null;
									}
									isItemSelected = false;
									if (selectedObject != null) {
										selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
										Destroy (selectedObject);
										scaleX = 0;
										scaleY = 0;
										doScale = true;
										selectedObject = null;
									}
								}
							}
						} else if (hit1.collider.gameObject.name.Contains ("Customer")) {
							Transform obj = hit1.collider.transform;
							MoveCustomer moveCustomer = obj.GetComponent<MoveCustomer> ();
							if (!moveCustomer.isComing && !moveCustomer.isGoing) {
								if (canMatchWithCustomers) {
									// Unlike the first stage, there is no name filter here; any
									// held object can be checked against the customer.
									CheckProduct (obj, itemSelected.transform);
								}
							}
							canMatchWithCustomers = false;
							if (!matched) {
								if (isItemSelected) {
									itemSelected.SetActive (true);
									itemSelected.GetComponent<SpriteRenderer> ().enabled = true;
								}
								isItemSelected = false;
								if (selectedObject != null) {
									resetSelected1 ();
								}
							} else {
								// On a match, every customer in scaleCustomers is reset to its
								// original x,y scale with z 1.
								ResetCustomerOrderScale ();
								for (int i = 0; i < scaleCustomers.Length; i++) {
									scaleCustomers [i].customerobj.localScale = new Vector3 (scaleCustomers [i].originalScaleX, scaleCustomers [i].originalScaleY, 1);
									customerScaledObj = null;
								}
							}
							matched = false;
						} else if (hit1.collider.gameObject.name.Contains ("Storage")) {
							Debug.Log ("hit.collider.gameObject.name" + hit1.collider.gameObject.name);
							Transform obj = hit1.collider.transform;
							string tmp1 = "Bacon";
							string tmp2 = "Eggs";
							string tmp3 = "Sausage";
							if (selectedObject != null && !selectedObject.name.Contains ("Item")) {
								Debug.Log ("hit1.collider.gameObject.name" + hit1.collider.gameObject.name);
								if (selectedObject.name.Equals (tmp1) || selectedObject.name.Equals (tmp2) || selectedObject.name.Equals (tmp3)) {
									// The same storage steps as the first stage, without the Eggs
									// scale-down or sounds. The object goes to itemPos only when
									// it is not under an auto cooker.
									hit1.collider.enabled = false;

									GameObject go = obj.GetChild (0).gameObject;
									go.SetActive (true);
									if (selectedObject.name.Equals (tmp1)) {
										go.name = tmp1;
										go.GetComponent<IngredientDetails> ().ID = 54;
										IngredientUpgrade upgradeIngredient = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3];
										go.GetComponent<IngredientDetails> ().price = upgradeIngredient.price [upgradeIngredient.upgradeLevel];
										go.GetComponent<IngredientDetails> ().XP = Ingredients.IngredientXP [54];
									} else if (selectedObject.name.Equals (tmp2)) {
										go.name = tmp2;
										go.GetComponent<IngredientDetails> ().ID = 51;
										IngredientUpgrade upgradeIngredient = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [0];
										go.GetComponent<IngredientDetails> ().price = upgradeIngredient.price [upgradeIngredient.upgradeLevel];
										go.GetComponent<IngredientDetails> ().XP = Ingredients.IngredientXP [51];
									} else if (selectedObject.name.Equals (tmp3)) {
										go.name = tmp3;
										go.GetComponent<IngredientDetails> ().ID = 55;
										IngredientUpgrade upgradeIngredient = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [4];
										go.GetComponent<IngredientDetails> ().price = upgradeIngredient.price [upgradeIngredient.upgradeLevel];
										go.GetComponent<IngredientDetails> ().XP = Ingredients.IngredientXP [55];
									}
									go.GetComponent<SpriteRenderer> ().sprite = selectedObject.GetComponent<SpriteRenderer> ().sprite;

									if (selectedObject.transform.parent.GetComponent<FryingPanDetails> ()) {
										selectedObject.transform.parent.GetComponent<FryingPanDetails> ().ResetAfterPuttingInRightPlace ();
									}
									if (!selectedObject.transform.parent.parent.GetComponent<AutoCookerManager> ()) {
										selectedObject.transform.position = itemPos;
									}
									selectedObject.GetComponent<SpriteRenderer> ().sprite = null;
									selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
									selectedObject.SetActive (false);
									scaleX = 0;
									scaleY = 0;
									doScale = true;
									if (Global.isAutoCookerEnabledForBreakfast) {
										if (selectedObject.transform.parent.parent.GetComponent<AutoCookerManager> ()) {
											if (selectedObject.name.Contains ("Bacon")) {
												AutoCookerManager.instance.ResetAfterPuttingOnRightPlace (1);
											}
											if (selectedObject.name.Contains ("Eggs")) {
												AutoCookerManager.instance.ResetAfterPuttingOnRightPlace (0);
											}
											if (selectedObject.name.Contains ("Sausage")) {
												AutoCookerManager.instance.ResetAfterPuttingOnRightPlace (2);
											}
										}
									}
									selectedObject = null;
								} else if (selectedObject.name.Equals ("Ingredient1_Burn" + UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [1].upgradeLevel) 
								           || selectedObject.name.Equals ("Ingredient5_Burn" + UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [5].upgradeLevel 
								                                          + "_" + UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [5].upgradeLevel)) {
									selectedObject.transform.position = itemPos;
									selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
									scaleX = 0;
									scaleY = 0;
									doScale = true;
									selectedObject = null;
								} else {
									// Any other object dropped on storage is destroyed, and the
									// item it came from is shown again.
									if (isItemSelected) {
										isItemSelected = false;
										canMatchWithCustomers = false;
										itemSelected.SetActive (true);
										itemSelected.GetComponent<SpriteRenderer> ().enabled = true;
										itemSelected = null;
									}
									selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
									Destroy (selectedObject);
									scaleX = 0;
									scaleY = 0;
									selectedObject = null;
									doScale = true;
								}
							} else {
								if (isItemSelected) {
									isItemSelected = false;
									canMatchWithCustomers = false;
									itemSelected.SetActive (true);
									itemSelected.GetComponent<SpriteRenderer> ().enabled = true;
									itemSelected = null;
								}
								if (selectedObject != null) {
									selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
									Destroy (selectedObject);
									scaleX = 0;
									scaleY = 0;
									doScale = true;
									selectedObject = null;
								}
							}
						} else if (hit1.collider.gameObject.name.Contains ("DustBin")) {
							HandleDustBin ();
						} else {
							isItemSelected = false;
							if (selectedObject != null) {
								resetSelected1 ();
							}
						}
					}
				} else {
					// Release without a drag: the held object is reset and then destroyed.
					if (selectedObject != null) {
						resetSelected1 ();
						Destroy (selectedObject);
						selectedObject = null;
					}
					if (isItemSelected) {
						isItemSelected = false;
						canMatchWithCustomers = false;

						if (itemSelected.name.Contains ("SpecialItem2")) {
							// The shadow index counts the pastries already used, clamped at 0. For
							// example, 6 slices with 4 left shows shadowObj[2].
							int position = Global.totalCakeSlices - Global.BreakfastDanishPastryCount;
							if (position < 0) {
								position = 0;
							}
							SpecialItem2.instance.shadowObj [position].gameObject.SetActive (true);
							SoundManager.instance.PlaySFX (SoundState.SFX_PICK1);
						}
						itemSelected.GetComponent<SpriteRenderer> ().enabled = true;
						itemSelected.SetActive (true);
						itemSelected = null;
					}
					// Covers an itemSelected that is still set while isItemSelected is already
					// false.
					if (itemSelected != null) {
						itemSelected.SetActive (true);
						itemSelected.GetComponent<SpriteRenderer> ().enabled = true;
						itemSelected = null;
						isItemSelected = false;
					}
					canMatchWithCustomers = false;
				}
			}
			moved = false;
			matched = false;

			// Unlike the first stage, ComputeSize runs on every release while the count is zero or
			// less.
			if (Global.BreakfastDanishPastryCount <= 0) {
				if (!refillSpecialItem.activeSelf) {
					refillSpecialItem.SetActive (true);
				}
				InGameState.instance.ComputeSize ();
				SpecialItem2.instance.shadowObj [0].SetActive (false);
			}

			// Sounds play only while wrongDelivery is true. Products also need
			// playPlatePutDownSound.
			if (productToBeMoved != null) {
				if (wrongDelivery && playPlatePutDownSound) {
					SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_PUT_DOWN);
				}
			} 
			if (appetizer != null) {
				if (wrongDelivery) {
					// The appetizer sound is chosen by ProductDetails ID; 248 plays two sounds,
					// and IDs not listed play none.
					switch (appetizer.GetComponent<ProductDetails> ().ID) {
					case 249:
						SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_PUT_DOWN);
						break;
					case 271:
						SoundManager.instance.PlaySFX (SoundState.SFX_SELECT_APPETIZER);
						break;
					case 248:
						SoundManager.instance.PlaySFX (SoundState.SFX_MAIN_BEVERAGE_DELIVERY);
						SoundManager.instance.PlaySFX (SoundState.SFX_GLASS_RETURN);
						break;
					}
				}
			}
			if (ingredient) {
				if (wrongDelivery && shouldPlaySFX) {
					// Ingredients with the listed IDs play the pick sound only when shouldPlaySFX
					// is also set.
					switch (ingredient.GetComponent<IngredientDetails> ().ID) {
					case 53:
					case 56:
					case 52:
						SoundManager.instance.PlaySFX (SoundState.SFX_PICK1);
						break;
					}
				}
			}

			// Defaults for the next release: wrongDelivery goes back to true and both sound flags
			// to false.
			shouldPlaySFX = false;
			wrongDelivery = true;
			playPlatePutDownSound = false;
		}
	}

	/// <summary>
	/// Runs until the onboarding flag is set. It counts coins that have a placeID other than -1 and
	/// are active. Exactly three triggers the onboarding, which sets timeScale to 0 and records
	/// Time.time as the start moment.
	/// </summary>
	void CheckAllCoinsCollected ()
	{
		if (!Global.isCollectAllCoinsOnBoardingDone) {
			int coinsCollected = 0;
			for (int i = 0; i < CustomerSpawnHandler.instance.coinObj.Length; i++) {
				if (CustomerSpawnHandler.instance.coinObj [i].GetComponent<CoinValue> ().placeID != -1) {
					if (CustomerSpawnHandler.instance.coinObj [i].gameObject.activeSelf) {
						coinsCollected++;
					}
				}
			}
			if (coinsCollected == 3 && !Global.isCollectAllCoinsOnBoardingDone) {
				Time.timeScale = 0;
				StartCoroutine (OnBoarding.instance.DisplayOnBoardingAfterDelay (InGameBoardingIDs.collectAllCoins, 1f));
				OnBoarding.instance.onBoardingPlaying = true;
				OnBoarding.instance.disableTimer = true;
				OnBoarding.instance.timeBeforeOnBoarding = Time.time;
			}
		}
	}

	#endregion

	/// <summary>
	/// Each frame the object moves toward destinationPos by traverseBackSpeed times deltaTime,
	/// until it is within 0.5 units. With 3 units to go, speed 10 and deltaTime 0.02, it moves 0.2
	/// per frame and takes 13 frames. Setting position from a Vector2 makes z 0. With no selected
	/// object, nothing moves and OnMouseUpCustom1 is not called.
	/// </summary>
	IEnumerator TraverseBack ()
	{
		if (selectedObject != null) {
			while (Vector2.Distance (selectedObject.transform.position, destinationPos) > 0.5f) {
				selectedObject.transform.position = Vector2.MoveTowards (selectedObject.transform.position, destinationPos, Time.deltaTime * Global.traverseBackSpeed);
				yield return new WaitForEndOfFrame ();
			}
			OnMouseUpCustom1 ();
		}
	}

	/// <summary>
	/// These wrappers keep no state of their own and only pass the call to the mission system.
	/// </summary>
	private void CheckNoOfBreakfastServe2EggIn3Seconds ()
	{
		MissionSystemManager.instance.CheckNoOfBreakfastServe2EggIn3Seconds ();
	}

	private void CheckNoOfBreakfastServe2PancakeIn7Seconds ()
	{
		MissionSystemManager.instance.CheckNoOfBreakfastServe2PancakeIn7Seconds ();
	}

	private void CheckNoOfBreakfastServe2JuiceIn2Seconds ()
	{
		MissionSystemManager.instance.CheckNoOfBreakfastServe2JuiceIn2Seconds ();
	}
	
	private void CheckNoOfBreakfastServe4SausageIn6Seconds ()
	{
		MissionSystemManager.instance.CheckNoOfBreakfastServe4SausageIn6Seconds ();
	}
	
	private void CheckNoOfBreakfastCustomerServeIn1Seconds ()
	{
		MissionSystemManager.instance.CheckNoOfBreakfastCustomerServeIn1Seconds ();
	}
	
	private void CheckNoOfBreakfastCoinsCollectFrom5CustomerIn5Seconds ()
	{
		MissionSystemManager.instance.CheckNoOfBreakfastCoinsCollectFrom5CustomerIn5Seconds ();
	}

	private void DisablePlateParticle ()
	{
	}
}
