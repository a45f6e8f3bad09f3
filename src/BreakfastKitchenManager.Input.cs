using UnityEngine;
using System.Collections;

/// <summary>
/// The rest of the breakfast kitchen (city 7): the scene references, the sprite tables, the pans,
/// the hand-over helpers the release handlers call, and the input join. The frame update picks up
/// what lies under the pointer, drags it and hands the release to OnMouseUpCustom, which sends a
/// refused item back through TraverseBack and OnMouseUpCustom1. Dishes, drinks, pancakes, pastries
/// and the toast, tomato and bean portions are carried as copies; the eggs, bacon and sausages in the
/// pans and in storage are carried themselves.
/// </summary>
public partial class BreakfastKitchenManager : MonoBehaviour
{
	public static BreakfastKitchenManager instance;

	public InputType inputType = InputType.SelectAndPut;
	public GameObject resultScreen;
	public GameObject dustbin;
	public GameObject refillSpecialItem;
	/// <summary>
	/// The plates ("Plate" in their names), each with PlateDetails and a child "Item" holding the
	/// ProductManager of the breakfast on it.
	/// </summary>
	public Transform[] slab;
	/// <summary>
	/// The egg pans (appliance 1, as many in use as its capacity), the bacon and the sausage pans
	/// (appliance 5); each has FryingPanDetails and the food frying in it as child 0.
	/// </summary>
	public Transform[] fryingPan;
	public Transform[] baconPan;
	public Transform[] sausagePan;
	/// <summary>
	/// The food warmer's places ("Storage1" to "Storage4"), each holding one cooked item as child 0;
	/// storageItemScale is the scale a stored item is drawn at, by place.
	/// </summary>
	public Transform[] storage;
	public Vector2[] storageItemScale = { new Vector2 (1f, 1f), new Vector2 (1f, 1f), new Vector2 (1f, 1f), new Vector2 (1f, 1f) };
	public GameObject[] sausageForCheckMission;
	public GameObject[] smoothiesForCheckMission = new GameObject[0];
	public GameObject[] cornForCheckMission = new GameObject[0];
	public ScaleCustomer[] scaleCustomers = new ScaleCustomer[0];
	public float platesOrignalScale = 1f;
	/// <summary>
	/// The camera distance given to ScreenToWorldPoint, and how many pixels above the pointer the
	/// dragged item is held.
	/// </summary>
	public float scaleOffset = 10f;
	public float offsetY = 0f;

	#region Sprite tables
	// Indexed by upgrade level; burntSprites holds the burnt egg, bacon and sausage.
	public Sprite[] plateSprites = new Sprite[4];
	public Sprite[] breakfastEggSprites = new Sprite[4];
	public Sprite[] friedTomatoeskSprites = new Sprite[4];
	public Sprite[] toastSprites = new Sprite[4];
	public Sprite[] baconSprites = new Sprite[4];
	public Sprite[] sausageSprites = new Sprite[4];
	public Sprite[] bakedBeansSprites = new Sprite[4];
	public Sprite[] burntSprites = new Sprite[3];
	public Sprite[] orangeJuiceDeliverySprite = new Sprite[4];
	public Sprite[] pancakeDelivarySprite = new Sprite[4];
	public Sprite[] danishPastryDeliverySprite = new Sprite[4];
	#endregion

	#region Selection state
	// selectedObject is what is carried; itemSelected is where it came from (the same object for a
	// pan or storage item). isItemSelected marks a copy of a dish, drink, pancake or pastry whose
	// source is hidden meanwhile. scaleX/scaleY keep the carried item's scale while doScale is off.
	GameObject selectedObject;
	GameObject itemSelected;
	bool isItemSelected;
	RaycastHit hit1;
	bool moved;
	bool matched;
	bool shouldMove;
	bool checkWithPlate;
	bool canMatchWithCustomers;
	bool isRefillButtonPressed;
	bool wrongDelivery = true;
	bool shouldPlaySFX;
	bool playPlatePutDownSound;
	bool doScale = true;
	bool isPressed;
	float scaleX;
	float scaleY;
	int counterForEmptyGrill;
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

