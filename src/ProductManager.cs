/*
 * Tracks what has been put on one serving plate, shows the matching ingredient objects under item,
 * and works out the plate's price, XP and which customer product it equals. Each SetPlateItems
 * method handles one kitchen's ingredient rules and follows the same path: accept or refuse an
 * ingredient ID, activate the child object whose IngredientDetails ID matches, sort ingredientIDs,
 * rebuild spriteName as a comma-joined key, and sum price and XP. It then calls a check method,
 * which parses spriteName back into ingredientContains and scans a slice of
 * CustomerHandler.instance.item for a product with the same ingredient list, storing that
 * product's ID in productID. Reset clears the plate between orders, and the static added flag is
 * shared by every plate instance.
 */
using UnityEngine;

public class ProductManager : MonoBehaviour
{
		/// <summary>
		/// -1 means no product has matched. Reset restores it. The check methods overwrite it only
		/// on a match, so if a later ingredient list matches nothing, the previously matched ID
		/// stays here.
		/// </summary>
		public int productID = -1;
		/// <summary>
		/// In this class it is only ever cleared, in Reset.
		/// </summary>
		public bool isItemPrepared;
		/// <summary>
		/// Rebuilt from scratch after every call that gets past the duplicate check. The Mexican,
		/// breakfast and Asian paths start it from an appliance capacity, and the BBQ path from an
		/// appliance preparation time, before ingredient prices are added.
		/// </summary>
		public int productPrice = 0;
		public int XP;
		/// <summary>
		/// The sorted IDs parsed back out of spriteName by a check method. They are compared
		/// position by position with ProductDetails.ingredientsContains, so a product only matches
		/// if its list is stored in the same ascending order.
		/// </summary>
		public int[] ingredientContains;
		/// <summary>
		/// IDs placed on this plate. Every add path refuses an ID that is already present, so there
		/// are no duplicates, and the list is re-sorted after each add. In the default and pizza
		/// paths the base IDs are the lowest of their groups, so the base always stays at index 0.
		/// </summary>
		public System.Collections.Generic.List<int> ingredientIDs;
		/// <summary>
		/// The sorted IDs joined with a trailing comma. For example, IDs 0, 2 and 3 give "0,2,3,".
		/// The check methods parse it back into ingredientContains.
		/// </summary>
		public string spriteName;
		public KitchenManager kitchenManager;
		public PizzaKitchenManager pizzaKitchenManager;
		/// <summary>
		/// Written by the check loops. After a scan it is true only if the last product examined
		/// matched. If the scanned range is empty, it keeps its earlier value.
		/// </summary>
		public bool matched;
		/// <summary>
		/// Its children are the ingredient visuals, each read through IngredientDetails.ID. Its
		/// parent carries PlateDetails, whose ID picks plate-specific sprites and, in the BBQ path,
		/// which ingredients are allowed.
		/// </summary>
		public Transform item;
		/// <summary>
		/// The cake base chosen when the first bakery ingredient lands. Later bakery toppings are
		/// searched only among its children, so a base must set it first. Reset does not clear it.
		/// </summary>
		Transform itemChild;
		SpriteRenderer spriteRender;
		/// <summary>
		/// The Mexican, breakfast, bakery, sandwich and Asian methods ignore all input while this
		/// is false. The default, pizza and BBQ methods never read it. Reset sets it back to false.
		/// </summary>
		public bool canPutIngredients = false;

		/// <summary>
		/// Counts sandwich layers placed since the last Reset; the bread counts as one. It scales
		/// the base vertical offset of the stack.
		/// </summary>
		int activeChild;
		/// <summary>
		/// Static, so it is shared by every ProductManager. Set true when a topping-type ingredient
		/// lands, and set false by the default path for some ingredients. Reset leaves it
		/// untouched.
		/// </summary>
		public static bool added = false;
		/// <summary>
		/// Child index (0, 1 or 2) under item that holds the chosen pizza base. It is -1 until a
		/// base is placed, and pizza toppings are looked up only under that child.
		/// </summary>
		public int pizzaBaseIndex = -1;

		/// <summary>
		/// Reset reads spriteRender in several city branches, so it expects Start to have cached
		/// the renderer first.
		/// </summary>
		void Start ()
		{
				spriteRender = GetComponent<SpriteRenderer> ();
		}

		/// <summary>
		/// Default plate rules with two base groups. Base 0 takes IDs 1 to 3, and base 4 takes IDs
		/// 5 and 6.
		/// </summary>
		public void SetPlateItems (int ingredientId)
		{
				// An empty plate takes only 0 or 4 as its first ingredient. Anything else,
				// including -1, returns before any recompute.
				if (ingredientId != 0 && ingredientId != 4 && ingredientIDs.Count == 0)
						return;
				// -1 and IDs already on the plate return here without touching price, XP or
				// productID.
				if (ingredientId != -1 && !ingredientIDs.Contains (ingredientId)) {
						// IDs 1 and 5 are placed silently. Every other accepted-or-tried ID, bases
						// included, plays the on-plate sound, even if the base rules below then
						// refuse it.
						if (ingredientId != 1 && ingredientId != 5) {
								SoundManager.instance.PlaySFX (SoundState.SFX_ON_PLATE);
						}
						if (ingredientIDs.Count > 0) {
								// Base 0 takes IDs below 4. Example: plate [0] plus 2 sets added
								// true and activates the child with ID 2. Plate [0] plus 1 also
								// adds the ID, but sets added false.
								if (ingredientIDs [0] == 0 && ingredientId < 4) {
										if (ingredientId == 3 || ingredientId == 2) {
												added = true;
										} else {
												added = false;
										}
										ingredientIDs.Add (ingredientId);
										// Only the first child whose IngredientDetails ID equals
										// the ingredient is shown. Each child is expected to carry
										// IngredientDetails, since the ID is read from every child
										// checked.
										for (int i = 0; i < item.childCount; i++) {
												if (ingredientId == item.GetChild (i).GetComponent<IngredientDetails> ().ID) {
														item.GetChild (i).gameObject.SetActive (true);
														break;
												}
										}
								} else if (ingredientIDs [0] == 4 && ingredientId > 4) {
										if (ingredientId == 6) {
												added = true;
										} else {
												added = false;
										}
										ingredientIDs.Add (ingredientId);
										for (int i = 0; i < item.childCount; i++) {
												if (ingredientId == item.GetChild (i).GetComponent<IngredientDetails> ().ID) {
														item.GetChild (i).gameObject.SetActive (true);
														break;
												}
										}
								}
						} else {
								// The first ingredient, which the guard above limits to 0 or 4.
								// The added flag is left as it was.
								ingredientIDs.Add (ingredientId);
								for (int i = 0; i < item.childCount; i++) {
										if (ingredientId == item.GetChild (i).GetComponent<IngredientDetails> ().ID) {
												item.GetChild (i).gameObject.SetActive (true);
												break;
										}
								}
						}
				} else {
						return;
				}
				// This is also reached when a non-empty plate got an ID its base rejects. Nothing
				// is added, but totals and the match are recomputed.
				ingredientIDs.Sort ();
				productPrice = 0;
				XP = 0;
				spriteName = string.Empty;
				for (int i = 0; i < ingredientIDs.Count; i++) {
						spriteName = spriteName + ingredientIDs [i].ToString () + ",";
						// Every ingredient adds the price of ingredient upgrade slot 1 at that
						// slot's current level, whatever its ID. XP is looked up by the raw ID.
						// Example: plate [0,3] gives price = 2 × that slot price and XP =
						// IngredientXP[0] + IngredientXP[3].
						IngredientUpgrade ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [1];
						productPrice += ingredUpgrade.price [ingredUpgrade.upgradeLevel];
						XP += Ingredients.IngredientXP [ingredientIDs [i]];
				}

				CheckProduct ();
				
		}

