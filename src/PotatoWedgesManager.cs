using UnityEngine;

/// <summary>
/// The side-dish station (garlic bread, wings, dumplings, pancakes: product 1 of the city). The
/// fryer cooks a batch for its preparation time; the batch then waits on the tray, whose child item
/// is what the player drags to a customer. Each right delivery takes one portion
/// (ResetAfterRightDelivery); an empty tray sets the fryer going again.
/// </summary>
public class PotatoWedgesManager : MonoBehaviour
{
	public static PotatoWedgesManager instance;

	/// <summary>
	/// One entry per side-dish upgrade level; sprite[n - 1] is the tray with n portions left.
	/// </summary>
	public AppetizerUpgrade[] appetizerUpgrade;
	/// <summary>
	/// One entry per fryer upgrade level.
	/// </summary>
	public FryerImages[] fryerSprite;
	public SpriteRenderer fryer;
	/// <summary>
	/// The ready side dish; item is its child the player picks up (it carries ProductDetails).
	/// </summary>
	public SpriteRenderer tray;
	public GameObject item;
	/// <summary>
	/// The appliance whose preprationTime and capacity time the fryer and size its batch.
	/// </summary>
	public int applianceID = 1;

	int portionsLeft;
	bool isFrying;
	float fryStartTime;
	float fryTime;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		StartFrying();
	}

	void OnEnable()
	{
		MenuSystem.OnUpdate += PotatoWedgesManagerUpdate;
	}

	void OnDisable()
	{
		MenuSystem.OnUpdate -= PotatoWedgesManagerUpdate;
	}

	/// <summary>
	/// One portion was served. The rest stay on the tray; the last one starts a new batch.
	/// </summary>
	public void ResetAfterRightDelivery()
	{
		if (isFrying)
		{
			return;
		}
		portionsLeft--;
		if (portionsLeft > 0)
		{
			ShowPortions();
		}
		else
		{
			StartFrying();
		}
	}

	void StartFrying()
	{
		ApplianceUpgrade appliance = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[applianceID];
		portionsLeft = 0;
		fryTime = appliance.preprationTime[appliance.upgradeLevel];
		fryStartTime = Time.time;
		isFrying = true;
		if (tray != null)
		{
			tray.sprite = null;
		}
		if (item != null)
		{
			item.SetActive(false);
		}
		if (fryer != null && fryerSprite != null && fryerSprite.Length > 0)
		{
			fryer.sprite = fryerSprite[Mathf.Min(Mathf.Max(appliance.upgradeLevel, 0), fryerSprite.Length - 1)].fryerFrying;
		}
		Debug.Log("PotatoWedgesManager: frying for " + fryTime + " s");
	}

	void PotatoWedgesManagerUpdate()
	{
		if (!isFrying || Time.time - fryStartTime < fryTime)
		{
			return;
		}
		isFrying = false;
		ApplianceUpgrade appliance = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[applianceID];
		// A fryer without a capacity table makes one portion per batch.
		portionsLeft = 1;
		if (appliance.capacity != null && appliance.upgradeLevel < appliance.capacity.Length && appliance.capacity[appliance.upgradeLevel] > 0)
		{
			portionsLeft = appliance.capacity[appliance.upgradeLevel];
		}
		if (fryer != null && fryerSprite != null && fryerSprite.Length > 0)
		{
			fryer.sprite = fryerSprite[Mathf.Min(Mathf.Max(appliance.upgradeLevel, 0), fryerSprite.Length - 1)].fryerIdle;
		}
		ShowPortions();
	}

	void ShowPortions()
	{
		ProductUpgrade side = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1];
		if (tray != null && appetizerUpgrade != null && appetizerUpgrade.Length > 0)
		{
			Sprite[] sprites = appetizerUpgrade[Mathf.Min(Mathf.Max(side.upgradeLevel, 0), appetizerUpgrade.Length - 1)].sprite;
			if (sprites != null && sprites.Length > 0)
			{
				tray.sprite = sprites[Mathf.Min(Mathf.Max(portionsLeft, 1), sprites.Length) - 1];
			}
		}
		if (item != null)
		{
			item.SetActive(true);
			ProductDetails details = item.GetComponent<ProductDetails>();
			if (details != null)
			{
				details.price = side.price[side.upgradeLevel];
				details.isPreparedItem = true;
			}
		}
	}
}
