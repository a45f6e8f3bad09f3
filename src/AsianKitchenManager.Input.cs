using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The rest of the Asian kitchen (city 5): the scene references, the sprite tables the art loader
/// fills by name, the pans, the release handler that hands a dish, drink, dumpling or pudding to
/// CheckProduct, and the input join. The frame update picks up what lies under the pointer, drags
/// it and hands the release to OnMouseUpCustom; a refused item slides back (TraverseBack). Dishes,
/// drinks, dumplings, puddings and the toppings are carried as copies; the cooked tofu, fish and
/// steak in the pans are carried themselves.
/// </summary>
public partial class AsianKitchenManager : MonoBehaviour
{
	public static AsianKitchenManager instance;

	/// <summary>
	/// Extra waiting time in seconds, indexed by the number of items still to serve; 0 adds nothing.
	/// </summary>
	public static float[] increaseWaitingTime = new float[] {0f, 10f, 15f};

	/// <summary>
	/// The pan sprites of one pan upgrade level, one per stage (frying, cooked, burnt); spriteName[j]
	/// names sprite[j] in the city's asset bundle.
	/// </summary>
	[System.Serializable]
	public class FryingPanCombination
	{
		public Sprite[] sprite;
		public string[] spriteName;
	}

	public InputType inputType = InputType.SelectAndPut;
	public GameObject dustbin;
	/// <summary>
	/// The pudding tray's collider: off while the tray is empty, on again after a refill.
	/// </summary>
	public BoxCollider puddingTray;
	/// <summary>
	/// The plates, each with PlateDetails and a child "Item" holding the ProductManager of the dish.
	/// </summary>
	public Transform[] slab = new Transform[0];
	/// <summary>
	/// The tofu, fish and steak pans (ingredients 35, 36, 37), each with FryingPanDetails and the
	/// food frying in it as child 0; panApplianceID is the appliance whose preprationTime cooks each.
	/// </summary>
	public Transform[] fryingPan = new Transform[3];
	public int[] panApplianceID = new int[] {3, 4, 5};
	public SpriteRenderer teaPot;
	public ScaleCustomer[] scaleCustomers = new ScaleCustomer[0];
	public float platesOrignalScale = 1f;
	/// <summary>
	/// The camera distance given to ScreenToWorldPoint, and how many pixels above the pointer the
	/// dragged item is held.
	/// </summary>
	public float scaleOffset = 10f;
	public float offsetY = 0f;

	#region Sprite tables
	// Indexed by upgrade level; InGameState fills each one from Game.spriteDict by the names below.
	public Sprite shadow;
	public Sprite[] fryingPanSprites = new Sprite[4];
	public Sprite[] dumplingDelivarySprite = new Sprite[4];
	public Sprite[] greenTeaDeliverySprite = new Sprite[4];
	public Sprite[] puddingDeliverySprite = new Sprite[4];
	public Sprite[] plateSprites = new Sprite[4];
	public Sprite[] teaPotSprites = new Sprite[4];
	public Sprite[] tofuSprites = new Sprite[4];
	public Sprite[] fishSprites = new Sprite[4];
	public Sprite[] steakSprites = new Sprite[4];
	public Sprite[] bokchoySprites = new Sprite[4];
	public Sprite[] soygravySprites = new Sprite[4];
	public Sprite[] noodlesSprites = new Sprite[4];
	public FryingPanCombination[] fryingPanTofuCombination = Combinations ("FryingPanTofu");
	public FryingPanCombination[] fryingPanFishCombination = Combinations ("FryingPanFish");
	public FryingPanCombination[] fryingPanSteakCombination = Combinations ("FryingPanSteak");

