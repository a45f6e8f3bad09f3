using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The rest of the pasta kitchen (city 0): the scene references, the sprite tables, serving, and the
/// input join. The frame update picks up what lies under the pointer, drags it and hands the release
/// to OnMouseUpCustom1. Dishes, drinks, side dishes, desserts and raw ingredients are dragged as a
/// copy while their source is hidden; a cooked sauce (in a pan or in storage) is dragged itself.
/// </summary>
public partial class KitchenManager : MonoBehaviour
{
	public static KitchenManager instance;

	public InputType inputType = InputType.SelectAndPut;
	/// <summary>
	/// The plates, each with PlateDetails and a child "Item" (child 0) holding the ProductManager of
	/// the dish on it; plateParticleObject is indexed in step.
	/// </summary>
	public Transform[] slab;
	public float platesOrignalScale = 1f;
	public GameObject[] plateParticleObject;
	/// <summary>
	/// The sauce storage slots: child 0 is the stored sauce (IngredientDetails, a "Sauce" child), and
	/// the slot's collider is off while it is full. storageParticle is indexed in step.
	/// </summary>
	public Transform[] storage;
	public GameObject[] storageParticle;
	public GameObject dustbin;
	/// <summary>
	/// The level result panel: drops are ignored while it is shown.
	/// </summary>
	public GameObject resultScreen;
	public GameObject refillSpecialItem2;
	public ScaleCustomer[] scaleCustomers;
	/// <summary>
	/// The camera distance given to ScreenToWorldPoint, and how many pixels above the pointer the
	/// dragged item is held.
	/// </summary>
	public float scaleOffset = 10f;
	public float offsetY = 0f;

	#region Sprite tables
	// Indexed by upgrade level: the coffee by product 0, the cheesecake by product 5, the pastas and
	// sauces by their ingredient; cheese, olive and tomato have one sprite.
	public Sprite[] coffeeDeliverySprite;
	public Sprite[] cheeseCakeDeliverySprite;
	public Sprite[] redSauceBoiledPasta;
	public Sprite[] redSauce;
	public Sprite[] whiteSauceBoiledPasta;
	public Sprite[] whiteSauce;
	public Sprite[] cheese;
	public Sprite[] olive;
	public Sprite[] tomato;
	#endregion

