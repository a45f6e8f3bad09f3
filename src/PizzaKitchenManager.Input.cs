using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The rest of the pizza kitchen (city 1): the scene references, the sprite tables, the pizza
/// tables, and the input join. The frame update picks up a copy of what lies under the pointer,
/// drags it and hands the release to OnMouseUpCustom.
/// </summary>
public partial class PizzaKitchenManager : MonoBehaviour
{
	public static PizzaKitchenManager instance;

	/// <summary>
	/// Set once the olive pizza of the tutorial has been served; OnBoarding reads and clears it.
	/// </summary>
	public static bool isPizzaWithOliveServedToCustomer;

	/// <summary>
	/// Extra waiting time in seconds, indexed by the number of items still to serve; 0 adds nothing.
	/// </summary>
	public static float[] increaseWaitingTime = new float[] {0f, 10f, 15f};

	public InputType inputType = InputType.SelectAndPut;
	/// <summary>
	/// The plates, each with PlateDetails (IDs 0 to 3; 1 and 3 face left) and a child "Item" holding
	/// the ProductManager of the pizza on it, whose children 0 to 2 are the round, square and
	/// triangle bases.
	/// </summary>
	public Transform[] slab;
	public float platesOrignalScale = 1f;
	public PizzaOven[] pizzaOven;
	public GameObject dustbin;
	public GameObject refillSpecialItem2;
	public ScaleCustomer[] scaleCustomers;
	/// <summary>
	/// The camera distance given to ScreenToWorldPoint, and how many pixels above the pointer the
	/// dragged item is held.
	/// </summary>
	public float scaleOffset = 10f;
	public float offsetY = 0f;

	/// <summary>
	/// Keyed by a pizza's spriteName, its sorted ingredient IDs each followed by a comma ("7,10,11,"),
	/// for every base with any set of toppings: the menu product ID (-1 without cheese, which every
	/// menu pizza has), and the index of the pizza among the 24 menu pizzas (0 to 7 round, 8 to 15
	/// square, 16 to 23 triangle), which picks the base upgrade PizzaOven bakes with.
	/// </summary>
	public Dictionary<string, int> productIDsDictionary;
	public Dictionary<string, int> productIDsDictionaryDelivery;

	#region Sprite tables
	// Indexed by upgrade level: the lemon iced tea bubble by product 0, the truffle by product 2,
	// each base and topping by its ingredient. "Left" sprites are for the left-facing plates.
	public Sprite[] coffeeDeliverySprite, cheeseCakeDeliverySprite;
	public Sprite[] roundPizzaBaseSprites, roundPizzaCheeseSprites, roundPizzaOliveSprites, roundPizzaPepperoniSprites, roundPizzaJalapenoSprites;
	public Sprite[] roundPizzaBaseCookedSprites, roundPizzaCheeseCookedSprites, roundPizzaOliveCookedSprites, roundPizzaPepperoniCookedSprites, roundPizzaJalapenoCookedSprites;
	public Sprite[] roundPizzaBaseBurntSprites, roundPizzaCheeseBurntSprites, roundPizzaOliveBurntSprites, roundPizzaPepperoniBurntSprites, roundPizzaJalapenoBurntSprites;
	public Sprite[] squarePizzaBaseSprites, squarePizzaCheeseSprites, squarePizzaOliveSprites, squarePizzaPepperoniSprites, squarePizzaJalapenoSprites;
	public Sprite[] squarePizzaBaseCookedSprites, squarePizzaCheeseCookedSprites, squarePizzaOliveCookedSprites, squarePizzaPepperoniCookedSprites, squarePizzaJalapenoCookedSprites;
	public Sprite[] squarePizzaBaseBurntSprites, squarePizzaCheeseBurntSprites, squarePizzaOliveBurntSprites, squarePizzaPepperoniBurntSprites, squarePizzaJalapenoBurntSprites;
	public Sprite[] squarePizzaBaseLeftSprites, squarePizzaCheeseLeftSprites, squarePizzaBaseCookedLeftSprites, squarePizzaCheeseCookedLeftSprites;
	public Sprite[] trianglePizzaBaseSprites, trianglePizzaCheeseSprites, trianglePizzaOliveSprites, trianglePizzaPepperoniSprites, trianglePizzaJalapenoSprites;
	public Sprite[] trianglePizzaBaseCookedSprites, trianglePizzaCheeseCookedSprites, trianglePizzaOliveCookedSprites, trianglePizzaPepperoniCookedSprites, trianglePizzaJalapenoCookedSprites;
	public Sprite[] trianglePizzaBaseBurntSprites, trianglePizzaCheeseBurntSprites, trianglePizzaOliveBurntSprites, trianglePizzaPepperoniBurntSprites, trianglePizzaJalapenoBurntSprites;
	#endregion

