using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The rest of the BBQ kitchen (city 6): the scene references, the sprite tables, the grill, serving,
/// and the input join. The frame update picks up what lies under the pointer, lets OnMouseDragCustom
/// carry it and hands the release to OnMouseUpCustom. Ingredients from their sources, dishes from the
/// plates and trays, the key lime pie and the side products are carried as copies; a cooked pork chop
/// from the grill and a root beer cup are carried themselves and go back to their place.
/// </summary>
public partial class BBQKitchenManager : MonoBehaviour
{
	public static BBQKitchenManager instance;

	/// <summary>
	/// Extra waiting time in seconds, indexed by the number of items still to serve; 0 adds nothing.
	/// </summary>
	public static float[] increaseWaitingTime = new float[] {0f, 10f, 15f};

	/// <summary>
	/// Set by ProductManager when a tutorial's ingredient lands on its plate; the release moves the
	/// tutorial on to serving and clears it.
	/// </summary>
	public static bool ingredientSetOnPlate;

	public InputType inputType = InputType.SelectAndPut;
	public GameObject resultScreen;
	public GameObject dustbin;
	public GameObject refillSpecialItem;
	/// <summary>
	/// The key lime pie tray's collider: off while the tray is empty, on again after a refill.
	/// </summary>
	public BoxCollider KeyLimePieTray;
	/// <summary>
	/// The mac and cheese oven; the corn dog fryer is a second station of the same kind.
	/// </summary>
	public MacNCheeseManager MacNCheeseManager;
	public MacNCheeseManager cornDogFryer;
	/// <summary>
	/// Plates 0 to 3 (tap one to set it out), trays 4 and 5, and the mac and cheese plates 6 to 8;
	/// each has PlateDetails and a child ("Item", "MacNCheesePlate") holding the ProductManager of
	/// the dish on it. The corn dog plates 9 to 11 belong to the fryer.
	/// </summary>
	public Transform[] slab;
	public Transform[] tray;
	public Transform[] macCheesePlate;
	/// <summary>
	/// The grill places (appliance 0, as many in use as its capacity), each with FryingPanDetails
	/// and the pork chop cooking there as child 0 (IngredientDetails 41).
	/// </summary>
	public Transform[] grill;
	public ScaleCustomer[] scaleCustomers = new ScaleCustomer[0];
	public float platesOrignalScale = 1f;
	/// <summary>
	/// The camera distance given to ScreenToWorldPoint, and how many pixels above the pointer the
	/// dragged item is held.
	/// </summary>
	public float scaleOffset = 10f;
	public float offsetY = 0f;
	/// <summary>
	/// Set by ProductManager when a mac and cheese or corn dog plate is cleared.
	/// </summary>
	public bool dontCheckForAppetizer;

	#region Sprite tables
	// Indexed by upgrade level.
	public Sprite[] plateSprites = new Sprite[4];
	public Sprite[] traySprites = new Sprite[4];
	public Sprite[] porkChopsSpritesCooked = new Sprite[4];
	public Sprite porkChopsBurntSprite;
	public Sprite[] mashedPotatoSprites = new Sprite[4];
	public Sprite[] hushPuppiesSprites = new Sprite[4];
	public Sprite[] grilledCornSprites = new Sprite[4];
	public Sprite[] grilledZucchiniSprites = new Sprite[4];
	public Sprite[] macNCheeseSprites = new Sprite[4];
	public Sprite[] breadSprites = new Sprite[4];
	public Sprite[] bakedBeansSprites = new Sprite[4];
	public Sprite[] cornDogSprites = new Sprite[4];
	public Sprite[] rootBeerDeliverySprite = new Sprite[4];
	public Sprite[] keyLimePieDeliverySprite = new Sprite[4];
	public Sprite[] lollipopDeliverySprite = new Sprite[4];
	public Sprite[] mugDeliverySprite = new Sprite[4];
	public Sprite[] cottonCandyDeliverySprite = new Sprite[4];
	public Sprite[] capDeliverySprite = new Sprite[4];
	#endregion

