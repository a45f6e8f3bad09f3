using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The rest of the bakery kitchen (city 3): the scene references, the sprite tables the art loader
/// fills by name, serving, and the input join. The frame update picks up a copy of what lies under
/// the pointer, drags it and hands the release to OnMouseUpCustom.
/// </summary>
public partial class BakeryKitchenManager : MonoBehaviour
{
	public static BakeryKitchenManager instance;

	/// <summary>
	/// Extra waiting time in seconds, indexed by the number of items still to serve; 0 adds nothing.
	/// </summary>
	public static float[] increaseWaitingTime = new float[] {0f, 10f, 15f};

	public InputType inputType = InputType.SelectAndPut;
	public GameObject dustbin;
	public GameObject refillSpecialItem2;
	/// <summary>
	/// The donut tray's collider: off while the tray is empty, on again after a refill.
	/// </summary>
	public BoxCollider donutTray;
	/// <summary>
	/// The cake plates, each with PlateDetails (ID 0 to 2 square, 3 to 5 round) and a child "Item"
	/// holding the ProductManager of the cake on it.
	/// </summary>
	public Transform[] slab;
	public PizzaOven[] pizzaOven;
	public float platesOrignalScale = 1f;
	/// <summary>
	/// The camera distance given to ScreenToWorldPoint, and how many pixels above the pointer the
	/// dragged item is held.
	/// </summary>
	public float scaleOffset = 10f;
	public float offsetY = 0f;
	/// <summary>
	/// Local position of the cup shadow in the hot chocolate bubble, per dispenser level.
	/// </summary>
	public Vector3[] hotChocklateShadowPos = new Vector3[4];

	public Color normalColor = new Color (1f, 1f, 1f, 1f);
	public Color burntColorBase = new Color (0.35f, 0.2f, 0.1f, 1f);
	public Color burntColorButterCream = new Color (0.5f, 0.4f, 0.3f, 1f);
	public Color burntColorGlaze = new Color (0.4f, 0.3f, 0.25f, 1f);
	public Color burntColorRaspberry = new Color (0.35f, 0.15f, 0.15f, 1f);
	public Color burntColorOrange = new Color (0.45f, 0.3f, 0.1f, 1f);
	public Color burntColorCherry = new Color (0.3f, 0.1f, 0.1f, 1f);
	public Color burntColorGems = new Color (0.3f, 0.3f, 0.3f, 1f);

	#region Sprite tables
	// Indexed by upgrade level; InGameState fills each one from Game.spriteDict by the names below.
	public Sprite donutShadowSprite, cupShadowSprite, squareCakeBurntSprite, roundCakeBurntSprite;
	public Sprite squareCakeBasePlate, mSquareCakeBasePlate, roundCakeBasePlate, mRoundCakeBasePlate;
	public Sprite[] donutDeliverySprite = new Sprite[3];
	public Sprite[] hotChocolateDeliverySprite = new Sprite[4];
	public Sprite[] waffleDeliverySprite = new Sprite[4];
	public Sprite[] squareCakeBaseSprite = new Sprite[4];
	public Sprite[] mSquareCakeBaseSprite = new Sprite[4];
	public Sprite[] roundCakeBaseSprite = new Sprite[4];
	public Sprite[] mRoundCakeBaseSprite = new Sprite[4];
	public Sprite[] squareCakeBaseCookedSprite = new Sprite[4];
	public Sprite[] mSquareCakeBaseCookedSprite = new Sprite[4];
	public Sprite[] roundCakeBaseCookedSprite = new Sprite[4];
	public Sprite[] mRoundCakeBaseCookedSprite = new Sprite[4];
	public Sprite[] butterCreamSquareSprite = new Sprite[4];
	public Sprite[] mButterCreamSquareSprite = new Sprite[4];
	public Sprite[] butterCreamRoundSprite = new Sprite[4];
	public Sprite[] mButterCreamRoundSprite = new Sprite[4];
	public Sprite[] glazeSquareSprite = new Sprite[4];
	public Sprite[] glazeSquareCookedSprite = new Sprite[4];
	public Sprite[] mGlazeSquareSprite = new Sprite[4];
	public Sprite[] mGlazeSquareCookedSprite = new Sprite[4];
	public Sprite[] glazeRoundSprite = new Sprite[4];
	public Sprite[] glazeRoundCookedSprite = new Sprite[4];
	public Sprite[] mGlazeRoundSprite = new Sprite[4];
	public Sprite[] mGlazeRoundCookedSprite = new Sprite[4];
	public Sprite[] strawberrySquareSprite = new Sprite[4];
	public Sprite[] strawberryRoundSprite = new Sprite[4];
	public Sprite[] pineappleSprite = new Sprite[4];
	public Sprite[] roundPineappleSprite = new Sprite[4];
	public Sprite[] cherrySprite = new Sprite[4];
	public Sprite[] kiwiSprite = new Sprite[4];
	public Sprite[] roundKiwiSprite = new Sprite[4];