		/// <summary>
		/// Matches the default-path plates against the product range for the current city.
		/// </summary>
		public void CheckProduct ()
		{
				// "0,2,3," splits into four parts with an empty last one, which is why only Length
				// - 1 parts are parsed. An empty spriteName yields a zero-length array.
				string[] ing = spriteName.Split (',');
				ingredientContains = null;
				ingredientContains = new int[ing.Length - 1];
				for (int i = 0; i < ing.Length - 1; i++) {
						ingredientContains [i] = int.Parse (ing [i]);
				}
				int startIndex = 0;
				int lastIndex = 12;
				// Product index ranges: city 1 uses 12 to 38, city 2 uses 39 to 65 and city 3 uses
				// 66 to 132. Every other city, including 4 and 5, keeps the default 0 to 11.
				switch (Global.cityID) {
				case 1:
						startIndex = 12;
						lastIndex = 39;
						break;
				case 2:
						startIndex = 39;
						lastIndex = 66;
						break;
				case 3:
						startIndex = 66;
						lastIndex = 133;
						break;
				case 4:
						break;
				case 5:
						break;
				}
				GameObject itemForCustomer = null;
				// Stops at the first product whose list has the same length and the same values in
				// the same order. A length mismatch marks that product as not matched and moves
				// on.
				for (int i = startIndex; i < lastIndex; i++) {
						matched = true;
						itemForCustomer = CustomerHandler.instance.item [i];
						if (ingredientContains.Length == itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains.Length) {
								for (int j = 0; j < ingredientContains.Length; j++) {
										if (ingredientContains [j] != itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains [j]) {
												matched = false;
												break;
										}
								}
								if (matched) {
										break;
								}
						} else {
								matched = false;
						}
				}
				// itemForCustomer is the last product examined, so matched decides whether it was
				// a real match. The null test covers an empty range.
				if (matched && itemForCustomer != null)
						productID = itemForCustomer.GetComponent<ProductDetails> ().ID;
		}

		/// <summary>
		/// Returns the plate to its empty state. Which objects get hidden depends on Global.cityID.
		/// </summary>
		public void Reset ()
		{
				// Clearing activeChild restarts the sandwich stacking offset, and clearing
				// pizzaBaseIndex means the next pizza must place a base again.
				pizzaBaseIndex = -1;
				activeChild = 0;
				isItemPrepared = false;
				productID = -1;
				productPrice = 0;
				XP = 0;
				// City 6: plates whose PlateDetails ID is 4 or 5 keep their objects visible.
				// Others hide every child and item itself.
				if (Global.cityID == 6) {
						if (item.parent.GetComponent<PlateDetails> ().ID != 4 && item.parent.GetComponent<PlateDetails> ().ID != 5) {
								for (int i = 0; i < item.childCount; i++) {
										item.GetChild (i).gameObject.SetActive (false);
								}
								item.gameObject.SetActive (false);
								// For these two named plates the BBQ kitchen is told to skip its
								// appetizer check. The parent renderer is hidden, and the
								// renderers of item and its first child are re-enabled, ready for
								// when item is shown again.
								if (item.name.Equals ("MacNCheesePlate") || item.name.Equals ("CornDogPlate")) {
										BBQKitchenManager.instance.dontCheckForAppetizer = true;
										item.parent.GetComponent<SpriteRenderer> ().enabled = false;
										item.GetComponent<SpriteRenderer> ().enabled = true;
										item.transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;
								}
						} 
				} else if (Global.cityID == 3 || Global.cityID == 0 || Global.cityID == 1) {
						spriteRender.enabled = false;
				} else {
						spriteRender.sprite = null;
				}
				canPutIngredients = false;
				spriteName = string.Empty;
				// ingredientIDs is then replaced by a fresh empty list, so the plate starts with
				// no IDs whatever this loop leaves.
				for (int i = 0; i < ingredientIDs.Count; i++) {
						ingredientIDs.RemoveAt (0);
				}
				ingredientIDs = new System.Collections.Generic.List<int> ();

				ingredientContains = null;
				// City 0 hides the direct children. Cities 1, 3 and 4 also hide each child's
				// children, such as pizza toppings stored under their base. Other cities hide
				// nothing here.
				if (Global.cityID == 0) {
						for (int i = 0; i < item.childCount; i++) {
								item.GetChild (i).gameObject.SetActive (false);
						}
				} else if (Global.cityID == 1 || Global.cityID == 3 || Global.cityID == 4) {
						for (int i = 0; i < item.childCount; i++) {
								item.GetChild (i).gameObject.SetActive (false);
								for (int j = 0; j < item.GetChild (i).childCount; j++) {
										item.GetChild (i).GetChild (j).gameObject.SetActive (false);
								}
						}
				}
		}

