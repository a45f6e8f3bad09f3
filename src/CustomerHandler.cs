using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene singleton. The first instance to run Awake, or the one FindObjectOfType returns on first
/// access, becomes instance. WaitTimeOver also reads its lists through instance rather than this,
/// so both must refer to the same object.
/// </summary>
public class CustomerHandler : MonoBehaviour
{
    /// <summary>
    /// Number of children a pooled customer transform has of its own before GetOrder parents
    /// callout items to it. WaitTimeOver destroys every child from this index up. Awake sets it to
    /// 8 for cities 3 and 4 and to 7 for every other city; because it is static, the value carries
    /// over to later scenes until the next Awake rewrites it.
    /// </summary>
    public static int customerDefaultChildCount = 7;
	/// <summary>
	/// Falls back to a scene search when _instance is unset or refers to a destroyed object, since
	/// a UnityEngine.Object converts to false in both cases. When no CustomerHandler exists in the
	/// scene, the getter returns null and callers must cope with that.
	/// </summary>
	public static CustomerHandler instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType<CustomerHandler> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Claims the singleton only when none is set, so a second CustomerHandler leaves the first in
	/// place. Even then it still rewrites the static child count for the current city.
	/// </summary>
	void Awake ()
	{
		if(!_instance)
		{
			_instance = this;
		}
		// For cities 3 and 4, WaitTimeOver keeps the first eight children of each customer and
		// destroys from index 8 up; for every other city it keeps seven and starts at index 7.
		if((Global.cityID == 4)||(Global.cityID == 3)){
            customerDefaultChildCount = 7 + 1;
        }
		else{
            customerDefaultChildCount = 7;
        }
	}

	/// <summary>
	/// Backing field for instance. Awake or the getter's scene search sets it.
	/// </summary>
	private static CustomerHandler _instance;

	/// <summary>
	/// Live per-customer state, indexed by position in the list. Entries change during play:
	/// IsSpawned and IsOrdered are set at spawn, WaitingTime gains the upgrade bonus, and Id
	/// becomes -1 when the customer leaves. LoadLevel replaces the list object, so references taken
	/// before StartLevel keep the old entries.
	/// </summary>
	public List<CustomerDetail> customerDetails;
	/// <summary>
	/// Parallel list built from the same rows with separate CustomerDetail objects. Index i here
	/// describes the same customer as customerDetails[i]. WaitTimeOver subtracts live values from
	/// these to get items served and delivery delay, so every append must go to both lists in the
	/// same order.
	/// </summary>
	public List<CustomerDetail> customerDetailsForTotal;
	/// <summary>
	/// Customers already given a pooled transform. GetCustomerToBeCome adds to it and returns this
	/// same list object, and a customer found here is never spawned twice. LoadLevel does not clear
	/// it.
	/// </summary>
	private List<CustomerDetail> cDetails = new List<CustomerDetail> ();
	/// <summary>
	/// Pool of customer transforms. An index into this array is stored as
	/// MoveCustomer.customerNumber, which WaitTimeOver uses to index GameManager's
	/// customerSpriteHandler and Global.defaultCharacterLayer, so those arrays must follow the same
	/// order.
	/// </summary>
	public Transform[] Customers;
	/// <summary>
	/// Callout prefab table. GetOrder maps a product id to an index in several ways: the id itself,
	/// the id minus 39, 66, 189 or 245, or a fixed index such as 24 or 25. The direct lookups reach
	/// item[244], so the array needs at least 245 entries.
	/// </summary>
	public GameObject[] item;
	/// <summary>
	/// Snapshot of each customer's ordered item count, taken by StartLevel right after LoadLevel,
	/// so it includes any extra customers added for upgrades. It is static and therefore shared by
	/// all instances.
	/// </summary>
	private static int[] customerItemOrderNumber;
	/// <summary>
	/// Time.time when this component started. Spawn times are measured from this moment, so the
	/// spawn clock starts at Start, not at StartLevel.
	/// </summary>
	public float startTime;
	/// <summary>
	/// Seconds elapsed since startTime, as of the last GetCustomerToBeCome call. It stays frozen
	/// while onboarding disables the timer, which holds every spawn comparison where it was.
	/// </summary>
	public float time;
    public List<SpecialItemDetail> customerOrderedSpecialItem = new List<SpecialItemDetail>();
    /// <summary>
    /// Scratch set of customer indices already chosen for a special item during LoadLevel. Each
    /// city block clears it when done, so the next load starts with an empty set.
    /// </summary>
    private List<int> customerDemandingSpecialItem = new List<int>();

    /// <summary>
    /// Entry point for a level. LoadLevel must run first, because the snapshot array is sized from
    /// the customer list it rebuilds, including customers added for interior upgrades.
    /// </summary>
    public void StartLevel(){
        LoadLevel();
        customerItemOrderNumber = new int[customerDetails.Count];
        // Copies each count in list order, e.g. orders of 2, 1 and 3 items give {2, 1, 3}.
        for (int i = 0; i < customerItemOrderNumber.Length; i++){
            customerItemOrderNumber[i] = customerDetails[i].NumberOfItemOrdered;
        }
    }
    
	/// <summary>
	/// Starts the spawn clock. Spawn times in the level table count seconds from this moment.
	/// </summary>
	void Start ()
	{
		startTime = Time.time;
	}