	public static string donutShadowSpriteName = "DonutShadow";
	public static string cupShadowSpriteName = "CupShadow";
	public static string squareCakeBurntSpriteName = "SquareCakeBurnt";
	public static string roundCakeBurntSpriteName = "RoundCakeBurnt";
	public static string squareCakeBasePlateSpriteName = "SquareCakeBasePlate";
	public static string mSquareCakeBasePlateSpriteName = "SquareCakeBasePlate_M";
	public static string roundCakeBasePlateSpriteName = "RoundCakeBasePlate";
	public static string mRoundCakeBasePlateSpriteName = "RoundCakeBasePlate_M";
	public static string[] donutDeliverySpriteName = KitchenCommon.SpriteNames ("DonutDelivery", 3);
	public static string[] hotChocolateDeliverySpriteName = KitchenCommon.SpriteNames ("HotChocolateDelivery", 4);
	public static string[] waffleDeliverySpriteName = KitchenCommon.SpriteNames ("WaffleDelivery", 4);
	public static string[] squareCakeBaseSpriteName = KitchenCommon.SpriteNames ("SquareCakeBase", 4);
	public static string[] mSquareCakeBaseSpriteName = KitchenCommon.SpriteNames ("SquareCakeBase_M", 4);
	public static string[] roundCakeBaseSpriteName = KitchenCommon.SpriteNames ("RoundCakeBase", 4);
	public static string[] mRoundCakeBaseSpriteName = KitchenCommon.SpriteNames ("RoundCakeBase_M", 4);
	public static string[] squareCakeBaseCookedSpriteName = KitchenCommon.SpriteNames ("SquareCakeBaseCooked", 4);
	public static string[] mSquareCakeBaseCookedSpriteName = KitchenCommon.SpriteNames ("SquareCakeBaseCooked_M", 4);
	public static string[] roundCakeBaseCookedSpriteName = KitchenCommon.SpriteNames ("RoundCakeBaseCooked", 4);
	public static string[] mRoundCakeBaseCookedSpriteName = KitchenCommon.SpriteNames ("RoundCakeBaseCooked_M", 4);
	public static string[] butterCreamSquareSpriteName = KitchenCommon.SpriteNames ("ButterCreamSquare", 4);
	public static string[] mButterCreamSquareSpriteName = KitchenCommon.SpriteNames ("ButterCreamSquare_M", 4);
	public static string[] butterCreamRoundSpriteName = KitchenCommon.SpriteNames ("ButterCreamRound", 4);
	public static string[] mButterCreamRoundSpriteName = KitchenCommon.SpriteNames ("ButterCreamRound_M", 4);
	public static string[] glazeSquareSpriteName = KitchenCommon.SpriteNames ("GlazeSquare", 4);
	public static string[] glazeSquareCookedSpriteName = KitchenCommon.SpriteNames ("GlazeSquareCooked", 4);
	public static string[] mGlazeSquareSpriteName = KitchenCommon.SpriteNames ("GlazeSquare_M", 4);
	public static string[] mGlazeSquareCookedSpriteName = KitchenCommon.SpriteNames ("GlazeSquareCooked_M", 4);
	public static string[] glazeRoundSpriteName = KitchenCommon.SpriteNames ("GlazeRound", 4);
	public static string[] glazeRoundCookedSpriteName = KitchenCommon.SpriteNames ("GlazeRoundCooked", 4);
	public static string[] mGlazeRoundSpriteName = KitchenCommon.SpriteNames ("GlazeRound_M", 4);
	public static string[] mGlazeRoundCookedSpriteName = KitchenCommon.SpriteNames ("GlazeRoundCooked_M", 4);
	public static string[] strawberrySquareSpriteName = KitchenCommon.SpriteNames ("StrawberrySquare", 4);
	public static string[] strawberryRoundSpriteName = KitchenCommon.SpriteNames ("StrawberryRound", 4);
	public static string[] pineappleSpriteName = KitchenCommon.SpriteNames ("Pineapple", 4);
	public static string[] roundPineappleSpriteName = KitchenCommon.SpriteNames ("PineappleRound", 4);
	public static string[] cherrySpriteName = KitchenCommon.SpriteNames ("Cherry", 4);
	public static string[] kiwiSpriteName = KitchenCommon.SpriteNames ("Kiwi", 4);
	public static string[] roundKiwiSpriteName = KitchenCommon.SpriteNames ("KiwiRound", 4);
	#endregion