	#region Selection state
	// selectedObject is what is dragged; itemSelected is the product it was copied from, hidden
	// meanwhile (isItemSelected). A held sauce is no copy: it goes back to itemPos.
	GameObject selectedObject;
	GameObject itemSelected;
	bool isItemSelected;
	bool selectedIsCopy;
	BoxCollider heldCollider;
	RaycastHit hit1;
	bool moved;
	bool matched;
	bool canMatchWithCustomers;
	bool doScale = true;
	bool wrongDelivery = true;
	bool isPressed;
	bool isTraversing;
	float scaleX;
	float scaleY;
	Vector3 itemPos;
	Vector2 destinationPos;
	Vector3 mousePositionPressed;
	ScaledObject scaledObj;
	Transform customerScaledObj;
	#endregion

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// The input join: press picks up, holding drags, release goes to OnMouseUpCustom1.
	/// </summary>
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			OnMouseDownCustom ();
		} else if (Input.GetMouseButton (0)) {
			if (isPressed && selectedObject != null && !isTraversing) {
				OnMouseDragCustom ();
			}
		} else if (Input.GetMouseButtonUp (0) && isPressed) {
			isPressed = false;
			OnMouseUpCustom1 ();
			Global.isTapped = false;
			// A drop on no collider, on the overlay or after the level ended is taken by no branch.
			if (selectedObject != null && !isTraversing) {
				resetSelected1 ();
			}
			if (!isTraversing) {
				ReleaseHeld ();
			}
		}
	}

	void OnMouseDownCustom ()
	{
		Global.isTapped = true;
		if (selectedObject != null || MenuSystem.instance.CurrentStateID != StateID.InGameState || !GameManager.canGoInside) {
			return;
		}
		isPressed = true;
		moved = false;
		mousePositionPressed = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, scaleOffset);
		// A prompt that pauses the game only takes the tap.
		RaycastHit hit;
		if (Time.timeScale == 0f || resultScreen.activeSelf || !Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
			return;
		}
		GameObject obj = hit.collider.gameObject;
		Transform parent = obj.transform.parent;
		if (obj.GetComponent<CoinValue> ()) {
			CollectCoin (obj.GetComponent<CoinValue> ());
		} else if (obj.GetComponent<SpecialItem2> () || (parent != null && parent.GetComponent<SpecialItem2> ())) {
			Transform piece = KitchenCommon.FrontPiece (obj, Global.SI_2_Count);
			if (piece != null) {
				PickUp (piece.gameObject, true);
				selectedObject.name = "SpecialItem2";
			}
		} else if (obj.GetComponent<PlateDetails> () || (parent != null && parent.GetComponent<PlateDetails> ())) {
			Transform item = (obj.GetComponent<PlateDetails> () ? obj.transform : parent).FindChild ("Item");
			ProductManager dish = item != null ? item.GetComponent<ProductManager> () : null;
			if (dish != null && item.gameObject.activeSelf && dish.ingredientIDs != null && dish.ingredientIDs.Count > 0) {
				PickUp (item.gameObject, true);
			}
		} else if (obj.GetComponent<SpecialItem1> () || (parent != null && parent.GetComponent<SpecialItem1> ())) {
			// Bruschetta is never used up: the touched piece, or the plate's first, is taken.
			Transform piece = obj.GetComponent<ProductDetails> () ? obj.transform : (obj.transform.childCount > 0 ? obj.transform.GetChild (0) : null);
			if (piece != null && piece.GetComponent<ProductDetails> () && Global.IsSpecialItem_1_Unlocked != 0) {
				PickUp (piece.gameObject, true);
			}
		} else if (obj.GetComponent<ProductDetails> ()) {
			if (obj.GetComponent<ProductDetails> ().isPreparedItem) {
				PickUp (obj, true);
			}
		} else if (obj.GetComponent<IngredientDetails> ()) {
			if (parent != null && (parent.GetComponent<FryingPanDetails> () || parent.name.Contains ("Storage")
			                       || (parent.parent != null && parent.parent.GetComponent<AutoCookerManager> ()))) {
				Hold (obj);
			} else {
				PickUp (obj, false);
			}
		}
	}

	/// <summary>
	/// Drags a copy of source. A product (isItemSelected) is hidden where it was until the release
	/// puts it back, serves or uses it.
	/// </summary>
	void PickUp (GameObject source, bool product)
	{
		itemSelected = product ? source : null;
		isItemSelected = product;
		canMatchWithCustomers = product;
		selectedIsCopy = true;
		selectedObject = KitchenCommon.DragCopy (source);
		selectedObject.name = source.name;
		Grab ();
		if (product) {
			BeverageDispenser cup = source.GetComponent<BeverageDispenser> ();
			if (cup != null && cup.ID < BeverageManager.instance.steamParticle.Length) {
				BeverageManager.instance.steamParticle [cup.ID].SetActive (false);
			}
			// The release shows an "Item" again through its holder's renderer, anything else
			// through its own.
			Transform holder = source.transform.parent;
			if (source.name.Equals ("Item") && holder != null && holder.GetComponent<SpriteRenderer> ()) {
				holder.GetComponent<SpriteRenderer> ().enabled = false;
			} else if (source.GetComponent<SpriteRenderer> ()) {
				source.GetComponent<SpriteRenderer> ().enabled = false;
			}
			source.SetActive (false);
			DisablePlateParticle ();
		}
	}

	/// <summary>
	/// Drags a cooked sauce itself out of its pan or storage slot.
	/// </summary>
	void Hold (GameObject source)
	{
		itemSelected = null;
		isItemSelected = false;
		canMatchWithCustomers = false;
		selectedIsCopy = false;
		selectedObject = source;
		heldCollider = source.GetComponent<BoxCollider> ();
		if (heldCollider != null && heldCollider.enabled) {
			heldCollider.enabled = false;
		} else {
			heldCollider = null;
		}
		Grab ();
	}

	/// <summary>
	/// A held sauce can be picked again once it is back or used.
	/// </summary>
	void ReleaseHeld ()
	{
		if (heldCollider != null) {
			heldCollider.enabled = true;
			heldCollider = null;
		}
	}

	void Grab ()
	{
		itemPos = selectedObject.transform.position;
		destinationPos = itemPos;
		if (doScale) {
			scaleX = selectedObject.transform.localScale.x;
			scaleY = selectedObject.transform.localScale.y;
			doScale = false;
		}
	}

	void OnMouseDragCustom ()
	{
		if (KitchenCommon.FollowPointer (selectedObject, mousePositionPressed, scaleOffset, offsetY, selectedIsCopy)) {
			moved = true;
		}
		// Hover hints under the item, undone by the release: the plate and the matching order bubble.
		ResetCustomerOrderScale ();
		for (int i = 0; i < slab.Length; i++) {
			slab [i].localScale = new Vector3 (platesOrignalScale, platesOrignalScale, slab [i].localScale.z);
		}
		RaycastHit hit;
		Vector3 pos = new Vector3 (selectedObject.transform.position.x, selectedObject.transform.position.y, -5f);
		if (Physics.Raycast (pos, Vector3.forward, out hit, 5f)) {
			Transform target = hit.collider.transform;
			if (target.GetComponent<PlateDetails> () && !isItemSelected) {
				target.localScale = new Vector3 (platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, target.localScale.z);
			} else if (target.name.Contains ("Customer") && isItemSelected) {
				scaledObj = ScaledObject.EnlargeOrder (target, itemSelected.transform);
			}
		}
	}

	/// <summary>
	/// Shows the hidden product again, as the release does.
	/// </summary>
	void ShowItem ()
	{
		itemSelected.SetActive (true);
		Transform holder = itemSelected.transform.parent;
		if (itemSelected.name.Equals ("Item") && holder != null && holder.GetComponent<SpriteRenderer> ()) {
			holder.GetComponent<SpriteRenderer> ().enabled = true;
		} else if (itemSelected.GetComponent<SpriteRenderer> ()) {
			itemSelected.GetComponent<SpriteRenderer> ().enabled = true;
		}
	}

	/// <summary>
	/// Puts the dragged item back: the product is shown again and its copy destroyed; a held sauce
	/// first slides back (TraverseBack, which ends in OnMouseUpCustom1 and so here again).
	/// </summary>
	void resetSelected1 ()
	{
		if (itemSelected != null) {
			ShowItem ();
			itemSelected = null;
		}
		isItemSelected = false;
		if (selectedObject == null) {
			return;
		}
		if (!selectedIsCopy && Vector2.Distance (selectedObject.transform.position, destinationPos) > 0.5f) {
			isTraversing = true;
			StartCoroutine (TraverseBack ());
			return;
		}
		isTraversing = false;
		selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
		if (selectedIsCopy) {
			Destroy (selectedObject);
		} else {
			selectedObject.transform.position = itemPos;
			ReleaseHeld ();
		}
		scaleX = 0f;
		scaleY = 0f;
		doScale = true;
		selectedObject = null;
	}

	/// <summary>
	/// The dragged ingredient was used: a copy is destroyed; a sauce leaves its pan (which cooks
	/// again) or its storage slot (which is free again).
	/// </summary>
	void UseUpSelected ()
	{
		selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
		if (selectedIsCopy) {
			Destroy (selectedObject);
		} else {
			Transform holder = selectedObject.transform.parent;
			int pan = selectedObject.name.Contains ("Ingredient1_") ? 0 : 1;
			if (holder.GetComponent<FryingPanDetails> ()) {
				holder.GetComponent<FryingPanDetails> ().ResetAfterPuttingInRightPlace ();
			}
			if (holder.name.Contains ("Storage")) {
				holder.GetComponent<BoxCollider> ().enabled = true;
				selectedObject.name = "Cooked Ingredient";
				selectedObject.GetComponent<IngredientDetails> ().ID = -1;
				for (int i = 0; i < storage.Length && i < storageParticle.Length; i++) {
					if (storage [i] == holder) {
						storageParticle [i].SetActive (false);
					}
				}
			}
			selectedObject.transform.position = itemPos;
			selectedObject.GetComponent<SpriteRenderer> ().sprite = null;
			selectedObject.SetActive (false);
			if (holder.parent != null && holder.parent.GetComponent<AutoCookerManager> ()) {
				AutoCookerManager.instance.ResetAfterPuttingOnRightPlace (pan);
			}
			ReleaseHeld ();
		}
		scaleX = 0f;
		scaleY = 0f;
		doScale = true;
		selectedObject = null;
	}

	/// <summary>
	/// An ingredient dropped on a plate. ProductManager.SetPlateItems decides whether the plate
	/// takes it (a pasta first, then its own sauce and toppings); burnt sauce and refused ones go
	/// back.
	/// </summary>
	void PutSelectedToTarget1 (Transform target)
	{
		Transform item = target.FindChild ("Item");
		IngredientDetails ingredient = selectedObject.GetComponent<IngredientDetails> ();
		if (item != null && ingredient != null && item.GetComponent<ProductManager> () && !selectedObject.name.Contains ("_Burn")) {
			ProductManager dish = item.GetComponent<ProductManager> ();
			if (dish.ingredientIDs == null) {
				dish.ingredientIDs = new List<int> ();
			}
			int count = dish.ingredientIDs.Count;
			bool wasActive = item.gameObject.activeSelf;
			item.gameObject.SetActive (true);
			dish.SetPlateItems (ingredient.ID);
			if (dish.ingredientIDs.Count > count) {
				dish.isItemPrepared = dish.productID != -1;
				if (target.GetComponent<PlateDetails> ()) {
					target.GetComponent<PlateDetails> ().isEmpty = false;
				}
				UseUpSelected ();
				Global.isPastasInAllPlates = CheckForAllPastaOnPlates ();
				MissionSystemManager.instance.CheckMissionSet1 (Mission1Ids.placePastasOnAllthePlateAtOnce);
				if (!Global.isMainDishMadeInKitchen) {
					Global.isMainDishMadeInKitchen = CheckForMainDishMade ();
				}
				return;
			}
			item.gameObject.SetActive (wasActive);
		}
		resetSelected1 ();
	}

	/// <summary>
	/// A dish or an ingredient dropped in the bin is thrown away (a sauce frees its pan or slot);
	/// drinks and desserts go back.
	/// </summary>
	void HandleDustBin ()
	{
		if (isItemSelected) {
			ProductManager dish = itemSelected.GetComponent<ProductManager> ();
			if (dish == null) {
				resetSelected1 ();
				return;
			}
			ShowItem ();
			dish.Reset ();
			if (itemSelected.transform.parent.GetComponent<PlateDetails> ()) {
				itemSelected.transform.parent.GetComponent<PlateDetails> ().ResetPlate ();
			}
			Global.discardDishesIntoDustbinInALevel++;
			itemSelected = null;
			isItemSelected = false;
			canMatchWithCustomers = false;
		}
		UseUpSelected ();
	}

	/// <summary>
	/// Serves item when one of the customer's order bubbles asks for it: a dish by its productID, a
	/// drink, garlic bread or dessert by ProductDetails.ID (10 bruschetta and 11 cheesecake only as
	/// the dessert the customer was offered). Sets matched; one bubble is served per drop.
	/// </summary>
	void CheckProduct (Transform customer, Transform item)
	{
		ProductManager dish = item.GetComponent<ProductManager> ();
		ProductDetails details = item.GetComponent<ProductDetails> ();
		for (int i = customer.childCount - 1; i > CustomerHandler.customerDefaultChildCount - 1 && !matched; i--) {
			ProductDetails order = customer.GetChild (i).GetComponent<ProductDetails> ();
			if (order == null) {
				continue;
			}
			if (dish != null) {
				if (dish.productID != order.ID) {
					continue;
				}
				CountPasta (order.ID);
				Global.totalNoOfCoinsEarnedFromServingPasta += dish.productPrice;
				Serve (customer, order, dish.productPrice, dish.XP);
				if (item.parent.GetComponent<PlateDetails> ()) {
					item.parent.GetComponent<PlateDetails> ().ResetPlate ();
				}
				item.gameObject.SetActive (true);
				dish.Reset ();
			} else if (details != null && details.ID == order.ID) {
				if (order.ID == 10 || order.ID == 11) {
					if (!KitchenCommon.ServeSpecialItem (customer, details)) {
						continue;
					}
					if (order.ID == 11) {
						Global.noOfCheeseCakeServedInALevel++;
					}
					Global.itemServed = order.ID == 10 ? "bruschetta" : "cheese_cake";
				} else {
					Serve (customer, order, details.price, details.XP);
					CountSide (order.ID);
				}
				// The source is shown again, then takes the serving: the cup refills, the tray and
				// the dessert plate lose a portion.
				ShowItem ();
				Transform holder = item.parent;
				if (item.GetComponent<BeverageDispenser> ()) {
					BeverageManager beverage = item.GetComponentInParent<BeverageManager> ();
					if (beverage == null) {
						beverage = BeverageManager.instance;
					}
					beverage.ResetAfterRightDelivery (item.GetComponent<BeverageDispenser> ().ID);
				} else if (holder != null && holder.GetComponent<SpecialItem2> ()) {
					SpecialItem2.instance.ResetAfterRightDelivery ();
				} else if (holder != null && holder.GetComponent<SpecialItem1> ()) {
					SpecialItem1.instance.ResetAfterRightDelivery ();
				} else if (holder != null && holder.parent != null && holder.parent.GetComponent<PotatoWedgesManager> ()) {
					holder.parent.GetComponent<PotatoWedgesManager> ().ResetAfterRightDelivery ();
				}
			} else {
				continue;
			}
			int customerID = customer.GetComponent<CustomerID> ().ID;
			Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal [customerID].NumberOfItemOrdered;
			Global.totalItemsServed = Global.totalItemsOrdered - CustomerHandler.instance.customerDetails [customerID].NumberOfItemOrdered;
			Global.orderedItemsList = CustomerHandler.instance.customerDetails [customerID].ItemName;
			matched = true;
			wrongDelivery = false;
			itemSelected = null;
			isItemSelected = false;
			selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
			Destroy (selectedObject);
			scaleX = 0f;
			scaleY = 0f;
			doScale = true;
			selectedObject = null;
		}
	}

	/// <summary>
	/// Pasta counters: 0 to 3 are red sauce pastas (1 and 3 with cheese), 5 and 6 white sauce ones.
	/// </summary>
	void CountPasta (int productID)
	{
		string[] names = { "pasta_redsauce", "pasta_redsauce_cheese", "pasta_redsauce_olive", "pasta_redsauce_olive_cheese", "", "pasta_whitesauce", "pasta_whitesauce_tomato" };
		if (productID < 0 || productID >= names.Length || productID == 4) {
			return;
		}
		Global.itemServed = names [productID];
		Global.noOfPastaServedInALevel++;
		if (productID < 4) {
			Global.totalNoOfRedPastaServed++;
			if (productID == 1 || productID == 3) {
				Global.totalNoOfCheesePastaServed++;
			}
			MissionSystemManager.instance.CheckMissionSet1 (Mission1Ids.serve50RedSaucePastas);
		} else {
			Global.totalNoOfWhitePastaServed++;
			MissionSystemManager.instance.CheckMissionSet1 (Mission1Ids.serve50WhiteSaucePastas);
		}
	}

	/// <summary>
	/// Counters of the coffee (4), garlic bread (7) and lemon iced teas (8, 9); the first coffee of a
	/// window starts its timer and the mission check ends the window.
	/// </summary>
	void CountSide (int productID)
	{
		switch (productID) {
		case 4:
			Global.itemServed = "coffee";
			Global.totalNoOfCoffeeServed++;
			Global.totalNoOfDrinksServed++;
			if (Global.noOfCoffeeServedIn3Seconds == 0) {
				Invoke ("ChecknoOfCoffeeServedIn3Seconds", 3f);
			}
			if (Global.noOfCoffeeServedIn5Seconds == 0) {
				Invoke ("CheckNoOfCoffeeServedIn5Seconds", 5f);
			}
			Global.noOfCoffeeServedIn3Seconds++;
			Global.noOfCoffeeServedIn5Seconds++;
			MissionSystemManager.instance.CheckMissionSet1 (Mission1Ids.serve40CupsOfCoffee);
			Global.IsFTUECustomer02CoffeeDragSuccessEventRegistered = true;
			break;
		case 7:
			Global.itemServed = "garlic_bread";
			break;
		case 8:
		case 9:
			Global.itemServed = "lemon_iced_tea";
			Global.totalNoOfDrinksServed++;
			break;
		}
	}

	/// <summary>
	/// Bills one ordered item and removes its bubble. Each item still to come buys the customer
	/// increaseWaitingTime, capped at the full patience; the last one settles the customer: a tip
	/// of 4 when served within the first half of the patience, then the dessert offer or leaving.
	/// </summary>
	void Serve (Transform customer, ProductDetails order, int price, int XP)
	{
		int customerID = customer.GetComponent<CustomerID> ().ID;
		MoveCustomer moveCustomer = customer.GetComponent<MoveCustomer> ();
		KitchenCommon.AddBill (customerID, price, XP);
		SoundManager.instance.PlaySFX (SoundState.SFX_FOOD_DELIVERY);
		ResetCustomerOrderScale ();
		Destroy (order.gameObject);
		FinishOnBoarding (order.ID);
		int tip = KitchenCommon.SettleItem (customer, order.ID, increaseWaitingTime);
		if (tip < 0) {
			return;
		}
		GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.serve700Customers);
		GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.serve1500Customers);
		if (GameManager.instance.RandomBoolean ()) {
			bool calm = moveCustomer.customerAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Normal") || moveCustomer.customerAnimator.GetCurrentAnimatorStateInfo (0).IsName ("NoExpression");
			SoundManager.instance.PlayCustomerVoice (moveCustomer.customerVoices [calm ? 4 : 5]);
		}
		if (customer.GetComponent<CustomerCharacterstics> ().isWearingGlasses) {
			Global.noOfCustomerServedWearingGlasses++;
		}
		if (moveCustomer.customerOrderedSpecialItem != null) {
			SpecialItemDetail special = moveCustomer.customerOrderedSpecialItem [0];
			if (!special.IsOrdered && !(special.IsTimeOver && special.IsServed)) {
				if (special.ItemId == 10) {
					moveCustomer.InstantiateBruschetta ();
				} else if (special.ItemId == 11) {
					moveCustomer.InstantiateCheeseCake ();
				}
			}
		} else {
			if (Global.noOfCustomerServedIn3Seconds == 0) {
				Invoke ("CheckNoOfCustomerServedIn3Secs", 3f);
			}
			Global.noOfCustomerServedIn3Seconds++;
			KitchenCommon.SendAway (moveCustomer);
		}
		CheckAllCoinsCollected ();
		Global.delayInDelivery = CustomerHandler.instance.customerDetailsForTotal [customerID].WaitingTime - CustomerHandler.instance.customerDetails [customerID].WaitingTime;
		Global.tipAmount = tip;
	}

	/// <summary>
	/// The first pasta or coffee served ends its tutorial, as the pizza kitchen's first pizza does:
	/// the dust bin is back and the level clock goes on from the customer's arrival.
	/// </summary>
	void FinishOnBoarding (int orderID)
	{
		OnBoarding onBoarding = OnBoarding.instance;
		if (!onBoarding.onBoardingPlaying || (orderID == 4 ? Global.isCoffeeOnBoardingDone : orderID != 0 || Global.isPastaOnBoardingDone)) {
			return;
		}
		onBoarding.HideInGameOnBoarding (onBoarding.currentBoardingID);
		if (orderID == 4) {
			Global.isCoffeeOnBoardingDone = true;
		} else {
			Global.isPastaOnBoardingDone = true;
		}
		onBoarding.orderedPastaFirstTime = onBoarding.orderedCoffeeFirstTime = false;
		onBoarding.disableTimer = false;
		onBoarding.onBoardingPlaying = false;
		onBoarding.currentBoardingID = InGameBoardingIDs.defaultID;
		EnableDustBinCollider ();
		CustomerHandler.instance.startTime = Time.time - onBoarding.timeBeforeOnBoarding - 2.0f;
	}

	void CollectCoin (CoinValue coin)
	{
		CustomerSpawnHandler.instance.CollectCoin (coin);
	}

	/// <summary>
	/// Puts back the order bubble enlarged while an item hovered over its customer.
	/// </summary>
	void ResetCustomerOrderScale ()
	{
		ScaledObject.Restore (scaledObj);
		scaledObj = null;
	}

	/// <summary>
	/// The same, only when the enlarged bubble belongs to this customer (its orders are being shown).
	/// </summary>
	public void ResetCustomerOrderScale (int customerNumber)
	{
		if (scaledObj != null && scaledObj.objTransform != null && scaledObj.objTransform.parent == CustomerHandler.instance.Customers [customerNumber]) {
			ResetCustomerOrderScale ();
		}
	}

	/// <summary>
	/// Fills every cup of the coffee machine at the start of the level.
	/// </summary>
	public void StartPreparingMainBeverage ()
	{
		KitchenCommon.FillAllCups ();
	}

	public void CheckForItemUnlocking (int levelNo)
	{
		CustSupport.CheckForItemUnlockingPastaStreet (Global.cityID, levelNo);
	}

	/// <summary>
	/// Before the kitchen is left or replayed: drops what is in hand and ends the serving windows
	/// whose timers die with the scene, so the next level starts them afresh.
	/// </summary>
	public void ResetProgress ()
	{
		CancelInvoke ();
		StopAllCoroutines ();
		isTraversing = false;
		isPressed = false;
		ResetCustomerOrderScale ();
		if (selectedObject != null) {
			selectedObject.transform.position = itemPos;
		}
		resetSelected1 ();
		selectedSlab = -1;
		Global.noOfCoffeeServedIn3Seconds = 0;
		Global.noOfCoffeeServedIn5Seconds = 0;
		Global.noOfCustomerServedIn3Seconds = 0;
	}
}