	#region Selection state
	// selectedObject is what is carried; itemSelected is where it came from (the same object for a
	// grill pork chop or a root beer cup). isItemSelected marks a copy of a dish or product whose
	// source is hidden meanwhile.
	GameObject selectedObject;
	GameObject itemSelected;
	bool isItemSelected;
	bool moved;
	bool matched;
	bool shouldMove;
	bool shouldPlaySFX;
	bool canMatchWithCustomers;
	bool isRefillButtonPressed;
	bool wrongDelivery = true;
	bool isPressed;
	bool isTraversing;
	Vector3 itemPos;
	Vector2 destinationPos;
	Vector3 mousePositionPressed;
	Vector3 mousePositionMoved;
	Vector3 mousePositionMoved1;
	Transform scaledPlatformPlate;
	Transform customerScaledObj;
	ScaledObject scaledObj;
	#endregion

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		if (KeyLimePieTray != null) {
			KeyLimePieTray.enabled = Global.BBQKeyLimePieCount > 0;
		}
	}

	/// <summary>
	/// The input join: press picks up, holding drags, release goes to OnMouseUpCustom.
	/// </summary>
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			OnMouseDownCustom ();
		} else if (Input.GetMouseButton (0)) {
			if (isPressed && !isTraversing) {
				OnMouseDragCustom ();
			}
		} else if (Input.GetMouseButtonUp (0) && isPressed) {
			isPressed = false;
			OnMouseUpCustom ();
		}
	}

	void OnMouseDownCustom ()
	{
		Global.isTapped = true;
		if (selectedObject != null || MenuSystem.instance.CurrentStateID != StateID.InGameState || !GameManager.canGoInside || inputType != InputType.SelectAndPut) {
			return;
		}
		isPressed = true;
		moved = false;
		itemSelected = null;
		isItemSelected = false;
		canMatchWithCustomers = false;
		scaleCustomers = ScaleCustomer.Keep (scaleCustomers);
		mousePositionPressed = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, scaleOffset);
		// A prompt that pauses the game only takes the tap.
		RaycastHit hit;
		if (Time.timeScale == 0f || resultScreen.activeSelf || !Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
			return;
		}
		GameObject obj = hit.collider.gameObject;
		Transform parent = obj.transform.parent;
		isRefillButtonPressed = obj.name.Equals ("KeyLimePieRefillButton");
		if (obj.GetComponent<CoinValue> ()) {
			CustomerSpawnHandler.instance.CollectCoin (obj.GetComponent<CoinValue> ());
		} else if (obj.GetComponent<MacNCheeseManager> ()) {
			obj.GetComponent<MacNCheeseManager> ().StartCooking ();
		} else if (obj.GetComponent<SpecialItem2> () || (parent != null && parent.GetComponent<SpecialItem2> ())) {
			Transform piece = KitchenCommon.FrontPiece (obj, Global.BBQKeyLimePieCount);
			if (piece != null) {
				PickUp (piece.gameObject, true);
			}
		} else if (obj.GetComponent<PlateDetails> () || obj.GetComponent<ProductManager> ()) {
			ProductManager dish = MacNCheeseManager.DishOn (obj.transform);
			GameObject item = dish.gameObject;
			if (item.activeSelf && dish.ingredientIDs != null && dish.ingredientIDs.Count > 0) {
				PickUp (item, true);
			} else if (!item.activeSelf && item.transform.parent.GetComponent<PlateDetails> ().ID <= 3) {
				// An empty plate is set out by a tap; the grilled food goes on it after.
				item.SetActive (true);
				SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_ON_WOOD);
				NextOnBoardingStep (InGameBoardingIDs.tapOnPlate, InGameBoardingIDs.dragPorkChopOnPlate);
			}
		} else if (obj.GetComponent<BeverageDispenser> ()) {
			if (obj.GetComponent<ProductDetails> ().isPreparedItem) {
				PickUpItself (obj);
				NextOnBoardingStep (InGameBoardingIDs.tapOnRootBeer, InGameBoardingIDs.rootBeerOnThePlate);
			}
		} else if (obj.GetComponent<ProductDetails> ()) {
			if (obj.GetComponent<ProductDetails> ().isPreparedItem) {
				PickUp (obj, true);
			}
		} else if (obj.GetComponent<IngredientDetails> ()) {
			if (parent != null && parent.GetComponent<FryingPanDetails> ()) {
				if (obj.name.Equals ("PorkChops_Cooked") || obj.name.Contains ("Burnt")) {
					PickUpItself (obj);
				}
			} else if (obj.name.Equals ("PorkChops")) {
				PutOnGrill ();
			} else {
				PickUp (obj, false);
				int id = obj.GetComponent<IngredientDetails> ().ID;
				if (id == 42) {
					NextOnBoardingStep (InGameBoardingIDs.tapOnMashPotato, InGameBoardingIDs.dragMashPotatoToPlate);
				} else if (id == 46) {
					NextOnBoardingStep (InGameBoardingIDs.tapOnGrilledPotatos, InGameBoardingIDs.dragGrilledPotatoOnCornDogPlate);
				}
			}
		}
	}

	/// <summary>
	/// Takes a copy of source in hand; a product's source is hidden until the copy is served or
	/// comes back.
	/// </summary>
	void PickUp (GameObject source, bool product)
	{
		itemSelected = source;
		isItemSelected = product;
		canMatchWithCustomers = product;
		destinationPos = source.transform.position;
		selectedObject = KitchenCommon.DragCopy (source);
		if (product) {
			ShowItem (false);
		}
		SoundManager.instance.PlaySFX (SoundState.SFX_PICK1);
	}

	/// <summary>
	/// Takes obj itself in hand (a grill pork chop or a root beer cup); it goes back to itemPos.
	/// </summary>
	void PickUpItself (GameObject obj)
	{
		itemSelected = obj;
		selectedObject = obj;
		isItemSelected = false;
		canMatchWithCustomers = obj.GetComponent<ProductDetails> () != null;
		itemPos = obj.transform.position;
		destinationPos = itemPos;
		obj.GetComponent<BoxCollider> ().enabled = false;
		SoundManager.instance.PlaySFX (SoundState.SFX_PICK1);
	}

	/// <summary>
	/// Hides (show false) or shows again the source of a carried copy: a dish as a whole, a pie or
	/// side product through its sprite.
	/// </summary>
	void ShowItem (bool show)
	{
		if (itemSelected.transform.parent != null && itemSelected.transform.parent.GetComponent<PlateDetails> ()) {
			itemSelected.SetActive (show);
		} else if (itemSelected.GetComponent<SpriteRenderer> ()) {
			itemSelected.GetComponent<SpriteRenderer> ().enabled = show;
		}
	}

	void EnableItem ()
	{
		if (itemSelected != null && isItemSelected) {
			ShowItem (true);
		}
	}

	/// <summary>
	/// The release. The drop point is the carried item's own position, tested from z = -5 over 5
	/// units: the bin discards, a customer is served, a plate or tray takes an ingredient; anything
	/// else (or a tap) sends the item back where it came from.
	/// </summary>
	public void OnMouseUpCustom ()
	{
		Global.isTapped = false;
		dustbin.transform.Find ("open").gameObject.SetActive (false);
		dustbin.transform.Find ("close").gameObject.SetActive (true);
		ResetPlateAndCustomerScales ();
		if (resultScreen.activeSelf || !GameManager.canGoInside) {
			moved = false;
		}

		RaycastHit hit;
		if (selectedObject == null || !moved) {
			// A tap: only the refill button answers, and any item in hand goes back.
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
				HandleRefillButton (hit.collider.gameObject.name);
			}
			shouldMove = selectedObject != null;
		} else if (Physics.Raycast (new Vector3 (selectedObject.transform.position.x, selectedObject.transform.position.y, -5f), Vector3.forward, out hit, 5f)) {
			GameObject target = hit.collider.gameObject;
			HandleRefillButton (target.name);
			if (target.name.Contains ("DustBin")) {
				HandleDustBin ();
			} else if (target.name.Contains ("Customer")) {
				MoveCustomer moveCustomer = target.GetComponent<MoveCustomer> ();
				if (canMatchWithCustomers && moveCustomer != null && !moveCustomer.isComing && !moveCustomer.isGoing) {
					CheckProduct (target.transform, itemSelected.transform);
				}
				shouldMove = !matched;
			} else if ((target.GetComponent<PlateDetails> () || target.GetComponent<ProductManager> ()) && !isItemSelected) {
				PutSelectedToTarget (target.transform);
			} else {
				shouldMove = true;
			}
		} else {
			shouldMove = true;
		}

		if (ingredientSetOnPlate) {
			ingredientSetOnPlate = false;
			NextOnBoardingStep (InGameBoardingIDs.dragMashPotatoToPlate, InGameBoardingIDs.serveMashPotatoToCustomer);
			NextOnBoardingStep (InGameBoardingIDs.rootBeerOnThePlate, InGameBoardingIDs.serveRootBeerToCustomer);
			NextOnBoardingStep (InGameBoardingIDs.dragGrilledPotatoOnCornDogPlate, InGameBoardingIDs.serveCornDogToCustomer);
		}
		if (Global.BBQKeyLimePieCount <= 0 && refillSpecialItem != null && !refillSpecialItem.activeSelf && Global.BBQKeyLimePieUnlock != 0) {
			refillSpecialItem.SetActive (true);
			InGameState.instance.ComputeSize ();
		}
		if (selectedObject != null && shouldMove && wrongDelivery && shouldPlaySFX && selectedObject.GetComponent<IngredientDetails> ()) {
			SoundManager.instance.PlaySFX (SoundState.SFX_PICK1);
		}
		canMatchWithCustomers = false;
		matched = false;
		moved = false;
		shouldPlaySFX = false;
		wrongDelivery = true;
		isRefillButtonPressed = false;
		GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.playFor1HourStraight);
		if (shouldMove) {
			shouldMove = false;
			StartCoroutine (TraverseBack ());
		}
	}

	/// <summary>
	/// A press and release on the refill button opens the gem refill popup for the pies; a release
	/// elsewhere closes an open popup unbought.
	/// </summary>
	void HandleRefillButton (string targetName)
	{
		if (!targetName.Equals ("Refill_Popup") && InGameState.instance.refillPopup.activeSelf) {
			InGameState.instance.DisableRefillPopupNotPurchased ();
		}
		if (isRefillButtonPressed && targetName.Equals ("KeyLimePieRefillButton")) {
			InGameState.instance.refillPopup.SetActive (true);
			InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
			InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostBBQ_KeyLime [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [0].upgradeLevel].ToString ();
			refillSpecialItem.SetActive (false);
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		}
	}

	void ResetPlateAndCustomerScales ()
	{
		Transform[][] surfaces = { slab, tray, macCheesePlate };
		foreach (Transform[] group in surfaces) {
			for (int i = 0; group != null && i < group.Length; i++) {
				group [i].localScale = new Vector3 (platesOrignalScale, platesOrignalScale, group [i].localScale.z);
			}
		}
		scaledPlatformPlate = null;
		ResetCustomerOrderScale ();
		scaledObj = null;
		for (int i = 0; i < scaleCustomers.Length; i++) {
			scaleCustomers [i].customerobj.localScale = new Vector3 (scaleCustomers [i].originalScaleX, scaleCustomers [i].originalScaleY, 1);
		}
		customerScaledObj = null;
	}

	/// <summary>
	/// An ingredient dropped on a plate or tray goes on the dish when the plate's rules take it
	/// (ProductManager.SetPlateItemsForBBQStreet); refused, it slides back. A root beer cup carries
	/// IngredientDetails 45 beside its ProductDetails, so it can be poured on mac and cheese.
	/// </summary>
	void PutSelectedToTarget (Transform target)
	{
		IngredientDetails ingredient = selectedObject.GetComponent<IngredientDetails> ();
		ProductManager dish = MacNCheeseManager.DishOn (target);
		if (ingredient != null && dish != null && !selectedObject.name.Contains ("Burnt")) {
			int before = dish.ingredientIDs.Count;
			dish.SetPlateItemsForBBQStreet (ingredient.ID);
			if (dish.ingredientIDs.Count != before) {
				dish.transform.parent.GetComponent<PlateDetails> ().isEmpty = false;
				UseUpSelected ();
				return;
			}
		}
		shouldMove = true;
	}

	/// <summary>
	/// The carried item was used: a copy is destroyed, a pork chop leaves its grill place free and
	/// a root beer cup goes back to be filled again.
	/// </summary>
	void UseUpSelected ()
	{
		if (selectedObject == itemSelected) {
			Transform holder = selectedObject.transform.parent;
			selectedObject.transform.position = itemPos;
			selectedObject.GetComponent<BoxCollider> ().enabled = true;
			if (holder != null && holder.GetComponent<FryingPanDetails> ()) {
				selectedObject.SetActive (false);
				holder.GetComponent<FryingPanDetails> ().ResetAfterPuttingInRightPlace ();
			} else if (selectedObject.GetComponent<BeverageDispenser> ()) {
				BeverageManager.instance.ResetAfterRightDelivery (selectedObject.GetComponent<BeverageDispenser> ().ID);
			}
			selectedObject = null;
		} else {
			DestroySelected ();
		}
		itemSelected = null;
		isItemSelected = false;
	}

	void DestroySelected ()
	{
		if (selectedObject != null) {
			Destroy (selectedObject);
		}
		selectedObject = null;
	}

	/// <summary>
	/// Puts the carried item back at once: a copy is destroyed and its source shown again, an item
	/// carried itself returns to its place.
	/// </summary>
	void resetSelected ()
	{
		if (selectedObject != null && selectedObject == itemSelected) {
			selectedObject.transform.position = itemPos;
			selectedObject.GetComponent<BoxCollider> ().enabled = true;
			selectedObject = null;
		} else {
			EnableItem ();
			DestroySelected ();
		}
		itemSelected = null;
		isItemSelected = false;
	}

	/// <summary>
	/// Slides the refused item back to where it was picked up, then puts it back.
	/// </summary>
	IEnumerator TraverseBack ()
	{
		isTraversing = true;
		while (selectedObject != null && Vector2.Distance (selectedObject.transform.position, destinationPos) > 0.5f) {
			Vector2 step = Vector2.MoveTowards (selectedObject.transform.position, destinationPos, Time.deltaTime * Global.traverseBackSpeed);
			selectedObject.transform.position = new Vector3 (step.x, step.y, selectedObject.transform.position.z);
			yield return new WaitForEndOfFrame ();
		}
		isTraversing = false;
		resetSelected ();
	}

	/// <summary>
	/// A dish dropped in the bin empties its plate, an ingredient copy or a pork chop is thrown away
	/// and a root beer is poured out; the pies and side products go back.
	/// </summary>
	void HandleDustBin ()
	{
		if (isItemSelected && itemSelected.GetComponent<ProductManager> ()) {
			ClearDish (itemSelected.transform);
			Global.discardDishesIntoDustbinInALevel++;
		} else if (isItemSelected) {
			shouldMove = true;
			return;
		}
		UseUpSelected ();
	}

	/// <summary>
	/// A tap on the raw pork chops lays one on the first free grill place in use; it is cooked after
	/// the grill's preparation time and burns Global.dishBurnTime seconds later.
	/// </summary>
	void PutOnGrill ()
	{
		ApplianceUpgrade grillUpgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [0];
		for (int i = 0; i < grill.Length && i < grillUpgrade.capacity [grillUpgrade.upgradeLevel]; i++) {
			FryingPanDetails place = grill [i].GetComponent<FryingPanDetails> ();
			if (place != null && grill [i].gameObject.activeInHierarchy && !place.isPanOccupied) {
				place.isPanOccupied = true;
				if (place.GetComponent<BoxCollider> ()) {
					place.GetComponent<BoxCollider> ().enabled = false;
				}
				place.StartCoroutine (Grill (grill [i].GetChild (0).gameObject, grillUpgrade.preprationTime [grillUpgrade.upgradeLevel]));
				NextOnBoardingStep (InGameBoardingIDs.tapOnPorkChop, InGameBoardingIDs.porkChopCooking);
				return;
			}
		}
	}

	// Runs on the grill place's FryingPanDetails, so freeing the place stops it.
	IEnumerator Grill (GameObject chop, float cookTime)
	{
		int level = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [0].upgradeLevel;
		chop.name = "PorkChops_Raw";
		chop.GetComponent<SpriteRenderer> ().sprite = porkChopsSpritesCooked [level];
		chop.GetComponent<BoxCollider> ().enabled = false;
		chop.SetActive (true);
		SoundManager.instance.PlaySFX (SoundState.SFX_HOT_PLATE);
		yield return new WaitForSeconds (cookTime);
		chop.name = "PorkChops_Cooked";
		chop.GetComponent<BoxCollider> ().enabled = true;
		SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
		NextOnBoardingStep (InGameBoardingIDs.porkChopCooking, InGameBoardingIDs.tapOnPlate);
		yield return new WaitForSeconds (Global.dishBurnTime);
		// A chop in hand burns only once it is back on the grill.
		while (selectedObject == chop) {
			yield return null;
		}
		chop.name = "PorkChops_Burnt";
		chop.GetComponent<SpriteRenderer> ().sprite = porkChopsBurntSprite;
		SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
	}

	/// <summary>
	/// The order bubble of customer that asks for the carried item, enlarged, with the scale it goes
	/// back to; null when none does.
	/// </summary>
	ScaledObject CheckProductDelivery (Transform customer, Transform item)
	{
		return ScaledObject.EnlargeOrder (customer, item);
	}

	/// <summary>
	/// Serves item to the customer when one of its order bubbles asks for it: a dish by its
	/// productID, a root beer, pie or side product by ProductDetails.ID. Sets matched.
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
				Serve (customer, order, dish.productPrice, dish.XP);
				ClearDish (item);
			} else if (details != null && details.ID == order.ID) {
				if (item.GetComponent<SpecialItem2> () || (item.parent != null && item.parent.GetComponent<SpecialItem2> ())) {
					// The pie is billed on top of the order and never counts as one of its items.
					if (!KitchenCommon.ServeSpecialItem (customer, details)) {
						continue;
					}
					EnableItem ();
					SpecialItem2.instance.ResetAfterRightDelivery ();
					if (Global.BBQKeyLimePieCount <= 0 && KeyLimePieTray != null) {
						KeyLimePieTray.enabled = false;
					}
				} else {
					Serve (customer, order, details.price, details.XP);
					EnableItem ();
					// A side product from a station's tray takes one portion off it.
					if (item.parent != null && item.parent.parent != null && item.parent.parent.GetComponent<PotatoWedgesManager> ()) {
						item.parent.parent.GetComponent<PotatoWedgesManager> ().ResetAfterRightDelivery ();
					}
				}
			} else {
				continue;
			}
			matched = true;
			wrongDelivery = false;
			UseUpSelected ();
		}
	}

	/// <summary>
	/// Empties the plate under a served or discarded dish. ProductManager.Reset leaves a tray's food
	/// showing, so it is hidden here; the tray shows the next dish when its first ingredient lands.
	/// </summary>
	void ClearDish (Transform item)
	{
		item.parent.GetComponent<PlateDetails> ().ResetPlate ();
		item.GetComponent<ProductManager> ().Reset ();
		for (int i = 0; i < item.childCount; i++) {
			item.GetChild (i).gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Bills one ordered item and removes its bubble. Each item still to come buys the customer
	/// increaseWaitingTime, capped at the full patience; the last one settles the customer: a tip
	/// of 4 when served within the first half of the patience, then the pie offer or leaving.
	/// </summary>
	void Serve (Transform customer, ProductDetails order, int price, int XP)
	{
		MoveCustomer moveCustomer = customer.GetComponent<MoveCustomer> ();
		KitchenCommon.AddBill (customer.GetComponent<CustomerID> ().ID, price, XP);
		SoundManager.instance.PlaySFX (SoundState.SFX_FOOD_DELIVERY);
		ResetCustomerOrderScale ();
		Destroy (order.gameObject);
		FinishOnBoarding ();
		if (KitchenCommon.SettleItem (customer, order.ID, increaseWaitingTime) < 0) {
			return;
		}
		if (moveCustomer.customerOrderedSpecialItem != null) {
			SpecialItemDetail special = moveCustomer.customerOrderedSpecialItem [0];
			if (!special.IsOrdered && !(special.IsTimeOver && special.IsServed)) {
				moveCustomer.InstantiateKeyLimePie ();
			}
		} else {
			KitchenCommon.SendAway (moveCustomer);
		}
	}

	/// <summary>
	/// Serving the dish of a tutorial ends it: the level clock resumes and the bin works again. The
	/// pork chop serve completes the first BBQ tutorials, the root beer one the mac and cheese one and
	/// the corn dog one its own.
	/// </summary>
	void FinishOnBoarding ()
	{
		OnBoarding onBoarding = OnBoarding.instance;
		InGameBoardingIDs step = onBoarding != null ? onBoarding.currentBoardingID : InGameBoardingIDs.defaultID;
		if (onBoarding == null || !onBoarding.onBoardingPlaying || (step != InGameBoardingIDs.serveMashPotatoToCustomer && step != InGameBoardingIDs.servePorkChopToCustomer
			&& step != InGameBoardingIDs.serveRootBeerToCustomer && step != InGameBoardingIDs.serveCornDogToCustomer)) {
			return;
		}
		onBoarding.HideInGameOnBoarding (step);
		if (step == InGameBoardingIDs.servePorkChopToCustomer) {
			Global.isMashPotatoOnBoardingDone = true;
		} else if (step == InGameBoardingIDs.serveRootBeerToCustomer) {
			Global.isMacNCheeseOnBoardingDone = true;
		} else if (step == InGameBoardingIDs.serveCornDogToCustomer) {
			Global.isCornDogOnBoardingDone = true;
		}
		onBoarding.orderedMashPotatoFirstTime = false;
		onBoarding.orderedPorkChopsFirstTime = false;
		onBoarding.orderedMacCheeseFirstTime = false;
		onBoarding.orderedCornDogFirstTime = false;
		onBoarding.disableTimer = false;
		onBoarding.onBoardingPlaying = false;
		onBoarding.previousBoardingID = InGameBoardingIDs.defaultID;
		EnableDustBinCollider ();
		CustomerHandler.instance.startTime = Time.time - onBoarding.timeBeforeOnBoarding - 2.0f;
	}

	static void NextOnBoardingStep (InGameBoardingIDs from, InGameBoardingIDs to)
	{
		if (OnBoarding.instance != null && OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == from) {
			OnBoarding.instance.HideInGameOnBoarding (from);
			OnBoarding.instance.DisplayInGameOnBoarding (to);
		}
	}

	/// <summary>
	/// Puts back the order bubble enlarged while an item hovers over its customer.
	/// </summary>
	void ResetCustomerOrderScale ()
	{
		ScaledObject.Restore (scaledObj);
	}

	/// <summary>
	/// The same, only when the enlarged bubble belongs to this customer (its orders are being shown).
	/// </summary>
	public void ResetCustomerOrderScale (int customerNumber)
	{
		if (scaledObj != null && scaledObj.objTransform != null && scaledObj.objTransform.parent == CustomerHandler.instance.Customers [customerNumber]) {
			ResetCustomerOrderScale ();
			scaledObj = null;
		}
	}

	/// <summary>
	/// Fills every root beer cup at the start of the level.
	/// </summary>
	public void StartPreparingMainBeverage ()
	{
		KitchenCommon.FillAllCups ();
	}

	public void CheckForItemUnlocking (int levelNo)
	{
		CustSupport.CheckForItemUnlockingBBQ (Global.cityID, levelNo);
	}

	/// <summary>
	/// Before the kitchen is left or replayed: drops what is in hand and stops the cooking.
	/// </summary>
	public void ResetProgress ()
	{
		CancelInvoke ();
		StopAllCoroutines ();
		for (int i = 0; grill != null && i < grill.Length; i++) {
			if (grill [i].GetComponent<FryingPanDetails> ()) {
				grill [i].GetComponent<FryingPanDetails> ().ResetAfterPuttingInRightPlace ();
			}
		}
		isTraversing = false;
		isPressed = false;
		ResetCustomerOrderScale ();
		scaledObj = null;
		if (selectedObject != null) {
			resetSelected ();
		}
		ingredientSetOnPlate = false;
	}

	public void EnableDustBinCollider ()
	{
		dustbin.GetComponent<BoxCollider> ().enabled = true;
	}

	public void DisableDustBinCollider ()
	{
		dustbin.GetComponent<BoxCollider> ().enabled = false;
	}
}