    /// <summary>
    /// Rebuilds the customer lists for the current city and level and sets the level targets. The
    /// order of steps matters: rows are parsed, special items go only to table customers, upgrade
    /// bonuses are added to those, and only then are extra customers appended. The extras copy
    /// customer 0's already raised waiting time, so they do not get the bonus twice.
    /// </summary>
    void LoadLevel()
    {
        int noOfSpecialItemToCreateOrder = 0;
        // Per-level counters in Global are zeroed before any special item is assigned, because the
        // city blocks below increment some of them, such as the cheesecake and chocolate truffle
        // order counts.
        Global.noOfGarlicBreadOrderedInALevel = 0;
        Global.noOfPastaOrderedInALevel = 0;
        Global.noOfCheeseCakeOrderedInALevel = 0;
        Global.noOfCheeseCakeServedInALevel = 0;
        Global.noOfChocolateTruffleOrderedInALevel = 0;
        Global.noOfChocolateTruffleServedInALevel = 0;
        Global.noOfCustomersGaveTipInALevel = 0;
        Global.isCustomerWentSad = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 = false;
        Global.noOfKidServedInALevel = 0;
        Global.noOfKidServedInSandwichStreetALevel = 0;
        Global.customersComingOrederInAsianStreat = 0;
        Global.noOfWomenServedInALevelBreakFast = 0;
        Global.totalTipPayableInALevel = 0;
        UpgradeManager.extraTipAmount = 0;
        // Fresh list objects, so anything still holding the previous level's lists keeps the old
        // entries. The Clear calls that follow act on these new, empty lists.
        customerDetails = new List<CustomerDetail>();
        customerDetailsForTotal = new List<CustomerDetail>();
        Global.totalNoOfCustomers = 0;
        customerDetails.Clear();
        customerDetailsForTotal.Clear();
        // Used only by city 1. While the first pizza order onboarding is not done, the value is 1,
        // so the special-item draw starts at index 1 and customer 0 keeps its plain order.
        int startCustomerNumber = 0;
        if (Global.isPizzaFirstOrderOnBoardingDone)
        {
            startCustomerNumber = 0;
        }
        else {
            startCustomerNumber = 1;
        }
        // Each row of LevelData.level holds strings: column 0 the customer id, 1 the number of
        // products, 2 the waiting time, 3 the spawn time, and 4 the product ids separated by '|'.
        // int.Parse throws on any malformed cell, so one bad cell stops the whole load.
        for (int i = 0; i < LevelData.maxCustomer; i++)
		{
			int id = int.Parse (LevelData.level[i,0]);
            int noOfProductsInCustomerOrder = int.Parse(LevelData.level[i, 1]);
            int waitingTime = int.Parse (LevelData.level[i,2]);
			int spawnTime = int.Parse (LevelData.level[i,3]);
            // The array is sized by column 1, not by how many ids column 4 holds. More ids than
            // the count throws IndexOutOfRangeException, and fewer leaves trailing zeros, which
            // GetOrder treats as product 0. For example, a count of 2 with "13|24" gives {13, 24}.
            int[] productID = new int[noOfProductsInCustomerOrder];
            string orderProductID = LevelData.level[i, 4];
            string[] orderProductIDCount = orderProductID.Split(new char[] { '|' });
            for (int k = 0 ; k < orderProductIDCount.Length ; k++)
			{
                 // Trim lets the table put spaces around the separators, so "13 | 24" parses the
                 // same as "13|24".
                 string s = orderProductIDCount[k].Trim();
                 productID[k] = int.Parse(s);
            }
            // Two CustomerDetail objects are built from the same values: the first is the live
            // entry and the second keeps the starting values used for totals. All flags start
            // false and all counters at zero; the city switch below fills special-item fields on
            // the live entry only.
            customerDetails.Add(new CustomerDetail(id, noOfProductsInCustomerOrder, waitingTime, spawnTime, productID, false, false, false, false, 0, 0, false, 0, 0, false, false, 0, false));
            customerDetailsForTotal.Add(new CustomerDetail(id, noOfProductsInCustomerOrder, waitingTime, spawnTime, productID, false, false, false, false, 0, 0, false, 0, 0, false, false, 0, false));
        }
        // Each city has its own special item and unlock flag, and the block is skipped while that
        // item is locked; a cityID without a case assigns no special items. Every case works the
        // same way: pick 25% or 35% with equal chance, take that share of the customer count
        // rounded down, and give that many distinct random customers the item.
        switch (Global.cityID)
        {
            case 0:
                if ((Global.IsSpecialItem_1_Unlocked != 0) || (Global.IsSpecialItem_2_Unlocked != 0))
                {
                    int customerLength = customerDetails.Count;
                    // Random.Range with int arguments excludes the upper bound, so this returns 0
                    // or 1 with equal chance.
                    int percentageToBeOrdered = Random.Range(0, 2);
                    int percentageToBeUsed = 0;
                    if (percentageToBeOrdered == 0)
                    {
                        percentageToBeUsed = 25;
                    }
                    else
                    {
                        percentageToBeUsed = 35;
                    }
                    // Integer division rounds down. With 10 customers, 35% gives 350 / 100 = 3 and
                    // 25% gives 2. With 2 customers at 35%, or 3 at 25%, the result is 0 and
                    // nobody gets a special item.
                    int noOfCustomerHavingSpecialItem = (customerLength) * percentageToBeUsed / 100;
                    // Picks are drawn with replacement, and a repeat is undone with i--, so the
                    // loop keeps going until it has that many distinct indices. At most 35% of
                    // customers are picked, so the range always holds enough distinct indices,
                    // even when it starts above 0, for the loop to finish.
                    for (int i = 0; i < noOfCustomerHavingSpecialItem; i++)
                    {
                        // In this city any index from 0 to count - 1 can be chosen, including
                        // customer 0.
                        int cutomerNum = Random.Range(0, customerLength);
                        // Both branches mark the customer the same way. The empty-list branch just
                        // records the first pick without a duplicate check.
                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            if (!customerDemandingSpecialItem.Contains(cutomerNum))
                            {
                                customerDemandingSpecialItem.Add(cutomerNum);
                                customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                                // With both items unlocked, a coin flip chooses between 10 and 11;
                                // with only one unlocked, that item is always used. Only item 11
                                // increments the cheesecake order counter.
                                if ((Global.IsSpecialItem_1_Unlocked != 0) && (Global.IsSpecialItem_2_Unlocked != 0))
                                {
                                    int won = Random.Range(0, 2);
                                    if (won == 0)
                                    {
                                        noOfSpecialItemToCreateOrder += 10;
                                        customerDetails[cutomerNum].SpecialItemID = 10;
                                    }
                                    else
                                    {
                                        Global.noOfCheeseCakeOrderedInALevel++;
                                        noOfSpecialItemToCreateOrder += 10;
                                        customerDetails[cutomerNum].SpecialItemID = 11;
                                    }
                                }
                                else if (Global.IsSpecialItem_1_Unlocked != 0)
                                {
                                    noOfSpecialItemToCreateOrder += 10;
                                    customerDetails[cutomerNum].SpecialItemID = 10;
                                }
                                else if (Global.IsSpecialItem_2_Unlocked != 0)
                                {
                                    Global.noOfCheeseCakeOrderedInALevel++;
                                    noOfSpecialItemToCreateOrder += 10;
                                    customerDetails[cutomerNum].SpecialItemID = 11;
                                }
                            }
                            else
                            {
                                // Repeat pick: step i back so this round is retried and the number
                                // of distinct customers still reaches the target.
                                i--;
                            }
                        }
                        else
                        {
                            customerDemandingSpecialItem.Add(cutomerNum);
                            customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                            if ((Global.IsSpecialItem_1_Unlocked != 0) && (Global.IsSpecialItem_2_Unlocked != 0))
                            {
                                int won = Random.Range(0, 2);
                                if (won == 0)
                                {
                                    noOfSpecialItemToCreateOrder += 10;
                                    customerDetails[cutomerNum].SpecialItemID = 10;
                                }
                                else
                                {
                                    Global.noOfCheeseCakeOrderedInALevel++;
                                    noOfSpecialItemToCreateOrder += 10;
                                    customerDetails[cutomerNum].SpecialItemID = 11;
                                }
                            }
                            else if (Global.IsSpecialItem_1_Unlocked != 0)
                            {
                                noOfSpecialItemToCreateOrder += 10;
                                customerDetails[cutomerNum].SpecialItemID = 10;
                            }
                            else if (Global.IsSpecialItem_2_Unlocked != 0)
                            {
                                Global.noOfCheeseCakeOrderedInALevel++;
                                noOfSpecialItemToCreateOrder += 10;
                                customerDetails[cutomerNum].SpecialItemID = 11;
                            }
                        }
                    }
                    // Reset the pick set so a later LoadLevel call starts with no remembered
                    // indices.
                    customerDemandingSpecialItem.Clear();
                }
                break;
            case 1:
                if (Global.ChocolateTruffleUnlocked != 0)
                {
                    int customerLength = customerDetails.Count;
                    int percentageToBeOrdered = Random.Range(0, 2);
                    int percentageToBeUsed = 0;
                    if (percentageToBeOrdered == 0)
                    {
                        percentageToBeUsed = 25;
                    }
                    else
                    {
                        percentageToBeUsed = 35;
                    }
                    int noOfCustomerHavingSpecialItem = (customerLength) * percentageToBeUsed / 100;
                    for (int i = 0; i < noOfCustomerHavingSpecialItem; i++)
                    {
                        // The lower bound is startCustomerNumber, so before the first pizza order
                        // onboarding is done, customer 0 is never chosen here.
                        int cutomerNum = Random.Range(startCustomerNumber, customerLength);
                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            if (!customerDemandingSpecialItem.Contains(cutomerNum))
                            {
                                customerDemandingSpecialItem.Add(cutomerNum);
                                customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                                // Counts chocolate truffle orders for the level, one per chosen
                                // customer. A repeat pick returns before this line, so it is not
                                // counted twice.
                                Global.noOfChocolateTruffleOrderedInALevel++;
                                noOfSpecialItemToCreateOrder += Products.ChocolateTruffleBasePrice;
                                customerDetails[cutomerNum].SpecialItemID = 25;
                            }
                            else
                            {
                                i--;
                            }
                        }
                        else
                        {
                            customerDemandingSpecialItem.Add(cutomerNum);
                            customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                            Global.noOfChocolateTruffleOrderedInALevel++;
                            noOfSpecialItemToCreateOrder += Products.ChocolateTruffleBasePrice;
                            customerDetails[cutomerNum].SpecialItemID = 25;
                        }
                    }
                    customerDemandingSpecialItem.Clear();
                }
                break;
            case 2:
                if (Global.ChurrosUnlocked != 0)
                {
                    int customerLength = customerDetails.Count;
                    int percentageToBeOrdered = Random.Range(0, 2);
                    int percentageToBeUsed = 0;
                    if (percentageToBeOrdered == 0)
                    {
                        percentageToBeUsed = 25;
                    }
                    else
                    {
                        percentageToBeUsed = 35;
                    }
                    int noOfCustomerHavingSpecialItem = (customerLength) * percentageToBeUsed / 100;
                    for (int i = 0; i < noOfCustomerHavingSpecialItem; i++)
                    {
                        int cutomerNum = Random.Range(0, customerLength);
                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            if (!customerDemandingSpecialItem.Contains(cutomerNum))
                            {
                                customerDemandingSpecialItem.Add(cutomerNum);
                                customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                                noOfSpecialItemToCreateOrder += Products.churrosBasePrice;
                                customerDetails[cutomerNum].SpecialItemID = 65;
                            }
                            else
                            {
                                i--;
                            }
                        }
                        else
                        {
                            customerDemandingSpecialItem.Add(cutomerNum);
                            customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                            noOfSpecialItemToCreateOrder += Products.churrosBasePrice;
                            customerDetails[cutomerNum].SpecialItemID = 65;
                        }
                    }
                    customerDemandingSpecialItem.Clear();
                }
                break;
            case 3:
                if (Global.DonutUnlocked != 0)
                {
                    int customerLength = customerDetails.Count;
                    int percentageToBeOrdered = Random.Range(0, 2);
                    int percentageToBeUsed = 0;
                    if (percentageToBeOrdered == 0)
                    {
                        percentageToBeUsed = 25;
                    }
                    else
                    {
                        percentageToBeUsed = 35;
                    }
                    int noOfCustomerHavingSpecialItem = (customerLength) * percentageToBeUsed / 100;
                    for (int i = 0; i < noOfCustomerHavingSpecialItem; i++)
                    {
                        int cutomerNum = Random.Range(0, customerLength);
                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            if (!customerDemandingSpecialItem.Contains(cutomerNum))
                            {
                                customerDemandingSpecialItem.Add(cutomerNum);
                                customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                                noOfSpecialItemToCreateOrder += Products.donutBasePrice;
                                customerDetails[cutomerNum].SpecialItemID = 132;
                            }
                            else
                            {
                                i--;
                            }
                        }
                        else
                        {
                            customerDemandingSpecialItem.Add(cutomerNum);
                            customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                            noOfSpecialItemToCreateOrder += Products.donutBasePrice;
                            customerDetails[cutomerNum].SpecialItemID = 132;
                        }
                    }
                    customerDemandingSpecialItem.Clear();
                }
                break;
            case 4:
                if (Global.CookiesUnlocked != 0)
                {
                    int customerLength = customerDetails.Count;
                    int percentageToBeOrdered = Random.Range(0, 2);
                    int percentageToBeUsed = 0;
                    if (percentageToBeOrdered == 0)
                    {
                        percentageToBeUsed = 25;
                    }
                    else
                    {
                        percentageToBeUsed = 35;
                    }
                    int noOfCustomerHavingSpecialItem = (customerLength) * percentageToBeUsed / 100;
                    for (int i = 0; i < noOfCustomerHavingSpecialItem; i++)
                    {
                        int cutomerNum = Random.Range(0, customerLength);
                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            if (!customerDemandingSpecialItem.Contains(cutomerNum))
                            {
                                customerDemandingSpecialItem.Add(cutomerNum);
                                customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                                noOfSpecialItemToCreateOrder += Products.sandwichCookiesBasePrice;
                                customerDetails[cutomerNum].SpecialItemID = 188;
                            }
                            else
                            {
                                i--;
                            }
                        }
                        else
                        {
                            customerDemandingSpecialItem.Add(cutomerNum);
                            customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                            noOfSpecialItemToCreateOrder += Products.sandwichCookiesBasePrice;
                            customerDetails[cutomerNum].SpecialItemID = 188;
                        }
                    }
                    customerDemandingSpecialItem.Clear();
                }
                break;
            case 5:
                if (Global.AsianPuddingUnlocked != 0)
                {
                    int customerLength = customerDetails.Count;
                    int percentageToBeOrdered = Random.Range(0, 2);
                    int percentageToBeUsed = 0;
                    if (percentageToBeOrdered == 0)
                    {
                        percentageToBeUsed = 25;
                    }
                    else
                    {
                        percentageToBeUsed = 35;
                    }
                    int noOfCustomerHavingSpecialItem = (customerLength) * percentageToBeUsed / 100;
                    for (int i = 0; i < noOfCustomerHavingSpecialItem; i++)
                    {
                        int cutomerNum = Random.Range(0, customerLength);
                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            if (!customerDemandingSpecialItem.Contains(cutomerNum))
                            {
                                customerDemandingSpecialItem.Add(cutomerNum);
                                customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                                noOfSpecialItemToCreateOrder += Products.asianPuddingBasePrice;
                                customerDetails[cutomerNum].SpecialItemID = 215;
                            }
                            else
                            {
                                i--;
                            }
                        }
                        else
                        {
                            customerDemandingSpecialItem.Add(cutomerNum);
                            customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                            noOfSpecialItemToCreateOrder += Products.asianPuddingBasePrice;
                            customerDetails[cutomerNum].SpecialItemID = 215;
                        }
                    }
                    customerDemandingSpecialItem.Clear();
                }
                break;
            case 6:
                if (Global.BBQKeyLimePieUnlock != 0)
                {
                    int customerLength = customerDetails.Count;
                    int percentageToBeOrdered = Random.Range(0, 2);
                    int percentageToBeUsed = 0;
                    if (percentageToBeOrdered == 0)
                    {
                        percentageToBeUsed = 25;
                    }
                    else
                    {
                        percentageToBeUsed = 35;
                    }
                    // startCut keeps the first customers out of the draw while a BBQ onboarding
                    // step is pending. The three checks run in order and a later match overwrites
                    // an earlier one. For example, level 1 with the mash potato onboarding pending
                    // gives 2, but if the mac n cheese or corn dog onboarding is also pending and
                    // its unlock level is reached, the result is 1.
                    int startCut = 0;
                    if ((!Global.isMashPotatoOnBoardingDone) && (Global.levelNumber == 1))
                    {
                        startCut = 2;
                    }

                    // Entries 6 and 9 of the current city's ingredient upgrades supply the unlock
                    // levels that decide whether this level has reached those onboarding steps.
                    if ((!Global.isMacNCheeseOnBoardingDone)&&(Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].unlockLevel))
                    {
                        startCut = 1;
                    }

                    if ((!Global.isCornDogOnBoardingDone) && (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[9].unlockLevel))
                    {
                        startCut = 1;
                    }
                    
                    int noOfCustomerHavingSpecialItem = (customerLength) * percentageToBeUsed / 100;
                    for (int i = 0; i < noOfCustomerHavingSpecialItem; i++)
                    {
                        int cutomerNum = Random.Range(startCut, customerLength);
                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            if (!customerDemandingSpecialItem.Contains(cutomerNum))
                            {
                                customerDemandingSpecialItem.Add(cutomerNum);
                                customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                                noOfSpecialItemToCreateOrder += 240;
                                customerDetails[cutomerNum].SpecialItemID = 240;
                            }
                            else
                            {
                                i--;
                            }
                        }
                        else
                        {
                            customerDemandingSpecialItem.Add(cutomerNum);
                            customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                            noOfSpecialItemToCreateOrder += 240;
                            customerDetails[cutomerNum].SpecialItemID = 240;
                        }
                    }
                    customerDemandingSpecialItem.Clear();
                }
                break;
            case 7:
                // This city sets SpecialItemID 271 on the chosen customers and leaves
                // noOfSpecialItemToCreateOrder unchanged.
                if (Global.BreakfastDanishPastryUnlock != 0)
                {
                    int customerLength = customerDetails.Count;
                    int percentageToBeOrdered = Random.Range(0, 2);
                    int percentageToBeUsed = 0;
                    if (percentageToBeOrdered == 0)
                    {
                        percentageToBeUsed = 25;
                    }
                    else
                    {
                        percentageToBeUsed = 35;
                    }
                    int noOfCustomerHavingSpecialItem = (customerLength) * percentageToBeUsed / 100;
                    for (int i = 0; i < noOfCustomerHavingSpecialItem; i++)
                    {
                        int cutomerNum = Random.Range(0, customerLength);
                        if (customerDemandingSpecialItem.Count > 0)
                        {
                            if (!customerDemandingSpecialItem.Contains(cutomerNum))
                            {
                                customerDemandingSpecialItem.Add(cutomerNum);
                                customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                                customerDetails[cutomerNum].SpecialItemID = 271;
                            }
                            else
                            {
                                i--;
                            }
                        }
                        else
                        {
                            customerDemandingSpecialItem.Add(cutomerNum);
                            customerDetails[cutomerNum].IsOrderedSpecialItem = true;
                            customerDetails[cutomerNum].SpecialItemID = 271;
                        }
                    }
                    customerDemandingSpecialItem.Clear();
                }
                break;
        }
        // Sums the current city's interior upgrades, reading each per-level array at that
        // upgrade's current level. For example, two upgrades whose current levels give wait times
        // of 2 and 3 add 5 seconds.
        float waitingTimeIncreased = 0.0f;
        float extraTipTime = 0.0f;
        int extraCust = 0;
        // Reset again right before summing, so extraTipAmount ends up equal to exactly this city's
        // interior tip bonus.
        UpgradeManager.extraTipAmount = 0;
        for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade.Length; i++)
        {
            InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
            waitingTimeIncreased += interiorUpgrade.customerWaitTime[interiorUpgrade.upgradeLevel];//Instantly
            UpgradeManager.extraTipAmount += interiorUpgrade.tipValue[interiorUpgrade.upgradeLevel];
            extraTipTime += interiorUpgrade.tipTime[interiorUpgrade.upgradeLevel];//Instantly
            extraCust += interiorUpgrade.extraCustomer[interiorUpgrade.upgradeLevel];//Instantly
        }
        // Each extra customer adds one to maxCustomer and 7 seconds to the level timer, so 2
        // extras add 14 seconds.
        LevelData.maxCustomer += extraCust;
        LevelData.levelTimer += 7 * extraCust;
        // Runs only after maxCustomer and levelTimer include the upgrade extras.
        GameManager.UpdateTextOnLevelLoad();
        // Tip time also counts as extra waiting. A base wait of 30 with +5 from upgrades and +3
        // tip time becomes 38, and TipTimeIncreased grows by 3. Both lists get the same bonus, so
        // their difference at departure reflects only changes made during play.
        for (int i = 0; i < customerDetails.Count; i++)
        {
            customerDetails[i].WaitingTime += (waitingTimeIncreased + extraTipTime);
            customerDetails[i].TipTimeIncreased += extraTipTime;

            customerDetailsForTotal[i].WaitingTime += (waitingTimeIncreased + extraTipTime);
            customerDetailsForTotal[i].TipTimeIncreased += extraTipTime;
        }
        // Each extra customer copies the order of a random existing customer, possibly an extra
        // added earlier in this loop. It takes customer 0's raised waiting time, spawns 5 seconds
        // after the current last customer, and gets its list index as id. With the last spawn at
        // 100, two extras spawn at 105 and 110. Special-item fields stay unset for extras.
        for (int i = 0; i < extraCust; i++)
        {
            int count = customerDetails.Count;
            // This and the next lines need at least one table customer whenever extraCust is above
            // 0, because index 0 and the random index are read without a check.
            int cusNumber = UnityEngine.Random.Range(0, customerDetails.Count);
            int orderNumberProduct = customerDetails[cusNumber].NumberOfItemOrdered;
            // customerDetails[0] already includes the upgrade bonus added above, so extras are not
            // given it again. The int cast drops any fraction, e.g. 38.5 becomes 38.
            int wTime = (int)customerDetails[0].WaitingTime;
            // count - 1 is the last entry, which after the first pass is the previous extra, so
            // each extra lands 5 seconds after the one before it.
            int sTime = (int)(customerDetails[count - 1].SpawnTime + 5);
            int[] idArray = new int[orderNumberProduct];
            for (int k = 0; k < orderNumberProduct; k++)
            {
                idArray[k] = customerDetails[cusNumber].ItemID[k];
            }
            // The id equals the new entry's index. WaitTimeOver uses a customer's id as an index
            // into both lists, so ids must match list positions.
            customerDetails.Add(new CustomerDetail(count, orderNumberProduct, wTime, sTime, idArray, false, false, false, false, 0, 0, false, 0, 0, false, false, 0, false));
            customerDetailsForTotal.Add(new CustomerDetail(count, orderNumberProduct, wTime, sTime, idArray, false, false, false, false, 0, 0, false, 0, 0, false, false, 0, false));
        }
        // This count includes the extras appended above.
        Global.totalNoOfCustomers = customerDetails.Count;
        int totalPayableTip = 0;
        int targetInCurrentCurrency = 0;
        // Every customer, extras included, adds a fixed 4 to the payable tip total, so 12
        // customers give 48.
        for (int i = 0; i < customerDetails.Count; i++)
        {
            int maxTipPayable = 4;
            totalPayableTip += maxTipPayable;
        }
        // Targets are derived from the table's first value by dividing by 65% in integers: 100
        // gives 10000 / 65 = 153. levelTarget[1] then becomes 80% of that, 12240 / 100 = 122. In
        // city 0, levelTarget[2] is rounded down to 150, while levelTarget[1] keeps the value
        // computed from 153.
        targetInCurrentCurrency = LevelData.levelTarget[0] * (100) / 65;
        noOfSpecialItemToCreateOrder = (targetInCurrentCurrency * 80) / 100;
        if (Global.cityID == 0)
        {
            // Rounds down to a multiple of 10, only in city 0: 153 - 153 % 10 = 150.
            targetInCurrentCurrency -= targetInCurrentCurrency % 10;
        }
        LevelData.levelTarget[1] = noOfSpecialItemToCreateOrder;
        LevelData.levelTarget[2] = targetInCurrentCurrency;
        Global.totalTipPayableInALevel = totalPayableTip;
        // Received tips start at zero for the level; the payable total was stored just above.
        Global.totalTipRecievedInALevel = 0;
    }

    /// <summary>
    /// Spawns every customer whose spawn time has passed and who has not ordered yet, as far as
    /// free spawn places and inactive pooled transforms allow. Returns the list of customers
    /// spawned so far. It returns null as soon as no place is free, even if it spawned someone
    /// earlier in the same call, so callers must handle null. A customer not placed in one call is
    /// retried on the next, because neither IsOrdered nor cDetails changes for it.
    /// </summary>
    public List<CustomerDetail> GetCustomerToBeCome ()
	{
        // Outside onboarding the clock always advances. During onboarding it advances only while
        // disableTimer is false.
        if(!OnBoarding.instance.onBoardingPlaying)
        {
            time = Time.time - startTime;
        }
        // Onboarding spawns one scripted customer: index 0, or index 1 once
        // spawnSecondCustomerForOnBoarding is set. It uses the pooled transform with that same
        // index.
        if (OnBoarding.instance.onBoardingPlaying){
            if (!OnBoarding.instance.disableTimer)
            {
                time = Time.time - startTime;
            }
            int customer = 0;
            if (OnBoarding.instance.spawnSecondCustomerForOnBoarding) {
                customer = 1;
            }
            // Count > 0 is checked first so an empty list is not indexed; index 1 still needs at
            // least two customers. The spawn time must be strictly earlier than the clock.
            if (customerDetails.Count > 0 && customerDetails[customer].SpawnTime < time && !customerDetails[customer].IsOrdered)
            {
                // With every place taken, return null without spawning; the same customer is tried
                // again on the next call.
                int emptySpawnPlaceID = CustomerSpawnHandler.instance.GetEmptySpawnPlace();
                if (emptySpawnPlaceID == -1)
                {
                    return null;
                }
                // The cDetails check stops a customer from being spawned twice.
                if (!cDetails.Contains(customerDetails[customer]) && emptySpawnPlaceID != -1)
                {
                    // If the transform at this index is already active, the customer waits for a
                    // later call; no other transform is tried on this path.
                    if (!Customers[customer].gameObject.activeSelf)
                    {
                        // The place is marked busy and given this customer's id before GetOrder
                        // runs. GetOrder then sets IsOrdered, which keeps the spawn condition
                        // above false from then on.
                        CustomerSpawnHandler.instance.placeDetails[emptySpawnPlaceID].IsBusy = true;
                        cDetails.Add(customerDetails[customer]);
                        Customers[customer].gameObject.SetActive(true);
                        Customers[customer].GetComponent<CustomerID>().ID = customerDetails[customer].Id;
                        CustomerSpawnHandler.instance.placeDetails[emptySpawnPlaceID].CustomerID = customerDetails[customer].Id;
                        customerDetails[customer].IsSpawned = true;
                        // Data index and transform index are the same here, unlike the normal
                        // path, where the transform is chosen at random.
                        GetOrder(customer, customer, emptySpawnPlaceID);
                        // MoveCustomer gets what it needs to walk in: a one-entry list with the
                        // live detail object, the id, the place, the pool index and the place
                        // transform as target. isComing is set and isGoing cleared.
                        MoveCustomer move = Customers[customer].GetComponent<MoveCustomer>();
                        move.enabled = true;
                        move.customerDetail = new List<CustomerDetail>();
                        move.customerDetail.Add(customerDetails[customer]);
                        move.customerID = customerDetails[customer].Id;
                        move.placeID = emptySpawnPlaceID;
                        move.customerNumber = customer;
                        move.target = CustomerSpawnHandler.instance.placeDetails[emptySpawnPlaceID].PlaceTransform;
                        move.isComing = true;
                        move.isGoing = false;
                    }
                }
            }
        }
        else { 
		    // Walks every customer in list order. Several can spawn in one call, each claiming its
		    // own place and transform.
		    for (int i = 0; i < customerDetails.Count; i++)
            {
                // A spawn time of 0 fires on the first call where the clock is above 0.
                if (customerDetails[i].SpawnTime < time && !customerDetails[i].IsOrdered)
                {
                    int emptySpawnPlaceID = CustomerSpawnHandler.instance.GetEmptySpawnPlace();
				    if (emptySpawnPlaceID == -1) {
					    return null;
				    }
                    // While spawnSecondCustomerForOnBoarding is set, the place found above is
                    // replaced with place 0.
                    if (OnBoarding.instance.spawnSecondCustomerForOnBoarding)
                    {
                        emptySpawnPlaceID = 0;
                    }
				    if(!cDetails.Contains(customerDetails[i]) && emptySpawnPlaceID!=-1)
				    {
					    // Draws up to Customers.Length random indices, repeats allowed, and takes
					    // the first inactive transform found. If every draw hits an active one,
					    // the customer is left for a later call, and the place found for it is not
					    // marked busy.
					    for ( int j = 0; j < Customers.Length ; j++)
					    {
						    int k = Random.Range (0, Customers.Length);
						    if (!Customers [k].gameObject.activeSelf)
						    {
							    CustomerSpawnHandler.instance.placeDetails[emptySpawnPlaceID].IsBusy = true;
							    cDetails.Add (customerDetails[i]);
							    Customers[k].gameObject.SetActive (true);
							    Customers[k].GetComponent<CustomerID> ().ID = customerDetails[i].Id;
							    CustomerSpawnHandler.instance.placeDetails[emptySpawnPlaceID].CustomerID = customerDetails[i].Id;
							    customerDetails[i].IsSpawned = true;
                                GetOrder(i, k, emptySpawnPlaceID);
                                MoveCustomer move = Customers[k].GetComponent<MoveCustomer>();
							    move.enabled = true;
							    move.customerDetail = new List<CustomerDetail>();
							    move.customerDetail.Add(customerDetails[i]);
							    move.customerID = customerDetails[i].Id;
							    move.placeID = emptySpawnPlaceID;
							    // customerNumber is the pool index, which WaitTimeOver later uses
							    // to reset this transform's sprite layers.
							    move.customerNumber = k;
							    move.target = CustomerSpawnHandler.instance.placeDetails[emptySpawnPlaceID].PlaceTransform;
							    move.isComing = true;
							    move.isGoing = false;
							    // Stop after one transform so the customer is not placed twice.
							    break;
						    }
					    }
				    }
                }
            }
        }
		// Returns the same list object as the private field, not a copy.
		return cDetails;
	}

	/// <summary>
	/// Builds the callout for one customer. For each ordered product id, it creates a prefab from
	/// item, sizes it and places it in one of three vertical slots, sets sprites to the current
	/// upgrade levels, names it with the product id, parents it to the customer transform and
	/// leaves it inactive. customerToCome indexes customerDetails and availableCustomer indexes
	/// Customers. It ends by setting IsOrdered, which stops GetCustomerToBeCome from spawning this
	/// customer again.
	/// </summary>
	public void GetOrder (int customerToCome, int availableCustomer, int placeID)
	{
        int itemToSpawn = 0;
        // customerToCome is an index into customerDetails, so the order data is read from that list.
        List<CustomerDetail> cDetails = customerDetails;
        GameObject items = null;
        // World position of the customer's ItemPlace child. Most products are placed relative to
        // it; products positioned with the _TexMex or _Breakfast arrays or with Item Pos marker
        // children overwrite that with a local position.
        Vector3 position = Customers[availableCustomer].FindChild("ItemPlace").position;
        float offsetX = -0.169f;
        float scale = 0.5f;
        // A special-item order is handed to MoveCustomer as a new one-entry list, replacing any
        // list left on this transform by an earlier customer. It records the customer index, the
        // item id, the pool index, a time five seconds from now and 8.0f, with the remaining flags
        // false.
        if (cDetails[customerToCome].IsOrderedSpecialItem) {
            MoveCustomer move = Customers[availableCustomer].GetComponent<MoveCustomer>();
            move.customerOrderedSpecialItem = new List<SpecialItemDetail>();
            move.customerOrderedSpecialItem.Add(new SpecialItemDetail(customerToCome, customerDetails[customerToCome].SpecialItemID, availableCustomer, Time.time + 5.0f, false, 8.0f, false, false));
        }
        // itemToSpawn is the slot: 0 top, 1 middle, 2 bottom, matching the three entries of each
        // offset array, whose y values fall from first to last. An order with more than three
        // products would index past these arrays.
        for (int i = 0; i < cDetails[customerToCome].ItemID.Count; i++) {
            switch (cDetails[customerToCome].ItemID[i]) {
            // Products 0 to 7 use the prefab with the same index. A freshly instantiated object
            // has no parent, so the localPosition set here equals its world position. Assigning
            // parent afterwards keeps that world position, so the item stays next to ItemPlace.
            case 0:
                offsetX = -0.2f;
                items = (GameObject)Instantiate (item [0]);
                items.transform.localPosition = new Vector3 (position.x + offsetX, position.y + offsetY [itemToSpawn], position.z);
                items.transform.localRotation = Quaternion.Euler(0, 0, 0);
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForPasta(items.transform);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.SetActive(false);
                // The guard stops the counter at the array length, so the slot advances once per
                // product.
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;

            case 1:
                offsetX = -0.2f;
                items = (GameObject)Instantiate (item [1]);
                items.transform.position = new Vector3 (position.x + offsetX, position.y + offsetY [itemToSpawn], position.z);
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForPasta(items.transform);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;

            case 2:
                offsetX = -0.2f;
                items = (GameObject)Instantiate (item [2]);
                items.transform.position = new Vector3 (position.x + offsetX, position.y + offsetY [itemToSpawn], position.z);
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForPasta(items.transform);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;

            case 3:
                offsetX = -0.2f;
                items = (GameObject)Instantiate (item [3]);
                items.transform.position = new Vector3 (position.x + offsetX, position.y + offsetY [itemToSpawn], position.z);
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForPasta(items.transform);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            case 5:
                offsetX = -0.2f;
                items = (GameObject)Instantiate (item [5]);
                items.transform.position = new Vector3 (position.x + offsetX, position.y + offsetY [itemToSpawn], position.z);
                    int meatb = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].upgradeLevel;
                int chickenb = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].upgradeLevel;
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForPasta(items.transform);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            case 6:
                offsetX = -0.2f;
                items = (GameObject)Instantiate (item [6]);
                items.transform.position = new Vector3 (position.x + offsetX, position.y + offsetY [itemToSpawn], position.z);
                    meatb = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].upgradeLevel;
                chickenb = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].upgradeLevel;
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForPasta(items.transform);
                items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            // Product 4 uses 0.6 scale and takes its sprite from the coffee delivery sprites at
            // product upgrade 0's level, drawn at order 9. Only at level 0 is it also tilted 3.75
            // degrees.
            case 4:
                offsetX = -0.2f;
                items = (GameObject)Instantiate (item [4]);
                items.transform.position = new Vector3 (position.x + offsetX, position.y + offsetY [itemToSpawn], position.z);
                items.transform.localScale = new Vector3 (scale + 0.1f, scale + 0.1f, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.coffeeDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    int coffeeRatio = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;
                    float Rotation = 0;
                    switch (coffeeRatio) {
                    case 0:
                Rotation = 3.75f;
                        items.transform.localRotation = Quaternion.Euler(0, 0, Rotation);
                break;

                }
                items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            case 7:
                offsetX = -0.2f;
                items = (GameObject)Instantiate (item [7]);
                // The x offset is 1.3 × -0.2 = -0.26, so this item sits further left than the
                // others.
                items.transform.position = new Vector3 (position.x + 1.3f * offsetX, position.y + offsetY [itemToSpawn], position.z);
                items.transform.localScale = new Vector3 (0.4f, 0.4f, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = PotatoWedgesManager.instance.appetizerUpgrade[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].upgradeLevel].sprite[0];
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
                //pizza
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
                // Products 12 to 22 use the prefab at their own index. The pizza helper then
                // rebuilds base and topping sprites, and the base is kept at order 3 so the
                // toppings, at 4 to 7, draw above it.
                scale = 0.5f;
                offsetX = -0.175f;
                int id = 0;
                switch (cDetails[customerToCome].ItemID[i])
                {
                    case 12: id = 0; break;
                    case 13: id = 1; break;
                    case 14: id = 2; break;
                    case 15: id = 3; break;
                    case 16: id = 4; break;
                    case 17: id = 8; break;
                    case 18: id = 10; break;
                    case 19: id = 16; break;
                    case 20: id = 17; break;
                    case 21: id = 18; break;
                    case 22: id = 19; break;
                }
                items = (GameObject)Instantiate (item [cDetails [customerToCome].ItemID [i]]);
                items.transform.localPosition = new Vector3 (position.x + offsetX, position.y + offsetY [itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.localRotation = Quaternion.Euler(0, 0, 0);
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForPizza(items.transform);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 3;
                items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }                            
                break;
            case 23:
                // Scale 0.48 + 0.1 gives 0.58. The sprite comes from the pizza kitchen's coffee
                // sprites at product upgrade 0's level.
                scale = 0.48f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate (item [23]);
                items.transform.position = new Vector3 (position.x + offsetX, position.y + offsetY [itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale + 0.1f, scale + 0.1f, 1);
                    items.transform.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.coffeeDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            case 24:
                // The x offset is 1.3 × -0.175 = -0.2275. The sprite comes from the appetizer
                // sprites at product upgrade 1's level.
                scale = 0.63f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item [24]);
                items.transform.position = new Vector3 (position.x + 1.3f * offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = PotatoWedgesManager.instance.appetizerUpgrade[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].upgradeLevel].sprite[0];
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    items.name = cDetails [customerToCome].ItemID [i] + ""; ;
                items.transform.parent = Customers [availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            case 39:
            case 40:
            case 41:
            case 42:
            case 43:
            case 44:
            case 45:
            case 46:
                    // Ids 39 to 62 map to prefabs 0 to 23 as the id minus 39, so 47 uses item[8].
                    // These items are parented first and then given a local position, so
                    // offsetX_TexMex[0] and offsetY_TexMex[slot] are relative to the customer, and
                    // ItemPlace is not used.
                    scale = 0.7f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate (item [cDetails [customerToCome].ItemID [i] - 39]);
                items.transform.localScale = new Vector3(scale, scale, 1);
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                items.transform.localPosition = new Vector3 (offsetX_TexMex [0], offsetY_TexMex [itemToSpawn], 1);
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevel(items.transform);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            case 47:
            case 48:
            case 49:
            case 50:
            case 51:
            case 52:
            case 53:
            case 54:
                // Same handling as the 39 to 46 group; ids 47 to 54 use prefabs 8 to 15.
                scale = 0.7f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate (item [cDetails [customerToCome].ItemID [i] - 39]);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                items.transform.localPosition = new Vector3 (offsetX_TexMex [0], offsetY_TexMex [itemToSpawn], 1);
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevel(items.transform);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            case 55:
            case 56:
            case 57:
            case 58:
            case 59:
            case 60:
            case 61:
            case 62:
                // Same handling again; ids 55 to 62 use prefabs 16 to 23.
                scale = 0.7f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate (item [cDetails [customerToCome].ItemID [i] - 39]);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                items.transform.localPosition = new Vector3 (offsetX_TexMex [0], offsetY_TexMex [itemToSpawn], 1);
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevel(items.transform);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            case 63:
                // Product 63 reuses prefab 24 with the smoothie sprite for product upgrade 0's
                // level. Its first child is treated as a shadow: it gets the shared shadow sprite
                // and, at glass level 3 only, a fixed position and scale. It sits in x column
                // offsetX_TexMex[1].
                scale = 0.5f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate (item [24]);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.smoothieDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    if (items.transform.GetChild(0) != null && items.transform.GetChild(0).GetComponent<SpriteRenderer>() != null)
                    {
                        items.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.shadowGlassSprites;
                        int glassType = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;
                        switch (glassType)
                        {
                            case 3:
                                items.transform.GetChild(0).transform.localPosition = new Vector3(0.014f, -0.635f, 0.000f);
                                items.transform.GetChild(0).transform.localScale = new Vector3(1.65378f, 1.84321f, 1f);
                                break;
                            default:
                                break;
                        }
                    }
                    items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers [availableCustomer];
                items.transform.localPosition = new Vector3 (offsetX_TexMex [1], offsetY_TexMex [itemToSpawn], 1);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            case 64:
                // Product 64 reuses prefab 25, takes the corn sprite for product upgrade 1's
                // level, and sits in x column offsetX_TexMex[2].
                scale = 0.5f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate (item [25]);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.cornDelivarySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].upgradeLevel];
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                items.transform.localPosition = new Vector3 (offsetX_TexMex [2], offsetY_TexMex [itemToSpawn], 1);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length) {
                    itemToSpawn++;
                }
                break;
            case 66:
            case 67:
            case 68:
            case 69:
            case 70:
            case 71:
            case 72:
            case 73:
            case 74:
            case 75:
            case 76:
            case 77:
            case 78:
            case 79:
            case 80:
            case 81:
            case 82:
            case 83:
            case 84:
            case 85:
            case 86:
            case 87:
            case 88:
            case 89:
            case 90:
            case 91:
            case 92:
            case 93:
            case 94:
            case 95:
            case 96:
            case 97:
                // Ids 66 to 97 map to prefabs 0 to 31 as the id minus 66. The local position is
                // copied from the customer's marker child Item Pos/Item pos N, where N is the slot
                // plus one, so the second product uses Item pos2. FindChild returns null when a
                // marker is missing, and the property read then throws.
                scale = 0.5f;
                offsetX = -0.2f;
                items = (GameObject)Instantiate (item [cDetails [customerToCome].ItemID [i] - 66]);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                    ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForBakery(items.transform);
                string child = "Item pos" + (itemToSpawn + 1);
                    items.transform.localPosition = new Vector3(Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.x, Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.y, 1);
                items.SetActive(false);
                // Bakery slots are bounded by offsetY_Bakery, which also has three entries.
                if (itemToSpawn < offsetY_Bakery.Length) {
                    itemToSpawn++;
                }
                break;
            case 98:
            case 99:
            case 100:
            case 101:
            case 102:
            case 103:
            case 104:
            case 105:
            case 106:
            case 107:
            case 108:
            case 109:
            case 110:
            case 111:
            case 112:
            case 113:
            case 114:
            case 115:
            case 116:
            case 117:
            case 118:
            case 119:
            case 120:
            case 121:
            case 122:
            case 123:
            case 124:
            case 125:
            case 126:
            case 127:
            case 128:
            case 129:
                // Ids 98 to 129 map to prefabs 32 to 63. The world position set from
                // offsetY_Bakery is overwritten by the marker position below, and in the middle
                // slot the item is raised by 0.02.
                scale = 0.5f;
                offsetX = -0.2f;
                items = (GameObject)Instantiate (item [cDetails [customerToCome].ItemID [i] - 66]);
                items.transform.position = new Vector3 (position.x + offsetX, position.y + offsetY_Bakery [itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers [availableCustomer];
                    ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForBakery(items.transform);
                    child = "Item pos" + (itemToSpawn + 1);
                    if (itemToSpawn == 1)
                    {
                        items.transform.localPosition = new Vector3(Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.x, Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.y + 0.02f, 1);
                    }
                    else
                    {
                        items.transform.localPosition = new Vector3(Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.x, Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.y, 1);
                    }
                items.SetActive(false);
                if (itemToSpawn < offsetY_Bakery.Length) {
                    itemToSpawn++;
                }
                break;
            case 130:
                // Product 130 uses prefab 64. Its first child is a cup shadow whose y comes from
                // hotChocklateShadowPos at product upgrade 0's level, and the same level picks the
                // main sprite. Scale ends at 0.6 either way.
                scale = 0.6f;
                offsetX = -0.22f;
                items = (GameObject)Instantiate (item [64]);
                    items.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.cupShadowSprite;
                float cupPos = BakeryKitchenManager.instance.hotChocklateShadowPos[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel].y;
                items.transform.GetChild(0).localPosition = new Vector3(items.transform.GetChild(0).localPosition.x,cupPos , 1);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.hotChocolateDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    items.name = cDetails[customerToCome].ItemID[i] + "";
                    items.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                items.transform.parent = Customers [availableCustomer];
                    child = "Item pos" + (itemToSpawn + 1);
                    items.transform.localPosition = new Vector3(Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.x, Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.y, 1);
                items.SetActive(false);
                if (itemToSpawn < offsetY_Bakery.Length) {
                    itemToSpawn++;
                }
                break;
            case 131:
                // Product 131 uses prefab 65, with its sprite chosen by product upgrade 1's level.
                // In the middle slot it is lowered by 0.02, the opposite of the 98 to 129 group.
                scale = 0.53f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate (item [65]);
                items.transform.position = new Vector3 (position.x + offsetX, position.y + offsetY_Bakery [itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.waffleDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].upgradeLevel];
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                    child = "Item pos" + (itemToSpawn + 1);
                    if (itemToSpawn == 1)
                    {
                        items.transform.localPosition = new Vector3(Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.x, Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.y - 0.02f, 1);
                    }
                    else
                    {
                        items.transform.localPosition = new Vector3(Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.x, Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.y, 1);
                    }
                items.SetActive(false);
                if (itemToSpawn < offsetY_Bakery.Length) {
                    itemToSpawn++;
                }
                break;
            case 133:
            case 134:
            case 135:
            case 136:
            case 137:
            case 138:
            case 139:
            case 140:
            case 141:
            case 142:
            case 143:
            case 144:
            case 145:
            case 146:
            case 147:
                // Ids 133 to 185 use the prefab at their own index. The root sprite becomes the
                // kitchen's base plate, drawn at order 3, and the sandwich helper updates the
                // ingredient children. The position comes from the marker Item Pos/Main Item pos
                // N, where N is the slot plus one.
                scale = 0.55f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]]);
                items.GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.basePlateSprite;
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 3;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForSandWich(items.transform);
                    child = "Main Item pos" + (itemToSpawn + 1);
                    items.transform.localPosition = new Vector3(Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.x, Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.y, 1);
                items.SetActive(false);
                if (itemToSpawn < offsetY_Sandwich.Length) {
                    itemToSpawn++;
                }
                break;
            case 148:
            case 149:
            case 150:
            case 151:
            case 152:
            case 153:
            case 154:
            case 155:
            case 156:
            case 157:
            case 158:
            case 159:
            case 160:
            case 161:
            case 162:
            case 163:
            case 164:
            case 165:
            case 166:
                // Same handling as the 133 to 147 group, for ids 148 to 166.
                scale = 0.55f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]]);
                items.GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.basePlateSprite;
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 3;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForSandWich(items.transform);
                    child = "Main Item pos" + (itemToSpawn + 1);
                    items.transform.localPosition = new Vector3(Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.x, Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.y, 1);
                items.SetActive(false);
                if (itemToSpawn < offsetY_Sandwich.Length) {
                    itemToSpawn++;
                }
                break;
            case 167:
            case 168:
            case 169:
            case 170:
            case 171:
            case 172:
            case 173:
            case 174:
            case 175:
            case 176:
            case 177:
            case 178:
            case 179:
            case 180:
            case 181:
            case 182:
            case 183:
            case 184:
            case 185:
                // Same handling again, for ids 167 to 185.
                scale = 0.55f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]]);
                items.GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.basePlateSprite;
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 3;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForSandWich(items.transform);
                    child = "Main Item pos" + (itemToSpawn + 1);
                    items.transform.localPosition = new Vector3(Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.x, Customers[availableCustomer].FindChild("Item Pos").FindChild(child).localPosition.y, 1);
                items.SetActive(false);
                if (itemToSpawn < offsetY_Sandwich.Length) {
                    itemToSpawn++;
                }
                break;
            case 187:
                // Product 187 uses prefab 187, tilted -23.23 degrees about z, with its sprite
                // chosen by product upgrade 1's level.
                scale = 0.7f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate (item [187]);
                items.transform.position = new Vector3(position.x + offsetX, position.y + offsetY_Sandwich[itemToSpawn], position.z);
                items.transform.localRotation = Quaternion.Euler(new Vector3(items.transform.localRotation.x, items.transform.localRotation.y, -23.23f));
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.soupDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].upgradeLevel];
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY_Sandwich.Length) {
                    itemToSpawn++;
                }
                break;
            case 186:
                // The cola sprite follows product upgrade 0. At level 1 or at the maximum level
                // the smaller 0.55 scale is used, otherwise 0.6; the position is the same in every
                // branch.
                scale = 0.6f;
                offsetX = -0.175f;
                float scale_Cola_Ramona = 0.55f;
                items = (GameObject)Instantiate (item [186]);
                    if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel == UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].maxUpgradeLevel)
                    {
                        items.transform.position = new Vector3(position.x + offsetX, position.y + offsetY_Sandwich[itemToSpawn], position.z);
                        items.transform.localScale = new Vector3(scale_Cola_Ramona, scale_Cola_Ramona, 1);
                    }
                    else if (UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel == 1)
                    {
                        items.transform.position = new Vector3(position.x + offsetX, position.y + offsetY_Sandwich[itemToSpawn], position.z);
                        items.transform.localScale = new Vector3(scale_Cola_Ramona, scale_Cola_Ramona, 1);
                    }
                    else
                    {
                        items.transform.position = new Vector3(position.x + offsetX, position.y + offsetY_Sandwich[itemToSpawn], position.z);
                        items.transform.localScale = new Vector3(scale, scale, 1);
                        items.transform.position = new Vector3(position.x + offsetX, position.y + offsetY_Sandwich[itemToSpawn], position.z);
                    }
                items.transform.GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.colaDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    items.name = cDetails [customerToCome].ItemID [i] + "";
                items.transform.parent = Customers [availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY_Sandwich.Length) {
                    itemToSpawn++;
                }
                break;
            case 189:
            case 192:
            case 193:
            case 194:
            case 201:
            case 202:
            case 203:
            case 210:
                // Ids 189 to 212 map to prefabs 0 to 23 as the id minus 189. They fall into three
                // groups that differ only in x offset: this one uses -0.172 × 1.2 ≈ -0.206, the
                // next -0.175 × 1.3 = -0.2275, and the last -0.175 × 1.2 = -0.21.
                scale = 0.4f;
                offsetX = -0.172f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]-189]);
                items.transform.position = new Vector3(position.x + 1.2f * offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForAsianCafe(items.transform);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 190:
            case 195:
            case 196:
            case 197:
            case 204:
            case 205:
            case 206:
            case 211:
                // Second group: x offset -0.2275, otherwise the same as the first.
                scale = 0.4f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i] - 189]);
                items.transform.position = new Vector3(position.x + 1.3f * offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForAsianCafe(items.transform);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 191:
            case 198:
            case 199:
            case 200:
            case 207:
            case 208:
            case 209:
            case 212:
                // Third group: x offset -0.21, otherwise the same as the first.
                scale = 0.4f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i] - 189]);
                items.transform.position = new Vector3(position.x + 1.2f * offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForAsianCafe(items.transform);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 213:
                // Product 213 reuses prefab 24 with its sprite chosen by product upgrade 0's
                // level, and gives its first child the kitchen's shadow sprite. GetChild(0)
                // requires the prefab to have at least one child.
                scale = 0.55f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[24]);
                items.transform.position = new Vector3(position.x + offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.greenTeaDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
                    items.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.shadow;
                    items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;  
            case 214:
                scale = 0.55f;
                // Product 214 reuses prefab 25 with the sprite for product upgrade 1's level.
                offsetX = -0.2f;
                items = (GameObject)Instantiate(item[25]);
                items.transform.position = new Vector3(position.x + offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.dumplingDelivarySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].upgradeLevel];
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 216:
            case 222:
            case 223:
            case 224:
            case 233:
            case 234:
                // Ids from 216 up use the prefab at their own index. These six are drawn at 0.35
                // scale, and the BBQ helper gives them a plate from appliance upgrade 2 rather
                // than a tray.
                scale = 0.35f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]]);
                items.transform.position = new Vector3(position.x + 1.3f * offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForBBQ(items.transform);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 217:
            case 218:
            case 225:
            case 226:
            case 227:
            case 228:
            case 229:
            case 230:
            case 235:
            case 236:
            case 237:
            case 238:
            case 239:
                // These are drawn at 0.4 scale, and the BBQ helper gives them the tray sprite from
                // appliance upgrade 3.
                scale = 0.4f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]]);
                items.transform.position = new Vector3(position.x + 1.3f * offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForBBQ(items.transform);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 221:
            case 232:
                // Products 221 and 232 skip the BBQ helper. Only children with IngredientDetails
                // ids 50, 46, 47 and 45 are updated, mapped to ingredient upgrades 9, 5, 6 and 4;
                // the root sprite stays as the prefab has it.
                scale = 0.5f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]]);
                items.transform.position = new Vector3(position.x + 1.3f * offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                IngredientUpgrade ingred;
                int id1 = 0;
                for (int j = 0; j < items.transform.childCount; j++)
                {
                    if (items.transform.GetChild(j).GetComponent<IngredientDetails>())
                    {
                        switch (items.transform.GetChild(j).GetComponent<IngredientDetails>().ID)
                        {
                            case 50:
                                 id1 = 9;
                                 ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                                items.transform.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.cornDogSprites[ingred.upgradeLevel];
                                break;
                            case 46:
                                id1 = 5;
                                //upgrade ratio
                                ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                                items.transform.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.grilledZucchiniSprites[ingred.upgradeLevel];
                                break;
                            case 47:
                                id1 = 6;
                                ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                                items.transform.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.macNCheeseSprites[ingred.upgradeLevel];
                                break;
                            case 45:
                                id1 = 4;
                                ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                                items.transform.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.rootBeerDeliverySprite[ingred.upgradeLevel];
                                break;
                        }
                    }
                }
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 219:
            case 231:
                // Same child update as 221 and 232, at 0.4 scale.
                scale = 0.4f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]]);
                items.transform.position = new Vector3(position.x + 1.3f * offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    id1 = 0;
                for (int j = 0; j < items.transform.childCount; j++)
                {
                    if (items.transform.GetChild(j).GetComponent<IngredientDetails>())
                    {
                        switch (items.transform.GetChild(j).GetComponent<IngredientDetails>().ID)
                        {
                            case 50:
                                id1 = 9;
                                ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                                items.transform.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.cornDogSprites[ingred.upgradeLevel];
                                break;
                            case 46:
                                id1 = 5;
                                ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                                items.transform.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.grilledZucchiniSprites[ingred.upgradeLevel];
                                break;
                            case 47:
                                id1 = 6;
                                ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                                items.transform.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.macNCheeseSprites[ingred.upgradeLevel];
                                break;
                            case 45:
                                id1 = 4;
                                ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                                items.transform.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.rootBeerDeliverySprite[ingred.upgradeLevel];
                                break;
                        }
                    }
                }
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 220:
                // Product 220's sprite is chosen by ingredient upgrade 4's level, not by a product
                // upgrade.
                scale = 0.47f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]]);
                items.transform.position = new Vector3(position.x + 1.3f * offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    items.GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.rootBeerDeliverySprite[UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].upgradeLevel];
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 241:
            case 242:
            case 243:
            case 244:
                // The inner switch sets 0.4 for all four ids.
                switch (cDetails[customerToCome].ItemID[i])
                {
                    case 241:scale = 0.4f; break;
                    case 242: scale = 0.4f; break;
                    case 243: scale = 0.4f; break;
                    case 244: scale = 0.4f; break;
                }
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]]);
                items.transform.position = new Vector3(position.x + 1.3f * offsetX, position.y + offsetY[itemToSpawn], position.z);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                    // Each of 241 to 244 takes its sprite from a different product upgrade,
                    // entries 1 to 4 in the same order.
                    switch (cDetails[customerToCome].ItemID[i])
                    {
                        case 241:
                            items.GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.lollipopDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].upgradeLevel];
                            break;
                        case 242:
                            items.GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.mugDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
                            break;
                        case 243:
                            items.GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.cottonCandyDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel];
                            break;
                        case 244:
                            items.GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.capDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel];
                            break;
                    
                    }
                    items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 245:
            case 246:
            case 247:
            case 250:
            case 251:
            case 252:
            case 253:
            case 254:
            case 255:
            case 256:
            case 257:
            case 258:
            case 259:
            case 260:
            case 261:
            case 262:
            case 263:
            case 264:
            case 265:
            case 266:
            case 267:
            case 268:
            case 269:
            case 270:
                // Ids 245 to 270, except 248 and 249, map to prefabs 0 to 25 as the id minus 245.
                // Like the _TexMex group, they are given a local position after parenting, in
                // column offsetX_Breakfast[0], and the breakfast helper updates their children.
                scale = 0.45f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[cDetails[customerToCome].ItemID[i]-245]);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.transform.localPosition = new Vector3(offsetX_Breakfast[0], offsetY_Breakfast[itemToSpawn], 1);
                ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelBreakfast(items.transform);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 248:
                // Product 248 uses item[3], the same index 248 - 245 would give. Its first child
                // is shifted and scaled for juice levels 1, 2 and above 2, while level 0 keeps the
                // prefab layout. It sits 0.33 below the slot, in column 1.
                scale = 0.45f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[3]);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.orangeJuiceDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                int juiceUpgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;
                if (items.transform.GetChild(0) != null) {
                    if (juiceUpgrade == 1) {
                        items.transform.GetChild(0).transform.localPosition = new Vector3(0.149f, 0.060f, 0.000f);
                        items.transform.GetChild(0).transform.localScale = new Vector3(1.000f, 0.95f, 1f);
                    }
                    else if (juiceUpgrade == 2) {
                        items.transform.GetChild(0).transform.localPosition = new Vector3(0.018f, 0.075f, 0.000f);
                        items.transform.GetChild(0).transform.localScale = new Vector3(0.900f, 1.000f, 1f);
                    }
                    else if (juiceUpgrade > 2) {
                        items.transform.GetChild(0).transform.localPosition = new Vector3(0.017f, 0.099f, 0.000f);
                        items.transform.GetChild(0).transform.localScale = new Vector3(1.300f, 1.000f, 1f);
                    }
                }
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.transform.localPosition = new Vector3(offsetX_Breakfast[1], offsetY_Breakfast[itemToSpawn] - 0.33f, 1);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            case 249:
                // item[4] matches 249 - 245. The pancake sprite follows product upgrade 1's level,
                // and the item sits in column 2.
                scale = 0.5f;
                offsetX = -0.175f;
                items = (GameObject)Instantiate(item[4]);
                items.transform.localScale = new Vector3(scale, scale, 1);
                items.transform.GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.pancakeDelivarySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].upgradeLevel];
                items.transform.GetComponent<SpriteRenderer>().sortingOrder = 9;
                items.name = cDetails[customerToCome].ItemID[i] + "";
                items.transform.parent = Customers[availableCustomer];
                items.transform.localPosition = new Vector3(offsetX_Breakfast[2], offsetY_Breakfast[itemToSpawn], 1);
                items.SetActive(false);
                if (itemToSpawn < offsetY.Length)
                {
                    itemToSpawn++;
                }
                break;
            default:
                // Unknown ids are logged and skipped. The slot does not advance, so the next
                // product takes this slot.
                Debug.Log("Item not available = " + cDetails[customerToCome].ItemID[i]);
                    break;
                
            }
        }
        // Marks the live entry as ordered. GetCustomerToBeCome checks this flag, so the customer
        // is not spawned again.
        customerDetails[customerToCome].IsOrdered = true;
	}

	/// <summary>
	/// Sends away every customer flagged IsWaitingTimeOver. For each pooled transform showing that
	/// customer's id, it starts the walk out to one of two exit targets, records delivery stats in
	/// Global if items were still owed, resets sprite layers, destroys the order callouts, and sets
	/// the entry's id to -1 so later calls no longer match it.
	/// </summary>
	public void WaitTimeOver()
	{
		// Scans every entry on each call; the IsWaitingTimeOver flag is set outside this method.
		for (int i = 0; i < customerDetails.Count; i++) {
			if (customerDetails [i].IsWaitingTimeOver) {
                Debug.Log ("ID:\t" + customerDetails [i].Id);
				for (int j = 0; j < Customers.Length; j++)
                {
                    MoveCustomer move = Customers[j].GetComponent<MoveCustomer>();
                    if (Customers[j].GetComponent<CustomerID>().ID == customerDetails[i].Id)						  {
						// Random.Range(0, 2) picks exit target 0 or 1 with equal chance.
						int k = Random.Range (0, 2);
						move.isGoing = true;
                        // move.customerID is used as an index into both lists, which relies on
                        // each customer's id equalling its list position. LoadLevel gives extra
                        // customers matching ids, and table rows must follow the same rule.
                        int customerID = move.customerID;
                        // Stats are written only while items remain unserved. With 40 seconds of
                        // starting wait and 12 left, delayInDelivery is 28; with 3 items ordered
                        // and 1 left, totalItemsServed is 2. Each departure overwrites the
                        // previous values.
                        if (instance.customerDetails[customerID].NumberOfItemOrdered > 0){
                            Global.delayInDelivery = instance.customerDetailsForTotal[customerID].WaitingTime - instance.customerDetails[customerID].WaitingTime;
                            Global.totalItemsOrdered = instance.customerDetailsForTotal[customerID].NumberOfItemOrdered;
                            Global.totalItemsServed = instance.customerDetailsForTotal[customerID].NumberOfItemOrdered - instance.customerDetails[customerID].NumberOfItemOrdered;
                        }
						// Puts every sprite of this customer back on its default sorting layer,
						// looked up by pool index.
						for (int l = 0; l < GameManager.instance.customerSpriteHandler [move.customerNumber].sprites.Length; l++) {
							GameManager.instance.customerSpriteHandler [move.customerNumber].sprites[l].sortingLayerName = Global.defaultCharacterLayer[move.customerNumber];
						}
						move.target = move.customerGoingTarget [k];
                        // Children from index customerDefaultChildCount up are the callout items
                        // GetOrder appended, because an object assigned a new parent becomes its
                        // last child. With 7 built-in children and 3 callouts, children 9, 8 and 7
                        // are destroyed.
                        if (Customers[j].childCount > customerDefaultChildCount)
                        {
                            for (int m = Customers[j].childCount - 1; m > customerDefaultChildCount - 1; m--)
                            {
                                Destroy(Customers[j].GetChild(m).gameObject);
                            }
                        }
                        // Set inside the match, so later transforms in this loop and later calls
                        // no longer match this entry.
                        customerDetails[i].Id = -1;
                    }
				}
			}
		}
	}
    
    /// <summary>
    /// Maps each child's IngredientDetails id to an ingredient upgrade and swaps in the cooked
    /// sprite for that level. Ids -1 and 28 both follow upgrade 0, and 29 to 34 follow upgrades 1
    /// to 6. Children without IngredientDetails and unknown ids keep their sprites. Each sprite
    /// array needs an entry for every reachable upgrade level.
    /// </summary>
    void ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForSandWich(Transform item)
    {
        
        IngredientUpgrade ingred;
        int id = 0;
        for (int i = 0; i < item.childCount; i++)
        {
            if (item.GetChild(i).GetComponent<IngredientDetails>())
            {
                switch (item.GetChild(i).GetComponent<IngredientDetails>().ID)
                {
                    case -1:
                        id = 0;
                        //upgrade ratio
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.downBreadSpritesCooked[ingred.upgradeLevel];
                        break;                    
                    case 28:
                        //upgrade ratio
                        id = 0;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.breadSpritesCooked[ingred.upgradeLevel];
                        break;                        
                    case 29:
                        //upgrade ratio
                        id = 1;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.cheeseSpritesCooked[ingred.upgradeLevel];
                        break;                        
                    case 30:
                        id = 2;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.avocadoSpritesCooked[ingred.upgradeLevel];
                        break;                        
                    case 31:
                        id = 3;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.tomatoSpritesCooked[ingred.upgradeLevel];
                        break;                        
                    case 32:
                        id = 4;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.lettuceSpritesCooked[ingred.upgradeLevel];
                        break;                        
                    case 33:
                        id = 5;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.hamSpritesCooked[ingred.upgradeLevel];
                        break;                        
                    case 34:
                        id = 6;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.onionSpritesCooked[ingred.upgradeLevel];
                        break;
                }
            }
        }
        
    }
    /// <summary>
    /// Used for ids 39 to 62. Child ids 14 to 19 map to ingredient upgrades 0 to 5, with 17 going
    /// to 3 and 18 to 4; children without IngredientDetails or with other ids keep their sprites.
    /// </summary>
    void ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevel(Transform item)
    {
        
        IngredientUpgrade ingred;
        int id = 0;
        for (int i = 0; i < item.childCount; i++)
        {
            if (item.GetChild(i).GetComponent<IngredientDetails>())
            {
                switch (item.GetChild(i).GetComponent<IngredientDetails>().ID)
                {
                    //texmex
                    case 14:
                        id = 0;
                        //upgrade ratio
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.quesadillaSprites[ingred.upgradeLevel];
                        break;
                    case 15:
                        //upgrade ratio
                        id = 1;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.chickensteakSprites[ingred.upgradeLevel];
                        break;
                    case 16:
                        //upgrade ratio
                        id = 2;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.chimichangaSprites[ingred.upgradeLevel];
                        break;
                    case 18:
                        //upgrade ratio
                        id = 4;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.saladSprites[ingred.upgradeLevel];

                        break;
                    case 17:
                        //upgrade ratio
                        id = 3;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.sourcreamSprites[ingred.upgradeLevel];

                        break;
                    case 19:
                        //upgrade ratio
                        id = 5;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.riceSprites[ingred.upgradeLevel];

                        break;

                    // -1 marks the plate, whose sprite follows appliance upgrade 3 rather than an
                    // ingredient.
                    case (-1):
                        ApplianceUpgrade A = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.plateSprites[A.upgradeLevel];
                        break;

                }
            }
        }
        
    }

    /// <summary>
    /// Same scheme for ids 189 to 212. Child ids 35 to 40 map to ingredient upgrades 0 to 5, with
    /// 38 going to 3 and 39 to 4, and -1 marks the plate, which follows appliance upgrade 2.
    /// </summary>
    void ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForAsianCafe(Transform item)
    {
        IngredientUpgrade ingred;
        int id = 0;
        for (int i = 0; i < item.childCount; i++)
        {
            if (item.GetChild(i).GetComponent<IngredientDetails>())
            {
                switch (item.GetChild(i).GetComponent<IngredientDetails>().ID)
                {

                    case 35:
                        //upgrade ratio
                        id = 0;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.tofuSprites[ingred.upgradeLevel];

                        break;
                    case 36:
                        //upgrade ratio
                        id = 1;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.fishSprites[ingred.upgradeLevel];

                        break;
                    case 37:
                        //upgrade ratio
                        id = 2;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.steakSprites[ingred.upgradeLevel];

                        break;
                    case 39:
                        //upgrade ratio
                        id = 4;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.soygravySprites[ingred.upgradeLevel];

                        break;
                    case 38:
                        //upgrade ratio
                        id = 3;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.bokchoySprites[ingred.upgradeLevel];

                        break;
                    case 40:
                        //upgrade ratio
                        id = 5;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.noodlesSprites[ingred.upgradeLevel];

                        break;

                    case (-1):
                        ApplianceUpgrade B = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.plateSprites[B.upgradeLevel];
                        break;
                    // -2 always gets the city's Chopstick sprite from Game.spriteDict, whatever
                    // the upgrade level.
                    case (-2):
                        string name = "Chopstick";
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = Game.spriteDict[Global.cityID][name];
                        break;
                }
            }
        }

    }
    /// <summary>
    /// Reads the root's IngredientDetails id to choose the shape: 7 round, 8 square, 9 triangle;
    /// any other id leaves the item unchanged. The base gets the first cooked base sprite at order
    /// 3. Toppings 10 to 13 map to ingredient upgrades 3 to 6 and get orders 4 cheese, 7 olive, 5
    /// pepperoni and 6 jalapeno, so the stack looks the same whatever the child order.
    /// </summary>
    void ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForPizza(Transform item)
    {
        
        IngredientUpgrade ingred;
        int id = 0;
        // The root and every child must carry IngredientDetails, because GetComponent is used here
        // without a check, unlike the sandwich helper.
        if (item.GetComponent<IngredientDetails>().ID == 7)
        {

            item.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaBaseCookedSprites[0];
            item.GetComponent<SpriteRenderer>().sortingOrder = 3;
            for (int i = 0; i < item.childCount; i++)
            {
                switch (item.GetChild(i).GetComponent<IngredientDetails>().ID)
                {
                    case 10:
                        id = 3;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaCheeseCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 4;
                        break;
                    case 11:
                        id = 4;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaOliveCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 7;
                        break;
                    case 12:
                        id = 5;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaPepperoniCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 5;
                        break;
                    case 13:
                        id = 6;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaJalapenoCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 6;
                        break;
                } 
            }
        }
        else if (item.GetComponent<IngredientDetails>().ID == 8)
        {
            item.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaBaseCookedSprites[0];
            item.GetComponent<SpriteRenderer>().sortingOrder = 3;
            for (int i = 0; i < item.childCount; i++)
            {
                switch (item.GetChild(i).GetComponent<IngredientDetails>().ID)
                {
                    case 10:
                        id = 3;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaCheeseCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 4;
                        break;
                    case 11:
                        //upgrade ratio
                        id = 4;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaOliveCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 7;
                        break;
                    case 12:
                        //upgrade ratio
                        id = 5;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaPepperoniCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 5;
                        break;
                    case 13:
                        //upgrade ratio
                        id = 6;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaJalapenoCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 6;
                        break;
                }
            }      
        }
        else if (item.GetComponent<IngredientDetails>().ID == 9)
        {
            item.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaBaseCookedSprites[0];
            item.GetComponent<SpriteRenderer>().sortingOrder = 3;
            for (int i = 0; i < item.childCount; i++)
            {
                switch (item.GetChild(i).GetComponent<IngredientDetails>().ID)
                {
                    case 10:
                        id = 3;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaCheeseCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 4;
                        break;
                    case 11:
                        id = 4;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaOliveCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 7;
                        break;
                    case 12:
                        id = 5;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaPepperoniCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 5;
                        break;
                    case 13:
                        id = 6;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaJalapenoCookedSprites[ingred.upgradeLevel];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 6;
                        break;
                }
            }
        }
        
    }
    /// <summary>
    /// Ids 0 and 1 follow ingredient upgrade 0, ids 4 and 5 follow ingredient upgrade 4, and ids 2,
    /// 3 and 6 always use their first sprite. Every child must carry IngredientDetails, because
    /// GetComponent is used without a check.
    /// </summary>
    void ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForPasta(Transform item)
    {
        {
            IngredientUpgrade ingred;
            for (int i = 0; i < item.childCount; i++)
            {
                int id = item.GetChild(i).GetComponent<IngredientDetails>().ID;
                switch (id)
                {
                    case 0:
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.redSauceBoiledPasta[ingred.upgradeLevel];
                        break;
                    case 1:
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.redSauce[ingred.upgradeLevel];
                        break;
                    case 2:
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.cheese[0];
                        break;
                    case 3:
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.olive[0];
                        break;
                    case 4:
                        //upgrade 
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.whiteSauceBoiledPasta[ingred.upgradeLevel];
                        break;
                    case 5:
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.whiteSauce[ingred.upgradeLevel];
                        break;
                    case 6:
                        item.GetChild(i).GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.tomato[0];
                        break;
                }
            }
        }
        
    }
    /// <summary>
    /// Root id 20 is the square cake and 21 the round one; other roots are left unchanged. The base
    /// is drawn at order 11 over its named plate at 10, and ingredient ids 22 to 27 map to upgrades
    /// 2 to 7.
    /// </summary>
    void ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForBakery(Transform item)
    {
        IngredientUpgrade ingred;
        int id = 0;
        if (item.GetComponent<IngredientDetails>().ID == 20)
        {
            item.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.mSquareCakeBaseCookedSprite[0];
            item.GetComponent<SpriteRenderer>().sortingOrder = 11;
            item.FindChild("SquareCakeBasePlate_M").GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.mSquareCakeBasePlate;
            item.FindChild("SquareCakeBasePlate_M").GetComponent<SpriteRenderer>().sortingOrder = 10;
            // The loop stops one short of childCount, so the last child is never updated here.
            for (int i = 0; i < item.childCount - 1; i++)
            {
                if (item.GetChild(i).GetComponent<IngredientDetails>())
                {
                    switch (item.GetChild(i).GetComponent<IngredientDetails>().ID)
                    {
                        case 22: //ice cream
                            id = 2;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 12;
                            break;
                        case 23:
                            id = 3;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.mGlazeSquareCookedSprite[ingred.upgradeLevel];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 13;
                            break;
                        case 24:
                            id = 4;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.strawberrySquareSprite[ingred.upgradeLevel];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 14;
                            break;
                        case 25:
                            id = 5;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.pineappleSprite[ingred.upgradeLevel];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 15;
                            break;
                        case 26:
                            id = 6;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.cherrySprite[ingred.upgradeLevel];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 16;
                            break;
                        case 27:
                            id = 7;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.kiwiSprite[ingred.upgradeLevel];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 17;
                            break;
                    }
                }
            }

        }
        else if (item.GetComponent<IngredientDetails>().ID == 21)
        {
            item.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.mRoundCakeBaseCookedSprite[0];
            item.GetComponent<SpriteRenderer>().sortingOrder = 11;
            item.FindChild("RoundCakeBasePlate_M").GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.mRoundCakeBasePlate;
            item.FindChild("RoundCakeBasePlate_M").GetComponent<SpriteRenderer>().sortingOrder = 10;
            // The round cake layers differently from the square one. Kiwi at 14 sits under
            // strawberry 15, pineapple 16 and cherry 17, and child 22 has its sprite cleared
            // instead of kept.
            for (int i = 0; i < item.childCount - 1; i++)
            {
                if (item.GetChild(i).GetComponent<IngredientDetails>())
                {
                    switch (item.GetChild(i).GetComponent<IngredientDetails>().ID)
                    {
                        case 22:
                            id = 2;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = null;
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 12;
                            break;
                        case 23:
                            id = 3;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.mGlazeRoundCookedSprite[ingred.upgradeLevel];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 13;
                            break;
                        case 24:
                            id = 4;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.strawberryRoundSprite[ingred.upgradeLevel];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 15;
                            break;
                        case 25:
                            id = 5;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.roundPineappleSprite[ingred.upgradeLevel];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 16;
                            break;
                        case 26:
                            id = 6;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.cherrySprite[ingred.upgradeLevel];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 17;
                            break;
                        case 27:
                            id = 7;
                            ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.roundKiwiSprite[ingred.upgradeLevel];
                            item.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 14;
                            break;
                    }
                }
            }
            
        }
        
    }
    /// <summary>
    /// The root's product id decides the base: 216, 222, 223, 224, 233 and 234 get a plate from
    /// appliance upgrade 2, and every other id gets a tray from appliance upgrade 3. Ingredient ids
    /// 41 to 44, 46, 48 and 49 map to upgrades 0 to 3, 5, 7 and 8; ids 45, 47 and 50 keep their
    /// sprites here.
    /// </summary>
    void ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelForBBQ(Transform item)
    {

        IngredientUpgrade ingred;
        int id1 = 0;
        // i holds the root's ProductDetails id, not a loop counter; the child loop below uses j.
        int i = item.GetComponent<ProductDetails>().ID;
        if (i == 216 || i == 224 || i == 222 || i == 234 || i == 223 || i == 233)
        {
            ApplianceUpgrade B = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2];
            item.GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.plateSprites[B.upgradeLevel];
        }
        else
        {
            ApplianceUpgrade B = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3];
            item.GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.traySprites[B.upgradeLevel];
        }
        for (int j = 0; j < item.childCount; j++)
        {
            if (item.GetChild(j).GetComponent<IngredientDetails>())
            {
                switch (item.GetChild(j).GetComponent<IngredientDetails>().ID)
                {
                    case 41:
                        id1 = 0;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                        item.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.porkChopsSpritesCooked[ingred.upgradeLevel];
                        break;
                    case 42:
                        id1 = 1;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                        item.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.mashedPotatoSprites[ingred.upgradeLevel];

                        break;
                    case 46:
                        id1 = 5;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];

                        item.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.grilledZucchiniSprites[ingred.upgradeLevel];

                        break;
                    case 44:
                        id1 = 3;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                        item.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.grilledCornSprites[ingred.upgradeLevel];

                        break;
                    case 49:
                        id1 = 8;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                        item.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.bakedBeansSprites[ingred.upgradeLevel];

                        break;
                    case 43:
                        id1 = 2;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                        item.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.hushPuppiesSprites[ingred.upgradeLevel];

                        break;
                    case 48:
                        id1 = 7;
                        ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id1];
                        item.GetChild(j).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.breadSprites[ingred.upgradeLevel];

                        break;
                }
            }
        }
    }
    /// <summary>
    /// Ids 51 to 56 map to ingredient upgrades 0 to 5, and -1 is the plate following appliance
    /// upgrade 3. Every child must carry IngredientDetails, because GetComponent is used without a
    /// check.
    /// </summary>
    void ChangeCustomerCallOutItemSpriteAccordingToUpgradeLevelBreakfast(Transform item)
    {
        IngredientUpgrade ingred;
        int id = 0;
        for (int i = 0; i < item.childCount; i++)
        {
            switch (item.GetChild(i).GetComponent<IngredientDetails>().ID)
            {
                case 54:
                    id = 3;
                    ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                    item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.baconSprites[ingred.upgradeLevel];
                    break;
                case 51:
                    id = 0;
                    ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                    item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.breakfastEggSprites[ingred.upgradeLevel];
                    break;
                case 55:
                    id = 4;
                    ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                    item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.sausageSprites[ingred.upgradeLevel];
                    break;
                case 53:
                    id = 2;
                    ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                    item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.toastSprites[ingred.upgradeLevel];
                    break;
                case 52:
                    id = 1;
                    ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                    item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.friedTomatoeskSprites[ingred.upgradeLevel];
                    break;
                case 56:
                    id = 5;
                    ingred = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[id];
                    item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.bakedBeansSprites[ingred.upgradeLevel];
                    break;


                case (-1):
                    ApplianceUpgrade A = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3];
                    item.GetChild(i).GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.plateSprites[A.upgradeLevel];
                    break;
            }
        }
    }


    #region IngredientOffsetForCalloutRatioPizza
    /// <summary>
    /// World y offsets from ItemPlace for the top, middle and bottom slots. Most GetOrder cases
    /// also use this array's length as the slot limit.
    /// </summary>
    readonly float[] offsetY = {0.764f, -0.025f, -0.775f};
    /// <summary>
    /// Local y per slot for ids 39 to 64, which are positioned after parenting.
    /// </summary>
    readonly float[] offsetY_TexMex = {1.344f, 0.58f, -0.1949999f};
    /// <summary>
    /// Indexed by product kind, not by slot: 0 for ids 39 to 62, 1 for 63, 2 for 64.
    /// </summary>
    readonly float[] offsetX_TexMex = {-1.657501f, -1.605001f, -1.65f};
    /// <summary>
    /// World y offsets for ids 98 to 129 and 131 before the marker position replaces them, and the
    /// slot limit for the bakery cases.
    /// </summary>
    readonly float[] offsetY_Bakery = { 0.81f, -0.01f, -0.83f };
    /// <summary>
    /// World y offsets for products 186 and 187, and the slot limit for ids 133 to 187.
    /// </summary>
    readonly float[] offsetY_Sandwich = { 0.764f, -0.05f, -0.9f };
    /// <summary>
    /// Local y per slot for ids 245 to 270; 248 is lowered a further 0.33, and offsetX_Breakfast
    /// picks column 0, 1 or 2 by product.
    /// </summary>
    readonly float[] offsetY_Breakfast = {1.5f,0.74f,-0.0349999f};
    readonly float[] offsetX_Breakfast = { -1.657501f, -1.605001f, -1.65f };

    #endregion
}