	#region Selection state
	// selectedObject is the copy being dragged; itemSelected is what it was copied from, hidden
	// meanwhile when it is a product (isItemSelected) rather than an ingredient source.
	GameObject selectedObject;
	GameObject itemSelected;
	bool isItemSelected;
	RaycastHit hit1;
	bool moved;
	bool matched;
	bool checkWithPlate;
	bool shouldMove;
	bool shouldEnable;
	bool canMatchWithCustomers;
	bool isRefillButtonPressed;
	bool doScale = true;
	float scaleX;
	float scaleY;
	Vector3 mousePositionPressed;
	Vector3 destinationPos;
	ScaledObject scaledObj;
	bool itemHidden;
	bool isPressed;
	bool isTraversing;
	#endregion

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// Empty plates and ovens to start with; a plate is usable while its ID is below the capacity
	/// of its mould (appliance 0 square, 1 round), the rule OnMouseUpCustom plates by.
	/// </summary>
	void Start ()
	{
		ApplianceUpgrade square = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [0];
		ApplianceUpgrade round = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [1];
		for (int i = 0; i < slab.Length; i++) {
			PlateDetails plate = slab [i].GetComponent<PlateDetails> ();
			if (plate == null) {
				continue;
			}
			plate.isEmpty = true;
			plate.isUnlocked = plate.ID < 3 ? plate.ID < square.capacity [square.upgradeLevel] : plate.ID < round.capacity [round.upgradeLevel];
		}
		for (int i = 0; i < pizzaOven.Length; i++) {
			pizzaOven [i].isEmpty = true;
			pizzaOven [i].isUnlocked = true;
		}
		SetCakeBasePlate ();
	}

	/// <summary>
	/// The input join: press picks up, holding drags, release goes to OnMouseUpCustom.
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
			OnMouseUpCustom ();
			// A drop over no collider at all is handled by no branch: the copy goes back as after a tap.
			if (selectedObject != null && !isTraversing) {
				resetSelected ();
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
		if (Time.timeScale == 0f || !Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
			return;
		}
		GameObject obj = hit.collider.gameObject;
		Transform parent = obj.transform.parent;
		isRefillButtonPressed = obj.name.Equals ("RefillDonutButton");
		if (obj.GetComponent<CoinValue> ()) {
			CustomerSpawnHandler.instance.CollectCoin (obj.GetComponent<CoinValue> ());
		} else if (obj.GetComponent<SpecialItem2> () || (parent != null && parent.GetComponent<SpecialItem2> ())) {
			Transform piece = KitchenCommon.FrontPiece (obj, Global.DonutCount);
			if (piece != null) {
				PickUp (piece.gameObject, true);
				selectedObject.name = "SpecialItem2";
			}
		} else if (obj.GetComponent<PlateDetails> () || (parent != null && parent.GetComponent<PlateDetails> ())) {
			Transform item = (obj.GetComponent<PlateDetails> () ? obj.transform : parent).FindChild ("Item");
			if (item != null && item.gameObject.activeSelf && HasCake (item.GetComponent<ProductManager> ())) {
				PickUp (item.gameObject, true);
			}
		} else if (parent != null && parent.GetComponent<PizzaOven> ()) {
			// The oven item's collider is on only once the cake is baked (or burnt).
			PickUp (obj, true);
		} else if (obj.GetComponent<ProductDetails> ()) {
			if (obj.GetComponent<ProductDetails> ().isPreparedItem) {
				PickUp (obj, true);
			}
		} else if (obj.GetComponent<IngredientDetails> ()) {
			PickUp (obj, false);
		}
	}