	public static string shadowName = "AsianShadow";
	public static string[] fryingPanSpritesName = KitchenCommon.SpriteNames ("FryingPan", 4);
	public static string[] dumplingDelivarySpriteName = KitchenCommon.SpriteNames ("DumplingDelivery", 4);
	public static string[] greenTeaDeliverySpriteName = KitchenCommon.SpriteNames ("GreenTeaDelivery", 4);
	public static string[] puddingDeliverySpriteName = KitchenCommon.SpriteNames ("PuddingDelivery", 4);
	// The pudding tray's look, by pudding level.
	public static string[] puddingSpriteName = KitchenCommon.SpriteNames ("Pudding", 3);
	public static string[] plateSpritesName = KitchenCommon.SpriteNames ("AsianPlate", 4);
	public static string[] teaPotSpritesName = KitchenCommon.SpriteNames ("TeaPot", 4);
	public static string[] tofuSpritesName = KitchenCommon.SpriteNames ("Tofu", 4);
	public static string[] fishSpritesName = KitchenCommon.SpriteNames ("Fish", 4);
	public static string[] steakSpritesName = KitchenCommon.SpriteNames ("Steak", 4);
	public static string[] bokchoySpritesName = KitchenCommon.SpriteNames ("Bokchoy", 4);
	public static string[] soygravySpritesName = KitchenCommon.SpriteNames ("SoyGravy", 4);
	public static string[] noodlesSpritesName = KitchenCommon.SpriteNames ("Noodles", 4);

	// One entry per pan level (4), each with the frying, cooked and burnt stage.
	static FryingPanCombination[] Combinations (string stem)
	{
		FryingPanCombination[] combinations = new FryingPanCombination[4];
		for (int i = 0; i < combinations.Length; i++) {
			combinations [i] = new FryingPanCombination ();
			combinations [i].spriteName = KitchenCommon.SpriteNames (stem + i, 3);
			combinations [i].sprite = new Sprite[3];
		}
		return combinations;
	}
	#endregion

	#region Selection state
	// selectedObject is what is carried; itemSelected is where it came from (the same object for a
	// pan item). isItemSelected marks a copy of a dish, drink, dumpling or pudding whose source is
	// hidden meanwhile. scaleX/scaleY keep the carried item's scale while doScale is off.
	GameObject selectedObject;
	GameObject itemSelected;
	bool isItemSelected;
	RaycastHit hit1;
	bool moved;
	bool matched;
	bool shouldMove;
	bool canMatchWithCustomers;
	bool isRefillButtonPressed;
	bool wrongDelivery = true;
	bool doScale = true;
	bool isPressed;
	bool isTraversing;
	float scaleX;
	float scaleY;
	Vector3 itemPos;
	Vector2 destinationPos;
	Vector3 mousePositionPressed;
	Transform customerScaledObj;
	ScaledObject scaledObj;
	#endregion