	void Start ()
	{
		// The sausages watched for the food warmer mission are the stored items.
		if (sausageForCheckMission == null || sausageForCheckMission.Length == 0 || !sausageForCheckMission [0].GetComponent<IngredientDetails> ()) {
			sausageForCheckMission = new GameObject[storage.Length];
			for (int i = 0; i < storage.Length; i++) {
				sausageForCheckMission [i] = storage [i].GetChild (0).gameObject;
			}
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
			if (isPressed && selectedObject != null) {
				OnMouseDragCustom ();
			}
		} else if (Input.GetMouseButtonUp (0) && isPressed) {
			isPressed = false;
			Release ();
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
		isRefillButtonPressed = obj.name.Equals ("DanishPastryRefillButton");
		if (obj.GetComponent<CoinValue> ()) {
			CustomerSpawnHandler.instance.CollectCoin (obj.GetComponent<CoinValue> ());
		} else if (obj.GetComponent<SpecialItem2> () || (parent != null && parent.GetComponent<SpecialItem2> ())) {
			// The pastries are named "SpecialItem2..." as the release handlers expect.
			Transform piece = KitchenCommon.FrontPiece (obj, Global.BreakfastDanishPastryCount);
			if (piece != null) {
				PickUp (piece.gameObject, true);
			}
		} else if (obj.GetComponent<PlateDetails> () || (parent != null && parent.GetComponent<PlateDetails> ())) {
			Transform item = (obj.GetComponent<PlateDetails> () ? obj.transform : parent).FindChild ("Item");
			ProductManager dish = item != null ? item.GetComponent<ProductManager> () : null;
			if (dish != null && item.gameObject.activeSelf && dish.ingredientIDs != null && dish.ingredientIDs.Count > 0) {
				PickUp (item.gameObject, true);
			}
		} else if (obj.GetComponent<ProductDetails> ()) {
			// Drinks and pancakes wait on their dispenser or tray until they are ready.
			if (obj.GetComponent<ProductDetails> ().isPreparedItem) {
				PickUp (obj, true);
			}
		} else if (obj.GetComponent<IngredientDetails> ()) {
			int id = obj.GetComponent<IngredientDetails> ().ID;
			bool inPan = parent != null && (parent.GetComponent<FryingPanDetails> () || (parent.parent != null && parent.parent.GetComponent<AutoCookerManager> ()));
			if (inPan || (parent != null && parent.name.Contains ("Storage"))) {
				// Only cooked (or burnt) food leaves a pan.
				if (!obj.name.Equals ("Frying")) {
					PickUpItself (obj);
				}
			} else if (id == 51 || id == 54 || id == 55) {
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
		playPlatePutDownSound = source.GetComponent<ProductManager> () != null;
		destinationPos = source.transform.position;
		selectedObject = KitchenCommon.DragCopy (source);
		KeepScale ();
		if (product) {
			ShowItem (false);
		}
		SoundManager.instance.PlaySFX (SoundState.SFX_PICK1);
	}

	/// <summary>
	/// Takes a pan or storage item itself in hand; it goes back to itemPos. Its collider is off
	/// while it is carried, so the drop raycast sees what lies under it.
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
		SoundManager.instance.PlaySFX (SoundState.SFX_BREAKFAST_COSTER);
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
	/// that may take the ingredient, and the customer and order bubble asking for the dish.
	/// </summary>
	void OnMouseDragCustom ()
	{
		if (resultScreen.activeSelf || !GameManager.canGoInside || inputType != InputType.SelectAndPut) {
			return;
		}
		if (KitchenCommon.FollowPointer (selectedObject, mousePositionPressed, scaleOffset, offsetY, true)) {
			moved = true;
			shouldPlaySFX = true;
		}
		ResetCustomerOrderScale ();
		scaledObj = null;
		for (int i = 0; i < slab.Length; i++) {
			slab [i].localScale = new Vector3 (platesOrignalScale, platesOrignalScale, slab [i].localScale.z);
		}
		for (int i = 0; i < scaleCustomers.Length; i++) {
			scaleCustomers [i].customerobj.localScale = new Vector3 (scaleCustomers [i].originalScaleX, scaleCustomers [i].originalScaleY, 1f);
		}
		customerScaledObj = null;
		bool overBin = false;
		RaycastHit hit;
		if (Physics.Raycast (new Vector3 (selectedObject.transform.position.x, selectedObject.transform.position.y, -5f), Vector3.forward, out hit, 5f)) {
			Transform target = hit.collider.transform;
			overBin = target.name.Contains ("DustBin");
			if (target.GetComponent<PlateDetails> () && !isItemSelected) {
				target.localScale = new Vector3 (platesOrignalScale + 0.125f, platesOrignalScale + 0.125f, target.localScale.z);
			} else if (target.name.Contains ("Customer") && canMatchWithCustomers) {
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
	/// Hands the release to OnMouseUpCustom. A carried item's own collider comes back on after the
	/// drop test, and an item dropped over nothing at all (no branch of the handler) slides back.
	/// </summary>
	void Release ()
	{
		GameObject held = selectedObject;
		bool itself = held != null && held == itemSelected;
		RaycastHit landing;
		bool lands = held == null || !moved || Physics.Raycast (new Vector3 (held.transform.position.x, held.transform.position.y, -5f), Vector3.forward, out landing, 5f);
		OnMouseUpCustom ();
		if (itself && held != null) {
			held.GetComponent<BoxCollider> ().enabled = true;
		}
		if (!lands && selectedObject != null) {
			StartCoroutine (TraverseBack ());
		}
	}

	/// <summary>
	/// Hides (show false) or shows again the source of a carried copy: a breakfast with its plate,
	/// a pancake with its tray, a juice cup with its shadow, a pastry with its shadow.
	/// </summary>
	void ShowItem (bool show)
	{
		Transform holder = itemSelected.transform.parent;
		if (itemSelected.name.Equals ("Item")) {
			itemSelected.SetActive (show);
			holder.GetComponent<SpriteRenderer> ().enabled = show;
			return;
		}
		itemSelected.GetComponent<SpriteRenderer> ().enabled = show;
		if (holder == null) {
			return;
		}
		if (holder.parent != null && holder.parent.GetComponent<PotatoWedgesManager> ()) {
			holder.GetComponent<SpriteRenderer> ().enabled = show;
		}
		if (holder.FindChild ("Shadow") != null) {
			holder.FindChild ("Shadow").gameObject.SetActive (show);
		}
		if (holder.GetComponent<SpecialItem2> ()) {
			int position = Mathf.Max (Global.totalCakeSlices - Global.BreakfastDanishPastryCount, 0);
			if (position < SpecialItem2.instance.shadowObj.Length) {
				SpecialItem2.instance.shadowObj [position].SetActive (show);
			}
		}
	}

	/// <summary>
	/// Shows the carried copy's source again; after a delivery (isItemSelected cleared) the
	/// selection is let go as well.
	/// </summary>
	void EnableItem ()
	{
		if (itemSelected != null && itemSelected != selectedObject) {
			ShowItem (true);
		}
		if (!isItemSelected) {
			itemSelected = null;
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
	/// Puts the item back at once, at the end of the slide: a pan or storage item returns to its
	/// place at its own scale, a copy's source is shown again and the copy destroyed.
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
			itemSelected = null;
			scaleX = 0;
			scaleY = 0;
			doScale = true;
		} else {
			if (isItemSelected && itemSelected != null) {
				ShowItem (true);
			}
			DestroySelected ();
		}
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
	/// An ingredient dropped on a plate goes on the breakfast when the plate's rules take it
	/// (ProductManager.SetPlateItemsForBreakfastStreet); an empty plate always takes one. True
	/// when it was used up.
	/// </summary>
	bool PutOnPlate (Transform target)
	{
		IngredientDetails ingredient = selectedObject.GetComponent<IngredientDetails> ();
		Transform item = target.FindChild ("Item");
		if (ingredient == null || ingredient.ID == -1 || item == null) {
			return false;
		}
		ProductManager dish = item.GetComponent<ProductManager> ();
		int before = dish.ingredientIDs.Count;
		if (before == 0) {
			dish.canPutIngredients = true;
		}
		dish.SetPlateItemsForBreakfastStreet (ingredient.ID);
		if (dish.ingredientIDs.Count == before) {
			return false;
		}
		target.GetComponent<PlateDetails> ().isEmpty = false;
		UseUpSelected ();
		return true;
	}

	/// <summary>
	/// The release put an ingredient on a plate; refused, it slides back.
	/// </summary>
	void PutSelectedToTarget (Transform target)
	{
		if (!PutOnPlate (target)) {
			resetSelected ();
		}
	}

	/// <summary>
	/// The same at the end of a slide; refused, it is put back at once.
	/// </summary>
	void PutSelectedToTarget1 (Transform target)
	{
		if (!PutOnPlate (target)) {
			resetSelected1 ();
		}
	}

	/// <summary>
	/// The carried item was used: a copy is destroyed, a pan item leaves its pan free (or its auto
	/// cooker pan cooking again) and a storage item leaves its place empty.
	/// </summary>
	void UseUpSelected ()
	{
		if (selectedObject == itemSelected) {
			Transform holder = selectedObject.transform.parent;
			selectedObject.transform.position = itemPos;
			selectedObject.transform.localScale = new Vector3 (scaleX, scaleY, selectedObject.transform.localScale.z);
			selectedObject.GetComponent<SpriteRenderer> ().sprite = null;
			selectedObject.GetComponent<BoxCollider> ().enabled = true;
			if (holder.GetComponent<FryingPanDetails> ()) {
				holder.GetComponent<FryingPanDetails> ().ResetAfterPuttingInRightPlace ();
			} else if (holder.parent != null && holder.parent.GetComponent<AutoCookerManager> ()) {
				AutoCookerManager.instance.ResetAfterPuttingOnRightPlace (selectedObject.name.Contains ("Egg") ? 0 : (selectedObject.name.Contains ("Bacon") ? 1 : 2));
			} else if (holder.name.Contains ("Storage")) {
				holder.GetComponent<BoxCollider> ().enabled = true;
				selectedObject.GetComponent<IngredientDetails> ().ID = -1;
				selectedObject.GetComponent<IngredientDetails> ().price = 0;
				selectedObject.name = "Cooked Ingredients";
			}
			selectedObject.SetActive (false);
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
	/// A breakfast dropped in the bin empties its plate, pan, storage and ingredient items are
	/// thrown away; drinks, pancakes and pastries go back.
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
	/// A tap on the raw eggs, bacon or sausages puts one in the first free pan of its kind; it is
	/// cooked after the pan's preparation time and burns Global.dishBurnTime seconds later.
	/// </summary>
	void PutInPan (int id)
	{
		Transform[] pans = id == 51 ? fryingPan : (id == 54 ? baconPan : sausagePan);
		ApplianceUpgrade panUpgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [id == 51 ? 1 : 5];
		for (int i = 0; pans != null && i < pans.Length && i < panUpgrade.capacity [panUpgrade.upgradeLevel]; i++) {
			FryingPanDetails pan = pans [i].GetComponent<FryingPanDetails> ();
			if (pan != null && pans [i].gameObject.activeInHierarchy && !pan.isPanOccupied) {
				pan.isPanOccupied = true;
				if (pan.GetComponent<BoxCollider> ()) {
					pan.GetComponent<BoxCollider> ().enabled = false;
				}
				pan.StartCoroutine (Fry (pans [i].GetChild (0).gameObject, id, panUpgrade.preprationTime [panUpgrade.upgradeLevel]));
				return;
			}
		}
	}

	// Runs on the pan's FryingPanDetails, so freeing the pan stops it.
	IEnumerator Fry (GameObject food, int id, float cookTime)
	{
		int kind = id == 51 ? 0 : (id == 54 ? 1 : 2);
		string[] cookedNames = { "Eggs", "Bacon", "Sausage" };
		string[] burntNames = { "Egg_Burnt", "Bacon_Burnt", "Sausage_Burnt" };
		Sprite[] sprites = kind == 0 ? breakfastEggSprites : (kind == 1 ? baconSprites : sausageSprites);
		IngredientDetails details = food.GetComponent<IngredientDetails> ();
		food.name = "Frying";
		details.ID = -1;
		food.GetComponent<SpriteRenderer> ().sprite = sprites [UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [id - 51].upgradeLevel];
		food.SetActive (true);
		SoundManager.instance.PlaySFX (SoundState.SFX_HOT_PLATE);
		yield return new WaitForSeconds (cookTime);
		food.name = cookedNames [kind];
		details.ID = id;
		SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
		yield return new WaitForSeconds (Global.dishBurnTime);
		// Food in hand burns only once it is back in the pan.
		while (selectedObject == food) {
			yield return null;
		}
		food.name = burntNames [kind];
		details.ID = -1;
		food.GetComponent<SpriteRenderer> ().sprite = burntSprites [kind];
		SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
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
	/// The level starts: every juice cup fills, and the egg pan and food warmer missions start
	/// watching.
	/// </summary>
	public void StartPreparingMainBeverage ()
	{
		KitchenCommon.FillAllCups ();
		Global.isBreakfastEggPanEmptyFor6Sec = false;
		counterForEmptyGrill = 0;
		StartCoroutine (CheckEmptyEggPan ());
		StartCoroutine (CheckTimeForSausagePuttingOnTheTable ());
	}

	public void CheckForItemUnlocking (int levelNo)
	{
		CustSupport.CheckForItemUnlockingBreakfast (Global.cityID, levelNo);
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
		ResetCustomerOrderScale ();
		scaledObj = null;
		if (selectedObject != null && selectedObject == itemSelected) {
			resetSelected1 ();
		} else {
			DestroySelected ();
		}
		itemSelected = null;
		isItemSelected = false;
		Global.noOfBreakfast2EggsServeIn3Seconds = 0;
		Global.noOfBreakfast2JuiceServeIn2Seconds = 0;
		Global.noOfBreakfast2PancakeServeIn7Seconds = 0;
		Global.noOfBreakfast4SausageServeIn6Seconds = 0;
		Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds = 0;
		Global.noOfBreakfastCustomerServeIn1Seconds = 0;
	}
}