	#region Selection state
	// selectedObject is the copy being dragged; itemSelected is what it was copied from, hidden
	// meanwhile when it is a product (isItemSelected) rather than an ingredient source.
	GameObject selectedObject;
	GameObject itemSelected;
	bool isItemSelected;
	bool moved;
	bool matched;
	bool checkWithPlate;
	bool shouldMove;
	bool shouldEnable;
	bool canMatchWithCustomers;
	bool isRefillButtonPressed;
	bool doScale = true;
	bool wrongDelivery = true;
	float scaleX;
	float scaleY;
	Vector3 mousePositionPressed;
	Vector2 destinationPos;
	ScaledObject scaledObj;
	Transform customerScaledObj;
	bool itemHidden;
	bool isPressed;
	bool isTraversing;
	// Tutorial steps of the cheese and olive hints; cleared on every release.
	bool isCheeseOnboarding1, isCheeseOnboarding2, isCheeseOnboarding3, isOliveOnboarding;
	#endregion

	/// <summary>
	/// The menu pizzas in the order of their delivery index (round, square, triangle; each with
	/// cheese, then olive, pepperoni, jalapeno and their mixes).
	/// </summary>
	static readonly int[] pizzaProductIDs = { 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38 };

	void Awake ()
	{
		instance = this;
		productIDsDictionary = new Dictionary<string, int> ();
		productIDsDictionaryDelivery = new Dictionary<string, int> ();
		for (int b = 0; b < 3; b++) {
			// Bit 0 of mask is cheese (10), bits 1 to 3 olive, pepperoni and jalapeno (11 to 13).
			for (int mask = 0; mask < 16; mask++) {
				string key = (7 + b) + ",";
				for (int t = 0; t < 4; t++) {
					if ((mask & (1 << t)) != 0) {
						key += (10 + t) + ",";
					}
				}
				int index = b * 8 + (mask >> 1);
				productIDsDictionaryDelivery [key] = index;
				productIDsDictionary [key] = (mask & 1) != 0 ? pizzaProductIDs [index] : -1;
			}
		}
	}

	/// <summary>
	/// Empty plates and ovens to start with; a plate is usable while its ID is below the capacity of
	/// appliance 0, the rule OnMouseUpCustom plates by.
	/// </summary>
	void Start ()
	{
		ApplianceUpgrade tabletop = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [0];
		for (int i = 0; i < slab.Length; i++) {
			PlateDetails plate = slab [i].GetComponent<PlateDetails> ();
			if (plate != null) {
				plate.isEmpty = true;
				plate.isUnlocked = plate.ID < tabletop.capacity [tabletop.upgradeLevel];
			}
		}
		for (int i = 0; i < pizzaOven.Length; i++) {
			pizzaOven [i].isEmpty = true;
			pizzaOven [i].isUnlocked = true;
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
		isRefillButtonPressed = obj.name.Equals ("TruffleRefillButton");
		if (obj.GetComponent<CoinValue> ()) {
			CustomerSpawnHandler.instance.CollectCoin (obj.GetComponent<CoinValue> ());
			NextOnBoardingStep (InGameBoardingIDs.roundPizzacollectMoneyMsg, InGameBoardingIDs.pizzaInAdvanceBakeMsg);
		} else if (obj.GetComponent<SpecialItem2> () || (parent != null && parent.GetComponent<SpecialItem2> ())) {
			Transform piece = KitchenCommon.FrontPiece (obj, Global.ChocolateTruffleCount);
			if (piece != null) {
				PickUp (piece.gameObject, true);
				selectedObject.name = "SpecialItem2";
			}
		} else if (obj.GetComponent<PlateDetails> () || (parent != null && parent.GetComponent<PlateDetails> ())) {
			Transform item = (obj.GetComponent<PlateDetails> () ? obj.transform : parent).FindChild ("Item");
			if (item != null && item.gameObject.activeSelf && HasPizza (item.GetComponent<ProductManager> ())) {
				PickUp (item.gameObject, true);
				NextOnBoardingStep (InGameBoardingIDs.roundPizzaReadyForBakingMsg, InGameBoardingIDs.roundPizzaPlaceInTheOvenMsg);
				NextOnBoardingStep (InGameBoardingIDs.pizzaInAdvancePlaceInOvenMsg, InGameBoardingIDs.pizzaInAdvanceDragMsg);
			}
		} else if (parent != null && parent.GetComponent<PizzaOven> ()) {
			// The oven item's collider is on only once the pizza is baked (or burnt).
			if (!parent.GetComponent<PizzaOven> ().isEmpty && obj.GetComponent<ProductManager> ()) {
				PickUp (obj, true);
				NextOnBoardingStep (InGameBoardingIDs.roundPizzaIsDoneBakingMsg, InGameBoardingIDs.roundPizzaReadyToServeMsg);
				NextOnBoardingStep (InGameBoardingIDs.pizzaInAdvanceReadyMsg, InGameBoardingIDs.pizzaInAdvancePlaceItOnTheTableTopMsg);
			}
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
		// Hover hints under the item, undone by the release: the bin lid, the plate and the
		// matching order bubble.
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
				ScaleMatchingOrder (target);
			}
		}
		dustbin.transform.FindChild ("open").gameObject.SetActive (overBin);
		dustbin.transform.FindChild ("close").gameObject.SetActive (!overBin);
	}

