using UnityEngine;

/// <summary>
/// The sandwich kitchen (city 4): the scene references, the sprite tables the art loader fills by
/// name, the sandwich layout ProductManager and ArrangeSandwichItems read, the level hooks and the
/// pointer join. No release handler or serving code of this kitchen is in the sources, so a press
/// only collects coin piles and counts as a tap for the tutorials.
/// </summary>
public class SandwichKitchenManager : MonoBehaviour
{
	public static SandwichKitchenManager instance;

	public GameObject dustbin;
	public GameObject refillSpecialItem;
	/// <summary>
	/// The cookie tray's collider: on again after a refill.
	/// </summary>
	public BoxCollider cookiesTray;

	#region Sandwich layout
	// A stack of n layers starts n * sandwich_Item_CountOffSet high; each shown layer (child 7 down
	// to 0) then adds its own Y offset, and takes its own X offset.
	public float sandwich_Item_CountOffSet;
	public float[] sandwich_Item_OffsetForY = new float[8];
	public float[] sandwich_Item_OffsetForX = new float[8];
	public SandwichItemPosition itemPosition = new SandwichItemPosition ();
	#endregion

	#region Sprite tables
	// Indexed by upgrade level; InGameState fills each one from Game.spriteDict by the names below.
	public Sprite basePlateSprite;
	public Sprite colaCupShadow;
	public Sprite[] cookiesDeliverySprite = new Sprite[4];
	public Sprite[] colaDeliverySprite = new Sprite[4];
	public Sprite[] soupDeliverySprite = new Sprite[4];
	public Sprite[] grillSprites = new Sprite[4];
	public Sprite[] breadSprites = new Sprite[4];
	public Sprite[] breadSpritesCooked = new Sprite[4];
	public Sprite[] breadSpritesBurnt = new Sprite[4];
	public Sprite[] downBreadSprites = new Sprite[4];
	public Sprite[] downBreadSpritesCooked = new Sprite[4];
	public Sprite[] downBreadSpritesBurnt = new Sprite[4];
	public Sprite[] cheeseSprites = new Sprite[4];
	public Sprite[] cheeseSpritesCooked = new Sprite[4];
	public Sprite[] cheeseSpritesBurnt = new Sprite[4];
	public Sprite[] avocadoSprites = new Sprite[4];
	public Sprite[] avocadoSpritesCooked = new Sprite[4];
	public Sprite[] avocadoSpritesBurnt = new Sprite[4];
	public Sprite[] tomatoSprites = new Sprite[4];
	public Sprite[] tomatoSpritesCooked = new Sprite[4];
	public Sprite[] tomatoSpritesBurnt = new Sprite[4];
	public Sprite[] lettuceSprites = new Sprite[4];
	public Sprite[] lettuceSpritesCooked = new Sprite[4];
	public Sprite[] lettuceSpritesBurnt = new Sprite[4];
	public Sprite[] hamSprites = new Sprite[4];
	public Sprite[] hamSpritesCooked = new Sprite[4];
	public Sprite[] hamSpritesBurnt = new Sprite[4];
	public Sprite[] onionSprites = new Sprite[4];
	public Sprite[] onionSpritesCooked = new Sprite[4];
	public Sprite[] onionSpritesBurnt = new Sprite[4];

	public static string basePlateSpriteName = "SandwichBasePlate";
	public static string colaCupShadowname = "ColaCupShadow";
	public static string[] cookiesDeliverySpriteName = Names ("CookiesDelivery", 4);
	// Its length is the loop length for every table below it (and the fryer and cola tables).
	public static string[] colaDeliverySpriteName = Names ("ColaDelivery", 4);
	public static string[] soupDeliverySpriteName = Names ("SoupDelivery", 4);
	public static string[] grillSpritesName = Names ("Grill", 4);
	public static string[] breadSpritesName = Names ("Bread", 4);
	public static string[] breadSpritesCookedName = Names ("BreadCooked", 4);
	public static string[] breadSpritesBurntName = Names ("BreadBurnt", 4);
	public static string[] downBreadSpritesName = Names ("DownBread", 4);
	public static string[] downBreadSpritesCookedName = Names ("DownBreadCooked", 4);
	public static string[] downBreadSpritesBurntName = Names ("DownBreadBurnt", 4);
	public static string[] cheeseSpritesName = Names ("Cheese", 4);
	public static string[] cheeseSpritesCookedName = Names ("CheeseCooked", 4);
	public static string[] cheeseSpritesBurntName = Names ("CheeseBurnt", 4);
	public static string[] avocadoSpritesName = Names ("Avocado", 4);
	public static string[] avocadoSpritesCookedName = Names ("AvocadoCooked", 4);
	public static string[] avocadoSpritesBurntName = Names ("AvocadoBurnt", 4);
	public static string[] tomatoSpritesName = Names ("Tomato", 4);
	public static string[] tomatoSpritesCookedName = Names ("TomatoCooked", 4);
	public static string[] tomatoSpritesBurntName = Names ("TomatoBurnt", 4);
	public static string[] lettuceSpritesName = Names ("Lettuce", 4);
	public static string[] lettuceSpritesCookedName = Names ("LettuceCooked", 4);
	public static string[] lettuceSpritesBurntName = Names ("LettuceBurnt", 4);
	public static string[] hamSpritesName = Names ("Ham", 4);
	public static string[] hamSpritesCookedName = Names ("HamCooked", 4);
	public static string[] hamSpritesBurntName = Names ("HamBurnt", 4);
	public static string[] onionSpritesName = Names ("Onion", 4);
	public static string[] onionSpritesCookedName = Names ("OnionCooked", 4);
	public static string[] onionSpritesBurntName = Names ("OnionBurnt", 4);