	void Awake ()
	{
		instance = this;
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
		}
	}

	void OnMouseDownCustom ()
	{
		if (selectedObject != null || MenuSystem.instance.CurrentStateID != StateID.InGameState || !GameManager.canGoInside) {
			return;
		}
		isPressed = true;
		Global.isTapped = true;
		moved = false;
		scaleCustomers = ScaleCustomer.Keep (scaleCustomers);
		mousePositionPressed = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, scaleOffset);
		RaycastHit hit;
		if (!Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
			return;
		}
		GameObject obj = hit.collider.gameObject;
		Transform parent = obj.transform.parent;
		isRefillButtonPressed = IsRefillButton (obj.transform);
		if (obj.GetComponent<CoinValue> ()) {
			CustomerSpawnHandler.instance.CollectCoin (obj.GetComponent<CoinValue> ());
		} else if (obj.GetComponent<SpecialItem2> () || (parent != null && parent.GetComponent<SpecialItem2> ())) {
			Transform piece = KitchenCommon.FrontPiece (obj, Global.AsianPuddingCount);
			if (piece != null) {
				PickUp (piece.gameObject, true);
			}
		} else if (obj.GetComponent<PlateDetails> ()) {
			Transform item = obj.transform.FindChild ("Item");
			ProductManager dish = item.GetComponent<ProductManager> ();
			if (item.gameObject.activeSelf && dish.ingredientIDs != null && dish.ingredientIDs.Count > 0) {
				PickUp (item.gameObject, true);
			}
		} else if (obj.GetComponent<ProductDetails> ()) {
			// Tea cups and dumplings wait on their dispenser or tray until they are ready.
			if (obj.GetComponent<ProductDetails> ().isPreparedItem) {
				PickUp (obj, true);
			}
		} else if (obj.GetComponent<IngredientDetails> ()) {
			int id = obj.GetComponent<IngredientDetails> ().ID;
			if (parent != null && (parent.GetComponent<FryingPanDetails> () || (parent.parent != null && parent.parent.GetComponent<AutoCookerManager> ()))) {
				// Only cooked (or burnt) food leaves a pan.
				if (!obj.name.Equals ("Frying")) {
					PickUpItself (obj);
				}
			} else if (id >= 35 && id <= 37) {
				PutInPan (id);
			} else {
				PickUp (obj, false);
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
		selectedObject.name = source.name;
		KeepScale ();
		if (product) {
			ShowItem (false);
		}
		SoundManager.instance.PlaySFX (SoundState.SFX_PICK1);
	}

	/// <summary>
	/// Takes a pan item itself in hand; it goes back to itemPos. Its collider is off while it is
	/// carried, so the drop raycast sees what lies under it.
	/// </summary>
	void PickUpItself (GameObject obj)
	{
		itemSelected = obj;
		selectedObject = obj;
		isItemSelected = false;
		canMatchWithCustomers = false;
		itemPos = obj.transform.position;
		destinationPos = itemPos;
		KeepScale ();
		obj.GetComponent<BoxCollider> ().enabled = false;
		SoundManager.instance.PlaySFX (SoundState.SFX_PICK1);
	}

	void KeepScale ()
	{
		if (doScale) {
			scaleX = selectedObject.transform.localScale.x;
			scaleY = selectedObject.transform.localScale.y;
			doScale = false;
		}
	}

	/// <summary>
	/// Carries the item with the pointer and shows the hover hints under it: the bin lid, a plate
	/// that may take the ingredient, and the customer and order bubble asking for the product.
	/// </summary>
	void OnMouseDragCustom ()
	{
		if (inputType != InputType.SelectAndPut || !GameManager.canGoInside) {
			return;
		}
		if (KitchenCommon.FollowPointer (selectedObject, mousePositionPressed, scaleOffset, offsetY, true)) {
			moved = true;
		}
		ResetHints ();
		bool overBin = false;
		RaycastHit hit;
		if (Physics.Raycast (new Vector3 (selectedObject.transform.position.x, selectedObject.transform.position.y, -5f), Vector3.forward, out hit, 5f)) {
			Transform target = hit.collider.transform;
			overBin = target.name.Contains ("DustBin");
			if (target.GetComponent<PlateDetails> () && !isItemSelected) {
				target.localScale = new Vector3 (platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, target.localScale.z);
			} else if (target.GetComponent<MoveCustomer> () && canMatchWithCustomers) {
				scaledObj = ScaledObject.EnlargeOrder (target, selectedObject.transform);
				for (int i = 0; scaledObj != null && i < scaleCustomers.Length; i++) {
					if (scaleCustomers [i].customerobj == target) {
						target.localScale = new Vector3 (scaleCustomers [i].originalScaleX + 0.035f, scaleCustomers [i].originalScaleY + 0.035f, 1f);
						customerScaledObj = target;
					}
				}
			}
		}
		dustbin.transform.FindChild ("open").gameObject.SetActive (overBin);
		dustbin.transform.FindChild ("close").gameObject.SetActive (!overBin);
	}

	/// <summary>
	/// Plates, customers and order bubbles back to their own size.
	/// </summary>
	void ResetHints ()
	{
		ResetCustomerOrderScale ();
		for (int i = 0; i < slab.Length; i++) {
			slab [i].localScale = new Vector3 (platesOrignalScale, platesOrignalScale, slab [i].localScale.z);
		}
		for (int i = 0; i < scaleCustomers.Length; i++) {
			scaleCustomers [i].customerobj.localScale = new Vector3 (scaleCustomers [i].originalScaleX, scaleCustomers [i].originalScaleY, 1f);
		}
		customerScaledObj = null;
	}

	/// <summary>
	/// Runs when a drag ends. A moved item is dropped on what lies under it (z -5 to 0): a plate
	/// takes an ingredient, a customer is offered the product (CheckProduct), the bin takes what
	/// may be thrown away; anything else slides back. A tap puts the item back at once, and a tap
	/// on the refill button opens the pudding refill popup.
	/// </summary>
	public void OnMouseUpCustom ()
	{
		dustbin.transform.FindChild ("open").gameObject.SetActive (false);
		dustbin.transform.FindChild ("close").gameObject.SetActive (true);
		Global.isTapped = false;
		ResetHints ();
		bool carriedDish = selectedObject != null && selectedObject.GetComponent<ProductManager> ();
		if (inputType == InputType.SelectAndPut) {
			if (moved && selectedObject != null) {
				Vector3 objectMovedPos = new Vector3 (selectedObject.transform.position.x, selectedObject.transform.position.y, -5f);
				if (Physics.Raycast (objectMovedPos, Vector3.forward, out hit1, 5f)) {
					GameObject target = hit1.collider.gameObject;
					CloseRefillPopup (target);
					if (target.GetComponent<PlateDetails> ()) {
						if (!isItemSelected) {
							PutSelectedToTarget (target.transform);
						} else {
							resetSelected ();
						}
					} else if (target.GetComponent<MoveCustomer> ()) {
						MoveCustomer moveCustomer = target.GetComponent<MoveCustomer> ();
						// A customer walking in or out is not served; one drop makes one try.
						if (!moveCustomer.isComing && !moveCustomer.isGoing && canMatchWithCustomers) {
							CheckProduct (target.transform, itemSelected.transform);
						}
						canMatchWithCustomers = false;
						if (matched) {
							itemSelected = null;
							isItemSelected = false;
							DestroySelected ();
						} else {
							resetSelected ();
						}
					} else if (target.name.Contains ("DustBin")) {
						HandleDustBin ();
					} else {
						resetSelected ();
					}
				} else {
					resetSelected ();
				}
			} else {
				RaycastHit hit2;
				if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit2)) {
					CloseRefillPopup (hit2.collider.gameObject);
					if (isRefillButtonPressed && IsRefillButton (hit2.collider.transform)) {
						OpenRefillPopup ();
					}
				}
				resetSelected1 ();
			}
		}
		// A dish that did not reach a customer is set down again.
		if (carriedDish && wrongDelivery && shouldMove) {
			SoundManager.instance.PlaySFX (SoundState.SFX_PLATE_PUT_DOWN);
		}
		moved = false;
		matched = false;
		isRefillButtonPressed = false;
		wrongDelivery = true;
		if (Global.AsianPuddingUnlocked != 0 && Global.AsianPuddingCount <= 0) {
			puddingTray.enabled = false;
			InGameState.instance.EnableRefillPlusButton ();
		}
		GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.playFor1HourStraight);
		if (shouldMove) {
			shouldMove = false;
			StartCoroutine (TraverseBack ());
		}
	}

	/// <summary>
	/// The refill plus button shown while the pudding tray is empty (or a child of it).
	/// </summary>
	bool IsRefillButton (Transform t)
	{
		GameObject refill = InGameState.instance.refillSpecialItem2;
		return refill != null && (t.gameObject == refill || (t.parent != null && t.parent.gameObject == refill));
	}

	/// <summary>
	/// A press that does not land on the open refill popup closes it unbought.
	/// </summary>
	void CloseRefillPopup (GameObject target)
	{
		if (!target.name.Equals ("Refill_Popup") && InGameState.instance.refillPopup.activeSelf) {
			InGameState.instance.DisableRefillPopupNotPurchased ();
		}
	}

	/// <summary>
	/// Offers a pudding refill for gems, priced at the pudding's upgrade level.
	/// </summary>
	void OpenRefillPopup ()
	{
		InGameState.instance.refillPopup.SetActive (true);
		InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
		InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostAsianPudding [UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [2].upgradeLevel].ToString ();
		InGameState.instance.refillSpecialItem2.SetActive (false);
		DisableDustBinCollider ();
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
	}

	/// <summary>
	/// Hides (show false) or shows again the source of a carried copy: a dish, the dumpling tray, a
	/// tea cup or a pudding (CheckProduct shows the last three again after a delivery).
	/// </summary>
	void ShowItem (bool show)
	{
		Transform holder = itemSelected.transform.parent;
		if (itemSelected.name.Equals ("Item")) {
			itemSelected.SetActive (show);
		} else if (holder != null && holder.parent != null && holder.parent.GetComponent<PotatoWedgesManager> ()) {
			holder.GetComponent<SpriteRenderer> ().enabled = show;
		} else if (itemSelected.GetComponent<SpriteRenderer> ()) {
			itemSelected.GetComponent<SpriteRenderer> ().enabled = show;
		}
	}

	/// <summary>
	/// A refused drop: the item slides back (OnMouseUpCustom starts TraverseBack).
	/// </summary>
	void resetSelected ()
	{
		shouldMove = true;
	}

	/// <summary>
	/// Puts the item back at once: a pan item returns to its place at its own scale, a copy's
	/// source is shown again and the copy destroyed.
	/// </summary>
	void resetSelected1 ()
	{
		if (selectedObject == null) {
			return;
		}
		if (selectedObject == itemSelected) {
			selectedObject.transform.position = itemPos;
			selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
			selectedObject.GetComponent<BoxCollider> ().enabled = true;
			selectedObject = null;
			scaleX = 0;
			scaleY = 0;
			doScale = true;
		} else {
			if (isItemSelected && itemSelected != null) {
				ShowItem (true);
			}
			DestroySelected ();
		}
		itemSelected = null;
		isItemSelected = false;
	}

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
		resetSelected1 ();
	}

	/// <summary>
	/// An ingredient dropped on a plate goes on the dish when the plate takes it
	/// (ProductManager.SetPlateItemsForAsianStreet: one of tofu, fish or steak, any of the
	/// toppings); refused, it slides back.
	/// </summary>
	void PutSelectedToTarget (Transform target)
	{
		IngredientDetails ingredient = selectedObject.GetComponent<IngredientDetails> ();
		Transform item = target.FindChild ("Item");
		if (ingredient == null || ingredient.ID == -1 || item == null) {
			resetSelected ();
			return;
		}
		ProductManager dish = item.GetComponent<ProductManager> ();
		int before = dish.ingredientIDs.Count;
		if (before == 0) {
			dish.canPutIngredients = true;
		}
		item.gameObject.SetActive (true);
		dish.SetPlateItemsForAsianStreet (ingredient.ID);
		if (dish.ingredientIDs.Count == before) {
			resetSelected ();
			return;
		}
		target.GetComponent<PlateDetails> ().isEmpty = false;
		UseUpSelected ();
		if (!Global.isFillTheTabletopWithDifferentAsianDishes && CheckTableTopForDifferentDishes ()) {
			Global.isFillTheTabletopWithDifferentAsianDishes = true;
			MissionSystemManager.instance.CheckMissionSet6 (Mission6Ids.FillTheWholeTabletopWithDifferentDishes);
		}
	}

	/// <summary>
	/// True when every plate in use holds a finished dish and no two are the same.
	/// </summary>
	bool CheckTableTopForDifferentDishes ()
	{
		List<int> productIDs = new List<int> ();
		for (int i = 0; i < slab.Length; i++) {
			if (!slab [i].gameObject.activeInHierarchy) {
				continue;
			}
			ProductManager dish = slab [i].FindChild ("Item").GetComponent<ProductManager> ();
			if (dish == null) {
				continue;
			}
			int id = dish.productID;
			if (id == -1 || productIDs.Contains (id)) {
				return false;
			}
			productIDs.Add (id);
		}
		return productIDs.Count > 0;
	}

	/// <summary>
	/// The carried ingredient was used: a copy is destroyed, a pan item leaves its pan free (or its
	/// auto cooker pan cooking again).
	/// </summary>
	void UseUpSelected ()
	{
		if (selectedObject == itemSelected) {
			Transform holder = selectedObject.transform.parent;
			selectedObject.transform.position = itemPos;
			selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
			selectedObject.GetComponent<SpriteRenderer> ().sprite = null;
			selectedObject.GetComponent<BoxCollider> ().enabled = true;
			selectedObject.SetActive (false);
			if (holder.GetComponent<FryingPanDetails> ()) {
				holder.GetComponent<FryingPanDetails> ().ResetAfterPuttingInRightPlace ();
			} else if (holder.parent != null && holder.parent.GetComponent<AutoCookerManager> ()) {
				AutoCookerManager.instance.ResetAfterPuttingOnRightPlace (System.Array.IndexOf (AutoCookerManager.instance.pans, holder));
			}
			selectedObject = null;
			scaleX = 0;
			scaleY = 0;
			doScale = true;
		} else {
			DestroySelected ();
		}
		itemSelected = null;
		isItemSelected = false;
	}

	/// <summary>
	/// A dish dropped in the bin empties its plate; pan and topping items are thrown away; tea,
	/// dumplings and puddings go back.
	/// </summary>
	void HandleDustBin ()
	{
		if (isItemSelected && itemSelected.GetComponent<ProductManager> ()) {
			itemSelected.transform.parent.GetComponent<PlateDetails> ().ResetPlate ();
			itemSelected.GetComponent<ProductManager> ().Reset ();
			for (int i = 0; i < itemSelected.transform.childCount; i++) {
				itemSelected.transform.GetChild (i).gameObject.SetActive (false);
			}
			ShowItem (true);
			Global.discardDishesIntoDustbinInALevel++;
		} else if (isItemSelected) {
			resetSelected ();
			return;
		}
		UseUpSelected ();
	}

	/// <summary>
	/// A tap on the raw tofu, fish or steak puts one in its pan when the pan is free; it is cooked
	/// after the pan's preparation time and burns Global.dishBurnTime seconds later.
	/// </summary>
	void PutInPan (int id)
	{
		int kind = id - 35;
		if (kind >= fryingPan.Length || fryingPan [kind] == null || !fryingPan [kind].gameObject.activeInHierarchy) {
			return;
		}
		FryingPanDetails pan = fryingPan [kind].GetComponent<FryingPanDetails> ();
		if (pan == null || pan.isPanOccupied) {
			return;
		}
		pan.isPanOccupied = true;
		if (pan.GetComponent<BoxCollider> ()) {
			pan.GetComponent<BoxCollider> ().enabled = false;
		}
		ApplianceUpgrade panUpgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [panApplianceID [kind]];
		pan.StartCoroutine (Fry (fryingPan [kind].GetChild (0).gameObject, id, panUpgrade.preprationTime [panUpgrade.upgradeLevel], panUpgrade.upgradeLevel));
	}

	// Runs on the pan's FryingPanDetails, so freeing the pan stops it.
	IEnumerator Fry (GameObject food, int id, float cookTime, int panLevel)
	{
		FryingPanCombination[] combinations = id == 35 ? fryingPanTofuCombination : (id == 36 ? fryingPanFishCombination : fryingPanSteakCombination);
		Sprite[] stages = combinations [Mathf.Min (panLevel, combinations.Length - 1)].sprite;
		IngredientDetails details = food.GetComponent<IngredientDetails> ();
		food.name = "Frying";
		details.ID = -1;
		food.GetComponent<SpriteRenderer> ().sprite = stages [0];
		food.SetActive (true);
		SoundManager.instance.PlaySFX (SoundState.SFX_HOT_PLATE);
		yield return new WaitForSeconds (cookTime);
		food.name = "Cooked";
		details.ID = id;
		food.GetComponent<SpriteRenderer> ().sprite = stages [1];
		SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
		yield return new WaitForSeconds (Global.dishBurnTime);
		// Food in hand burns only once it is back in the pan.
		while (selectedObject == food) {
			yield return null;
		}
		food.name = "Burnt";
		details.ID = -1;
		food.GetComponent<SpriteRenderer> ().sprite = stages [2];
		SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
	}

	/// <summary>
	/// The kitchen shows its upgrade levels: the pans, the plates and the tea pot, and the food
	/// already on the plates.
	/// </summary>
	public void ChangeItemSpriteAccordingToUpgradeLevel ()
	{
		ApplianceUpgrade[] appliances = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade;
		for (int i = 0; i < fryingPan.Length && i < panApplianceID.Length; i++) {
			if (fryingPan [i] != null && fryingPan [i].GetComponent<SpriteRenderer> ()) {
				fryingPan [i].GetComponent<SpriteRenderer> ().sprite = fryingPanSprites [appliances [panApplianceID [i]].upgradeLevel];
			}
		}
		for (int i = 0; i < slab.Length; i++) {
			if (slab [i].GetComponent<SpriteRenderer> ()) {
				slab [i].GetComponent<SpriteRenderer> ().sprite = plateSprites [appliances [2].upgradeLevel];
			}
			Transform item = slab [i].FindChild ("Item");
			for (int j = 0; item != null && j < item.childCount; j++) {
				IngredientDetails ingredient = item.GetChild (j).GetComponent<IngredientDetails> ();
				if (ingredient != null && ingredient.ID >= 35 && ingredient.ID <= 40) {
					item.GetChild (j).GetComponent<SpriteRenderer> ().sprite = IngredientSprite (ingredient.ID);
				}
			}
		}
		if (teaPot != null) {
			teaPot.sprite = teaPotSprites [appliances [0].upgradeLevel];
		}
	}

	/// <summary>
	/// The sprite of ingredient 35 to 40 at its upgrade level (ingredient upgrade ID - 35).
	/// </summary>
	Sprite IngredientSprite (int id)
	{
		Sprite[][] tables = { tofuSprites, fishSprites, steakSprites, bokchoySprites, soygravySprites, noodlesSprites };
		return tables [id - 35] [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [id - 35].upgradeLevel];
	}

	void CheckAllCoinsCollected ()
	{
		CustomerSpawnHandler.instance.CheckAllCoinsCollected (this);
	}

	// Ends of the serving windows CheckProduct opens with Invoke.
	void CheckNoOfTofuServedIn7Seconds ()
	{
		MissionSystemManager.instance.CheckNoOfTofuServedIn7Seconds ();
	}

	void CheckNoOfGreenTeaServedIn8Seconds ()
	{
		MissionSystemManager.instance.CheckNoOfGreenTeaServedIn8Seconds ();
	}

	void CheckNoOfPuddingServedIn2Seconds ()
	{
		MissionSystemManager.instance.CheckNoOfPuddingServedIn2Seconds ();
	}

	/// <summary>
	/// Puts back the order bubble enlarged while an item hovers over its customer.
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
	/// Fills every cup of the green tea dispenser at the start of the level.
	/// </summary>
	public void StartPreparingMainBeverage ()
	{
		KitchenCommon.FillAllCups ();
	}

	public void CheckForItemUnlocking (int levelNo)
	{
		CustSupport.CheckForItemUnlockingAsian (Global.cityID, levelNo);
	}

	/// <summary>
	/// Before the kitchen is left or replayed: drops what is in hand and ends the serving windows
	/// whose timers die with the scene, so the next level starts them afresh.
	/// </summary>
	public void ResetProgress ()
	{
		CancelInvoke ();
		StopAllCoroutines ();
		isPressed = false;
		isTraversing = false;
		ResetCustomerOrderScale ();
		resetSelected1 ();
		Global.noOfTofuServedIn7Seconds = 0;
		Global.noOfGreenTeaServedIn8Seconds = 0;
		Global.noOfPuddingServedIn2Seconds = 0;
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