		/// <summary>
		/// Pizza rules. IDs 7, 8 and 9 are bases shown on children 0, 1 and 2 with the round,
		/// square and triangle sprite sets. IDs 10 and up are toppings placed under the chosen
		/// base.
		/// </summary>
		public void SetPlateItemsForPizza (int ingredientId)
		{
				// An empty plate takes only a base (7, 8 or 9).
				if (ingredientId != 7 && ingredientId != 9 && ingredientId != 8 && ingredientIDs.Count == 0)
						return;
				IngredientUpgrade ingredUpgrade;
				int upgradeLevelIndex = 0;
				if (ingredientId != -1 && !ingredientIDs.Contains (ingredientId)) {

						// Bases are placed without the on-plate sound; every other ID plays it.
						if (ingredientId != 7 && ingredientId != 8 && ingredientId != 9) {
								SoundManager.instance.PlaySFX (SoundState.SFX_ON_PLATE);
						}
						if (ingredientIDs.Count > 0) {
								// Because the list is sorted and bases are below 10, index 0 holds
								// the base whenever the plate is non-empty.
								if (ingredientIDs [0] == 7 || ingredientIDs [0] == 8 || ingredientIDs [0] == 9) {
										// Only IDs of 10 or more become toppings. A second base is
										// not added, but totals and the match are still recomputed
										// below.
										if (ingredientId >= 10) {
												added = true;
												ingredientIDs.Add (ingredientId);
												// If no base child was activated, the topping ID is
												// recorded but nothing is shown.
												if (pizzaBaseIndex != -1) {
														for (int j = 0; j < item.GetChild (pizzaBaseIndex).childCount; j++) {
																int id = item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<IngredientDetails> ().ID;
																if (id == ingredientId) {
																		item.GetChild (pizzaBaseIndex).GetChild (j).gameObject.SetActive (true);
																		// The topping sprite depends on base shape and
																		// topping ID, indexed by the upgrade level of slot
																		// ID - 7 (10→3, 11→4, 12→5, 13→6). A topping ID with
																		// no case here is shown with its existing sprite.
																		switch (pizzaBaseIndex) {
																		case 0:
																				switch (item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<IngredientDetails> ().ID) {
																				case 10:
																						upgradeLevelIndex = 3;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.roundPizzaCheeseSprites [ingredUpgrade.upgradeLevel];
																						break;
																				case 11:
																						upgradeLevelIndex = 4;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.roundPizzaOliveSprites [ingredUpgrade.upgradeLevel];
																						break;							
																				case 13:
																						upgradeLevelIndex = 6;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.roundPizzaJalapenoSprites [ingredUpgrade.upgradeLevel];
																						break;
																				case 12:
																						upgradeLevelIndex = 5;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.roundPizzaPepperoniSprites [ingredUpgrade.upgradeLevel];
																						break;
																				}
																				break;
																		case 1:
																				switch (item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<IngredientDetails> ().ID) {
																				case 10:
																						upgradeLevelIndex = 3;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						Debug.Log ("item.GetChild (" + pizzaBaseIndex + ").GetChild (" + j + ").name\t" + item.GetChild (pizzaBaseIndex).GetChild (j).name);
																						// Square cheese uses the normal sprite on plates 0
																						// and 2 and the Left variant on any other plate.
																						// This agrees with the square base, which uses its
																						// Left sprite on plates 1 and 3.
																						if (item.parent.GetComponent<PlateDetails> ().ID == 0 || item.parent.GetComponent<PlateDetails> ().ID == 2) {
																								item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.squarePizzaCheeseSprites [ingredUpgrade.upgradeLevel];
																						} else {
																								item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.squarePizzaCheeseLeftSprites [ingredUpgrade.upgradeLevel];
																						}
																						break;
																				case 11:
																						upgradeLevelIndex = 4;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.squarePizzaOliveSprites [ingredUpgrade.upgradeLevel];
																						break;							
																				case 13:
																						upgradeLevelIndex = 6;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.squarePizzaJalapenoSprites [ingredUpgrade.upgradeLevel];
																						break;
																				case 12:
																						upgradeLevelIndex = 5;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.squarePizzaPepperoniSprites [ingredUpgrade.upgradeLevel];
																						// Square pepperoni on plates 1 or 3 is tilted to
																						// (33, 25, 0) at full scale. On other plates it lies
																						// flat at 0.95 scale with a zero z scale.
																						int plateID = item.parent.GetComponent<PlateDetails> ().ID;
																						if (plateID == 1 || plateID == 3) {
																								item.GetChild (pizzaBaseIndex).GetChild (j).transform.localEulerAngles = new Vector3 (33, 25, 0);
																								item.GetChild (pizzaBaseIndex).GetChild (j).transform.localScale = new Vector3 (1, 1, 1);
																						} else {
																								item.GetChild (pizzaBaseIndex).GetChild (j).transform.localEulerAngles = new Vector3 (0, 0, 0);
																								item.GetChild (pizzaBaseIndex).GetChild (j).transform.localScale = new Vector3 (0.95f, 0.95f, 0);
																						}
																						break;
																				}
																				break;
																		case 2:
																				switch (item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<IngredientDetails> ().ID) {
																				case 10:
																						upgradeLevelIndex = 3;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.trianglePizzaCheeseSprites [ingredUpgrade.upgradeLevel];
																						break;
																				case 11:
																						upgradeLevelIndex = 4;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.trianglePizzaOliveSprites [ingredUpgrade.upgradeLevel];
																						break;							
																				case 13:
																						upgradeLevelIndex = 6;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.trianglePizzaJalapenoSprites [ingredUpgrade.upgradeLevel];
																						break;
																				case 12:
																						upgradeLevelIndex = 5;
																						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
																						item.GetChild (pizzaBaseIndex).GetChild (j).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.trianglePizzaPepperoniSprites [ingredUpgrade.upgradeLevel];
																						break;
																				}
																				break;
																		}
																}
														}
												}
										}
								}
						} else {
								ingredientIDs.Add (ingredientId);
								// First ingredient. On finding the child whose ID matches the
								// base, the base is shown at a fixed index (0, 1 or 2) rather than
								// at the loop index i, and pizzaBaseIndex records that index.
								for (int i = 0; i < item.childCount; i++) {
										int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
										if (id == ingredientId) {
												switch (ingredientId) {
												case 7:
														item.GetChild (0).gameObject.SetActive (true);
														pizzaBaseIndex = 0;
														upgradeLevelIndex = 0;
														ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
														item.GetChild (pizzaBaseIndex).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.roundPizzaBaseSprites [ingredUpgrade.upgradeLevel];
														break;
												case 8:
														item.GetChild (1).gameObject.SetActive (true);
														pizzaBaseIndex = 1;
														upgradeLevelIndex = 1;
														ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
														// Square bases on plates 1 or 3 use the Left sprite
														// set.
														int plateId = item.parent.GetComponent<PlateDetails> ().ID;
														if (plateId == 1 || plateId == 3) {
																item.GetChild (pizzaBaseIndex).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.squarePizzaBaseLeftSprites [ingredUpgrade.upgradeLevel];
														} else {
																item.GetChild (pizzaBaseIndex).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.squarePizzaBaseSprites [ingredUpgrade.upgradeLevel];
														}
														break;
												case 9:
														item.GetChild (2).gameObject.SetActive (true);
														pizzaBaseIndex = 2;
														upgradeLevelIndex = 2;
														ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
														item.GetChild (pizzaBaseIndex).GetComponent<SpriteRenderer> ().sprite = PizzaKitchenManager.instance.trianglePizzaBaseSprites [ingredUpgrade.upgradeLevel];
														break;
												}
										}
								}
						}
				} else {
						return;
				}
				ingredientIDs.Sort ();
				productPrice = 0;
				XP = 0;
				spriteName = string.Empty;
				for (int i = 0; i < ingredientIDs.Count; i++) {
						spriteName = spriteName + ingredientIDs [i].ToString () + ",";
						// Upgrade slot is ID - 7, so 7→0 through 13→6, the same slots used for the
						// sprites above. Example: round base plus cheese gives the slot 0 price
						// plus the slot 3 price.
						ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [ingredientIDs [i] - 7];
						productPrice += ingredUpgrade.price [ingredUpgrade.upgradeLevel];
						XP += Ingredients.IngredientXP [ingredientIDs [i]];
				}
				int dictionaryProductID = PizzaKitchenManager.instance.productIDsDictionary [spriteName];
				CheckProduct ();
		}