	void PickUp (GameObject source, bool product)
	{
		itemSelected = source;
		isItemSelected = product;
		canMatchWithCustomers = product;
		destinationPos = source.transform.position;
		selectedObject = KitchenCommon.DragCopy (source);
		selectedObject.name = source.name;
		scaleX = selectedObject.transform.localScale.x;
		scaleY = selectedObject.transform.localScale.y;
		doScale = false;
		itemHidden = product;
		if (product) {
			ShowItem (false);
		}
	}

	void OnMouseDragCustom ()
	{
		if (KitchenCommon.FollowPointer (selectedObject, mousePositionPressed, scaleOffset, offsetY, true)) {
			moved = true;
		}
		// Hover hints under the item: the bin lid, the plate and the matching order bubble.
		ResetCustomerOrderScale ();
		for (int i = 0; i < slab.Length; i++) {
			slab [i].localScale = new Vector3 (platesOrignalScale, platesOrignalScale, slab [i].localScale.z);
		}
		bool overBin = false;
		RaycastHit hit;
		Vector3 pos = new Vector3 (selectedObject.transform.position.x, selectedObject.transform.position.y, -5f);
		if (Physics.Raycast (pos, Vector3.forward, out hit, 5f)) {
			Transform target = hit.collider.transform;
			overBin = target.name.Contains ("DustBin");
			if (target.GetComponent<PlateDetails> ()) {
				target.localScale = new Vector3 (platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, target.localScale.z);
			} else if (target.name.Contains ("Customer")) {
				scaledObj = ScaledObject.EnlargeOrder (target, selectedObject.transform);
			}
		}
		dustbin.transform.FindChild ("open").gameObject.SetActive (overBin);
		dustbin.transform.FindChild ("close").gameObject.SetActive (!overBin);
	}