	void ScaleMatchingOrder (Transform customer)
	{
		int id = -1;
		if (selectedObject.GetComponent<ProductManager> () && selectedObject.GetComponent<ProductManager> ().isItemPrepared) {
			id = selectedObject.GetComponent<ProductManager> ().productID;
		} else if (selectedObject.GetComponent<ProductDetails> ()) {
			id = selectedObject.GetComponent<ProductDetails> ().ID;
		}
		scaledObj = ScaledObject.EnlargeOrder (customer, id);
	}

	/// <summary>
	/// Hides (show false) or shows again the source of a picked-up product: the oven's pizza through
	/// its renderers, a plate's pizza as a whole, the wings through their tray, a cup or truffle
	/// itself.
	/// </summary>
	void ShowItem (bool show)
	{
		Transform item = itemSelected.transform;
		Transform holder = item.parent;
		if (holder != null && holder.GetComponent<PizzaOven> ()) {
			PizzaOven oven = holder.GetComponent<PizzaOven> ();
			if (show) {
				if (oven.isInHand) {
					oven.ResetAfterPuttingInWrongPlace ();
				}
				return;
			}
			oven.isInHand = true;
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
		shouldEnable = false;
		if (itemSelected != null && itemHidden) {
			itemHidden = false;
			ShowItem (true);
		}
	}

	/// <summary>
	/// A plate or oven item holds a pizza once it has ingredients or a product ID.
	/// </summary>
	bool HasPizza (ProductManager pizza)
	{
		return pizza != null && ((pizza.ingredientIDs != null && pizza.ingredientIDs.Count > 0) || pizza.productID != -1);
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
	/// A base or topping dropped on a plate. ProductManager.SetPlateItemsForPizza decides whether an
	/// unbaked pizza on a usable plate takes it (a base first, then toppings); refused ones slide back.
	/// </summary>
	void PutSelectedToTarget (Transform target)
	{
		PlateDetails plate = target.GetComponent<PlateDetails> ();
		IngredientDetails ingredient = selectedObject.GetComponent<IngredientDetails> ();
		Transform item = target.FindChild ("Item");
		if (plate != null && plate.isUnlocked && ingredient != null && item != null && !item.GetComponent<ProductManager> ().isItemPrepared) {
			ProductManager pizza = item.GetComponent<ProductManager> ();
			if (pizza.ingredientIDs == null) {
				pizza.ingredientIDs = new List<int> ();
			}
			int count = pizza.ingredientIDs.Count;
			bool wasActive = item.gameObject.activeSelf;
			item.gameObject.SetActive (true);
			pizza.SetPlateItemsForPizza (ingredient.ID);
			if (pizza.ingredientIDs.Count > count) {
				plate.isEmpty = false;
				itemSelected = null;
				DestroySelected ();
				if (ingredient.ID < 10) {
					NextOnBoardingStep (InGameBoardingIDs.roundPizzatapOnTheBaseMsg, InGameBoardingIDs.roundPizzaAddSomeCheeseMsg);
					NextOnBoardingStep (InGameBoardingIDs.pizzaInAdvanceBakeMsg, InGameBoardingIDs.pizzaInAdvanceAddCheeseMsg);
				} else {
					NextOnBoardingStep (InGameBoardingIDs.roundPizzaAddSomeCheeseMsg, InGameBoardingIDs.roundPizzaReadyForBakingMsg);
					NextOnBoardingStep (InGameBoardingIDs.pizzaInAdvanceAddCheeseMsg, InGameBoardingIDs.pizzaInAdvancePlaceInOvenMsg);
				}
				return;
			}
			item.gameObject.SetActive (wasActive);
		}
		shouldEnable = true;
		shouldMove = true;
	}

	/// <summary>
	/// A pizza (from a plate or an oven) or an ingredient dropped in the bin is thrown away; drinks,
	/// wings and truffles go back.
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
	/// The pizza tutorials' steps that the pointer moves on: a base, then the cheese on a plate, the
	/// plate's pizza or the baked one picked up, the money collected.
	/// </summary>
	static void NextOnBoardingStep (InGameBoardingIDs from, InGameBoardingIDs to)
	{
		if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == from) {
			OnBoarding.instance.HideInGameOnBoarding (from);
			OnBoarding.instance.DisplayInGameOnBoarding (to);
		}
	}

	void CheckAllCoinsCollected ()
	{
		CustomerSpawnHandler.instance.CheckAllCoinsCollected (this);
	}

	#region Serving windows (started by CheckProduct with Invoke)
	void ChecknoOfPizzaServedIn5Seconds ()
	{
		MissionSystemManager.instance.ChecknoOfPizzaServedIn5Seconds ();
	}

	void CheckNoOfPizzaServedIn10Seconds ()
	{
		MissionSystemManager.instance.CheckNoOfPizzaServedIn10Seconds ();
	}

	void ChecknoOfLemonIcedTeaServedIn7Seconds ()
	{
		MissionSystemManager.instance.ChecknoOfLemonIcedTeaServedIn7Seconds ();
	}

	void ChecknoOfChickenWingsServedIn8Seconds ()
	{
		MissionSystemManager.instance.ChecknoOfChickenWingsServedIn8Seconds ();
	}

	void CheckNoOfCustomerServedIn3Secs ()
	{
		CustomAchievementsManager.instance.CheckCustomerServedIn3Sec ();
	}
	#endregion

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
	/// Steam again over every full cup in view that has a steam particle.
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
	/// At the end of the level: the cup steam and the ovens' fire, smoke and door particles stop.
	/// </summary>
	public void DisableAllParticles ()
	{
		for (int i = 0; BeverageManager.instance != null && i < BeverageManager.instance.steamParticle.Length; i++) {
			BeverageManager.instance.steamParticle [i].SetActive (false);
		}
		for (int i = 0; i < pizzaOven.Length; i++) {
			ParticleSystem[] particles = { pizzaOven [i].friedParticle, pizzaOven [i].burntParticle, pizzaOven [i].doorOpenParticle };
			foreach (ParticleSystem particle in particles) {
				if (particle != null) {
					particle.Stop ();
					particle.gameObject.SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// True only if every plate holds a product (productID -1 is empty).
	/// </summary>
	bool CheckForAllPastaOnPlates ()
	{
		for (int i = 0; i < slab.Length; i++) {
			if (slab [i].FindChild ("Item").GetComponent<ProductManager> ().productID == -1) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// True when every usable plate holds a pizza and no two are the same.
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
	/// Called as an oven starts baking: its light blinks while it bakes, stays on while the pizza
	/// waits and goes off once the oven is empty.
	/// </summary>
	public void SetPizzaOvenOnOffLight (GameObject light)
	{
		for (int i = 0; i < pizzaOven.Length; i++) {
			if (pizzaOven [i].light == light) {
				StartCoroutine (OvenLight (pizzaOven [i]));
				return;
			}
		}
		light.SetActive (true);
	}

	/// <summary>
	/// Called as the pizza is done: the light is on.
	/// </summary>
	public void SetPizzaOvenOnLight (GameObject light)
	{
		light.SetActive (true);
	}

	IEnumerator OvenLight (PizzaOven oven)
	{
		while (oven.isBaking) {
			oven.light.SetActive (!oven.light.activeSelf);
			yield return new WaitForSeconds (0.5f);
		}
		oven.light.SetActive (true);
		while (!oven.isEmpty) {
			yield return null;
		}
		oven.light.SetActive (false);
	}

	/// <summary>
	/// Fills every cup of the lemon iced tea dispenser at the start of the level.
	/// </summary>
	public void StartPreparingMainBeverage ()
	{
		KitchenCommon.FillAllCups ();
	}

	public void CheckForItemUnlocking (int levelNo)
	{
		CustSupport.CheckForItemUnlockingPizzaStreet (Global.cityID, levelNo);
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
			resetSelected ();
		}
		Global.noOfPizzaServedIn5Seconds = 0;
		Global.noOfPizzaServedIn10Seconds = 0;
		Global.noOfLemonIcedTeaServedIn7Seconds = 0;
		Global.noOfChickenWingsServedIn8Seconds = 0;
		Global.noOfCustomerServedIn3Seconds = 0;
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
