using System.Collections.Generic;

/// <summary>
/// One customer of a level. CustomerHandler builds two of these per row of the level file: the live
/// entry in customerDetails, which the kitchens change while serving, and the untouched copy in
/// customerDetailsForTotal that the delay and served-item counts are measured against.
/// </summary>
[System.Serializable]
public class CustomerDetail
{
	public int Id;
	/// <summary>
	/// Items still owed. The kitchens count it down and remove the served id from ItemID.
	/// </summary>
	public int NumberOfItemOrdered;
	public float WaitingTime;
	public float SpawnTime;
	public List<int> ItemID;
	/// <summary>
	/// The whole order as placed (product ids as text, the names the order items get), kept for
	/// analytics after ItemID has shrunk.
	/// </summary>
	public List<string> ItemName;
	public bool IsSpawned;
	public bool IsOrdered;
	public bool IsServed;
	public bool IsWaitingTimeOver;
	public int BillAmount;
	public int TipAmount;
	public bool IsCoinCollected;
	public int XP;
	public int SpecialItemID;
	public bool IsOrderedSpecialItem;
	public bool IsServedSpecialItem;
	public float TipTimeIncreased;
	public bool IsWaitingTimeOverForSpecialItem;

	public CustomerDetail(int id, int numberOfItemOrdered, float waitingTime, float spawnTime, int[] itemID,
		bool isSpawned, bool isOrdered, bool isServed, bool isWaitingTimeOver, int billAmount, int tipAmount,
		bool isCoinCollected, int xp, int specialItemID, bool isOrderedSpecialItem, bool isServedSpecialItem,
		float tipTimeIncreased, bool isWaitingTimeOverForSpecialItem)
	{
		Id = id;
		NumberOfItemOrdered = numberOfItemOrdered;
		WaitingTime = waitingTime;
		SpawnTime = spawnTime;
		// Each entry gets its own lists, so serving from the live entry leaves the total copy whole.
		ItemID = new List<int>(itemID);
		ItemName = new List<string>();
		for (int i = 0; i < itemID.Length; i++)
		{
			ItemName.Add(itemID[i] + "");
		}
		IsSpawned = isSpawned;
		IsOrdered = isOrdered;
		IsServed = isServed;
		IsWaitingTimeOver = isWaitingTimeOver;
		BillAmount = billAmount;
		TipAmount = tipAmount;
		IsCoinCollected = isCoinCollected;
		XP = xp;
		SpecialItemID = specialItemID;
		IsOrderedSpecialItem = isOrderedSpecialItem;
		IsServedSpecialItem = isServedSpecialItem;
		TipTimeIncreased = tipTimeIncreased;
		IsWaitingTimeOverForSpecialItem = isWaitingTimeOverForSpecialItem;
	}
}
