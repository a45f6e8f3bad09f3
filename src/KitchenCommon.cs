using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Steps the kitchen managers share: carrying a copy with the pointer, taking a special item,
/// billing and settling a customer, sprite names, and filling the cups at the start of a level.
/// </summary>
public static class KitchenCommon
{
	/// <summary>
	/// A copy of source to carry, at its world scale, shown, with its colliders off so that the
	/// drop raycast does not hit the copy itself.
	/// </summary>
	public static GameObject DragCopy (GameObject source)
	{
		GameObject copy = Object.Instantiate<GameObject> (source, source.transform.position, source.transform.rotation);
		copy.transform.localScale = source.transform.lossyScale;
		copy.SetActive (true);
		foreach (BoxCollider box in copy.GetComponentsInChildren<BoxCollider> (true)) {
			box.enabled = false;
		}
		return copy;
	}

	/// <summary>
	/// Once the pointer has left pressedAt, obj follows it, offsetY pixels above (scaleOffset is the
	/// camera distance), drawn over the kitchen when onTop; true when it moved.
	/// </summary>
	public static bool FollowPointer (GameObject obj, Vector3 pressedAt, float scaleOffset, float offsetY, bool onTop)
	{
		Vector3 pointer = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, scaleOffset);
		if (pointer == pressedAt) {
			return false;
		}
		Vector3 world = Camera.main.ScreenToWorldPoint (new Vector3 (pointer.x, pointer.y + offsetY, scaleOffset));
		obj.transform.position = new Vector3 (world.x, world.y, obj.transform.position.z);
		if (onTop && obj.GetComponent<SpriteRenderer> ()) {
			obj.GetComponent<SpriteRenderer> ().sortingOrder = 20;
		}
		return true;
	}

	/// <summary>
	/// The front piece of a special item tray holding count pieces (obj is the tray or any piece of
	/// it), made SpecialItem2's selected piece; null when the tray holds none.
	/// </summary>
	public static Transform FrontPiece (GameObject obj, int count)
	{
		Transform tray = obj.GetComponent<SpecialItem2> () ? obj.transform : obj.transform.parent;
		if (count <= 0 || count > tray.childCount) {
			return null;
		}
		Transform piece = tray.GetChild (tray.childCount - count);
		SpecialItem2.instance.selectedPeace = piece;
		return piece;
	}

	public static void AddBill (int customerID, int price, int XP)
	{
		CustomerHandler.instance.customerDetails [customerID].BillAmount += price;
		CustomerHandler.instance.customerDetailsForTotal [customerID].BillAmount += price;
		CustomerHandler.instance.customerDetails [customerID].XP += XP;
		CustomerHandler.instance.customerDetailsForTotal [customerID].XP += XP;
	}

	/// <summary>
	/// The special item offered after the order (a dessert) is billed on top of it and never counts
	/// as one of its items; false when the customer was not offered it or its time is over.
	/// </summary>
	public static bool ServeSpecialItem (Transform customer, ProductDetails item)
	{
		MoveCustomer moveCustomer = customer.GetComponent<MoveCustomer> ();
		List<SpecialItemDetail> special = moveCustomer.customerOrderedSpecialItem;
		if (special == null || !special [0].IsOrdered || special [0].IsTimeOver) {
			return false;
		}
		special [0].IsServed = true;
		CustomerHandler.instance.customerDetails [moveCustomer.customerID].IsServedSpecialItem = true;
		CustomerHandler.instance.customerDetailsForTotal [moveCustomer.customerID].IsServedSpecialItem = true;
		AddBill (customer.GetComponent<CustomerID> ().ID, item.price, item.XP);
		SoundManager.instance.PlaySFX (SoundState.SFX_SELECT_APPETIZER);
		moveCustomer.DestroySpecialItem ();
		return true;
	}

	/// <summary>
	/// Takes a served item off the customer's order. Each item still to come buys the customer
	/// increaseWaitingTime, capped at the full patience; the last one settles the customer, with a
	/// tip of 4 when served within the first half of the patience. The tip, or -1 while items remain.
	/// </summary>
	public static int SettleItem (Transform customer, int orderID, float[] increaseWaitingTime)
	{
		int customerID = customer.GetComponent<CustomerID> ().ID;
		CustomerDetail detail = CustomerHandler.instance.customerDetails [customerID];
		CustomerDetail total = CustomerHandler.instance.customerDetailsForTotal [customerID];
		MoveCustomer moveCustomer = customer.GetComponent<MoveCustomer> ();
		if (detail.NumberOfItemOrdered <= 0) {
			return -1;
		}
		detail.ItemID.Remove (orderID);
		int itemsLeft = detail.NumberOfItemOrdered - 1;
		detail.NumberOfItemOrdered = itemsLeft;
		if (itemsLeft != 0) {
			float bonus = increaseWaitingTime [Mathf.Min (itemsLeft, increaseWaitingTime.Length - 1)];
			detail.WaitingTime = Mathf.Min (detail.WaitingTime + bonus, total.WaitingTime);
			moveCustomer.increaseBy = bonus * moveCustomer.decreamentAmount;
			return -1;
		}
		int tip = (total.WaitingTime / 2 < detail.WaitingTime) ? 4 : 0;
		detail.IsServed = true;
		total.IsServed = true;
		detail.TipAmount = tip;
		total.TipAmount = tip;
		Global.totalNoOfCustomersServed++;
		Global.noOfCustomersServedInCurrentLevel++;
		Global.tipEarnedInCurrentLevel += tip;
		Global.totalTipsEarned += tip;
		Global.totalTipRecievedInALevel += tip;
		if (tip > 0) {
			Global.noOfCustomerWhoPayedTipInALevel++;
		}
		GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.serveACustomers);
		return tip;
	}

	/// <summary>
	/// A served customer walks out to one of the two exits, back on its own sorting layer.
	/// </summary>
	public static void SendAway (MoveCustomer moveCustomer)
	{
		moveCustomer.isGoing = true;
		SpriteRenderer[] sprites = GameManager.instance.customerSpriteHandler [moveCustomer.customerNumber].sprites;
		for (int z = 0; z < sprites.Length; z++) {
			sprites [z].sortingLayerName = Global.defaultCharacterLayer [moveCustomer.customerNumber];
		}
		moveCustomer.target = moveCustomer.customerGoingTarget [Random.Range (0, 2)];
	}

	/// <summary>
	/// The sprite names "stem_0" .. "stem_(count-1)", one per upgrade level.
	/// </summary>
	public static string[] SpriteNames (string stem, int count)
	{
		string[] names = new string[count];
		for (int i = 0; i < count; i++) {
			names [i] = stem + "_" + i;
		}
		return names;
	}

	/// <summary>
	/// Starts filling every cup of the kitchen's drink dispenser that is in view.
	/// </summary>
	public static void FillAllCups ()
	{
		for (int i = 0; BeverageManager.instance != null && i < BeverageManager.instance.colaDispencer.Length; i++) {
			if (BeverageManager.instance.colaDispencer [i].activeInHierarchy) {
				BeverageManager.instance.StartNow (i);
			}
		}
	}
}
