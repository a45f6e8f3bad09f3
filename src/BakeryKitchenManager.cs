/*
 * Resolves where a dragged or tapped kitchen item was released and applies the result. In
 * select-and-put mode, after a drag it casts a short ray forward from the dragged object and
 * branches on the name of the collider it hits: a plate (move a prepared product out of an oven
 * onto a tabletop plate, copying its data and ingredient visuals), a slot (hand a product to an
 * oven to bake), a customer (try to serve it), the dustbin, or anything else. The branches mostly
 * report back through the shared flags shouldMove, shouldEnable, matched and canMatchWithCustomers
 * rather than acting directly. The tail after the branches runs on every release: it clears the
 * gesture flags, may show the donut refill item, restores slab scales, starts TraverseBack when
 * shouldMove is set and otherwise enables plate particles, then calls SetCakeBasePlate.
 */
using UnityEngine;
using System.Collections.Generic;
public partial class BakeryKitchenManager : MonoBehaviour
{
		/// <summary>
		/// Rejected drops do not return the item themselves; they set shouldMove, and the common
		/// tail starts TraverseBack, so that flag must stay set until the end of this method.
		/// </summary>
		public void OnMouseUpCustom ()
		{
				// The dustbin is switched back to its closed look on every release, whatever the
				// drop target and input mode.
				dustbin.transform.FindChild ("open").gameObject.SetActive (false);
				dustbin.transform.FindChild ("close").gameObject.SetActive (true);
				// The global tap flag is cleared before any branching, so it is false even when
				// the drop is rejected or the input mode is not SelectAndPut.
				Global.isTapped = false;	
				if (inputType == InputType.SelectAndPut) {
						Ray screenTapRay = Camera.main.ScreenPointToRay (Input.mousePosition);
						// moved marks a drag; a release without movement is handled as a plain tap
						// in the else branch further down.
						if (moved) {
								RaycastHit hit;
								// The ray starts at z = -5 over the dragged object's x and y and
								// runs 5 units forward, so it finds what lies under the object
								// rather than under the cursor. For an object at (2, 1) it tests
								// from (2, 1, -5) to (2, 1, 0); colliders beyond z = 0 are not
								// hit.
								Vector3 pos = new Vector3 (selectedObject.transform.position.x, selectedObject.transform.position.y, -5f);
								if (Physics.Raycast (pos, Vector3.forward, out hit1, 5f)) {
										// Any hit other than the popup itself closes an open
										// refill popup and re-enables the Platform collider that
										// opening the popup turned off.
										if (!hit1.collider.gameObject.name.Equals ("Refill_Popup") && InGameState.instance.refillPopup.activeSelf) {
												InGameState.instance.DisableRefillPopupNotPurchased ();
												GameObject.Find ("Platform").gameObject.GetComponent<BoxCollider> ().enabled = true;
										}
										// The popup opens only when the refill button was pressed
										// earlier and the release also lands on that button; the
										// Platform collider stays disabled until another hit
										// closes the popup.
										if (isRefillButtonPressed && hit1.collider.gameObject.name.Equals ("RefillDonutButton")) {
												GameObject.Find ("Platform").GetComponent<BoxCollider> ().enabled = false;
												InGameState.instance.refillPopup.SetActive (true);
												InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
												// The gem cost shown is the refillCostDonuts entry
												// at the upgrade level of product upgrade 2 for the
												// current city, so level 1 shows
												// refillCostDonuts[1].
												InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostDonuts [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel].ToString ();
												refillSpecialItem2.SetActive (false);
												SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

										}
										if (hit1.collider.gameObject.name.Contains ("Plate")) { //This recognize that the Raycast hit a plate on which we are dropping our cake/Pizza
												if (selectedObject != null) {
														// Without an item selection the drop goes to
														// PutSelectedToTarget; with one, only
														// non-SpecialItem2 objects named "Item" are moved,
														// and never while onboarding is playing.
														if (!isItemSelected) {
																PutSelectedToTarget (hit1.collider.transform);
														} else if (!selectedObject.name.Contains ("SpecialItem2") && (selectedObject.name.Contains ("Item")) && !OnBoarding.instance.onBoardingPlaying) {
																Transform target = hit1.collider.transform;
																// The plate's own "Item" child receives a copy of
																// the dropped product; the dragged object is
																// destroyed afterwards.
																GameObject emptyPlateItem = hit1.collider.transform.FindChild ("Item").gameObject;
																int plateID = target.GetComponent<PlateDetails> ().ID;
																// Appliance 0's capacity at its current level caps
																// which plate IDs accept square bases, and appliance
																// 1's caps round ones: a capacity of 2 admits plates
																// 0 and 1 only.
																ApplianceUpgrade Pizzamachine = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [0];
																int capacity = Pizzamachine.capacity [Pizzamachine.upgradeLevel];
																ApplianceUpgrade CakeItem = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [1];
																int capacity2 = CakeItem.capacity [CakeItem.upgradeLevel];
																// The product must be real (productID not -1) and
																// the plate empty and unlocked before anything is
																// copied.
																if (itemSelected.GetComponent<ProductManager> ().productID != -1 && target.GetComponent<PlateDetails> ().isEmpty && target.GetComponent<PlateDetails> ().isUnlocked) {
																		if (itemSelected.transform.parent != null) {
																				// Only a prepared product whose source parent
																				// carries a PizzaOven is moved here; any other
																				// source falls to the else that sends the item back.
																				if (itemSelected.transform.parent.GetComponent<PizzaOven> () && selectedObject.GetComponent<ProductManager> ().isItemPrepared) {
																						Transform parent = selectedObject.transform;
																						Transform child = null;
																						// The first active child of the dragged object is
																						// taken as its base, and its IngredientDetails ID
																						// picks the branch below; with no active child
																						// nothing is placed or flagged.
																						for (int i = 0; i < parent.childCount; i++) {
																								if (parent.GetChild (i).gameObject.activeSelf) {
																										child = parent.GetChild (i);
																										break;
																								}
																						}
																						if (child != null) {
																								// should stays true when neither branch accepts the
																								// base, and the block further down then sends the
																								// item back.
																								bool should = true;
																								print ("\tplateID\t" + plateID + "\tcapacity\t" + capacity);
																								// Plates 0 to 2 take base 20 and plates 3 and up
																								// take base 21 (plateID and the target's
																								// PlateDetails ID are the same value), each also
																								// limited by its appliance capacity.
																								if (child.GetComponent<IngredientDetails> ().ID == 20  //20 represents Square Pizza And round Pizza Base
																								    && target.GetComponent<PlateDetails> ().ID < 3
																								    && plateID < capacity) {
																										should = false;
																	
																										// The plate is marked occupied first, then the
																										// product's ID, prepared state, price and XP are
																										// copied onto the plate item.
																										target.GetComponent<PlateDetails> ().isEmpty = false;
																										emptyPlateItem.SetActive (true);
																										emptyPlateItem.GetComponent<ProductManager> ().productID = selectedObject.GetComponent<ProductManager> ().productID;
																										// The sprite renderer is enabled only for a real
																										// product; a -1 ID leaves it as it was.
																										if (emptyPlateItem.GetComponent<ProductManager> ().productID != -1) {
																												emptyPlateItem.GetComponent<SpriteRenderer> ().enabled = true;
																										}
																										emptyPlateItem.GetComponent<ProductManager> ().isItemPrepared = selectedObject.GetComponent<ProductManager> ().isItemPrepared;
																										emptyPlateItem.GetComponent<ProductManager> ().productPrice = selectedObject.GetComponent<ProductManager> ().productPrice;
																										emptyPlateItem.GetComponent<ProductManager> ().XP = selectedObject.GetComponent<ProductManager> ().XP;


																										// Each active ingredient on the source base switches
																										// on the plate item's ingredient with the same
																										// IngredientDetails ID; the inner loop likewise
																										// skips the last child of the plate item's base.
																										for (int i = 0; i < child.childCount - 1; i++) { //childCount - 1 leaves the last child( eg in cake case last cjhild is layout - padding)
																												if (child.GetChild (i).gameObject.activeSelf) {		
																														// The plate item's first child is the base holder
																														// and is activated as soon as any active ingredient
																														// is found.
																														emptyPlateItem.transform.GetChild (0).gameObject.SetActive (true);
																														for (int j = 0; j < emptyPlateItem.transform.GetChild (0).transform.childCount - 1; j++) {  
																																if (emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<IngredientDetails> ().ID == child.GetChild (i).GetComponent<IngredientDetails> ().ID) {
																																		emptyPlateItem.transform.GetChild (0).transform.GetChild (j).gameObject.SetActive (true);
																																		int ID = emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<IngredientDetails> ().ID;
																							
																																		// This branch only reaches plates 0 to 2, so the
																																		// square base sprites apply: plate 0 uses
																																		// squareCakeBaseCookedSprite and plates 1 and 2 use
																																		// mSquareCakeBaseCookedSprite.
																																		if (plateID < 3) {
																																				if (plateID != 0) {
																																						emptyPlateItem.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = mSquareCakeBaseCookedSprite [0];
																																						emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = child.GetChild (i).GetComponent<SpriteRenderer> ().sprite;
																																						// After copying the source sprite, ingredient 22 is
																																						// given a null sprite (active but invisible) and
																																						// ingredient 23 the square glaze sprite for the
																																						// current level of ingredient upgrade 3; other IDs
																																						// keep the copied sprite.
																																						switch (ID) {
																																						case 22:
																																								emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = null;
																																								break;
																																						case 23:
																																								emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = mGlazeSquareCookedSprite [(int)(UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel)];
																																								break;

																																						}
																																				} else {
																																						// Plate 0 has no override switch, so ingredients 22
																																						// and 23 keep the sprites copied from the source.
																																						emptyPlateItem.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = squareCakeBaseCookedSprite [0];
																																						emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = child.GetChild (i).GetComponent<SpriteRenderer> ().sprite;
																																				}
																																		} else {
																																				if (plateID != 3) {
																																						emptyPlateItem.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = mRoundCakeBaseCookedSprite [0];
																																						emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = child.GetChild (i).GetComponent<SpriteRenderer> ().sprite;
																																						switch (ID) {
																																						case 22:
																																								emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = null;
																																								break;
																																						case 23:
																																								emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = mGlazeRoundCookedSprite [(int)(UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel)];
																																								break;

																																						}
																																				} else {
																																						emptyPlateItem.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = roundCakeBaseCookedSprite [0];
																																						emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = child.GetChild (i).GetComponent<SpriteRenderer> ().sprite;
																																				}
																																		}	
																																}
																										
																														}
																												}
																										}			
																										SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_ON_WOOD);
																										// After a successful placement,
																										// canMatchWithCustomers is cleared so the same
																										// release cannot also serve a customer.
																										canMatchWithCustomers = false;
																										// The tabletop check and its mission update run only
																										// until the global flag first becomes true; after
																										// that they are skipped.
																										if (!Global.isdifferentCakeOnTableTop) {
																												Global.isdifferentCakeOnTableTop = CheckTableTopForDifferentDishes ();
																												MissionSystemManager.instance.CheckMissionSet4 (Mission4Ids.FillTheTabletopWithDifferentCakes);
																										}
																										// The oven reset reads itemSelected's parent, so it
																										// must come before itemSelected is nulled;
																										// DestroySelected runs last.
																										itemSelected.transform.parent.GetComponent<PizzaOven> ().ResetAfterPuttingInRightPlace ();
																										itemSelected.GetComponent<ProductManager> ().Reset ();
																										itemSelected = null;
																										isItemSelected = false;
																										DestroySelected ();

																								} else if (child.GetComponent<IngredientDetails> ().ID == 21 //21 represents Cake Base
																								           && target.GetComponent<PlateDetails> ().ID > 2
																								           && plateID < capacity2) {

																										// Cake-base branch: same copy as above, and in
																										// addition the plate item takes the dragged object's
																										// top-level sprite.
																										should = false;
																										target.GetComponent<PlateDetails> ().isEmpty = false;
																										emptyPlateItem.SetActive (true);
																										emptyPlateItem.GetComponent<ProductManager> ().productID = selectedObject.GetComponent<ProductManager> ().productID;


																										if (emptyPlateItem.GetComponent<ProductManager> ().productID != -1) {
																												emptyPlateItem.GetComponent<SpriteRenderer> ().enabled = true;
																										}
																										emptyPlateItem.GetComponent<SpriteRenderer> ().sprite = selectedObject.GetComponent<SpriteRenderer> ().sprite;

																										emptyPlateItem.GetComponent<ProductManager> ().isItemPrepared = selectedObject.GetComponent<ProductManager> ().isItemPrepared;
																										emptyPlateItem.GetComponent<ProductManager> ().productPrice = selectedObject.GetComponent<ProductManager> ().productPrice;
																										emptyPlateItem.GetComponent<ProductManager> ().XP = selectedObject.GetComponent<ProductManager> ().XP;

																										// Here plateID is above 2, so of the sprite choices
																										// below only the round ones apply: plate 3 uses
																										// roundCakeBaseCookedSprite and higher plates use
																										// mRoundCakeBaseCookedSprite plus the 22 and 23
																										// overrides.
																										for (int i = 0; i < child.childCount - 1; i++) { //childCount - 1 leaves the last child( eg in cake case last cjhild is layout - padding)
																												if (child.GetChild (i).gameObject.activeSelf) {		

																														emptyPlateItem.transform.GetChild (0).gameObject.SetActive (true);
																														for (int j = 0; j < emptyPlateItem.transform.GetChild (0).transform.childCount - 1; j++) {  
																																if (emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<IngredientDetails> ().ID == child.GetChild (i).GetComponent<IngredientDetails> ().ID) {
																																		emptyPlateItem.transform.GetChild (0).transform.GetChild (j).gameObject.SetActive (true);
																																		int ID = emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<IngredientDetails> ().ID;

																																		if (plateID < 3) {
																																				if (plateID != 0) {
																																						emptyPlateItem.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = mSquareCakeBaseCookedSprite [0];
																																						emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = child.GetChild (i).GetComponent<SpriteRenderer> ().sprite;
																																						switch (ID) {
																																						case 22:
																																								emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = null;
																																								break;
																																						case 23:
																																								emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = mGlazeSquareCookedSprite [(int)(UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel)];
																																								break;

																																						}
																																				} else {
																																						emptyPlateItem.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = squareCakeBaseCookedSprite [0];
																																						emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = child.GetChild (i).GetComponent<SpriteRenderer> ().sprite;
																																				}
																																		} else {
																																				if (plateID != 3) {
																																						emptyPlateItem.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = mRoundCakeBaseCookedSprite [0];
																																						emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = child.GetChild (i).GetComponent<SpriteRenderer> ().sprite;
																																						switch (ID) {
																																						case 22:
																																								emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = null;
																																								break;
																																						case 23:
																																								emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = mGlazeRoundCookedSprite [(int)(UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel)];
																																								break;

																																						}
																																				} else {
																																						emptyPlateItem.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = roundCakeBaseCookedSprite [0];
																																						emptyPlateItem.transform.GetChild (0).transform.GetChild (j).GetComponent<SpriteRenderer> ().sprite = child.GetChild (i).GetComponent<SpriteRenderer> ().sprite;
																																				}
																																		}	
																																}
																										
																														}
																												}
																										}				
							
																										SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_ON_WOOD);
																										canMatchWithCustomers = false;
																										if (!Global.isdifferentCakeOnTableTop) {
																												Global.isdifferentCakeOnTableTop = CheckTableTopForDifferentDishes ();
																												MissionSystemManager.instance.CheckMissionSet4 (Mission4Ids.FillTheTabletopWithDifferentCakes);
																										}
																										// As above, the oven reset depends on itemSelected
																										// and must stay before it is cleared.
																										itemSelected.transform.parent.GetComponent<PizzaOven> ().ResetAfterPuttingInRightPlace ();
																										itemSelected.GetComponent<ProductManager> ().Reset ();
																										itemSelected = null;
																										isItemSelected = false;
																										DestroySelected ();
																								}


																								// Neither base branch accepted the drop, so both
																								// flags are raised and the tail slides the item
																								// back.
																								if (should) {
																										shouldEnable = true;
																										if (selectedObject != null) {
																												shouldMove = true;							
																										}	
																								}
																						}
																				} else {
																						// The source was not a prepared product in an oven,
																						// so the item is sent back.
																						shouldEnable = true;
																						if (selectedObject != null) {
																								shouldMove = true;							
																						}	
																				}
																		}
																} else {
																		shouldEnable = true;
																		if (selectedObject != null) {
																				shouldMove = true;							
																		}	
																}

														} else {
																shouldEnable = true;
																if (selectedObject != null) {
																		shouldMove = true;							
																}	

														}
												}
										} else if (hit1.collider.gameObject.name.Contains ("Slot")) { //This recognize that the Raycast hit a slot

												// Slot branch: a product is handed to the oven on
												// the slot.
												Transform target = hit1.collider.transform;
												if (selectedObject != null) {
														if (!selectedObject.name.Contains ("SpecialItem2") && (selectedObject.name.Contains ("Item"))) { //This will help us to understand that we have a Cake/Pizza in our hand
																GameObject emptyItemToPut = target.Find ("Item").gameObject;
																// The slot's item must not already be prepared, and
																// the dragged product's spriteName must contain the
																// text "22".
																if (!emptyItemToPut.GetComponent<ProductManager> ().isItemPrepared && selectedObject.GetComponent<ProductManager> ().spriteName.Contains ("" + 22)) {
																		PizzaOven _pizzaOven = target.GetComponent<PizzaOven> ();

																		// The oven must be empty and unlocked; it is then
																		// marked busy and its component enabled so its
																		// per-frame callbacks run while baking.
																		if (_pizzaOven.IsEmpty && _pizzaOven.IsUnlocked) {
																				_pizzaOven.isEmpty = false;
																				_pizzaOven.enabled = true;
																				emptyItemToPut.GetComponent<ProductManager> ().productID = selectedObject.GetComponent<ProductManager> ().productID;
																		
																				emptyItemToPut.GetComponent<ProductManager> ().productPrice = selectedObject.GetComponent<ProductManager> ().productPrice;
																				emptyItemToPut.GetComponent<ProductManager> ().XP = selectedObject.GetComponent<ProductManager> ().XP;

																				selectedObject.GetComponent<ProductManager> ().ingredientIDs = new List<int> ();
																				for (int i = 0; i < selectedObject.GetComponent<ProductManager> ().ingredientIDs.Count; i++) {
																						emptyItemToPut.GetComponent<ProductManager> ().ingredientIDs.Add (selectedObject.GetComponent<ProductManager> ().ingredientIDs [i]);
																				}

																						
																				// Baking starts from the dragged product's
																				// spriteName; the source plate is then reset through
																				// itemSelected's parent, again before itemSelected
																				// is nulled.
																				_pizzaOven.startNowBakery (selectedObject.GetComponent<ProductManager> ().spriteName);
																				itemSelected.transform.parent.GetComponent<PlateDetails> ().ResetPlate ();
																				itemSelected.GetComponent<ProductManager> ().Reset ();
																				itemSelected = null;
																				isItemSelected = false;
																

																				// The stored scale is written back before Destroy,
																				// then scaleX and scaleY are zeroed and doScale is
																				// set.
																				selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
																				Destroy (selectedObject);
																				scaleX = 0;
																				scaleY = 0;
																				doScale = true;
																				selectedObject = null;
									
																						
																		} else {
																				// Oven busy or locked: the item returns.
																				shouldMove = true;							
																				shouldEnable = true;
																		}

																} else {
																		shouldMove = true;							
																		shouldEnable = true;
																}
																

														} else {
																shouldMove = true;							
																shouldEnable = true;
														
														}
												} else {
														shouldMove = true;							
														shouldEnable = true;
												}				
										} else if (hit1.collider.gameObject.name.Contains ("Customer")) { //This will recognize whether we have dropped our cake on some customer
								
												Transform target = hit1.collider.transform;
												MoveCustomer moveCust = target.GetComponent<MoveCustomer> ();
												// Serving needs a customer that is neither arriving
												// nor leaving, and canMatchWithCustomers must still
												// be set.
												if (!moveCust.isComing && !moveCust.isGoing && canMatchWithCustomers) {
                        // The item must not be a lone topping: its name may not contain
                        // ButterCream_, Glaze_, Gems_, Raspberry_, Cherry_ or Orange_ followed by
                        // that ingredient's current upgrade level. With ingredient upgrade 3 at
                        // level 2, a name containing "Glaze_2" is not served.
                        if(!selectedObject.name.Contains("ButterCream_"+ UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].upgradeLevel) && !selectedObject.name.Contains("Glaze_"+ UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].upgradeLevel) && !selectedObject.name.Contains("Gems_"+ UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[7].upgradeLevel) && !selectedObject.name.Contains("Raspberry_"+ UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].upgradeLevel) && !selectedObject.name.Contains("Cherry_"+ UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].upgradeLevel) && !selectedObject.name.Contains("Orange_"+ UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5].upgradeLevel))
                            {
								CheckProduct (target, itemSelected.transform);}
												}
												// Cleared whether or not CheckProduct ran, so a
												// second target in the same release cannot serve.
												canMatchWithCustomers = false;
												// The matched flag read here comes from the serve
												// attempt; without a match the item is reset to its
												// place, with one it is re-enabled and the order
												// scale reset.
												if (!matched) {
														shouldEnable = true;
														if (selectedObject != null) {
																checkWithPlate = false;
																resetSelected ();
														}
												} else {
														EnableItem ();

														ResetCustomerOrderScale ();
												}
										
												// Cleared here and again in the tail, so the next
												// drop starts unmatched.
												matched = false;

										} else if (hit1.collider.gameObject.name.Contains ("DustBin")) { //if you are dragging a item and put into dustbin then dustbin opens 
							
												HandleDustBin ();
										
										}else{
												// Any other collider resets the selection; when the
												// ray hits nothing, none of these branches run and
												// only the tail applies.
												if (selectedObject != null) {
														checkWithPlate = false;
														resetSelected ();
												}
										}
								}
						} else {
								// Tap path: the item is re-enabled and an unlimited ray from the
								// cursor handles the refill popup and button the same way the drag
								// path does.
								EnableItem ();
								Ray screenTapRay1 = Camera.main.ScreenPointToRay (Input.mousePosition);
								RaycastHit hit;
								if (Physics.Raycast (screenTapRay1, out hit)) {
										if (!hit.collider.gameObject.name.Equals ("Refill_Popup") && InGameState.instance.refillPopup.activeSelf) {
												GameObject.Find ("Platform").gameObject.GetComponent<BoxCollider> ().enabled = true;
												InGameState.instance.DisableRefillPopupNotPurchased ();
										}

										if (isRefillButtonPressed && hit.collider.gameObject.name.Equals("RefillDonutButton")) {
												GameObject.Find ("Platform").gameObject.GetComponent<BoxCollider> ().enabled = false;
												InGameState.instance.refillPopup.SetActive (true);
												InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
												Debug.Log ("UpgradeManager.refillCostDonuts+" + UpgradeManager.refillCostDonuts [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel].ToString ());
												InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostDonuts [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel].ToString ();
												refillSpecialItem2.SetActive (false);
												SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

											
										}

								}
								// A tap never places anything, so any selection is always reset.
								if (selectedObject != null) {
										checkWithPlate = false;
										resetSelected ();
								}
						}
				}



						

				// Both gesture flags are cleared for the next press regardless of which branch
				// ran.
				moved = false;
				matched = false;

				// With no donuts left the refill item is shown; the activeSelf check keeps
				// ComputeSize from running on every release.
				if (Global.DonutCount <= 0) {
						if (!refillSpecialItem2.activeSelf) {
								refillSpecialItem2.SetActive (true);
								InGameState.instance.ComputeSize ();
						}
				}
				// Each slab's x and y scale returns to platesOrignalScale, keeping its z.
				for (int i = 0; i < slab.Length; i++) {
						slab [i].transform.localScale = new Vector3 (platesOrignalScale, platesOrignalScale, slab [i].transform.localScale.z);
				}
				GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.playFor1HourStraight);
			

				// shouldMove is cleared before TraverseBack starts so one rejected drop triggers
				// one return; shouldEnable is not cleared here.
				if (shouldMove) {
						shouldMove=false;
						StartCoroutine (TraverseBack ());
				} else {
						EnablePlateParticle ();

				}		


				// The cake base plate update runs last, after all placement and return decisions.
				SetCakeBasePlate ();

		}


}