		/// <summary>
		/// Mexican rules. IDs 14, 15 and 16 form a group of which only one may be on a plate.
		/// Higher IDs are extras that can always be added.
		/// </summary>
		public void SetPlateItemsForMexicanStreet (int ingredientId)
		{
				if (canPutIngredients) {
						if (ingredientId != -1 && !ingredientIDs.Contains (ingredientId)) {
								// The sound plays before the group check, so a refused ingredient
								// still plays it.
								SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_ON_PLATE);
								if (ingredientIDs.Count > 0) {
										// Once any of 14, 15 or 16 is present, every ID of 16 or
										// below is refused. Nothing is added, yet the recompute
										// below still runs.
										if (ingredientId <= 16) {
												if (!ingredientIDs.Contains (16) && !ingredientIDs.Contains (15) && !ingredientIDs.Contains (14)) {
														ingredientIDs.Add (ingredientId);
														for (int i = 0; i < item.childCount; i++) {
																int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
																if (id == ingredientId) {
																		item.GetChild (i).gameObject.SetActive (true);
																		break;
																}
														}
												}
										} else {
												// IDs above 16 are always added and set added true.
												added = true;
												ingredientIDs.Add (ingredientId);
												for (int i = 0; i < item.childCount; i++) {
														int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
														if (id == ingredientId) {

																item.GetChild (i).gameObject.SetActive (true);
																break;
														}
												}
										}
								} else {
										// The first ingredient can be any ID. added becomes true
										// unless it is one of 14, 15 or 16.
										ingredientIDs.Add (ingredientId);
										if (ingredientId != 16 && ingredientId != 15 && ingredientId != 14) {
												added = true;
										} 
										for (int i = 0; i < item.childCount; i++) {
												int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
												if (id == ingredientId) {
														item.GetChild (i).gameObject.SetActive (true);
														break;
												}
										}
								}
						} else {
								return;
						}
						ingredientIDs.Sort ();

						// Price starts at the capacity of appliance upgrade 3 at its current
						// level, and ingredient prices are added on top.
						ApplianceUpgrade appUpgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [3];
						productPrice = appUpgrade.capacity [appUpgrade.upgradeLevel];
						int upgradeLevelIndex = 0;
						XP = 0;
						spriteName = string.Empty;
						for (int i = 0; i < ingredientIDs.Count; i++) {

								// Maps IDs 14 to 19 onto upgrade slots 0 to 5. Any other ID reuses
								// the slot from the previous iteration, or 0 on the first.
								switch (ingredientIDs [i]) {
								case 14:
										{
												upgradeLevelIndex = 0;
												break;}
								case 15:
										{
												upgradeLevelIndex = 1;
												break;}
								case 16:
										{
												upgradeLevelIndex = 2;
												break;}
								case 17:
										{
												upgradeLevelIndex = 3;
												break;}
								case 18:
										{
												upgradeLevelIndex = 4;
												break;}
								case 19:
										{
												upgradeLevelIndex = 5;
												break;}
								}

								spriteName = spriteName + ingredientIDs [i].ToString () + ",";
								IngredientUpgrade ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];
								productPrice += ingredUpgrade.price [ingredUpgrade.upgradeLevel];
								XP += Ingredients.IngredientXP [ingredientIDs [i]];
						}
						// This check uses a fixed product range and ignores the city.
						CheckProductMaxiconStreet ();
				}
		}

		/// <summary>
		/// Breakfast rules. IDs 51, 54 and 55 form a group of which only one may be on a plate. IDs
		/// 52, 53 and 56 can always be added.
		/// </summary>
		public void SetPlateItemsForBreakfastStreet (int ingredientId)
		{
				if (canPutIngredients) {
						if (ingredientId != -1 && !ingredientIDs.Contains (ingredientId)) {
								// Like the Mexican path, the sound plays before the group check.
								SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_ON_PLATE);
								if (ingredientIDs.Count > 0) {
										// Any ID other than 52, 53 or 56 is refused once 51, 54 or
										// 55 is present. A refused ID still leads to the recompute
										// below.
										if (ingredientId != 52 && ingredientId != 56 && ingredientId != 53) {
												if (!ingredientIDs.Contains (55) && !ingredientIDs.Contains (51) && !ingredientIDs.Contains (54)) {
														ingredientIDs.Add (ingredientId);
														for (int i = 0; i < item.childCount; i++) {
																int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
																if (id == ingredientId) {
																		item.GetChild (i).gameObject.SetActive (true);
																		// Each time a 52, 53 or 56 child is shown, the
																		// global breakfast counter rises by one.
																		if (id == 52 || id == 56 || id == 53) {
																				Global.NoOfBreakfastIngredientsServed++;
																		}
																		break;
																}
														}
												}
										} else {
												added = true;
												ingredientIDs.Add (ingredientId);
												for (int i = 0; i < item.childCount; i++) {
														int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
														if (id == ingredientId) {
																item.GetChild (i).gameObject.SetActive (true);
																if (id == 52 || id == 56 || id == 53) {
																		Global.NoOfBreakfastIngredientsServed++;
																}
																break;
														}
												}
										}
								} else {
										// The first ingredient can be any ID. added becomes true
										// unless it is 51, 54 or 55.
										ingredientIDs.Add (ingredientId);
										if (ingredientId != 55 && ingredientId != 51 && ingredientId != 54) {
												added = true;
										} 
										for (int i = 0; i < item.childCount; i++) {
												int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
												if (id == ingredientId) {
														item.GetChild (i).gameObject.SetActive (true);
														if (id == 52 || id == 56 || id == 53) {
																Global.NoOfBreakfastIngredientsServed++;
														}
														break;
												}
										}
								}
						} else {
								return;
						}
						ingredientIDs.Sort ();

						ApplianceUpgrade appUpgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [3];
						// Price starts from the capacity of appliance upgrade 3, as in the Mexican
						// path.
						productPrice = appUpgrade.capacity [appUpgrade.upgradeLevel];
			
						XP = 0;
						spriteName = string.Empty;
						for (int i = 0; i < ingredientIDs.Count; i++) {
								spriteName = spriteName + ingredientIDs [i].ToString () + ",";
								// Upgrade slot is ID - 51, so 51→0 through 56→5.
								IngredientUpgrade ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [ingredientIDs [i] - 51];
								productPrice += ingredUpgrade.price [ingredUpgrade.upgradeLevel];
								Debug.Log ("it is calling" + productPrice);

								XP += Ingredients.IngredientXP [ingredientIDs [i]];
						}
						CheckProductBreakfast ();
				}
		}

		/// <summary>
		/// Scans products 0 to 26 (12 + 15 entries) whatever the city, using the same ordered
		/// comparison as CheckProduct.
		/// </summary>
		public void CheckProductMaxiconStreet ()
		{
				string[] ing = spriteName.Split (',');
				ingredientContains = null;
				ingredientContains = new int[ing.Length - 1];
				for (int i = 0; i < ing.Length - 1; i++) {
						ingredientContains [i] = int.Parse (ing [i]);
				}
				int startIndex = 0;
				int lastIndex = 12 + 15;
		
				GameObject itemForCustomer = null;
				for (int i = startIndex; i < lastIndex; i++) {
						matched = true;
						itemForCustomer = CustomerHandler.instance.item [i];
						if (ingredientContains.Length == itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains.Length) {
								for (int j = 0; j < ingredientContains.Length; j++) {
										if (ingredientContains [j] != itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains [j]) {
												matched = false;
												break;
										}
								}
								if (matched) {
										break;
								}
						} else {
								matched = false;
						}
				}
				if (matched && itemForCustomer != null)
						productID = itemForCustomer.GetComponent<ProductDetails> ().ID;
		}
		/// <summary>
		/// Same scan as the Mexican check, over the fixed products 0 to 26.
		/// </summary>
		public void CheckProductBreakfast ()
		{
				string[] ing = spriteName.Split (',');
				ingredientContains = null;
				ingredientContains = new int[ing.Length - 1];
				for (int i = 0; i < ing.Length - 1; i++) {
						ingredientContains [i] = int.Parse (ing [i]);
				}
				int startIndex = 0;
				int lastIndex = 12 + 15;
		
				GameObject itemForCustomer = null;
				for (int i = startIndex; i < lastIndex; i++) {
						matched = true;
						itemForCustomer = CustomerHandler.instance.item [i];
						if (ingredientContains.Length == itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains.Length) {
								for (int j = 0; j < ingredientContains.Length; j++) {
										if (ingredientContains [j] != itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains [j]) {
												matched = false;
												break;
										}
								}
								if (matched) {
										break;
								}
						} else {
								matched = false;
						}
				}
				if (matched && itemForCustomer != null)
						productID = itemForCustomer.GetComponent<ProductDetails> ().ID;
		}

		/// <summary>
		/// Bakery rules. ID 20 or 21 picks the square or round cake base, and later IDs are
		/// toppings shown on that base.
		/// </summary>
		public void SetPlateItemsForBakery (int ingredientId)
		{
				if (canPutIngredients) {
						// An empty plate takes only a cake base.
						if (ingredientId != 20 && ingredientId != 21 && ingredientIDs.Count == 0)
								return;
			
						if (ingredientId != -1 && !ingredientIDs.Contains (ingredientId)) {

								if (ingredientIDs.Count > 0) {
							
											// A second base is ignored, though totals are still
											// recomputed. Any other new ID is added as a topping
											// and sets added true.
											if (ingredientId != 20 && ingredientId != 21) {
													added = true;
							
													// The plate's PlateDetails ID chooses the sprite
													// variant. Under SquareCakeBase cream has sprites
													// for plates 0 to 2, and under RoundCakeBase for
													// plates 3 to 5. Other plate IDs leave the child's
													// existing sprite.
													int typeOfCake = item.parent.GetComponent<PlateDetails> ().ID;
													ingredientIDs.Add (ingredientId);
							
													// Toppings are searched under the cake base chosen
													// by the first ingredient, not under item.
													for (int i = 0; i < itemChild.childCount; i++) {
															int id = itemChild.GetChild (i).GetComponent<IngredientDetails> ().ID;
															if (id == ingredientId) {
							
																	itemChild.GetChild (i).gameObject.SetActive (true);
																	// The base's object name picks the sprite set. Each
																	// sprite is indexed by the upgrade level of slot ID
																	// - 20 (22→2 up to 27→7). Only cream and glaze play
																	// a sound.
																	if (itemChild.name.Equals ("SquareCakeBase")) {
																			switch (ingredientId) {
																			case 22:														//Cream
																					SoundManager.instance.PlaySFX (SoundState.SFX_CREAM_ON_CAKE);
																					int upgradeLevel = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [2].upgradeLevel;
																					switch (typeOfCake) {
																					case 0:
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.butterCreamSquareSprite [upgradeLevel];
																							break;
																					case 1:
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.mButterCreamSquareSprite [upgradeLevel];
																							break;
																					case 2:
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.mButterCreamSquareSprite [upgradeLevel];
																							break;
																					}
																					break;
																			case 23:														//Glaze
																					SoundManager.instance.PlaySFX (SoundState.SFX_CREAM_ON_CAKE);
																					// Glaze on a square base uses the plain sprite only
																					// on plate 0, and the m-prefixed variant otherwise.
																					if (typeOfCake == 0)
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.glazeSquareSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel];
																					else
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.mGlazeSquareSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel];
																					break;
																			case 24:														//Strawberry
																					itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.strawberrySquareSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [4].upgradeLevel];
												
																					break;
																			case 25:														//Pinepple
																					// Pineapple and kiwi pick flat or round sprites by
																					// plate ID below 3, not by base name, so both base
																					// branches choose them the same way.
																					if (typeOfCake < 3)
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.pineappleSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [5].upgradeLevel];
																					else
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.roundPineappleSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [5].upgradeLevel];
																					break;
																			case 26:														//Cherry
																					itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.cherrySprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [6].upgradeLevel];
																					break;
																			case 27:														//Kiwi
																					if (typeOfCake < 3)
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.kiwiSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [7].upgradeLevel];
																					else
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.roundKiwiSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [7].upgradeLevel];
																					break;
																			}
																	} else if (itemChild.name.Equals ("RoundCakeBase")) {
																			switch (ingredientId) {
																			case 22:														//Cream
																					SoundManager.instance.PlaySFX (SoundState.SFX_CREAM_ON_CAKE);
																					switch (typeOfCake) {
																					case 3:
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.butterCreamRoundSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [2].upgradeLevel];
																							break;
																					case 4:
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.mButterCreamRoundSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [2].upgradeLevel];
																							break;
																					case 5:
																							int upgradeLevel = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [2].upgradeLevel;
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.mButterCreamRoundSprite [upgradeLevel];
																							break;
																					}
																					break;
																			case 23:														//Glaze
																					SoundManager.instance.PlaySFX (SoundState.SFX_CREAM_ON_CAKE);
																					// Round glaze uses the plain sprite only on plate 3.
																					if (typeOfCake == 3)
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.glazeRoundSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel];
																					else
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.mGlazeRoundSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [3].upgradeLevel];
																					break;
																			case 24:														//Strawberry
																					itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.strawberryRoundSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [4].upgradeLevel];
																					break;
																			case 25:														//Pinepple
																					if (typeOfCake < 3)
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.pineappleSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [5].upgradeLevel];
																					else
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.roundPineappleSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [5].upgradeLevel];
																					break;
																			case 26:														//Cherry
																					itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.cherrySprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [6].upgradeLevel];
																					break;
																			case 27:														//Kiwi
																					if (typeOfCake < 3)
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.kiwiSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [7].upgradeLevel];
																					else
																							itemChild.GetChild (i).GetComponent<SpriteRenderer> ().sprite = BakeryKitchenManager.instance.roundKiwiSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [7].upgradeLevel];
																					break;
																			}
																	}
																	break;
															}
													}
											}
								} else {
										ingredientIDs.Add (ingredientId);
										// First ingredient: item's renderer is enabled and the
										// base is found by child name. FindChild is the older
										// Unity name for Transform.Find.
										item.GetComponent<SpriteRenderer> ().enabled = true;
										int plateID = item.parent.GetComponent<PlateDetails> ().ID;
										switch (ingredientId) {
										case 20:
												itemChild = item.FindChild ("SquareCakeBase");
												break;
										case 21:
												itemChild = item.FindChild ("RoundCakeBase");
												break;
										}
										// The base is shown only if its IngredientDetails ID
										// equals the ingredient, so a wrongly tagged child leaves
										// only the ID recorded.
										if (itemChild != null && itemChild.GetComponent<IngredientDetails> ().ID == ingredientId) {
												itemChild.gameObject.SetActive (true);
												SpriteRenderer itemChildsp = itemChild.GetComponent<SpriteRenderer> ();
												switch (ingredientId) {
												case 20:
														itemChildsp.enabled = true;
														// Plates 0 and 3 use the plain base sprites, and any
														// other plate the m-prefixed ones. Square uses
														// upgrade slot 0 and round uses slot 1.
														if (plateID == 0 || plateID == 3) {
																itemChildsp.sprite = BakeryKitchenManager.instance.squareCakeBaseSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [0].upgradeLevel];
														} else {
																itemChildsp.sprite = BakeryKitchenManager.instance.mSquareCakeBaseSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [0].upgradeLevel];
														}
														break;
												case 21:
														itemChildsp.enabled = true;
														if (plateID == 0 || plateID == 3) {
																itemChildsp.sprite = BakeryKitchenManager.instance.roundCakeBaseSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [1].upgradeLevel];
														} else {
																itemChildsp.sprite = BakeryKitchenManager.instance.mRoundCakeBaseSprite [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [1].upgradeLevel];
														}
														break;
												}
										}
								}
						} else
								return;
						ingredientIDs.Sort ();
						productPrice = 0;
						XP = 0;
						spriteName = string.Empty;
						for (int i = 0; i < ingredientIDs.Count; i++) {
								spriteName = spriteName + ingredientIDs [i].ToString () + ",";
								// Upgrade index is the ID minus 20, so IDs 20 to 27 map to
								// upgrades 0 to 7.
								IngredientUpgrade ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [ingredientIDs [i] - 20];
								productPrice += ingredUpgrade.price [ingredUpgrade.upgradeLevel];
								XP += Ingredients.IngredientXP [ingredientIDs [i]];
						}
						CheckProductForBakery ();
				}
		}

		/// <summary>
		/// Scans products 0 to 66 (12 + 27 + 28 entries) whatever the city.
		/// </summary>
		public void CheckProductForBakery ()
		{
				string[] ing = spriteName.Split (',');
				ingredientContains = null;
				ingredientContains = new int[ing.Length - 1];
				for (int i = 0; i < ing.Length - 1; i++) {
						ingredientContains [i] = int.Parse (ing [i]);
				}
				int startIndex = 0;
				int lastIndex = 12 + 27 + 28;
		
				GameObject itemForCustomer = null;
				for (int i = startIndex; i < lastIndex; i++) {
						matched = true;
						itemForCustomer = CustomerHandler.instance.item [i];
						if (ingredientContains.Length == itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains.Length) {
								for (int j = 0; j < ingredientContains.Length; j++) {
										if (ingredientContains [j] != itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains [j]) {
												matched = false;
												break;
										}
								}
								if (matched) {
										break;
								}
						} else {
								matched = false;
						}
				}
				if (matched && itemForCustomer != null)
						productID = itemForCustomer.GetComponent<ProductDetails> ().ID;
		}

		/// <summary>
		/// Sandwich rules. Bread (ID 28) must come first. After that, any new ID is added as a
		/// layer and the whole stack is repositioned.
		/// </summary>
		public void SetPlateItemsForSandwichStreet (int ingredientId)
		{
				if (canPutIngredients) {
						if (ingredientId != -1 && !ingredientIDs.Contains (ingredientId)) {
								SoundManager.instance.PlaySFX (SoundState.SFX_TOPPING_ON_SANDWICH);
								if (ingredientIDs.Count > 0) {
										// Once bread is down there is no group restriction: every
										// new ID is added and sets added true.
										added = true;
										ingredientIDs.Add (ingredientId);
										float yAdjuster = 0f, xAdjuster = 0f;
										int count = 0;
										for (int i = 0; i < item.childCount; i++) {
												int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
												if (id == ingredientId) {
							
														item.GetChild (i).gameObject.SetActive (true);
							
														// Each shown layer raises activeChild, which lifts
														// the whole stack below.
														activeChild++;
														count++;
														break;
												}
												
										}
										// Example: a base offset of 0.1 with activeChild 3 starts
										// y at 0.3. If children 5 and 2 are active with Y offsets
										// 0.2 and 0.3, child 5 sits at 0.5 and child 2 at 0.8, so
										// lower indices stack higher.
										yAdjuster = SandwichKitchenManager.instance.sandwich_Item_CountOffSet * activeChild;
										// Walks child indices 7 down to 0, so item needs at least
										// eight children. Each active child's x is only its own X
										// offset, while y keeps accumulating. activeInHierarchy is
										// false if item itself is inactive.
										for (int i = 7; i >= 0; i--) {
												if (item.GetChild (i).gameObject.activeInHierarchy) {
														xAdjuster = 0;
														yAdjuster += SandwichKitchenManager.instance.sandwich_Item_OffsetForY [i];
														xAdjuster += SandwichKitchenManager.instance.sandwich_Item_OffsetForX [i];
														item.GetChild (i).transform.localPosition = new Vector3 (xAdjuster, yAdjuster, 0);
												}
										}
										// Every active layer with a renderer is re-skinned to its
										// level-0 sprite by object name. Names not listed keep
										// their sprite.
										for (int i = 0; i < item.childCount; i++) {
												var ingredient = item.GetChild (i).gameObject;
												SpriteRenderer sp = ingredient.GetComponent<SpriteRenderer> ();
												if (ingredient.activeSelf && sp != null) {
														switch (ingredient.name) {
														case "Onion":
																sp.sprite = SandwichKitchenManager.instance.onionSprites [0];
																break;
														case "Ham":
																sp.sprite = SandwichKitchenManager.instance.hamSprites [0];
																break;
														case "Lettuce":
																sp.sprite = SandwichKitchenManager.instance.lettuceSprites [0];
																break;
														case "Tomato":
																sp.sprite = SandwichKitchenManager.instance.tomatoSprites [0];
																break;
														case "Avocado":
																sp.sprite = SandwichKitchenManager.instance.avocadoSprites [0];
																break;
														case "Cheese":
																sp.sprite = SandwichKitchenManager.instance.cheeseSprites [0];
																break;
														default:
																break;
														}
												}
										}
								} else {
										// Any first ingredient other than bread returns without a
										// recompute.
										if (ingredientId != 28) {
												return;
										} else {
												ingredientIDs.Add (ingredientId);
												// item may have been hidden by Reset, so it is shown
												// before its children.
												if (!item.gameObject.activeSelf) {
														item.gameObject.SetActive (true);
												}
												for (int i = 0; i < item.childCount; i++) {
														int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
														if (id == ingredientId) {

																//Bread
																int upgradeLevel = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [0].upgradeLevel;
																// The bread sprite goes on child 0, whatever index
																// matched. The DownBread child, found by name, gets
																// the matching lower sprite, and the matched child
																// takes the first layer's position.
																item.GetChild (0).GetComponent<SpriteRenderer> ().sprite = SandwichKitchenManager.instance.breadSprites [upgradeLevel];
																item.GetChild (i).gameObject.SetActive (true);
													
																activeChild++;
																item.FindChild ("DownBread").gameObject.SetActive (true);
																item.GetChild (i).localPosition = SandwichKitchenManager.instance.itemPosition.layer1 [0].localPosition;
																item.FindChild ("DownBread").GetComponent<SpriteRenderer> ().sprite = SandwichKitchenManager.instance.downBreadSprites [upgradeLevel];
																break;
														}
												}
										}
								}
						} else {
								return;
						}
						ingredientIDs.Sort ();
						productPrice = 0;
						XP = 0;
						spriteName = string.Empty;
						for (int i = 0; i < ingredientIDs.Count; i++) {
								spriteName = spriteName + ingredientIDs [i].ToString () + ",";
								// The price index is the ID minus 28, so bread (28) uses upgrade 0
								// and each topping uses its own upgrade slot.
								IngredientUpgrade ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [ingredientIDs [i] - 28];

								productPrice += ingredUpgrade.price [ingredUpgrade.upgradeLevel];
								XP += Ingredients.IngredientXP [ingredientIDs [i]];
						}
						CheckProductSandwichStreet ();
				}
		}

		/// <summary>
		/// Scans products 133 to 187. The city 4 case sets the same range as the defaults.
		/// </summary>
		public void CheckProductSandwichStreet ()
		{
				string[] ing = spriteName.Split (',');
				ingredientContains = null;
				ingredientContains = new int[ing.Length - 1];
				for (int i = 0; i < ing.Length - 1; i++) {
						ingredientContains [i] = int.Parse (ing [i]);
				}
				int startIndex = 133;
				int lastIndex = 188;
				switch (Global.cityID) {
				case 4:
						{
								startIndex = 133;
								lastIndex = 188;

								break;
						}
				}
				GameObject itemForCustomer = null;
				for (int i = startIndex; i < lastIndex; i++) {
						matched = true;
						itemForCustomer = CustomerHandler.instance.item [i];
						if (ingredientContains.Length == itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains.Length) {
								for (int j = 0; j < ingredientContains.Length; j++) {
										if (ingredientContains [j] != itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains [j]) {
												matched = false;
												break;
										}
								}
								if (matched) {
										break;
								}
						} else {
								matched = false;
						}
				}
				if (matched && itemForCustomer != null)
						productID = itemForCustomer.GetComponent<ProductDetails> ().ID;
		}

		/// <summary>
		/// Asian rules, parallel to the Mexican path. IDs 35, 36 and 37 form a group of which only
		/// one may be on a plate, and IDs above 37 can always be added.
		/// </summary>
		public void SetPlateItemsForAsianStreet (int ingredientId)
		{
				if (canPutIngredients) {
						if (ingredientId != -1 && !ingredientIDs.Contains (ingredientId)) {
								// The sound plays before the group check, so refused IDs still
								// play it.
								SoundManager.instance.PlaySFX (SoundState.SFX_ASIAN_FOOD_ON_PLATE);
								if (ingredientIDs.Count > 0) {
										// Once 35, 36 or 37 is present, every ID of 37 or below is
										// refused. The recompute below still runs.
										if (ingredientId <= 37) {
												if (!ingredientIDs.Contains (37) && !ingredientIDs.Contains (36) && !ingredientIDs.Contains (35)) {
														ingredientIDs.Add (ingredientId);
														for (int i = 0; i < item.childCount; i++) {
																int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
																if (id == ingredientId) {
																		item.GetChild (i).gameObject.SetActive (true);
																		break;
																}
														}
												}
										} else {
												added = true;
												ingredientIDs.Add (ingredientId);
												for (int i = 0; i < item.childCount; i++) {
														int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
														if (id == ingredientId) {
																item.GetChild (i).gameObject.SetActive (true);
																break;
														}
												}
										}
								} else {
										// The first ingredient can be any ID. added becomes true
										// unless it is 35, 36 or 37.
										ingredientIDs.Add (ingredientId);
										if (ingredientId != 37 && ingredientId != 36 && ingredientId != 35) {
												added = true;
										} 
										for (int i = 0; i < item.childCount; i++) {
												int id = item.GetChild (i).GetComponent<IngredientDetails> ().ID;
												if (id == ingredientId) {
														item.GetChild (i).gameObject.SetActive (true);
														break;
												}
										}
								}
						} else {
								return;
						}

						// Price starts from the capacity of appliance upgrade 2 at its level.
						ApplianceUpgrade appUpgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [2];
						productPrice = appUpgrade.capacity [appUpgrade.upgradeLevel];
						
						ingredientIDs.Sort ();
						XP = 0;
						spriteName = string.Empty;
						int upgradeLevelIndex = 0;
						for (int i = 0; i < ingredientIDs.Count; i++) {

								// Maps IDs 35 to 40 onto upgrade slots 0 to 5. Other IDs reuse the
								// slot from the previous iteration, or 0 at first.
								switch (ingredientIDs [i]) {
								case 35:
										{
												upgradeLevelIndex = 0;
												break;}
								case 36:
										{
												upgradeLevelIndex = 1;
												break;}
								case 37:
										{
												upgradeLevelIndex = 2;
												break;}
								case 38:
										{
												upgradeLevelIndex = 3;
												break;}
								case 39:
										{
												upgradeLevelIndex = 4;
												break;}
								case 40:
										{
												upgradeLevelIndex = 5;
												break;}
								}
								
								spriteName = spriteName + ingredientIDs [i].ToString () + ",";
								IngredientUpgrade ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [upgradeLevelIndex];

								productPrice += ingredUpgrade.price [ingredUpgrade.upgradeLevel];

								Debug.Log (ingredUpgrade.ingredientID);
								Debug.Log ("Price : " + productPrice);
								Debug.Log (ingredUpgrade.ingredientName);
								Debug.Log ("productPrice :" + ingredUpgrade.price [ingredUpgrade.upgradeLevel]);

								XP += Ingredients.IngredientXP [ingredientIDs [i]];
						}
						CheckProductAsianStreet ();
				}
		}

		/// <summary>
		/// Scans the fixed products 0 to 26, as the Mexican and breakfast checks do.
		/// </summary>
		public void CheckProductAsianStreet ()
		{
				string[] ing = spriteName.Split (',');
				ingredientContains = null;
				ingredientContains = new int[ing.Length - 1];
				for (int i = 0; i < ing.Length - 1; i++) {
						ingredientContains [i] = int.Parse (ing [i]);
				}
				int startIndex = 0;
				int lastIndex = 12 + 15;
		
				GameObject itemForCustomer = null;
				for (int i = startIndex; i < lastIndex; i++) {
						matched = true;
						itemForCustomer = CustomerHandler.instance.item [i];
						if (ingredientContains.Length == itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains.Length) {
								for (int j = 0; j < ingredientContains.Length; j++) {
										if (ingredientContains [j] != itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains [j]) {
												matched = false;
												break;
										}
								}
								if (matched) {
										break;
								}
						} else {
								matched = false;
						}
				}
				if (matched && itemForCustomer != null)
						productID = itemForCustomer.GetComponent<ProductDetails> ().ID;
		}

		/// <summary>
		/// BBQ rules keyed on the plate's PlateDetails ID. There is no canPutIngredients gate and
		/// no first-ingredient rule. Each accepted case jumps to STOP for the shared recompute, and
		/// an unlisted plate and ID pair returns unchanged.
		/// </summary>
		public void SetPlateItemsForBBQStreet (int ingredientId)
		{
				if (ingredientId != -1 && !ingredientIDs.Contains (ingredientId)) {

						int plateID = item.parent.GetComponent<PlateDetails> ().ID;

						// ID 41 skips the generic sound here; on plates 0 to 3 it plays the
						// grilled sound further down instead.
						if (ingredientId != 41) {
								SoundManager.instance.PlaySFX (SoundState.SFX_BBQ_ITEM_ON_PLATE);
						}
						// Plates 6 to 8: ID 47 records itself and shows item. ID 45 is taken only
						// while item is active and shows child 0, so 47 has to land first.
						if (ingredientId == 45 || ingredientId == 47) {
								if (plateID == 6 || plateID == 7 || plateID == 8) {
										if (item.gameObject.activeSelf && ingredientId == 45) {
												ingredientIDs.Add (ingredientId);
												added = true;
												item.GetChild (0).gameObject.SetActive (true);
												// During the matching onboarding step, this raises
												// the kitchen flag that an ingredient reached the
												// plate.
												if (OnBoarding.instance.onBoardingPlaying == true && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.rootBeerOnThePlate) {
														BBQKitchenManager.ingredientSetOnPlate = true;
												}
										} else if (ingredientId == 47) {
												ingredientIDs.Add (ingredientId);
												added = true;
												item.gameObject.SetActive (true);
										} else {
												return;
										}
										goto STOP;
								}
						}

						// Plates 9 to 11 follow the same pattern with 50 showing item and 46
						// showing child 0. On any other plate, 46 falls through to the rules
						// below.
						if (ingredientId == 46 || ingredientId == 50) {
								if (plateID == 9 || plateID == 10 || plateID == 11) {
										if (item.gameObject.activeSelf && ingredientId == 46) {
												ingredientIDs.Add (ingredientId);
												added = true;
												item.GetChild (0).gameObject.SetActive (true);
												if (OnBoarding.instance.onBoardingPlaying == true && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.dragGrilledPotatoOnCornDogPlate) {
														BBQKitchenManager.ingredientSetOnPlate = true;
												}
										} else if (ingredientId == 50) {
												ingredientIDs.Add (ingredientId);
												added = true;
												item.gameObject.SetActive (true);
										} else {
												return;
										}
										goto STOP;
								}
						}
				
						// Plates 0 to 3 take IDs 41, 44, 46 and 48, and only while item is active.
						// 44 and 46 exclude each other. Every child with the matching ID is shown,
						// not just the first.
						if (plateID >= 0 && plateID <= 3) {
								if (ingredientId == 41 || ingredientId == 44 || ingredientId == 46 || ingredientId == 48) {
										if (ingredientId == 44) {
												if (!ingredientIDs.Contains (46) && item.gameObject.activeSelf) {
														ingredientIDs.Add (ingredientId);
														added = true;
						
														for (int i = 0; i < item.childCount; i++) {
																if (item.GetChild (i).GetComponent<IngredientDetails> ().ID == ingredientId) {
																		item.GetChild (i).gameObject.SetActive (true);
																}
														}
						
												} else {
														return;
												}
										} else if (ingredientId == 46) {
												if (!ingredientIDs.Contains (44) && item.gameObject.activeSelf) {
														ingredientIDs.Add (ingredientId);
														added = true;
						
														for (int i = 0; i < item.childCount; i++) {
																if (item.GetChild (i).GetComponent<IngredientDetails> ().ID == ingredientId) {
																		item.GetChild (i).gameObject.SetActive (true);
																}
														}
						
												} else {
														return;
												}
										} else {
						
												if (item.gameObject.activeSelf) {
														if (ingredientId == 41 || ingredientId == 48) {
																ingredientIDs.Add (ingredientId);
																SoundManager.instance.PlaySFX (SoundState.SFX_BBQ_GRILLED_CHICKEN_ON_PLATE);
																added = true;
						
																for (int i = 0; i < item.childCount; i++) {
																		if (item.GetChild (i).GetComponent<IngredientDetails> ().ID == ingredientId) {
																				item.GetChild (i).gameObject.SetActive (true);
																		}
																}
																// Placing 41 during the pork chop drag step advances
																// onboarding to the serve step.
																if (ingredientId == 41 && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.dragPorkChopOnPlate && OnBoarding.instance.onBoardingPlaying == true) {
																		OnBoarding.instance.HideInGameOnBoarding (InGameBoardingIDs.dragPorkChopOnPlate);
																		OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.servePorkChopToCustomer);
																}
														} else {
																return;
														}
						
												} else {
														return;
												}
										}
										goto STOP;
								}
						}
			
						// Plates 4 and 5 take IDs 48, 49, 42 and 43 and show item if it is hidden.
						// ID 42 can raise the mash potato onboarding flag.
						if (plateID == 4 || plateID == 5) {
								if (ingredientId == 48 || ingredientId == 49 || ingredientId == 42 || ingredientId == 43) {
										ingredientIDs.Add (ingredientId);
										added = true;
					
										if (item.gameObject.activeSelf == false) {
												item.gameObject.SetActive (true);
										}
										for (int i = 0; i < item.childCount; i++) {
												if (item.GetChild (i).GetComponent<IngredientDetails> ().ID == ingredientId) {
														item.GetChild (i).gameObject.SetActive (true);
												}
										}
										if (ingredientId == 42) {
												if (OnBoarding.instance.onBoardingPlaying == true && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.dragMashPotatoToPlate) {
														BBQKitchenManager.ingredientSetOnPlate = true;
												}
										}
										goto STOP;
								}
						}
						// Any plate and ID pair not handled above ends here. The sound may have
						// played, but nothing else changes.
						return;
			
			
						STOP:
						;
		
				} else {
						return;
				}
		
				ingredientIDs.Sort ();
				int id1 = item.parent.GetComponent<PlateDetails> ().ID;
				productPrice = 0;
				// The base price is a preparation time: appliance 2 for plates 0 to 3, appliance 3
				// for plates 4 and 5, and 0 for other plates. Ingredient prices are added on top.
				if (id1 >= 0 && id1 <= 3) {
						ApplianceUpgrade appUpgrade1 = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [2];
						productPrice = appUpgrade1.preprationTime [appUpgrade1.upgradeLevel];
				} else if (id1 == 4 || id1 == 5) {
						ApplianceUpgrade appUpgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [3];
						productPrice = appUpgrade.preprationTime [appUpgrade.upgradeLevel];
				}
				XP = 0;
				spriteName = string.Empty;
				for (int i = 0; i < ingredientIDs.Count; i++) {
						spriteName = spriteName + ingredientIDs [i].ToString () + ",";
						int id = 0;
						// Maps IDs 41 to 50 onto upgrade slots 0 to 9, that is ID - 41. Any other
						// ID uses slot 0.
						switch (ingredientIDs [i]) {
						case 41:
								{//0
										id = 0;
										break;
								}
						case 42:
								{//1
										id = 1;
										break;
								}
						case 43:
								{//2
										id = 2;
										break;
								}
						case 44:
								{//3
										id = 3;
										break;
								}
						case 45:
								{//4
										id = 4;
										break;
								}
						case 46:
								{//5
										id = 5;
										break;
								}
						case 47:
								{//6
										id = 6;
										break;
								}
						case 48:
								{//7
										id = 7;
										break;
								}
						case 49:
								{//8
										id = 8;
										break;
								}
						case 50:
								{//9
										id = 9;
										break;
								}
						
						}
						IngredientUpgrade ingredUpgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [id];
						productPrice += ingredUpgrade.price [ingredUpgrade.upgradeLevel];
						XP += Ingredients.IngredientXP [ingredientIDs [i]];
				}
				CheckProductBBQStreet ();
		}

		/// <summary>
		/// Scans the fixed products 216 to 244, with the same ordered comparison as the other
		/// checks.
		/// </summary>
		public void CheckProductBBQStreet ()
		{
				string[] ing = spriteName.Split (',');
				ingredientContains = null;
				ingredientContains = new int[ing.Length - 1];
				for (int i = 0; i < ing.Length - 1; i++) {
						ingredientContains [i] = int.Parse (ing [i]);
				}
				int startIndex = 216;
				int lastIndex = 245;
		
				GameObject itemForCustomer = null;
				for (int i = startIndex; i < lastIndex; i++) {
						matched = true;
						itemForCustomer = CustomerHandler.instance.item [i];
						if (ingredientContains.Length == itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains.Length) {
								for (int j = 0; j < ingredientContains.Length; j++) {
										if (ingredientContains [j] != itemForCustomer.GetComponent<ProductDetails> ().ingredientsContains [j]) {
												matched = false;
												break;
										}
								}
								if (matched) {
										break;
								}
						} else {
								matched = false;
						}
				}
				if (matched && itemForCustomer != null)
						productID = itemForCustomer.GetComponent<ProductDetails> ().ID;
		}
}