	// "Stem_0" .. "Stem_<count-1>", one name per upgrade level.
	static string[] Names (string stem, int count)
	{
		string[] names = new string[count];
		for (int i = 0; i < count; i++) {
			names [i] = stem + "_" + i;
		}
		return names;
	}
	#endregion

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// The pointer join: a press in play counts as a tap and collects the coin pile under it.
	/// </summary>
	void Update ()
	{
		if (!Input.GetMouseButtonDown (0) || MenuSystem.instance.CurrentStateID != StateID.InGameState || !GameManager.canGoInside) {
			return;
		}
		Global.isTapped = true;
		RaycastHit hit;
		if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit) && hit.collider.GetComponent<CoinValue> ()) {
			CollectCoin (hit.collider.GetComponent<CoinValue> ());
		}
	}

	/// <summary>
	/// Tapping a coin pile collects it: the coins and XP are earned, the customer's pile counts as
	/// collected (so it is not laid again) and the seat is free.
	/// </summary>
	void CollectCoin (CoinValue coin)
	{
		GameManager.coinsCollected += coin.amount;
		PlayerExperience.PX += coin.XP;
		Global.totalXPEarned += coin.XP;
		if (coin.placeID >= 0 && coin.placeID < CustomerSpawnHandler.instance.placeDetails.Length) {
			PlaceDetails place = CustomerSpawnHandler.instance.placeDetails [coin.placeID];
			for (int i = 0; i < CustomerHandler.instance.customerDetails.Count; i++) {
				if (CustomerHandler.instance.customerDetails [i].Id == place.CustomerID) {
					CustomerHandler.instance.customerDetails [i].IsCoinCollected = true;
					CustomerHandler.instance.customerDetailsForTotal [i].IsCoinCollected = true;
				}
			}
			place.IsBusy = false;
			if (coin.placeID < CustomerSpawnHandler.instance.tipObj.Length) {
				CustomerSpawnHandler.instance.tipObj [coin.placeID].SetActive (false);
			}
		}
		coin.amount = 0;
		coin.XP = 0;
		coin.placeID = -1;
		coin.gameObject.SetActive (false);
		SoundManager.instance.PlaySFX (SoundState.SFX_COIN_PICK);
	}

	/// <summary>
	/// Fills every cup of the cola dispenser at the start of the level.
	/// </summary>
	public void StartPreparingMainBeverage ()
	{
		for (int i = 0; BeverageManager.instance != null && i < BeverageManager.instance.colaDispencer.Length; i++) {
			if (BeverageManager.instance.colaDispencer [i].activeInHierarchy) {
				BeverageManager.instance.StartNow (i);
			}
		}
	}

	public void CheckForItemUnlocking (int levelNo)
	{
		CustSupport.CheckForItemUnlockingSandwich (Global.cityID, levelNo);
	}

	/// <summary>
	/// Nothing in this kitchen enlarges a customer's order bubbles, so there is nothing to put back.
	/// </summary>
	public void ResetCustomerOrderScale (int customerNumber)
	{
	}

	/// <summary>
	/// Called as the level ends to put back an item still in hand; nothing is carried in this
	/// kitchen, so there is none.
	/// </summary>
	public void ResetItemBack ()
	{
	}

	/// <summary>
	/// Before the kitchen is left or replayed: no pending call survives.
	/// </summary>
	public void ResetProgress ()
	{
		CancelInvoke ();
		StopAllCoroutines ();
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
