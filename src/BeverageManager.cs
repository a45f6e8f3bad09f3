using UnityEngine;

/// <summary>
/// The drink dispenser of a kitchen. Each cup in colaDispencer fills for the dispenser's preparation
/// time (StartNow), stepping through its level's sprites, and can be dragged to a customer once
/// full. After a right delivery the kitchen hands the cup back (ResetAfterRightDelivery) and it
/// fills again. The drink is product 0 of the city in every kitchen.
/// </summary>
public class BeverageManager : MonoBehaviour
{
	public static BeverageManager instance;

	/// <summary>
	/// The cups, each with a SpriteRenderer, a BoxCollider, ProductDetails (the drink's ID) and a
	/// BeverageDispenser whose ID is its index here. steamParticle is indexed in step.
	/// </summary>
	public GameObject[] colaDispencer;
	public GameObject[] steamParticle;
	/// <summary>
	/// One entry per drink upgrade level.
	/// </summary>
	public BeverageSprites[] colaSprites;
	/// <summary>
	/// The appliance whose preprationTime is the filling time (the dispenser is appliance 2 in the
	/// first streets, 4 in the bakery and the BBQ street).
	/// </summary>
	public int applianceID = 2;

	bool[] isFilling;
	bool[] isFull;
	float[] fillStartTime;
	float[] fillTime;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		EnsureState();
		// Until the kitchen starts the dispenser every cup stands empty and cannot be picked up.
		for (int i = 0; i < colaDispencer.Length; i++)
		{
			BeverageDispenser dispenser = colaDispencer[i].GetComponent<BeverageDispenser>();
			if (dispenser != null)
			{
				dispenser.ID = i;
			}
			if (!isFilling[i] && !isFull[i])
			{
				SetEmpty(i);
			}
		}
	}

	void OnEnable()
	{
		MenuSystem.OnUpdate += BeverageManagerUpdate;
	}

	void OnDisable()
	{
		MenuSystem.OnUpdate -= BeverageManagerUpdate;
	}

	/// <summary>
	/// Starts filling cup ID. A cup that is already filling or full is left as it is.
	/// </summary>
	public void StartNow(int ID)
	{
		EnsureState();
		if (ID < 0 || ID >= colaDispencer.Length || isFilling[ID] || isFull[ID])
		{
			return;
		}
		SetEmpty(ID);
		ApplianceUpgrade dispenser = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[applianceID];
		fillTime[ID] = dispenser.preprationTime[dispenser.upgradeLevel];
		fillStartTime[ID] = Time.time;
		isFilling[ID] = true;
		Debug.Log("BeverageManager: filling cup " + ID + " for " + fillTime[ID] + " s");
	}

	/// <summary>
	/// The drink in cup ID was served: the cup is emptied and fills again.
	/// </summary>
	public void ResetAfterRightDelivery(int ID)
	{
		EnsureState();
		if (ID < 0 || ID >= colaDispencer.Length)
		{
			return;
		}
		isFull[ID] = false;
		isFilling[ID] = false;
		StartNow(ID);
	}

	void BeverageManagerUpdate()
	{
		EnsureState();
		for (int i = 0; i < colaDispencer.Length; i++)
		{
			if (!isFilling[i])
			{
				continue;
			}
			float elapsed = Time.time - fillStartTime[i];
			if (elapsed >= fillTime[i])
			{
				SetFull(i);
			}
			else
			{
				// Cup sprites between the first (empty) and the last (full) show the progress.
				Sprite[] stages = LevelSprites();
				if (stages != null && stages.Length > 1)
				{
					int stage = Mathf.Min(Mathf.Max((int)(elapsed / fillTime[i] * (stages.Length - 1)), 0), stages.Length - 2);
					colaDispencer[i].GetComponent<SpriteRenderer>().sprite = stages[stage];
				}
			}
		}
	}

	void SetEmpty(int index)
	{
		isFull[index] = false;
		Sprite[] stages = LevelSprites();
		colaDispencer[index].GetComponent<SpriteRenderer>().sprite = (stages != null && stages.Length > 0) ? stages[0] : null;
		colaDispencer[index].GetComponent<BoxCollider>().enabled = false;
		ProductDetails details = colaDispencer[index].GetComponent<ProductDetails>();
		if (details != null)
		{
			details.isPreparedItem = false;
		}
		if (steamParticle != null && index < steamParticle.Length)
		{
			steamParticle[index].gameObject.SetActive(false);
		}
	}

	void SetFull(int index)
	{
		isFilling[index] = false;
		isFull[index] = true;
		Sprite[] stages = LevelSprites();
		if (stages != null && stages.Length > 0)
		{
			colaDispencer[index].GetComponent<SpriteRenderer>().sprite = stages[stages.Length - 1];
		}
		ProductUpgrade drink = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0];
		ProductDetails details = colaDispencer[index].GetComponent<ProductDetails>();
		if (details != null)
		{
			details.price = drink.price[drink.upgradeLevel];
			details.isPreparedItem = true;
		}
		colaDispencer[index].GetComponent<BoxCollider>().enabled = true;
		// Hot drinks (product 4) steam while they wait on a visible cup.
		if (details != null && details.ID == 4 && colaDispencer[index].GetComponent<SpriteRenderer>().enabled && steamParticle != null && index < steamParticle.Length)
		{
			steamParticle[index].gameObject.SetActive(true);
		}
	}

	void EnsureState()
	{
		if (colaDispencer == null)
		{
			colaDispencer = new GameObject[0];
		}
		if (isFilling == null || isFilling.Length != colaDispencer.Length)
		{
			isFilling = new bool[colaDispencer.Length];
			isFull = new bool[colaDispencer.Length];
			fillStartTime = new float[colaDispencer.Length];
			fillTime = new float[colaDispencer.Length];
		}
	}

	Sprite[] LevelSprites()
	{
		if (colaSprites == null || colaSprites.Length == 0)
		{
			return null;
		}
		int level = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;
		return colaSprites[Mathf.Min(Mathf.Max(level, 0), colaSprites.Length - 1)].sprites;
	}
}
