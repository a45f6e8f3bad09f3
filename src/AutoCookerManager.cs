using UnityEngine;

/// <summary>
/// The auto cooker bought in the upgrade screen (pasta, Tex-Mex, Asian and breakfast streets; its UI
/// settings are the AutoCooker* classes). Its pans are its children; each cooks its ingredient on
/// its own and the cooked item waits in the pan, never burning, until the player stores it. The
/// kitchen then calls ResetAfterPuttingOnRightPlace with the pan's index and the pan cooks again.
/// Pan order: pasta 0 stir fry, 1 chicken; breakfast 0 eggs, 1 bacon, 2 sausage.
/// </summary>
public class AutoCookerManager : MonoBehaviour
{
	public static AutoCookerManager instance;

	/// <summary>
	/// The pans; the item in each is its first child.
	/// </summary>
	public Transform[] pans;
	/// <summary>
	/// What the item in each pan looks like once cooked.
	/// </summary>
	public Sprite[] cookedSprite;
	/// <summary>
	/// The appliance whose preprationTime times each pan (the last entry serves any further pan).
	/// </summary>
	public int[] applianceID = new int[] { 1, 5 };

	bool[] isCooking;
	float[] cookStartTime;
	float[] cookTime;
	Vector3[] itemPosition;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		MenuSystem.OnUpdate += AutoCookerManagerUpdate;
	}

	void OnDisable()
	{
		MenuSystem.OnUpdate -= AutoCookerManagerUpdate;
	}

	/// <summary>
	/// Sets every pan cooking at level start.
	/// </summary>
	public void StartBoth()
	{
		EnsureState();
		for (int i = 0; i < pans.Length; i++)
		{
			StartCooking(i);
		}
	}

	/// <summary>
	/// The item of pan index was stored: it goes back to its place in the pan and a new one cooks.
	/// </summary>
	public void ResetAfterPuttingOnRightPlace(int index)
	{
		EnsureState();
		if (index < 0 || index >= pans.Length)
		{
			return;
		}
		StartCooking(index);
	}

	void StartCooking(int index)
	{
		GameObject item = PanItem(index);
		if (item == null)
		{
			return;
		}
		item.transform.localPosition = itemPosition[index];
		item.SetActive(false);
		int appliance = applianceID[Mathf.Min(index, applianceID.Length - 1)];
		ApplianceUpgrade upgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[appliance];
		cookTime[index] = upgrade.preprationTime[upgrade.upgradeLevel];
		cookStartTime[index] = Time.time;
		isCooking[index] = true;
		Debug.Log("AutoCookerManager: pan " + index + " cooking for " + cookTime[index] + " s");
	}

	void AutoCookerManagerUpdate()
	{
		if (isCooking == null)
		{
			return;
		}
		for (int i = 0; i < isCooking.Length; i++)
		{
			if (isCooking[i] && Time.time - cookStartTime[i] >= cookTime[i])
			{
				isCooking[i] = false;
				GameObject item = PanItem(i);
				item.name = CookedName(i, item.name);
				if (cookedSprite != null && i < cookedSprite.Length)
				{
					item.GetComponent<SpriteRenderer>().sprite = cookedSprite[i];
				}
				item.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The name the kitchen's storage check expects of a cooked item; the pasta names carry the
	/// upgrade levels. Other streets keep the name the item has in the scene.
	/// </summary>
	string CookedName(int index, string current)
	{
		switch (Global.cityID)
		{
		case 0:
			if (index == 0)
			{
				return "Ingredient1_Cooked" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel;
			}
			if (index == 1)
			{
				return "Ingredient5_Cooked" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5].upgradeLevel
					+ "_" + UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5].upgradeLevel;
			}
			break;
		case 7:
			string[] breakfastNames = { "Eggs", "Bacon", "Sausage" };
			if (index < breakfastNames.Length)
			{
				return breakfastNames[index];
			}
			break;
		}
		return current;
	}

	GameObject PanItem(int index)
	{
		if (pans[index] == null || pans[index].childCount == 0)
		{
			return null;
		}
		return pans[index].GetChild(0).gameObject;
	}

	void EnsureState()
	{
		if (pans == null)
		{
			pans = new Transform[0];
		}
		if (isCooking == null || isCooking.Length != pans.Length)
		{
			isCooking = new bool[pans.Length];
			cookStartTime = new float[pans.Length];
			cookTime = new float[pans.Length];
			itemPosition = new Vector3[pans.Length];
			for (int i = 0; i < pans.Length; i++)
			{
				GameObject item = PanItem(i);
				if (item != null)
				{
					itemPosition[i] = item.transform.localPosition;
				}
			}
		}
	}
}
