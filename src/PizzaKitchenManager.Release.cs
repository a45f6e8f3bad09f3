/*
 * Handles the end of a press or drag in the pizza kitchen. It closes the dustbin lid. In
 * select-and-put mode it decides where the held item lands from the collider under it. A drag
 * dropped on a plate either hands a product to PutSelectedToTarget or copies a baked or plated
 * pizza onto that plate's own display object, shape by shape and topping by topping. A drop on an
 * oven slot starts baking, a drop on a customer tries to serve, and a drop on the dustbin
 * discards. Drops with no valid target set shouldMove so the item travels back. Every release then
 * clears the per-gesture flags, restores plate scales and updates the truffle refill button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

	public partial class PizzaKitchenManager : MonoBehaviour {

		/// <summary>
		/// Runs on pointer release. The end of the method depends on order: moved, matched and
		/// isRefillButtonPressed are read by the branches and cleared only after all of them have
		/// run, and shouldMove then chooses between sending the item back and enabling plate
		/// particles.
		/// </summary>
		public void OnMouseUpCustom () {
			// The lid returns to its closed look on every release, whatever the drop target.
			dustbin.transform.FindChild ("open").gameObject.SetActive (false);
			dustbin.transform.FindChild ("close").gameObject.SetActive (true);
			Global.isTapped = false;
			// Everything below up to the trailing cleanup runs only in select-and-put mode. Other
			// input types get only the lid reset and the cleanup.
			if (inputType == InputType.SelectAndPut) {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				// moved separates a drag from a tap. A drag is resolved by what lies under the
				// dragged object, and a tap by what lies under the pointer in the else branch
				// further down.
				if (moved) {
					// The ray starts at the object's x and y but at a fixed z of -5, and with the
					// 5-unit limit below it only reaches z = 0. For an object at (2, 1, 3) the ray
					// runs from (2, 1, -5) to (2, 1, 0), so only colliders in that depth band
					// count as drop targets.
					Vector3 pos = new Vector3(selectedObject.transform.position.x,selectedObject.transform.position.y, -5);
					RaycastHit hit;
					if (Physics.Raycast (pos, Vector3.forward, out hit,5)) {
						// Any drop that does not land on the refill popup closes an open popup
						// without a purchase. This check comes before the target branches below.
						if(!hit.collider.gameObject.name.Equals("Refill_Popup") && InGameState.instance.refillPopup.activeSelf)
						{
							InGameState.instance.DisableRefillPopupNotPurchased();
						}
						// The popup opens only when isRefillButtonPressed is set and the release
						// also lands on the collider named TruffleRefillButton.
						if(isRefillButtonPressed &&hit.collider.gameObject.name.Equals("TruffleRefillButton"))
						{
							InGameState.instance.refillPopup.SetActive(true);
							InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
							InGameState.instance.refillButton.SetActive(true);
							// The gem cost is indexed by the current upgrade level of product slot
							// 2 in this city. For example, at level 1 the text shows
							// refillCostChoclateTruffle[1].
							InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
							refillSpecialItem2.SetActive(false);
							SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
						}
						// Targets are dispatched by collider name substring, tested in the order
						// Plate, Slot, Customer, DustBin. A name containing both Plate and Slot is
						// therefore treated as a plate.
						if (hit.collider.gameObject.name.Contains ("Plate")) {
							if (selectedObject != null) {
								// When isItemSelected is false the drop goes to
								// PutSelectedToTarget. All the pizza copying below runs only when
								// isItemSelected is true.
								if (!isItemSelected) {
									PutSelectedToTarget (hit.collider.transform);
									// Only NYC has a mission hook after a plain placement. It
									// records whether every plate now holds pasta and then asks
									// the mission system to evaluate that mission. The other city
									// cases do nothing.
									switch (Global.cityID) {
									case (int)CityId.NYC:
										Global.isPastasInAllPlates = CheckForAllPastaOnPlates ();
										MissionSystemManager.instance.CheckMissionSet1 (Mission1Ids.placePastasOnAllthePlateAtOnce);
										break;
									case (int)CityId.PARIS:
										break;
									case (int)CityId.INDIA:
										break;
									case (int)CityId.US:
										break;
									case (int)CityId.LONDON:
										break;
									case (int)CityId.TOKYO:
										break;
									}
								} else if (!selectedObject.name.Contains ("SpecialItem2") && selectedObject.name.Contains ("Item") && !OnBoarding.instance.onBoardingPlaying || 
								           	OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.pizzaInAdvancePlaceItOnTheTableTopMsg) {
									// The condition above groups as (a held Item that is not
									// SpecialItem2, with onboarding off) OR (onboarding on at the
									// place-it-on-the-table step), because && binds tighter than
									// ||. During that onboarding step the name tests are skipped.
									Transform plate = hit.collider.transform;
									// Each plate has its own child named Item that displays what
									// is placed on it. The held object's look and data are copied
									// onto this child, and then DestroySelected is called for the
									// held object.
									GameObject pizzaItemOnPlate = hit.collider.transform.FindChild ("Item").gameObject;

									int plateId = plate.GetComponent<PlateDetails> ().ID;
									// Plate capacity is appliance slot 0's capacity at its current
									// level. For example, with capacity {2, 3, 4} at level 1,
									// noOfPlates is 3 and only plates with ID 0, 1 and 2 accept a
									// drop.
									ApplianceUpgrade applianceUpgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [0];
									int noOfPlates = applianceUpgrade.capacity [applianceUpgrade.upgradeLevel];
									// A held item qualifies if it carries at least one ingredient
									// ID or has a product ID other than -1.
									if (itemSelected.GetComponent<ProductManager> ().ingredientIDs.Count != 0 || itemSelected.GetComponent<ProductManager> ().productID != -1) {
										// The plate must be within capacity, empty and unlocked.
										// If any test fails, the else branches set the send-back
										// flags.
										if (plate.GetComponent<PlateDetails> ().ID < noOfPlates && plate.GetComponent<PlateDetails> ().isEmpty && hit.collider.gameObject.GetComponent<PlateDetails> ().isUnlocked) {
											// Where the item came from is read from its parent: a
											// PizzaOven, or a plate with PlateDetails.
											if (itemSelected.transform.parent != null) {
												// The oven path needs the held product to be
												// prepared. Otherwise control falls to the plate
												// test and then to the send-back branch.
												if(itemSelected.transform.parent.GetComponent<PizzaOven> () && selectedObject.GetComponent<ProductManager> ().isItemPrepared)
												{
													// The held object's children are its shape variants,
													// and the first active one found below decides which
													// shape branch copies it.
													Transform roundShapedPizza = selectedObject.transform;
													Transform selectedItem = null;

													// getting selected pizza that is active
													for (int cn = 0; cn < roundShapedPizza.childCount; cn++) {
														if (roundShapedPizza.GetChild (cn).gameObject.activeSelf) {
															selectedItem = roundShapedPizza.GetChild (cn);
															break;
														}
													}
													// If no shape child is active nothing is placed, but
													// the onboarding step after this block still runs.
													if(selectedItem != null)
													{
														// shouldEnableItem stays true only when no shape
														// branch placed the pizza: the shape matched none of
														// the three, or the plate ID is above 3. That case
														// leads to the send-back below.
														bool shouldEnableItem = true;
														// A round base goes to the plate display's child 0;
														// square uses child 1 and triangle child 2. A plate
														// whose ID is above 3 never takes a baked pizza,
														// even when it is within capacity.
														if (selectedItem.GetComponent<IngredientDetails> ().ID == (int)IngredientID.PizzaRoundShapedBase && plate.GetComponent<PlateDetails> ().ID <= 3 && plateId < noOfPlates) {
															shouldEnableItem = false;
															plate.GetComponent<PlateDetails> ().isEmpty = false;
															pizzaItemOnPlate.SetActive (true);
															pizzaItemOnPlate.GetComponent<ProductManager> ().productID = selectedObject.GetComponent<ProductManager> ().productID;
															// for ingredient without progressbar , fine item sprite is changed by pizza maker, so do not disable item sprite
															if (pizzaItemOnPlate.GetComponent<ProductManager> ().productID != -1) {
																pizzaItemOnPlate.GetComponent<SpriteRenderer> ().enabled = true;
															}
															pizzaItemOnPlate.GetComponent<ProductManager> ().isItemPrepared = selectedObject.GetComponent<ProductManager> ().isItemPrepared;
															pizzaItemOnPlate.GetComponent<ProductManager> ().productPrice = selectedObject.GetComponent<ProductManager> ().productPrice;
															pizzaItemOnPlate.GetComponent<ProductManager> ().XP = selectedObject.GetComponent<ProductManager> ().XP;
															// Each active topping on the held shape is matched
															// by ingredient ID against the plate display's
															// topping children. The match is by ID, not by
															// position.
															for (int cn = 0; cn < selectedItem.childCount; cn++) {
																if (selectedItem.GetChild (cn).gameObject.activeSelf) {

																	// enabling ready pizza on plate
																	pizzaItemOnPlate.transform.GetChild (0).gameObject.SetActive(true);

																	for (int pn = 0; pn < pizzaItemOnPlate.transform.GetChild(0).transform.childCount; pn++) {
																		
																		if (pizzaItemOnPlate.transform.GetChild (0).transform.GetChild (pn).GetComponent<IngredientDetails> ().ID == selectedItem.GetChild (cn).GetComponent<IngredientDetails> ().ID) {
																			pizzaItemOnPlate.transform.GetChild (0).transform.GetChild (pn).gameObject.SetActive (true);
																			int ingredientID = pizzaItemOnPlate.transform.GetChild (0).transform.GetChild (pn).GetComponent<IngredientDetails> ().ID;

																			// The base is reset to the first cooked base sprite
																			// each time a topping matches, because this line
																			// sits inside the match.
																			pizzaItemOnPlate.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = roundPizzaBaseCookedSprites [0];
																			// The held topping's sprite is copied first. The
																			// switch then replaces it for the four known
																			// toppings with the cooked sprite for the current
																			// upgrade level, and any other ingredient keeps the
																			// copied sprite.
																			pizzaItemOnPlate.transform.GetChild (0).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = selectedItem.GetChild (cn).GetComponent<SpriteRenderer> ().sprite;

																			// Topping upgrade slots: 3 cheese, 4 olive, 5
																			// pepperoni, 6 jalapeno. For example, cheese at
																			// level 2 shows roundPizzaCheeseCookedSprites[2].
																			switch (ingredientID) {
																			case (int)IngredientID.PizzaCheese:
																				pizzaItemOnPlate.transform.GetChild (0).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = roundPizzaCheeseCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel];
																				break;
																			case (int)IngredientID.PizzaPepperoni:
																				pizzaItemOnPlate.transform.GetChild (0).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = roundPizzaPepperoniCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [5].upgradeLevel];
																				break;
																			case (int)IngredientID.PizzaOlive:
																				pizzaItemOnPlate.transform.GetChild (0).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = roundPizzaOliveCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [4].upgradeLevel];
																				break;
																			case (int)IngredientID.PizzaJalapeno:
																				pizzaItemOnPlate.transform.GetChild (0).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = roundPizzaJalapenoCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [6].upgradeLevel];
																				break;
																			}
																		
																		}
																	}
																}
															}

															// Round shaped pizza clip sound

															SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_ON_WOOD);

															// Placing on a plate disarms customer matching. The
															// customer branch requires canMatchWithCustomers
															// before it calls CheckProduct.
															canMatchWithCustomers = false;

															// The table-top variety check runs only until the
															// global flag first becomes true, and it is not
															// recomputed after that.
															if (!Global.isdifferentPizzaOnTableTop) {
																Global.isdifferentPizzaOnTableTop = CheckTableTopForDifferentDishes ();
																MissionSystemManager.instance.CheckMissionSet2 (Mission2Ids.fillTheTabletopWithDifferentDishes);
															}

															// The oven is reached through itemSelected's parent,
															// so it must be reset before itemSelected is set to
															// null two lines below.
															itemSelected.transform.parent.GetComponent<PizzaOven> ().ResetAfterPuttingInRightPlace ();
															itemSelected.GetComponent<ProductManager> ().Reset ();
															itemSelected = null;
															isItemSelected = false;
															DestroySelected ();
														}

														// Square shaped pizza

														else if (selectedItem.GetComponent<IngredientDetails> ().ID == (int)IngredientID.PizzaSquareShapedBase && plate.GetComponent<PlateDetails> ().ID <= 3 && plateId < noOfPlates) {
															// This branch makes the same copy as the round
															// branch, but onto child 1, with the base and some
															// toppings using mirrored or re-oriented variants
															// depending on the plate.
															shouldEnableItem = false;
															plate.GetComponent<PlateDetails> ().isEmpty = false;
															pizzaItemOnPlate.SetActive (true);
															pizzaItemOnPlate.GetComponent<ProductManager> ().productID = selectedObject.GetComponent<ProductManager> ().productID;
															// for ingredient without progressbar , fine item sprite is changed by pizza maker, so do not disable item sprite
															if (pizzaItemOnPlate.GetComponent<ProductManager> ().productID != -1) {
																pizzaItemOnPlate.GetComponent<SpriteRenderer> ().enabled = true;
															}
															pizzaItemOnPlate.GetComponent<ProductManager> ().isItemPrepared = selectedObject.GetComponent<ProductManager> ().isItemPrepared;
															pizzaItemOnPlate.GetComponent<ProductManager> ().productPrice = selectedObject.GetComponent<ProductManager> ().productPrice;
															pizzaItemOnPlate.GetComponent<ProductManager> ().XP = selectedObject.GetComponent<ProductManager> ().XP;
															for (int cn = 0; cn < selectedItem.childCount; cn++) {
																if (selectedItem.GetChild (cn).gameObject.activeSelf) {

																	// enabling ready pizza on plate
																	pizzaItemOnPlate.transform.GetChild (1).gameObject.SetActive(true);

																	for (int pn = 0; pn < pizzaItemOnPlate.transform.GetChild(1).transform.childCount; pn++) {
																		if (pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).GetComponent<IngredientDetails> ().ID == selectedItem.GetChild (cn).GetComponent<IngredientDetails> ().ID) {
																			pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).gameObject.SetActive (true);
																			int ingredientID = pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).GetComponent<IngredientDetails> ().ID;

																			pizzaItemOnPlate.transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = squarePizzaBaseCookedSprites [0];
																			pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = selectedItem.GetChild (cn).GetComponent<SpriteRenderer> ().sprite;

																			// The square base sprite is indexed by the level of
																			// ingredient slot 1. It overwrites the generic
																			// cooked base set two lines above.
																			int index = 1;
																			IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [index];

																			// The left-facing square base is chosen when the
																			// name of the plate display's grandparent contains 2
																			// or 4. Cheese and pepperoni below test plateId 1 or
																			// 3 instead.
																			if (pizzaItemOnPlate.transform.GetChild (1).parent.parent.name.Contains ("2")
																				|| pizzaItemOnPlate.transform.GetChild (1).parent.parent.name.Contains ("4")) {
																				pizzaItemOnPlate.transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = squarePizzaBaseCookedLeftSprites [ingredientUpgrade.upgradeLevel];
																			} else {
																				pizzaItemOnPlate.transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = squarePizzaBaseCookedSprites [ingredientUpgrade.upgradeLevel];
																			}	

																			switch (ingredientID) {
																			case (int)IngredientID.PizzaCheese:
																				if (plateId == 1 || plateId == 3) {
																					pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = squarePizzaCheeseCookedLeftSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel];
																				} else {
																					
																					pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = squarePizzaCheeseCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel];
																				}
																				break;
																			case (int)IngredientID.PizzaPepperoni:
																				pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = squarePizzaPepperoniCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [5].upgradeLevel];

																				// Pepperoni on a square pizza is re-oriented for the
																				// plate. Plates 1 and 3 get a 33/25 degree tilt at
																				// full scale. The others get no rotation and 0.95
																				// scale, with the z scale set to 0.
																				if (plateId == 1 || plateId == 3) {
																					pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).transform.localEulerAngles = new Vector3 (33f, 25f, 0f);
																					pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).transform.localScale = new Vector3 (1f, 1f, 1f);
																				} else {
																					pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
																					pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).transform.localScale = new Vector3 (0.95f, 0.95f, 0f);
																				}
																				break;
																			case (int)IngredientID.PizzaOlive:
																				pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = squarePizzaOliveCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [4].upgradeLevel];
																				break;
																			case (int)IngredientID.PizzaJalapeno:
																				pizzaItemOnPlate.transform.GetChild (1).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = squarePizzaJalapenoCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [6].upgradeLevel];
																				break;
																			}
																		
																		}
																	}
																}
															}

															SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_ON_WOOD);

															canMatchWithCustomers = false;

															if (!Global.isdifferentPizzaOnTableTop) {
																Global.isdifferentPizzaOnTableTop = CheckTableTopForDifferentDishes ();
																MissionSystemManager.instance.CheckMissionSet2 (Mission2Ids.fillTheTabletopWithDifferentDishes);
															}

															itemSelected.transform.parent.GetComponent<PizzaOven> ().ResetAfterPuttingInRightPlace ();
															itemSelected.GetComponent<ProductManager> ().Reset ();
															itemSelected = null;
															isItemSelected = false;
															DestroySelected ();


														}

														// Triangle shaped pizza
														else if (selectedItem.GetComponent<IngredientDetails> ().ID == (int)IngredientID.PizzaTriangleShape && plate.GetComponent<PlateDetails> ().ID <= 3 && plateId < noOfPlates) {
															// The triangle branch mirrors the round one on child
															// 2 and has no plate-specific variants.
															shouldEnableItem = false;
															plate.GetComponent<PlateDetails> ().isEmpty = false;
															pizzaItemOnPlate.SetActive (true);
															pizzaItemOnPlate.GetComponent<ProductManager> ().productID = selectedObject.GetComponent<ProductManager> ().productID;
															// for ingredient without progressbar , fine item sprite is changed by pizza maker, so do not disable item sprite
															if (pizzaItemOnPlate.GetComponent<ProductManager> ().productID != -1) {
																pizzaItemOnPlate.GetComponent<SpriteRenderer> ().enabled = true;
															}
															pizzaItemOnPlate.GetComponent<ProductManager> ().isItemPrepared = selectedObject.GetComponent<ProductManager> ().isItemPrepared;
															pizzaItemOnPlate.GetComponent<ProductManager> ().productPrice = selectedObject.GetComponent<ProductManager> ().productPrice;
															pizzaItemOnPlate.GetComponent<ProductManager> ().XP = selectedObject.GetComponent<ProductManager> ().XP;
															for (int cn = 0; cn < selectedItem.childCount; cn++) {
																if (selectedItem.GetChild (cn).gameObject.activeSelf) {

																	// enabling ready pizza on plate
																	pizzaItemOnPlate.transform.GetChild (2).gameObject.SetActive(true);

																	for (int pn = 0; pn < pizzaItemOnPlate.transform.GetChild(2).transform.childCount; pn++) {
																		
																		if (pizzaItemOnPlate.transform.GetChild (2).transform.GetChild (pn).GetComponent<IngredientDetails> ().ID == selectedItem.GetChild (cn).GetComponent<IngredientDetails> ().ID) {
																			pizzaItemOnPlate.transform.GetChild (2).transform.GetChild (pn).gameObject.SetActive (true);
																			int ingredientID = pizzaItemOnPlate.transform.GetChild (2).transform.GetChild (pn).GetComponent<IngredientDetails> ().ID;

																			pizzaItemOnPlate.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = trianglePizzaBaseCookedSprites [0];
																			pizzaItemOnPlate.transform.GetChild (2).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = selectedItem.GetChild (cn).GetComponent<SpriteRenderer> ().sprite;

																			switch (ingredientID) {
																			case (int)IngredientID.PizzaCheese:
																				pizzaItemOnPlate.transform.GetChild (2).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = trianglePizzaCheeseCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel];
																				break;
																			case (int)IngredientID.PizzaPepperoni:
																				pizzaItemOnPlate.transform.GetChild (2).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = trianglePizzaPepperoniCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [5].upgradeLevel];
																				break;
																			case (int)IngredientID.PizzaOlive:
																				pizzaItemOnPlate.transform.GetChild (2).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = trianglePizzaOliveCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [4].upgradeLevel];
																				break;
																			case (int)IngredientID.PizzaJalapeno:
																				pizzaItemOnPlate.transform.GetChild (2).transform.GetChild (pn).GetComponent<SpriteRenderer> ().sprite = trianglePizzaJalapenoCookedSprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [6].upgradeLevel];
																				break;
																			}
																		
																		}
																	}
																}
															}

															SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_ON_WOOD);

															canMatchWithCustomers = false;

															if (!Global.isdifferentPizzaOnTableTop) {
																Global.isdifferentPizzaOnTableTop = CheckTableTopForDifferentDishes ();
																MissionSystemManager.instance.CheckMissionSet2 (Mission2Ids.fillTheTabletopWithDifferentDishes);
															}

															itemSelected.transform.parent.GetComponent<PizzaOven> ().ResetAfterPuttingInRightPlace ();
															itemSelected.GetComponent<ProductManager> ().Reset ();
															itemSelected = null;
															isItemSelected = false;
															DestroySelected ();					
														}
														// When no shape branch consumed the item, it is
														// flagged to move back.
														if(shouldEnableItem)
														{
															shouldEnable = true;
															if (selectedObject != null) {
																shouldMove = true;
															}
														}
													
													}
												
													// This onboarding step advances after any
													// oven-to-plate drop, placed or not. startTime is
													// moved back as if timeBeforeOnBoarding plus 2
													// seconds had already passed. For example, with
													// timeBeforeOnBoarding 5 at Time.time 100, startTime
													// becomes 93.
													if(OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.pizzaOrderedFirstTime)
													{
														OnBoarding.instance.previousBoardingID = InGameBoardingIDs.pizzaInAdvancePlaceItOnTheTableTopMsg;
														OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.pizzaInAdvancePlaceItOnTheTableTopMsg);
														OnBoarding.instance.disableTimer = false;
														OnBoarding.instance.spawnSecondCustomerForOnBoarding = true;
														CustomerHandler.instance.startTime = Time.time - OnBoarding.instance.timeBeforeOnBoarding - 2;
														// Each first-time analytics event is guarded by its
														// own Global flag, so it is sent once.
														if(!Global.IsFTUE046_L2_FTUEPizza2DragToEmptySLot_Done)
														{
															Global.IsFTUE046_L2_FTUEPizza2DragToEmptySLot_Done = true;
															AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ftue_l2_pizza2_drag_to_empty_slot_done);
														}
													}
												}
												else if (itemSelected.transform.parent.GetComponent<PlateDetails> ()) {
													// empty plate 
													itemSelected.transform.parent.GetComponent<PlateDetails> ().ResetPlate ();

													// For a plate-to-plate move, the source plate is
													// reset first and the held pizza is then rebuilt on
													// the destination's Item child.
													plate.GetComponent<PlateDetails> ().isEmpty = false;
													pizzaItemOnPlate.SetActive (true)	;

													pizzaItemOnPlate.GetComponent<SpriteRenderer> ().enabled = true;
													// k records the index of the held object's active
													// shape child. It is reused for the topping loop,
													// and it matches the plate display's shape children,
													// where 1 is the square.
													int k = -1;
													// for each base pizza
													for (int bn = 0; bn < selectedObject.transform.childCount; bn++) {
														if (selectedObject.transform.GetChild (bn).gameObject.activeSelf) {
															k = bn;
															pizzaItemOnPlate.transform.GetChild (k).gameObject.SetActive (true);
															// Only the square base needs plate-specific art
															// here. It is chosen by whether the pizza is baked
															// and whether plateId is 1 or 3, at the level of
															// ingredient slot 1.
															if (k == 1) {
																int index = 1;
																int level = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [index].upgradeLevel;
																bool isPrepared = selectedObject.GetComponent<ProductManager> ().isItemPrepared;
																Debug.Log ("isPrepared" + isPrepared);
																if (isPrepared) {
																	if (plateId == 1 || plateId == 3) {
																		pizzaItemOnPlate.transform.GetChild (k).GetComponent<SpriteRenderer> ().sprite = squarePizzaBaseCookedLeftSprites [level];
																	} else {
																		pizzaItemOnPlate.transform.GetChild (k).GetComponent<SpriteRenderer> ().sprite = squarePizzaBaseCookedSprites [level];
																	}
																} else {	if (plateId == 1 || plateId == 3) {
																		pizzaItemOnPlate.transform.GetChild (k).GetComponent<SpriteRenderer> ().sprite = squarePizzaBaseLeftSprites [level];
																	} else {
																		pizzaItemOnPlate.transform.GetChild (k).GetComponent<SpriteRenderer> ().sprite = squarePizzaBaseSprites [level];
																	}
																}
															} else {
																// Round and triangle bases take the held sprite as
																// it is.
																pizzaItemOnPlate.transform.GetChild (k).GetComponent<SpriteRenderer> ().sprite = selectedObject.transform.GetChild (k).GetComponent<SpriteRenderer> ().sprite;
															}
															break;
														}
													}
													// Toppings are matched by position: child cn of the
													// held shape is copied to child cn of the plate's
													// shape. Both hierarchies must therefore list
													// toppings in the same order.
													for (int cn = 0; cn < selectedObject.transform.GetChild (k).childCount; cn++) {
														if (selectedObject.transform.GetChild (k).GetChild (cn).gameObject.activeSelf) {

															// This is the level of ingredient slot 3, used below
															// to index the square cheese sprites.
															int index = 3;
															IngredientUpgrade ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [index];

															pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).gameObject.SetActive (true);
															int ingredientID = pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).GetComponent<IngredientDetails> ().ID;

															if (ingredientID == (int)IngredientID.PizzaCheese) {
																bool isPrepared = selectedObject.GetComponent<ProductManager> ().isItemPrepared;
																Debug.Log ("Cheese isPrepared" + isPrepared);
																// Square cheese picks among four arrays: cooked or
																// raw, and left-facing for plates 1 and 3 or normal
																// for the others.
																if (k == 1) {
																	if (isPrepared) {

																		if (plateId == 1 || plateId == 3) {
																			pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).GetComponent<SpriteRenderer> ().sprite = squarePizzaCheeseCookedLeftSprites [ingredientUpgrade.upgradeLevel];
																		} else {
																			pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).GetComponent<SpriteRenderer> ().sprite = squarePizzaCheeseCookedSprites [ingredientUpgrade.upgradeLevel];
																		}
																	} else {
																		if (plateId == 1 || plateId == 3) {
																			pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).GetComponent<SpriteRenderer> ().sprite = squarePizzaCheeseLeftSprites [ingredientUpgrade.upgradeLevel];
																		} else {
																			pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).GetComponent<SpriteRenderer> ().sprite = squarePizzaCheeseSprites [ingredientUpgrade.upgradeLevel];
																		}
																	}

																} else {
																	// Cheese on round or triangle shapes copies the held
																	// sprite.
																	pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).GetComponent<SpriteRenderer> ().sprite = selectedObject.transform.GetChild (k).GetChild (cn).GetComponent<SpriteRenderer> ().sprite;
																
																}
															} else {
																// Every topping other than cheese copies the held
																// sprite unchanged.
																pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).GetComponent<SpriteRenderer> ().sprite = selectedObject.transform.GetChild (k).GetChild (cn).GetComponent<SpriteRenderer> ().sprite;
															
																if (ingredientID == (int)IngredientID.PizzaCheese) {
																	if (plateId == 1 || plateId == 3) {
																		pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).transform.localEulerAngles = new Vector3 (33f, 25f, 0f);
																		pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).transform.localScale = new Vector3 (1f, 1f, 1f);
																	} else {
																		pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
																		pizzaItemOnPlate.transform.GetChild (k).GetChild (cn).transform.localScale = new Vector3 (0.95f, 0.95f, 0f);
																	}
																}
															}
														}
													}

													// Product data is copied after the visuals.
													// pizzaBaseIndex and spriteName are carried over on
													// this path but not on the oven-to-plate path.
													pizzaItemOnPlate.GetComponent<ProductManager> ().isItemPrepared = selectedObject.GetComponent<ProductManager> ().isItemPrepared;
													pizzaItemOnPlate.GetComponent<ProductManager> ().pizzaBaseIndex = selectedObject.GetComponent<ProductManager> ().pizzaBaseIndex;

													pizzaItemOnPlate.GetComponent<ProductManager> ().productID = selectedObject.GetComponent<ProductManager> ().productID;
													pizzaItemOnPlate.GetComponent<ProductManager> ().productPrice = selectedObject.GetComponent<ProductManager> ().productPrice;
													pizzaItemOnPlate.GetComponent<ProductManager> ().XP = selectedObject.GetComponent<ProductManager> ().XP;
													pizzaItemOnPlate.GetComponent<ProductManager> ().spriteName = selectedObject.GetComponent<ProductManager> ().spriteName;

													canMatchWithCustomers = false;
													// ingredientContains is copied into a new array of
													// the same length and into a fresh ingredientIDs
													// list, so the plate's copy gets its own array. An
													// empty source gives an empty array and an empty
													// list.
													int count = selectedObject.GetComponent<ProductManager> ().ingredientContains.Length;
													pizzaItemOnPlate.GetComponent<ProductManager> ().ingredientContains = new int[count];
													pizzaItemOnPlate.GetComponent<ProductManager> ().ingredientIDs = new List<int>();
													for (int j = 0; j < count; j++) {
														pizzaItemOnPlate.GetComponent<ProductManager> ().ingredientContains [j] = selectedObject.GetComponent<ProductManager> ().ingredientContains [j];
														pizzaItemOnPlate.GetComponent<ProductManager> ().ingredientIDs.Add(selectedObject.GetComponent<ProductManager> ().ingredientContains [j]);
													}

													// No oven needs resetting here, because the source
													// plate was already reset at the start of this
													// branch.
													itemSelected.GetComponent<ProductManager> ().Reset ();
													itemSelected = null;
													isItemSelected = false;
													DestroySelected ();
												} else {

													// The held item came from neither a prepared oven
													// item nor a plate, so it is sent back.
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
								} else {
									// Items that fail the pizza test above are sent back. During
									// first-time pasta, coffee, lemon tea or garlic bread
									// onboarding, the drop hint is swapped for the ready hint.
									shouldEnable = true;
									if (selectedObject != null) {
										shouldMove = true;
										if(OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.orderedPastaFirstTime)
										{
											OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dropPastaHereMsg);
											OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.pastaReadyToServeMsg);
										}
										if(OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.orderedCoffeeFirstTime)
										{
											OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dropCoffeeHereMsg);
											OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.coffeeReadyTapAndHandOverMsg);
										}
										if(OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.orderedLemonTeaFirstTime)
										{
											OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dropLemonTeaHere);
											OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.lemonTeaReadyToServe);
										}
										if(OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.orderedGarlicBreadFirstTime)
										{
											OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dropGarlicBreadMsg);
											OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.garlicBreadReadyMsg);
										}
									}
								}
							}
						} else if (hit.collider.gameObject.name.Contains ("Slot")) {

							// Only a held Item that is not SpecialItem2 goes on to the bake test
							// for an oven slot.
							Transform click = hit.collider.transform;
							if (selectedObject != null && !selectedObject.name.Contains ("SpecialItem2") && selectedObject.name.Contains ("Item")) {
								// only pizza cheese will be put on base pizza
								if (!click.Find ("Item").GetComponent<ProductManager> ().isItemPrepared && selectedObject.GetComponent<ProductManager> ().spriteName.Contains ("" + (int)IngredientID.PizzaCheese)) {
									PizzaOven ovenClicked = click.GetComponent<PizzaOven> ();
									// Emptiness and lock state are read through the oven's
									// properties, but the isEmpty field is then written directly.
									if (ovenClicked.IsEmpty && ovenClicked.IsUnlocked) {

										ovenClicked.isEmpty = false;
										ovenClicked.enabled = true;

										click.FindChild ("Item").GetComponent<ProductManager> ().productID = selectedObject.GetComponent<ProductManager> ().productID;
										click.FindChild ("Item").GetComponent<ProductManager> ().productPrice = selectedObject.GetComponent<ProductManager> ().productPrice;
										click.FindChild ("Item").GetComponent<ProductManager> ().XP = selectedObject.GetComponent<ProductManager> ().XP;
										// Product ID, price and XP are copied to the slot's Item
										// before startNow is called with the held sprite and
										// spriteName.
										ovenClicked.startNow (selectedObject.GetComponent<SpriteRenderer> ().sprite, selectedObject.GetComponent<ProductManager> ().spriteName);

										// This path takes the held item's parent to be a plate and
										// resets its PlateDetails.
										itemSelected.transform.parent.GetComponent<PlateDetails> ().ResetPlate ();
										itemSelected.GetComponent<ProductManager> ().Reset ();
										itemSelected = null;
										isItemSelected = false;

										// The held object's scale is restored to the saved scaleX
										// and scaleY before Destroy. Then the saved values are
										// zeroed and doScale is set.
										selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
										Destroy (selectedObject);
										scaleX = 0;
										scaleY = 0;
										doScale = true;

										// selectedObject is cleared because the object was
										// destroyed above, so the later null checks skip it.
										selectedObject = null;

										// Oven onboarding advances by the current step. The round
										// pizza step moves to the baking hint, the
										// pizza-in-advance drag moves to its wait hint, and the
										// olive tutorial's tomato sauce drag moves to its wait
										// hint with previousBoardingID reset.
										if(OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.pizzaOrderedFirstTime)
										{
											if(OnBoarding.instance.currentBoardingID == InGameBoardingIDs.roundPizzaPlaceInTheOvenMsg)
											{
												OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.roundPizzaPlaceInTheOvenMsg);
												OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.roundPizzaIsBakingMsg);
												if(!Global.IsFTUE032_L2_FTUEPutItInTheOven_Done)
												{
													Global.IsFTUE032_L2_FTUEPutItInTheOven_Done = true;
													AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ftue_l2_put_it_in_the_oven_done);
												}
											}
											else if(OnBoarding.instance.currentBoardingID ==InGameBoardingIDs.pizzaInAdvanceDragMsg)
											{
												OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.pizzaInAdvanceDragMsg);
												OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.pizzaInAdvancewaitMsg);
												if(!Global.IsFTUE041_L2_FTUEPutItInTheOven2_Done)
												{
													Global.IsFTUE041_L2_FTUEPutItInTheOven2_Done = true;
													AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ftue_l2_put_it_in_the_oven2_done);
												}
											}
										}
										else if(OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.pizzaBakeWithOliveTutorial
											&& OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tomatoSaucePizzaDragMsg)
										{
											OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tomatoSaucePizzaDragMsg);
											OnBoarding.instance.previousBoardingID = InGameBoardingIDs.defaultID;
											OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tomatoSaucePizzaWaitMsg);
											if(!Global.IsFTUE053_L2_FTUEPutItInTheOven3_Done)
											{
												Global.IsFTUE053_L2_FTUEPutItInTheOven3_Done = true;
												AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ftue_l2_put_it_in_the_oven3_done);
											}
										}
									} else {
										// The oven is busy or locked, so the item returns.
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
						} else if (hit.collider.gameObject.name.Contains ("Customer")) {
							// Serving is tried only when the customer is neither coming nor going,
							// matching is armed, and the held name is not one of the four raw
							// toppings at its current level. For example, the name PizzaCheese_2
							// is excluded while ingredient slot 3 is at level 2.
							Transform customer = hit.collider.transform;
							MoveCustomer mc = customer.GetComponent<MoveCustomer> ();
							if (!mc.isComing && !mc.isGoing && canMatchWithCustomers  && !selectedObject.name.Contains("PizzaCheese_" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].upgradeLevel)
								&& !selectedObject.name.Contains("Olive_" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].upgradeLevel)
								&& !selectedObject.name.Contains("Pepperoni_" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5].upgradeLevel)
								&& !selectedObject.name.Contains("Jalapeno_" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].upgradeLevel)) {
								CheckProduct (customer, itemSelected.transform);
							}
							// Matching is disarmed after every customer drop. matched is read next
							// and then cleared.
							canMatchWithCustomers = false;
							// A failed serve returns the item through resetSelected with
							// checkWithPlate false. A success calls EnableItem and
							// ResetCustomerOrderScale instead.
							if (!matched) {
								shouldEnable = true;
								if (selectedObject != null) {
									checkWithPlate = false;
									resetSelected ();
								}
							} else {
								EnableItem();
								ResetCustomerOrderScale();
							}
							matched = false;
						}
						else if(hit.collider.gameObject.name.Contains("DustBin"))
						{
							// Dropping on the dustbin is handled entirely by HandleDustBin.
							HandleDustBin();
						}
						else {
							// Any other target returns the held object with checkWithPlate false.
							if (selectedObject != null) {
								checkWithPlate = false;
								resetSelected ();
							}
						}
					}
				} else {
					// For a tap, the item is enabled at once. The ray runs from the camera through
					// the pointer with no distance limit and is used only for the refill popup
					// checks, which repeat the drag branch.
					EnableItem();
					Ray newRay = Camera.main.ScreenPointToRay (Input.mousePosition);
					RaycastHit newHit;
					if (Physics.Raycast (newRay, out newHit)) {
						if(!newHit.collider.gameObject.name.Equals("Refill_Popup") && InGameState.instance.refillPopup.activeSelf)
						{
							InGameState.instance.DisableRefillPopupNotPurchased();
						}
						if(isRefillButtonPressed && newHit.collider.gameObject.name.Equals("TruffleRefillButton"))
						{
							InGameState.instance.refillPopup.SetActive(true);
							InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
							InGameState.instance.refillButton.SetActive(true);
							InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostChoclateTruffle[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].ToString();
							refillSpecialItem2.SetActive(false);
							SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
						}
					}
					// A tap never places an item, so any selection is returned.
					if (selectedObject != null) {
						checkWithPlate = false;
						resetSelected ();
					}
				}
			}
			// The per-gesture flags are cleared only after every branch above has read them.
			moved = false;
			matched = false;
			isRefillButtonPressed = false;

			// The truffle refill button is shown once the count is zero or below and the button is
			// hidden. ComputeSize is called right after showing it.
			if (Global.ChocolateTruffleCount <= 0 && !refillSpecialItem2.activeSelf) {
				refillSpecialItem2.SetActive (true);
				InGameState.instance.ComputeSize ();
			}

			// Every plate slab goes back to platesOrignalScale on x and y and keeps its own z.
			for (int pln = 0; pln < slab.Length; pln++) {
				slab [pln].transform.localScale = new Vector3 (platesOrignalScale, platesOrignalScale, slab [pln].transform.localScale.z);
			}

			// The one-hour achievement is checked on every release.
			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.playFor1HourStraight);

			// shouldMove is consumed here. A requested send-back starts the TraverseBack
			// coroutine; otherwise plate particles are enabled.
			if (shouldMove) {
				shouldMove = false;
				StartCoroutine (TraverseBack ());
			}
			else{
				EnablePlateParticle();
			}
			// The cheese and olive onboarding flags are cleared on every release, after all
			// branches above have run.
			isCheeseOnboarding1 = false;
			isCheeseOnboarding2 = false;
			isCheeseOnboarding3 = false;
			isOliveOnboarding = false;
		}
	}
