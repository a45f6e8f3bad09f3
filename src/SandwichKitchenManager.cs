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
	public static string[] cookiesDeliverySpriteName = KitchenCommon.SpriteNames ("CookiesDelivery", 4);
	// Its length is the loop length for every table below it (and the fryer and cola tables).
	public static string[] colaDeliverySpriteName = KitchenCommon.SpriteNames ("ColaDelivery", 4);
	public static string[] soupDeliverySpriteName = KitchenCommon.SpriteNames ("SoupDelivery", 4);
	public static string[] grillSpritesName = KitchenCommon.SpriteNames ("Grill", 4);
	public static string[] breadSpritesName = KitchenCommon.SpriteNames ("Bread", 4);
	public static string[] breadSpritesCookedName = KitchenCommon.SpriteNames ("BreadCooked", 4);
	public static string[] breadSpritesBurntName = KitchenCommon.SpriteNames ("BreadBurnt", 4);
	public static string[] downBreadSpritesName = KitchenCommon.SpriteNames ("DownBread", 4);
	public static string[] downBreadSpritesCookedName = KitchenCommon.SpriteNames ("DownBreadCooked", 4);
	public static string[] downBreadSpritesBurntName = KitchenCommon.SpriteNames ("DownBreadBurnt", 4);
	public static string[] cheeseSpritesName = KitchenCommon.SpriteNames ("Cheese", 4);
	public static string[] cheeseSpritesCookedName = KitchenCommon.SpriteNames ("CheeseCooked", 4);
	public static string[] cheeseSpritesBurntName = KitchenCommon.SpriteNames ("CheeseBurnt", 4);
	public static string[] avocadoSpritesName = KitchenCommon.SpriteNames ("Avocado", 4);
	public static string[] avocadoSpritesCookedName = KitchenCommon.SpriteNames ("AvocadoCooked", 4);
	public static string[] avocadoSpritesBurntName = KitchenCommon.SpriteNames ("AvocadoBurnt", 4);
	public static string[] tomatoSpritesName = KitchenCommon.SpriteNames ("Tomato", 4);
	public static string[] tomatoSpritesCookedName = KitchenCommon.SpriteNames ("TomatoCooked", 4);
	public static string[] tomatoSpritesBurntName = KitchenCommon.SpriteNames ("TomatoBurnt", 4);
	public static string[] lettuceSpritesName = KitchenCommon.SpriteNames ("Lettuce", 4);
	public static string[] lettuceSpritesCookedName = KitchenCommon.SpriteNames ("LettuceCooked", 4);
	public static string[] lettuceSpritesBurntName = KitchenCommon.SpriteNames ("LettuceBurnt", 4);
	public static string[] hamSpritesName = KitchenCommon.SpriteNames ("Ham", 4);
	public static string[] hamSpritesCookedName = KitchenCommon.SpriteNames ("HamCooked", 4);
	public static string[] hamSpritesBurntName = KitchenCommon.SpriteNames ("HamBurnt", 4);
	public static string[] onionSpritesName = KitchenCommon.SpriteNames ("Onion", 4);
	public static string[] onionSpritesCookedName = KitchenCommon.SpriteNames ("OnionCooked", 4);
	public static string[] onionSpritesBurntName = KitchenCommon.SpriteNames ("OnionBurnt", 4);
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
			CustomerSpawnHandler.instance.CollectCoin (hit.collider.GetComponent<CoinValue> ());
		}
	}

	/// <summary>
	/// Fills every cup of the cola dispenser at the start of the level.
	/// </summary>
	public void StartPreparingMainBeverage ()
	{
		KitchenCommon.FillAllCups ();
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