	/// <summary>
	/// Hides (show false) or shows again the source of a picked-up product: the oven's cake through
	/// its renderers, a plate's cake as a whole, the waffle through its tray, a cup or donut itself.
	/// </summary>
	void ShowItem (bool show)
	{
		Transform item = itemSelected.transform;
		Transform holder = item.parent;
		if (holder != null && holder.GetComponent<PizzaOven> ()) {
			if (show) {
				holder.GetComponent<PizzaOven> ().ResetAfterPuttingInWrongPlace ();
				return;
			}
			holder.GetComponent<PizzaOven> ().isInHand = true;
			for (int i = 0; i < item.childCount; i++) {
				item.GetChild (i).GetComponent<SpriteRenderer> ().enabled = false;
				for (int j = 0; j < item.GetChild (i).childCount; j++) {
					item.GetChild (i).GetChild (j).GetComponent<SpriteRenderer> ().enabled = false;
				}
			}
		} else if (holder != null && holder.GetComponent<PlateDetails> ()) {
			itemSelected.SetActive (show);
		} else if (holder != null && holder.parent != null && holder.parent.GetComponent<PotatoWedgesManager> ()) {
			holder.GetComponent<SpriteRenderer> ().enabled = show;
		} else if (itemSelected.GetComponent<SpriteRenderer> ()) {
			itemSelected.GetComponent<SpriteRenderer> ().enabled = show;
			BeverageDispenser cup = itemSelected.GetComponent<BeverageDispenser> ();
			if (cup != null && !show && cup.ID < BeverageManager.instance.steamParticle.Length) {
				BeverageManager.instance.steamParticle [cup.ID].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Shows the picked-up product where it was again.
	/// </summary>
	void EnableItem ()
	{
		if (itemSelected != null && itemHidden) {
			itemHidden = false;
			ShowItem (true);
		}
	}

	/// <summary>
	/// A plate or oven item holds a cake once it has ingredients (spriteName) or a product ID; a
	/// cake put back from the oven has only the ID.
	/// </summary>
	bool HasCake (ProductManager cake)
	{
		return !string.IsNullOrEmpty (cake.spriteName) || cake.productID != -1;
	}

	/// <summary>
	/// A cherry (ingredient 26) is shown on the cake's base.
	/// </summary>
	bool HasCherry (Transform cake)
	{
		for (int i = 0; i < cake.childCount; i++) {
			for (int j = 0; cake.GetChild (i).gameObject.activeSelf && j < cake.GetChild (i).childCount; j++) {
				Transform topping = cake.GetChild (i).GetChild (j);
				if (topping.gameObject.activeSelf && topping.GetComponent<IngredientDetails> () && topping.GetComponent<IngredientDetails> ().ID == 26) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Puts the dragged item back at once: its source is shown again and the copy destroyed.
	/// </summary>
	void resetSelected ()
	{
		EnableItem ();
		DestroySelected ();
		itemSelected = null;
		isItemSelected = false;
		shouldEnable = false;
	}

	/// <summary>
	/// Destroys the dragged copy at the scale it was picked up with, ready for the next pick-up.
	/// </summary>
	void DestroySelected ()
	{
		if (selectedObject != null) {
			selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
			Destroy (selectedObject);
		}
		scaleX = 0;
		scaleY = 0;
		doScale = true;
		selectedObject = null;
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
	/// An ingredient dropped on a plate. An empty usable plate takes only the base of its shape (20
	/// square on plates 0 to 2, 21 round on 3 to 5, under the mould capacity); a started cake takes
	/// toppings until it is baked. Anything refused slides back.
	/// </summary>
	void PutSelectedToTarget (Transform target)
	{
		PlateDetails plate = target.GetComponent<PlateDetails> ();
		IngredientDetails ingredient = selectedObject.GetComponent<IngredientDetails> ();
		Transform item = target.FindChild ("Item");
		if (plate != null && plate.isUnlocked && ingredient != null && item != null) {
			ProductManager cake = item.GetComponent<ProductManager> ();
			if (HasCake (cake) ? !cake.isItemPrepared : (plate.isEmpty && ((ingredient.ID == 20 && plate.ID < 3) || (ingredient.ID == 21 && plate.ID > 2)))) {
				string before = cake.spriteName;
				item.gameObject.SetActive (true);
				cake.canPutIngredients = true;
				cake.SetPlateItemsForBakery (ingredient.ID);
				if (cake.spriteName != before) {
					plate.isEmpty = false;
					itemSelected = null;
					DestroySelected ();
					return;
				}
			}
		}
		shouldEnable = true;
		shouldMove = true;
	}

	/// <summary>
	/// A cake (from a plate or an oven) or an ingredient dropped in the bin is thrown away; drinks,
	/// waffles and donuts go back.
	/// </summary>
	void HandleDustBin ()
	{
		if (isItemSelected && itemSelected.GetComponent<ProductManager> ()) {
			Transform holder = itemSelected.transform.parent;
			if (holder.GetComponent<PizzaOven> ()) {
				holder.GetComponent<PizzaOven> ().ResetAfterPuttingInRightPlace ();
			} else if (holder.GetComponent<PlateDetails> ()) {
				holder.GetComponent<PlateDetails> ().ResetPlate ();
			}
			itemSelected.GetComponent<ProductManager> ().Reset ();
			Global.discardDishesIntoDustbinInALevel++;
		} else if (isItemSelected) {
			shouldEnable = true;
			shouldMove = true;
			return;
		}
		itemSelected = null;
		isItemSelected = false;
		DestroySelected ();
	}

	/// <summary>
	/// Serves item to the customer when one of its order bubbles asks for it: a baked cake by its
	/// productID, the hot chocolate (130), waffle (131) or donut (132) by ProductDetails.ID. Sets
	/// matched; only the first matching bubble is served.
	/// </summary>
	void CheckProduct (Transform customer, Transform item)
	{
		ProductManager cake = item.GetComponent<ProductManager> ();
		ProductDetails details = item.GetComponent<ProductDetails> ();
		for (int i = customer.childCount - 1; i > CustomerHandler.customerDefaultChildCount - 1 && !matched; i--) {
			ProductDetails order = customer.GetChild (i).GetComponent<ProductDetails> ();
			if (order == null) {
				continue;
			}
			if (cake != null) {
				if (cake.productID != order.ID || !cake.isItemPrepared) {
					continue;
				}
				if (HasCherry (item)) {
					Global.noOfCakeServedWithCherry++;
					MissionSystemManager.instance.CheckMissionSet4 (Mission4Ids.Serve150CakesWithCherryOnIt);
				}
				Serve (customer, order, cake.productPrice, cake.XP);
				if (item.parent.GetComponent<PlateDetails> ()) {
					item.parent.GetComponent<PlateDetails> ().ResetPlate ();
					item.gameObject.SetActive (true);
				} else if (item.parent.GetComponent<PizzaOven> ()) {
					item.parent.GetComponent<PizzaOven> ().ResetAfterPuttingInRightPlace ();
				}
				// The first cake of a window starts its timer; the mission check ends the window.
				if (Global.noOfCakeServedIn5Seconds == 0) {
					Invoke ("Serve2CakesIn5Seconds", 5f);
				}
				if (Global.TotalNoOfCakesServedIn8Sec == 0) {
					Invoke ("Serve4CakesIn8Seconds", 8f);
				}
				Global.noOfCakeServedIn5Seconds++;
				Global.TotalNoOfCakesServedIn8Sec++;
				cake.Reset ();
			} else if (details != null && details.ID == order.ID) {
				if (order.ID == 132) {
					// The donut is billed on top of the order and never counts as one of its items.
					if (!KitchenCommon.ServeSpecialItem (customer, details)) {
						continue;
					}
				} else {
					Serve (customer, order, details.price, details.XP);
				}
				EnableItem ();
				switch (order.ID) {
				case 130:
					BeverageManager.instance.ResetAfterRightDelivery (item.GetComponent<BeverageDispenser> ().ID);
					if (Global.noOfHotCholteServedIn5sec == 0) {
						Invoke ("Serve2GlassesOfHotChocolateIn5seconds", 5f);
					}
					Global.noOfHotCholteServedIn5sec++;
					break;
				case 131:
					PotatoWedgesManager.instance.ResetAfterRightDelivery ();
					Global.totalNoOfWaffleServed++;
					MissionSystemManager.instance.CheckMissionSet4 (Mission4Ids.Serve100Waffles);
					break;
				case 132:
					SpecialItem2.instance.ResetAfterRightDelivery ();
					if (Global.DonutCount <= 0) {
						donutTray.enabled = false;
					}
					break;
				}
			} else {
				continue;
			}
			matched = true;
			itemSelected = null;
			isItemSelected = false;
			DestroySelected ();
		}
	}

	/// <summary>
	/// Bills one ordered item and removes its bubble. Each item still to come buys the customer
	/// increaseWaitingTime, capped at the full patience; the last one settles the customer: a tip
	/// of 4 when served within the first half of the patience, then the donut offer or leaving.
	/// </summary>
	void Serve (Transform customer, ProductDetails order, int price, int XP)
	{
		MoveCustomer moveCustomer = customer.GetComponent<MoveCustomer> ();
		KitchenCommon.AddBill (customer.GetComponent<CustomerID> ().ID, price, XP);
		SoundManager.instance.PlaySFX (SoundState.SFX_FOOD_DELIVERY);
		ResetCustomerOrderScale ();
		Destroy (order.gameObject);
		if (KitchenCommon.SettleItem (customer, order.ID, increaseWaitingTime) < 0) {
			return;
		}
		if (moveCustomer.customerOrderedSpecialItem != null) {
			SpecialItemDetail special = moveCustomer.customerOrderedSpecialItem [0];
			if (!special.IsOrdered && !(special.IsTimeOver && special.IsServed)) {
				moveCustomer.InstantiateDonut ();
			}
		} else {
			KitchenCommon.SendAway (moveCustomer);
		}
		CustomerSpawnHandler.instance.CheckAllCoinsCollected (this);
	}

	void Serve2CakesIn5Seconds ()
	{
		MissionSystemManager.instance.Serve2CakesIn5Seconds ();
	}

	void Serve4CakesIn8Seconds ()
	{
		MissionSystemManager.instance.Serve4cakesin8seconds ();
	}

	void Serve2GlassesOfHotChocolateIn5seconds ()
	{
		MissionSystemManager.instance.Serve2GlassesOfHotChocolateIn5seconds ();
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
	/// Steam again over every full hot chocolate cup in view.
	/// </summary>
	void EnablePlateParticle ()
	{
		BeverageManager beverage = BeverageManager.instance;
		for (int i = 0; beverage != null && i < beverage.colaDispencer.Length && i < beverage.steamParticle.Length; i++) {
			ProductDetails cup = beverage.colaDispencer [i].GetComponent<ProductDetails> ();
			if (cup != null && cup.isPreparedItem && beverage.colaDispencer [i].GetComponent<SpriteRenderer> ().enabled) {
				beverage.steamParticle [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Each plate shows the cake board of its shape: the plain one on plates 0 and 3, the "m" one
	/// on the others, as the cake sprites do.
	/// </summary>
	void SetCakeBasePlate ()
	{
		for (int i = 0; i < slab.Length; i++) {
			if (slab [i].GetComponent<PlateDetails> () == null) {
				continue;
			}
			int plateID = slab [i].GetComponent<PlateDetails> ().ID;
			bool plain = plateID == 0 || plateID == 3;
			Sprite board = plateID < 3 ? (plain ? squareCakeBasePlate : mSquareCakeBasePlate) : (plain ? roundCakeBasePlate : mRoundCakeBasePlate);
			if (board != null && slab [i].GetComponent<SpriteRenderer> ()) {
				slab [i].GetComponent<SpriteRenderer> ().sprite = board;
			}
		}
	}

	/// <summary>
	/// True when every usable plate holds a cake and no two are the same.
	/// </summary>
	bool CheckTableTopForDifferentDishes ()
	{
		List<int> productIDs = new List<int> ();
		for (int i = 0; i < slab.Length; i++) {
			if (!slab [i].GetComponent<PlateDetails> ().isUnlocked) {
				continue;
			}
			int id = slab [i].FindChild ("Item").GetComponent<ProductManager> ().productID;
			if (id == -1 || productIDs.Contains (id)) {
				return false;
			}
			productIDs.Add (id);
		}
		return productIDs.Count > 0;
	}

	/// <summary>
	/// True when a plate still holds a cake or ingredients, or an oven is not empty.
	/// </summary>
	public bool CheckForDishRemainAtLevelEnd ()
	{
		for (int i = 0; i < slab.Length; i++) {
			if (HasCake (slab [i].FindChild ("Item").GetComponent<ProductManager> ())) {
				return true;
			}
		}
		for (int i = 0; i < pizzaOven.Length; i++) {
			if (!pizzaOven [i].isEmpty) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Called as the oven starts or finishes baking: each oven's light is on while it bakes.
	/// </summary>
	public void SetBakeryOvenOnOffLight ()
	{
		for (int i = 0; i < pizzaOven.Length; i++) {
			if (pizzaOven [i].light != null) {
				pizzaOven [i].light.SetActive (pizzaOven [i].isBaking);
			}
		}
	}

	/// <summary>
	/// Fills every cup of the hot chocolate dispenser at the start of the level.
	/// </summary>
	public void StartPreparingMainBeverage ()
	{
		KitchenCommon.FillAllCups ();
	}

	public void CheckForItemUnlocking (int levelNo)
	{
		CustSupport.CheckForItemUnlockingBakery (Global.cityID, levelNo);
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
		DestroySelected ();
		itemSelected = null;
		isItemSelected = false;
		Global.noOfCakeServedIn5Seconds = 0;
		Global.TotalNoOfCakesServedIn8Sec = 0;
		Global.noOfHotCholteServedIn5sec = 0;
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
