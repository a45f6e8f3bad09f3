/*
 * Reads the per-city upgrade tables, the XP table and the dessert refill data from the
 * configuration JSON once, then fills them with the levels saved in PlayerPrefs. Kitchen levels
 * live in separate level arrays and are copied into the upgrade records by the UpdateUpgradeLevel
 * methods, clamped to each item's maximum. Exterior items keep their own level and install state,
 * saved per city and item. A single persistent MonoBehaviour runs one install coroutine per bought
 * exterior item; it reads the elapsed wall-clock time and game time, updates the open exterior
 * screen, and calls UpgradeDone when the time is up. The progress methods turn the current city's
 * levels and exterior bonuses into 0..1 shares for the stat screens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using MiniJSON;
using UnityEngine;

/// <summary>
/// Holds the upgrade tables of every city (ingredients, products, appliances and the exterior
/// items of the truck), the player XP table and the dessert refill data, all read from the game
/// configuration. It saves the bought levels in PlayerPrefs and runs the install timers of the
/// exterior upgrades. City 0 keeps its kitchen levels in one-dimensional arrays; every other city
/// uses row cityID - 1 of the newCities arrays.
/// </summary>
public class UpgradeManager : MonoBehaviour
{
	public static UpgradeManager instance;

	/// <summary>
	/// Each of these four arrays has one entry per city, in the order of the "Upgrades" list; all
	/// are null until ParseUpgradeData runs, and that null is what the parse guard tests.
	/// </summary>
	public static IngredientUpgardePerCity[] ingredientUpgardePerCity;
	public static ProductUpgradePerCity[] productUpgradePerCity;
	public static ApplianceUpgradePerCity[] applianceUpgradePerCity;
	public static ExteriorUpgradePerCity[] exteriorUpgradePerCity;
	public static PlayerXP playerXP;

	/// <summary>
	/// City 0's saved kitchen levels, indexed like city 0's item lists; their lengths come from
	/// city 0's lists in ParseUpgradeData.
	/// </summary>
	public static int[] ingredientUpgradeLevel;
	public static int[] productUpgradeLevel;
	public static int[] applianceUpgradeLevel;
	// Rows are indexed by cityID - 1; the reset in SettingScript walks rows 0..totalCitiesImplemented,
	// so there is one row more than the cities that use them.
	public static int[,] newCitiesIngredientUpgradeLevel = new int[8, 10];
	public static int[,] newCitiesProductUpgradeLevel = new int[8, 10];
	public static int[,] newCitiesApplianceUpgradeLevel = new int[8, 10];

	// Gem cost of a dessert refill, indexed by the dessert product's upgrade level.
	public static int[] refillCostSI2;
	public static int[] refillCostChoclateTruffle;
	public static int[] refillCostChurros;
	public static int[] refillCostDonuts;
	public static int[] refillCostCookies;
	public static int[] refillCostAsianPudding;
	public static int[] refillCostBBQ_KeyLime;
	public static int[] refillCostDanishPastry;

	// Pieces a dessert tray holds after a refill.
	public static int maxSI2 = 5;
	public static int maxCountChoclateTruffle = 5;
	public static int maxCountChurros = 5;
	public static int maxCountDonuts = 5;
	public static int maxCountCookies = 5;
	public static int maxCountPudding = 5;
	public static int maxCountKeyLime = 5;
	public static int maxCountDanishPastry = 5;

	// Tip added to every bill by the exterior upgrades; CustomerHandler sums it per level.
	public static int extraTipAmount;

	// Share of the possible upgrades bought (0..1), for the stat screen of the current city.
	public static float currentFoodUpgradeProgress;
	public static float currentPriceIncreasedProgress;
	public static float currentTimeDecreasedProgress;
	public static float interiorCurrentUpgradeProgress;
	// Share of the best exterior bonus reached (0..1), now and after the selected item's next level.
	public static float currentWaitTimeProgress;
	public static float currentExtraCustomerProgress;
	public static float currentTipTimeProgress;
	public static float currentTipAmountProgress;
	public static float nextWaitTimeProgress;
	public static float nextExtraCustomerProgress;
	public static float nextTipTimeProgress;
	public static float nextTipAmountProgress;

	/// <summary>
	/// Running install coroutines keyed by cityID * 100 + item index (city 2, item 3 gives 203);
	/// keys stay distinct while a city has fewer than 100 exterior items.
	/// </summary>
	Dictionary<int, Coroutine> installTimers = new Dictionary<int, Coroutine>();

	void Awake()
	{
		// One manager lives through every scene, so install timers keep running between screens.
		if (instance != null && instance != this)
		{
			// The whole duplicate object goes, not just this component, so only the first manager
			// ever owns install timers.
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		// Start still runs for a duplicate destroyed in Awake, so this guard keeps it from
		// starting timers of its own.
		if (instance == this)
			ResumeTimers();
	}

	// Upgrades bought in an earlier session continue, or finish if their time has passed.
	void ResumeTimers()
	{
		// Start can run before the configuration is parsed; ParseUpgradeData calls this again once
		// the tables exist.
		if (exteriorUpgradePerCity == null)
			return;
		for (int c = 0; c < exteriorUpgradePerCity.Length; c++)
		{
			for (int i = 0; i < exteriorUpgradePerCity[c].interiorUpgrade.Length; i++)
			{
				// Only items still marked as installing get a timer, and an item that already has
				// one is skipped, so calling this from both Start and ParseUpgradeData never
				// doubles a timer.
				if (exteriorUpgradePerCity[c].interiorUpgrade[i].isUpgradeStarted && !installTimers.ContainsKey(c * 100 + i))
					StartTimer(c, i);
			}
		}
	}

	#region Json Parsing

	/// <summary>
	/// Reads "Upgrades" (one object per city, in cityID order, each holding "Ingredients",
	/// "Products", "Appliances" and "Exterior" lists), "PlayerXP" and "Dessert refill". Per-level
	/// values are comma-separated strings indexed by level. Parses only once, then loads the saved
	/// levels.
	/// </summary>
	public static void ParseUpgradeData(string jsonString)
	{
		// A second call, for example after Splash loads again, keeps the tables and the levels
		// already in memory and returns at once.
		if (ingredientUpgardePerCity != null)
			return;
		Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;

		List<object> cities = dict["Upgrades"] as List<object>;
		// The four arrays are sized by the number of city objects, so a city's index here is its
		// cityID.
		ingredientUpgardePerCity = new IngredientUpgardePerCity[cities.Count];
		productUpgradePerCity = new ProductUpgradePerCity[cities.Count];
		applianceUpgradePerCity = new ApplianceUpgradePerCity[cities.Count];
		exteriorUpgradePerCity = new ExteriorUpgradePerCity[cities.Count];
		for (int c = 0; c < cities.Count; c++)
		{
			Dictionary<string, object> city = cities[c] as Dictionary<string, object>;
			List<object> rows = city["Ingredients"] as List<object>;
			ingredientUpgardePerCity[c] = new IngredientUpgardePerCity();
			ingredientUpgardePerCity[c].ingredientUpgrade = new IngredientUpgrade[rows.Count];
			for (int i = 0; i < rows.Count; i++)
			{
				Dictionary<string, object> r = rows[i] as Dictionary<string, object>;
				IngredientUpgrade item = new IngredientUpgrade();
				// A missing key throws from the dictionary indexer and stops the whole parse;
				// every listed key must be present in every row.
				item.ingredientName = r["name"].ToString();
				item.ingredientID = int.Parse(r["id"].ToString());
				item.maxUpgradeLevel = int.Parse(r["max_level"].ToString());
				item.unlockLevel = int.Parse(r["unlock_level"].ToString());
				item.price = IntArray(r["price"]);
				item.upgradeCostCoins = IntArray(r["upgrade_coins"]);
				item.upgradeCostGolds = IntArray(r["upgrade_gems"]);
				item.xpRewarded = IntArray(r["xp"]);
				ingredientUpgardePerCity[c].ingredientUpgrade[i] = item;
			}

			rows = city["Products"] as List<object>;
			productUpgradePerCity[c] = new ProductUpgradePerCity();
			productUpgradePerCity[c].productUpgrade = new ProductUpgrade[rows.Count];
			for (int i = 0; i < rows.Count; i++)
			{
				Dictionary<string, object> r = rows[i] as Dictionary<string, object>;
				ProductUpgrade item = new ProductUpgrade();
				item.productName = r["name"].ToString();
				item.productID = int.Parse(r["id"].ToString());
				item.maxUpgradeLevel = int.Parse(r["max_level"].ToString());
				item.unlockLevel = int.Parse(r["unlock_level"].ToString());
				item.price = IntArray(r["price"]);
				item.upgradeCostCoins = IntArray(r["upgrade_coins"]);
				item.upgradeCostGolds = IntArray(r["upgrade_gems"]);
				item.xpRewarded = IntArray(r["xp"]);
				productUpgradePerCity[c].productUpgrade[i] = item;
			}

			rows = city["Appliances"] as List<object>;
			applianceUpgradePerCity[c] = new ApplianceUpgradePerCity();
			applianceUpgradePerCity[c].applianceUpgrade = new ApplianceUpgrade[rows.Count];
			for (int i = 0; i < rows.Count; i++)
			{
				Dictionary<string, object> r = rows[i] as Dictionary<string, object>;
				ApplianceUpgrade item = new ApplianceUpgrade();
				item.applianceName = r["name"].ToString();
				item.applianceID = int.Parse(r["id"].ToString());
				item.maxUpgradeLevel = int.Parse(r["max_level"].ToString());
				item.unlockLevel = int.Parse(r["unlock_level"].ToString());
				item.preprationTime = IntArray(r["preparation_time"]);
				item.capacity = IntArray(r["capacity"]);
				item.upgradeCostCoins = IntArray(r["upgrade_coins"]);
				item.upgradeCostGolds = IntArray(r["upgrade_gems"]);
				item.xpRewarded = IntArray(r["xp"]);
				applianceUpgradePerCity[c].applianceUpgrade[i] = item;
			}

			rows = city["Exterior"] as List<object>;
			exteriorUpgradePerCity[c] = new ExteriorUpgradePerCity();
			exteriorUpgradePerCity[c].interiorUpgrade = new InteriorUpgrade[rows.Count];
			for (int i = 0; i < rows.Count; i++)
			{
				Dictionary<string, object> r = rows[i] as Dictionary<string, object>;
				InteriorUpgrade item = new InteriorUpgrade();
				item.name = r["name"].ToString();
				item.id = int.Parse(r["id"].ToString());
				item.maxUpgradeLevel = int.Parse(r["max_level"].ToString());
				item.upgradeCostCoins = IntArray(r["upgrade_coins"]);
				item.upgradeCostGolds = IntArray(r["upgrade_gems"]);
				item.xpRewarded = IntArray(r["xp"]);
				item.extraCustomer = IntArray(r["extra_customer"]);
				item.customerWaitTime = FloatArray(r["wait_time"]);
				item.tipTime = FloatArray(r["tip_time"]);
				item.tipValue = IntArray(r["tip_value"]);
				item.installTime = FloatArray(r["install_time"]);
				item.speedUpCostGems = IntArray(r["speed_up_gems"]);
				// Install state starts empty here and is replaced from PlayerPrefs by LoadObject
				// below.
				item.timeRemaining = string.Empty;
				item.startDate = string.Empty;
				exteriorUpgradePerCity[c].interiorUpgrade[i] = item;
			}
		}

		// Only the first object of the "PlayerXP" list is read.
		Dictionary<string, object> xp = (dict["PlayerXP"] as List<object>)[0] as Dictionary<string, object>;
		playerXP = new PlayerXP();
		playerXP.initialTarget = int.Parse(xp["initial_target"].ToString());
		playerXP.variable = int.Parse(xp["variable"].ToString());
		playerXP.target = IntArray(xp["target"]);
		playerXP.rewardedCoins = IntArray(xp["rewarded_coins"]);
		playerXP.rewardedGolds = IntArray(xp["rewarded_gems"]);

		foreach (object o in dict["Dessert refill"] as List<object>)
		{
			Dictionary<string, object> r = o as Dictionary<string, object>;
			int[] cost = IntArray(r["refill_cost"]);
			int count = int.Parse(r["max_count"].ToString());
			// A product name not listed here is ignored, and a dessert absent from the
			// configuration keeps its default count of 5 and a null cost table.
			switch (r["product"].ToString())
			{
			case "Cheese Cake":
				refillCostSI2 = cost;
				maxSI2 = count;
				break;
			case "Chocolate Truffle":
				refillCostChoclateTruffle = cost;
				maxCountChoclateTruffle = count;
				break;
			case "Churros":
				refillCostChurros = cost;
				maxCountChurros = count;
				break;
			case "Donuts":
				refillCostDonuts = cost;
				maxCountDonuts = count;
				break;
			case "Cookies":
				refillCostCookies = cost;
				maxCountCookies = count;
				break;
			case "AsianPudding":
				refillCostAsianPudding = cost;
				maxCountPudding = count;
				break;
			case "Key Lime Pie":
				refillCostBBQ_KeyLime = cost;
				maxCountKeyLime = count;
				break;
			case "Danish Pastry":
				refillCostDanishPastry = cost;
				maxCountDanishPastry = count;
				break;
			}
		}

		// The level arrays must be allocated before LoadUpgradeLevel, which loops over their
		// lengths; LoadObject must come before ResumeTimers, which reads each item's restored
		// isUpgradeStarted.
		ingredientUpgradeLevel = new int[ingredientUpgardePerCity[0].ingredientUpgrade.Length];
		productUpgradeLevel = new int[productUpgradePerCity[0].productUpgrade.Length];
		applianceUpgradeLevel = new int[applianceUpgradePerCity[0].applianceUpgrade.Length];
		LoadUpgradeLevel();
		LoadObject();
		UpdateUpgradeLevelIngredients();
		UpdateUpgradeLevelProduct();
		UpdateUpgradeLevelAppliance();
		// In the editor or on a first run the manager may not exist yet; its Start then resumes
		// the timers instead.
		if (instance != null)
			instance.ResumeTimers();
		Debug.Log("UpgradeManager: upgrade data parsed for " + cities.Count + " cities");
	}

	// Accepts "1,2,3" or a JSON list of numbers.
	static int[] IntArray(object value)
	{
		// Values are parsed as floats and truncated toward zero, so "2.9" becomes 2.
		float[] f = FloatArray(value);
		int[] result = new int[f.Length];
		for (int i = 0; i < f.Length; i++)
			result[i] = (int)f[i];
		return result;
	}

	static float[] FloatArray(object value)
	{
		List<object> list = value as List<object>;
		// A JSON list has its items turned to text; a plain string is split on commas, so "10,
		// 20,30" gives three cells, trimmed below.
		string[] cells = list != null ? list.ConvertAll(x => x.ToString()).ToArray() : value.ToString().Split(',');
		float[] result = new float[cells.Length];
		for (int i = 0; i < cells.Length; i++)
			result[i] = float.Parse(cells[i].Trim(), CultureInfo.InvariantCulture);
		return result;
	}

	#endregion

	#region Saved levels

	/// <summary>
	/// Picks an item's saved kitchen level: city 0 reads the flat array, city 3 item 4 reads
	/// newCities[2, 4]; an item index past the array's width gives level 0.
	/// </summary>
	static int KitchenLevel(int[] cityZero, int[,] newCities, int cityID, int j)
	{
		if (cityID == 0)
			return j < cityZero.Length ? cityZero[j] : 0;
		return j < newCities.GetLength(1) ? newCities[cityID - 1, j] : 0;
	}

	/// <summary>
	/// Copies the saved ingredient levels into the upgrade records of every city.
	/// </summary>
	public static void UpdateUpgradeLevelIngredients()
	{
		for (int c = 0; c < ingredientUpgardePerCity.Length; c++)
		{
			IngredientUpgrade[] items = ingredientUpgardePerCity[c].ingredientUpgrade;
			for (int j = 0; j < items.Length; j++)
				items[j].upgradeLevel = Mathf.Min(KitchenLevel(ingredientUpgradeLevel, newCitiesIngredientUpgradeLevel, c, j), items[j].maxUpgradeLevel);
		}
	}

	public static void UpdateUpgradeLevelProduct()
	{
		for (int c = 0; c < productUpgradePerCity.Length; c++)
		{
			ProductUpgrade[] items = productUpgradePerCity[c].productUpgrade;
			for (int j = 0; j < items.Length; j++)
				items[j].upgradeLevel = Mathf.Min(KitchenLevel(productUpgradeLevel, newCitiesProductUpgradeLevel, c, j), items[j].maxUpgradeLevel);
		}
	}

	public static void UpdateUpgradeLevelAppliance()
	{
		for (int c = 0; c < applianceUpgradePerCity.Length; c++)
		{
			ApplianceUpgrade[] items = applianceUpgradePerCity[c].applianceUpgrade;
			for (int j = 0; j < items.Length; j++)
				items[j].upgradeLevel = Mathf.Min(KitchenLevel(applianceUpgradeLevel, newCitiesApplianceUpgradeLevel, c, j), items[j].maxUpgradeLevel);
		}
	}

	/// <summary>
	/// Saves the kitchen levels of every city.
	/// </summary>
	public static void SaveUpgradeLevel()
	{
		// Keys are the array name plus the item index, for example "productUpgradeLevel2"; the
		// new-city keys add the row and column, as "newCitiesProductUpgradeLevel3_4".
		for (int j = 0; j < ingredientUpgradeLevel.Length; j++)
			PlayerPrefs.SetInt("ingredientUpgradeLevel" + j, ingredientUpgradeLevel[j]);
		for (int j = 0; j < productUpgradeLevel.Length; j++)
			PlayerPrefs.SetInt("productUpgradeLevel" + j, productUpgradeLevel[j]);
		for (int j = 0; j < applianceUpgradeLevel.Length; j++)
			PlayerPrefs.SetInt("applianceUpgradeLevel" + j, applianceUpgradeLevel[j]);
		// All three new-city arrays are declared 8 by 10, so the ingredient array's bounds walk
		// each of them.
		for (int c = 0; c < newCitiesIngredientUpgradeLevel.GetLength(0); c++)
		{
			for (int j = 0; j < newCitiesIngredientUpgradeLevel.GetLength(1); j++)
			{
				PlayerPrefs.SetInt("newCitiesIngredientUpgradeLevel" + c + "_" + j, newCitiesIngredientUpgradeLevel[c, j]);
				PlayerPrefs.SetInt("newCitiesProductUpgradeLevel" + c + "_" + j, newCitiesProductUpgradeLevel[c, j]);
				PlayerPrefs.SetInt("newCitiesApplianceUpgradeLevel" + c + "_" + j, newCitiesApplianceUpgradeLevel[c, j]);
			}
		}
	}

	static void LoadUpgradeLevel()
	{
		// A key never saved reads as 0, the level of an item never bought.
		for (int j = 0; j < ingredientUpgradeLevel.Length; j++)
			ingredientUpgradeLevel[j] = PlayerPrefs.GetInt("ingredientUpgradeLevel" + j, 0);
		for (int j = 0; j < productUpgradeLevel.Length; j++)
			productUpgradeLevel[j] = PlayerPrefs.GetInt("productUpgradeLevel" + j, 0);
		for (int j = 0; j < applianceUpgradeLevel.Length; j++)
			applianceUpgradeLevel[j] = PlayerPrefs.GetInt("applianceUpgradeLevel" + j, 0);
		for (int c = 0; c < newCitiesIngredientUpgradeLevel.GetLength(0); c++)
		{
			for (int j = 0; j < newCitiesIngredientUpgradeLevel.GetLength(1); j++)
			{
				newCitiesIngredientUpgradeLevel[c, j] = PlayerPrefs.GetInt("newCitiesIngredientUpgradeLevel" + c + "_" + j, 0);
				newCitiesProductUpgradeLevel[c, j] = PlayerPrefs.GetInt("newCitiesProductUpgradeLevel" + c + "_" + j, 0);
				newCitiesApplianceUpgradeLevel[c, j] = PlayerPrefs.GetInt("newCitiesApplianceUpgradeLevel" + c + "_" + j, 0);
			}
		}
	}

	/// <summary>
	/// Saves every exterior item of every city: level and install state.
	/// </summary>
	public static void SaveObject()
	{
		for (int c = 0; c < exteriorUpgradePerCity.Length; c++)
		{
			for (int i = 0; i < exteriorUpgradePerCity[c].interiorUpgrade.Length; i++)
				SaveSingleObject(c, i);
		}
	}

	/// <summary>
	/// The key joins city and item, "2_3" for city 2 item 3; null start date or remaining time are
	/// saved as empty strings so the load gets text back.
	/// </summary>
	public static void SaveSingleObject(int cityID, int itemSelected)
	{
		InteriorUpgrade item = exteriorUpgradePerCity[cityID].interiorUpgrade[itemSelected];
		string key = cityID + "_" + itemSelected;
		PlayerPrefs.SetInt("exteriorUpgradeLevel" + key, item.upgradeLevel);
		PlayerPrefsX.SetBool("exteriorUpgradeStarted" + key, item.isUpgradeStarted);
		PlayerPrefs.SetString("exteriorUpgradeStartDate" + key, item.startDate ?? string.Empty);
		PlayerPrefs.SetString("exteriorUpgradeTimeRemaining" + key, item.timeRemaining ?? string.Empty);
		PlayerPrefs.SetFloat("exteriorUpgradeTimeProgress" + key, item.timeProgress);
	}

	static void LoadObject()
	{
		for (int c = 0; c < exteriorUpgradePerCity.Length; c++)
		{
			for (int i = 0; i < exteriorUpgradePerCity[c].interiorUpgrade.Length; i++)
			{
				InteriorUpgrade item = exteriorUpgradePerCity[c].interiorUpgrade[i];
				string key = c + "_" + i;
				// The saved level is clamped to the configured maximum, and an item already at its
				// maximum cannot stay marked as installing.
				item.upgradeLevel = Mathf.Min(PlayerPrefs.GetInt("exteriorUpgradeLevel" + key, 0), item.maxUpgradeLevel);
				item.isUpgradeStarted = PlayerPrefsX.GetBool("exteriorUpgradeStarted" + key, false) && item.upgradeLevel < item.maxUpgradeLevel;
				item.startDate = PlayerPrefs.GetString("exteriorUpgradeStartDate" + key, string.Empty);
				item.timeRemaining = PlayerPrefs.GetString("exteriorUpgradeTimeRemaining" + key, string.Empty);
				item.timeProgress = PlayerPrefs.GetFloat("exteriorUpgradeTimeProgress" + key, 0f);
			}
		}
	}

	#endregion

	#region Progress

	static float Share(int levels, int maxLevels)
	{
		// Guards against an empty list: a city with no items of a kind shows 0 rather than
		// dividing by zero.
		return maxLevels > 0 ? (float)levels / maxLevels : 0f;
	}

	/// <summary>
	/// Upgrade shares of the current city: ingredients (food), products (price), appliances
	/// (time) and exterior items.
	/// </summary>
	public static void CalculateProgressForAll()
	{
		// Global.cityID is clamped into the table range, so an out-of-range city shows the nearest
		// city's figures instead of throwing.
		int city = Math.Max(0, Math.Min(Global.cityID, ingredientUpgardePerCity.Length - 1));
		int level = 0, max = 0;
		foreach (IngredientUpgrade item in ingredientUpgardePerCity[city].ingredientUpgrade)
		{
			level += item.upgradeLevel;
			max += item.maxUpgradeLevel;
		}
		// Each share sums levels over summed maxima: levels 3 and 2 out of maxima 5 and 5 give 5 /
		// 10 = 0.5.
		currentFoodUpgradeProgress = Share(level, max);
		level = max = 0;
		foreach (ProductUpgrade item in productUpgradePerCity[city].productUpgrade)
		{
			level += item.upgradeLevel;
			max += item.maxUpgradeLevel;
		}
		currentPriceIncreasedProgress = Share(level, max);
		level = max = 0;
		foreach (ApplianceUpgrade item in applianceUpgradePerCity[city].applianceUpgrade)
		{
			level += item.upgradeLevel;
			max += item.maxUpgradeLevel;
		}
		currentTimeDecreasedProgress = Share(level, max);
		level = max = 0;
		foreach (InteriorUpgrade item in exteriorUpgradePerCity[city].interiorUpgrade)
		{
			level += item.upgradeLevel;
			max += item.maxUpgradeLevel;
		}
		interiorCurrentUpgradeProgress = Share(level, max);
	}

	// Sums each exterior bonus of the current city at the items' levels; "raised" lifts one item
	// by a level (-1 for none) and "atMax" takes every item at its last level.
	static void SumExteriorBonus(int raised, bool atMax, out float wait, out float customers, out float tipTime, out float tip)
	{
		wait = customers = tipTime = tip = 0f;
		InteriorUpgrade[] items = exteriorUpgradePerCity[Math.Max(0, Math.Min(Global.cityID, exteriorUpgradePerCity.Length - 1))].interiorUpgrade;
		for (int i = 0; i < items.Length; i++)
		{
			// Each bonus table is read at the level index, so its entry for level n is the bonus
			// an item at level n gives.
			int level = atMax ? items[i].maxUpgradeLevel : items[i].upgradeLevel;
			if (i == raised)
				level = Mathf.Min(level + 1, items[i].maxUpgradeLevel);
			wait += items[i].customerWaitTime[level];
			customers += items[i].extraCustomer[level];
			tipTime += items[i].tipTime[level];
			tip += items[i].tipValue[level];
		}
	}

	/// <summary>
	/// Shares of the best exterior bonuses the current city has reached: waiting time, extra
	/// customers, tip time and tip amount.
	/// </summary>
	public static void CalculateUpgradeAffected()
	{
		float wait, customers, tipTime, tip, maxWait, maxCustomers, maxTipTime, maxTip;
		// The current sums are divided by the sums with every item at its maximum: a waiting-time
		// bonus of 10 against a best of 40 gives 0.25.
		SumExteriorBonus(-1, false, out wait, out customers, out tipTime, out tip);
		SumExteriorBonus(-1, true, out maxWait, out maxCustomers, out maxTipTime, out maxTip);
		currentWaitTimeProgress = maxWait > 0 ? wait / maxWait : 0f;
		currentExtraCustomerProgress = maxCustomers > 0 ? customers / maxCustomers : 0f;
		currentTipTimeProgress = maxTipTime > 0 ? tipTime / maxTipTime : 0f;
		currentTipAmountProgress = maxTip > 0 ? tip / maxTip : 0f;
	}

	/// <summary>
	/// The current shares and the shares once the selected exterior item gains its next level.
	/// </summary>
	public static void CalculateNextUpgradeValue(int itemSelected)
	{
		// The current shares are refreshed too, so the screen can draw both bars from one call.
		CalculateUpgradeAffected();
		float wait, customers, tipTime, tip, maxWait, maxCustomers, maxTipTime, maxTip;
		SumExteriorBonus(itemSelected, false, out wait, out customers, out tipTime, out tip);
		SumExteriorBonus(-1, true, out maxWait, out maxCustomers, out maxTipTime, out maxTip);
		nextWaitTimeProgress = maxWait > 0 ? wait / maxWait : 0f;
		nextExtraCustomerProgress = maxCustomers > 0 ? customers / maxCustomers : 0f;
		nextTipTimeProgress = maxTipTime > 0 ? tipTime / maxTipTime : 0f;
		nextTipAmountProgress = maxTip > 0 ? tip / maxTip : 0f;
	}

	/// <summary>
	/// Sets Global.upgradeNotificationTime to the seconds until the first exterior upgrade
	/// underway is installed, or 0 when none is.
	/// </summary>
	public static void CalculateUpgradeNotificationTime()
	{
		// 0 also serves as the "none found yet" mark in the comparison below.
		Global.upgradeNotificationTime = 0;
		if (exteriorUpgradePerCity == null)
			return;
		for (int c = 0; c < exteriorUpgradePerCity.Length; c++)
		{
			for (int i = 0; i < exteriorUpgradePerCity[c].interiorUpgrade.Length; i++)
			{
				InteriorUpgrade item = exteriorUpgradePerCity[c].interiorUpgrade[i];
				if (!item.isUpgradeStarted)
					continue;
				// Remaining time is rounded up to whole seconds; an item whose time has already
				// passed gives 0 or less and is left out, so the smallest positive remainder wins.
				int seconds = (int)Math.Ceiling(InstallTime(item) - ElapsedSeconds(item));
				if (seconds > 0 && (Global.upgradeNotificationTime == 0 || seconds < Global.upgradeNotificationTime))
					Global.upgradeNotificationTime = seconds;
			}
		}
	}

	#endregion

	#region Install timers

	static float InstallTime(InteriorUpgrade item)
	{
		// The time of the level being installed: an item at level 2 of 5 reads installTime[3], and
		// an item at its maximum reads the last entry.
		return item.installTime[Mathf.Min(item.upgradeLevel + 1, item.maxUpgradeLevel)];
	}

	// Time since the purchase by the clock (startDate, so it runs while the game is closed), or
	// the game time counted so far, whichever is longer.
	static float ElapsedSeconds(InteriorUpgrade item)
	{
		// Game-time progress converted back to seconds: a progress of 0.25 on a 400 s install is
		// 100 s.
		float elapsed = item.timeProgress * InstallTime(item);
		DateTime start;
		// An empty or unreadable start date leaves only the game-time figure.
		if (DateTime.TryParse(item.startDate, out start))
			elapsed = Mathf.Max(elapsed, (float)(DateTime.Now - start).TotalSeconds);
		return elapsed;
	}

	/// <summary>
	/// Starts the install timer of an exterior item bought with OnClickBuyItem. The item card
	/// shows the remaining time while the exterior screen of that city is open.
	/// </summary>
	public void StartTimer(int cityID, int itemSelected)
	{
		// Buying again while a timer runs restarts it instead of running two coroutines for one
		// item.
		int key = cityID * 100 + itemSelected;
		Coroutine running;
		if (installTimers.TryGetValue(key, out running) && running != null)
			StopCoroutine(running);
		installTimers[key] = StartCoroutine(InstallTimer(cityID, itemSelected));
	}

	IEnumerator InstallTimer(int cityID, int itemSelected)
	{
		InteriorUpgrade item = exteriorUpgradePerCity[cityID].interiorUpgrade[itemSelected];
		float lastSave = 0f;
		while (item.isUpgradeStarted)
		{
			float total = InstallTime(item);
			// The frame's delta is added on top of the clock reading so progress moves on even
			// while the clock figure is behind the game-time one.
			float elapsed = ElapsedSeconds(item) + Time.deltaTime;
			// A zero install time counts as done at once, so the first loop pass installs the
			// item.
			item.timeProgress = total > 0 ? Mathf.Clamp(elapsed / total, 0f, 1f) : 1f;
			TimeSpan left = TimeSpan.FromSeconds(Mathf.Max(0f, total - elapsed));
			// Hours are not wrapped at 24: 93,725 s left shows "26:02:05".
			item.timeRemaining = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
			ExteriorUpgradeState screen = ExteriorUpgradeState.instance;
			// The card index must fit the screen's item list; the card is only touched while that
			// city's exterior screen is enabled.
			if (screen && screen.enabled && Global.cityID == cityID && itemSelected < screen.exteriorUpgradeDetails[0].exteriorUpgradeItems.Length)
			{
				ExteriorUpgradeItemsUI card = screen.exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected];
				card.timeProgressBar.fillAmount = item.timeProgress;
				card.installTimer.text = item.timeRemaining;
				screen.UpdateInfoPopUpTimerBar();
			}
			if (item.timeProgress >= 1f)
			{
				UpgradeDone(cityID, itemSelected);
				yield break;
			}
			// Progress is saved at most every 5 s of game time; the first pass saves at once after
			// Time.time passes 5, since lastSave starts at 0.
			if (Time.time - lastSave > 5f)
			{
				lastSave = Time.time;
				SaveSingleObject(cityID, itemSelected);
			}
			yield return null;
		}
		// Stopped from outside, as by a reset of the game.
		installTimers.Remove(cityID * 100 + itemSelected);
	}

	/// <summary>
	/// Installs the exterior item: its level goes up by one and the install state is cleared.
	/// Called when the timer ends and by the instant install.
	/// </summary>
	public void UpgradeDone(int cityID, int itemSelected)
	{
		InteriorUpgrade item = exteriorUpgradePerCity[cityID].interiorUpgrade[itemSelected];
		int key = cityID * 100 + itemSelected;
		Coroutine running;
		// The timer is stopped and forgotten before the install, so an instant install cannot be
		// followed by a second one from a still-running timer.
		if (installTimers.TryGetValue(key, out running))
		{
			if (running != null)
				StopCoroutine(running);
			installTimers.Remove(key);
		}
		// An item not marked as installing is left unchanged, so calling this twice for one
		// purchase raises the level only once.
		if (!item.isUpgradeStarted)
			return;
		// The level is capped at the maximum even if the install state was somehow set on a maxed
		// item.
		item.upgradeLevel = Mathf.Min(item.upgradeLevel + 1, item.maxUpgradeLevel);
		item.isUpgradeStarted = false;
		item.startDate = string.Empty;
		item.timeRemaining = string.Empty;
		item.timeProgress = 0f;
		// The new level and cleared state are saved at once, before any screen or achievement code
		// runs.
		SaveSingleObject(cityID, itemSelected);
		Debug.Log("UpgradeManager: exterior item " + item.name + " of city " + cityID + " installed at level " + item.upgradeLevel);

		ExteriorUpgradeState screen = ExteriorUpgradeState.instance;
		if (screen)
		{
			// The speaker check runs whenever the screen object exists, even if it is disabled or
			// showing another city.
			screen.CheckForSpeakersUnlocked();
			if (screen.enabled && Global.cityID == cityID && itemSelected < screen.exteriorUpgradeDetails[0].exteriorUpgradeItems.Length)
			{
				screen.UpdateExteriorItem(itemSelected);
				screen.ShowSelectedItem();
				if (screen.exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].poofEffect != null)
					screen.exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].poofEffect.Play();
				// The info pop-up is refreshed only while open, so its figures show the new level.
				if (screen.infoPopUp.activeSelf)
					screen.UpdateItemInfo();
			}
		}
		// The cached exterior shares only describe the current city, so they are recomputed only
		// when the installed item belongs to it.
		if (Global.cityID == cityID)
			CalculateUpgradeAffected();
		if (CustomAchievementsManager.instance != null)
		{
			// Each truck-upgrade achievement is checked after every install and the results saved
			// once at the end.
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.buy6Speakers);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.fullyUpgradeYourFoodTruck);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.fullyUpgradeThreeFoodTrucks);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.FullyUpgradeFiveFoodTrucks);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.fullyUpgradeSevenFoodTrucks);
			CustomAchievementsManager.instance.SaveCustomAchievements();
		}
		if (GPAchievementManager.instance != null)
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.buy6Speakers);
	}

	#endregion
}
