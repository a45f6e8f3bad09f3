using UnityEngine;

/// <summary>
/// The rest of the Tex-Mex kitchen (city 2): the scene references, the sprite tables the art loader
/// fills by name, the level hooks, and the pointer join. No release handler of this kitchen is in
/// the sources, so a press only collects coin piles and counts as a tap for the tutorials.
/// </summary>
public partial class MaxiconKitchenManager : MonoBehaviour
{
	public static MaxiconKitchenManager instance;

	/// <summary>
	/// The frying pan sprites of one pan upgrade level, one per stage; spriteName[j] names sprite[j]
	/// in the city's asset bundle.
	/// </summary>
	[System.Serializable]
	public class FryingPanCombination
	{
		public Sprite[] sprite;
		public string[] spriteName;
	}

	public GameObject dustbin;
	public GameObject refillSpecialItem;
	/// <summary>
	/// The churros tray's collider: on again after a refill.
	/// </summary>
	public BoxCollider churrosTray;
	/// <summary>
	/// The plates, each with a child "Item" holding the ProductManager of the dish on it.
	/// </summary>
	public Transform[] slab;
	public Transform[] fryingPan;
	public Transform[] storage;
	public GameObject[] smoothiesForCheckMission;
	public GameObject[] cornForCheckMission;

	#region Sprite tables
	// Indexed by upgrade level; InGameState fills each one from Game.spriteDict by the names beside it.
	public Sprite shadowGlassSprites;
	public string shadowGlassSpritesName = "ShadowGlass";
	public Sprite churrosShadowSprites;
	public string churrosShadowSpritesName = "ChurrosShadow";
	public Sprite[] foodWarmerSprites = new Sprite[4];
	public string[] foodWarmerSpritesNames = KitchenCommon.SpriteNames ("FoodWarmer", 4);
	public Sprite[] fryingPanSprites = new Sprite[12];
	public string[] fryingPanSpritesNames = KitchenCommon.SpriteNames ("FryingPan", 12);
	public Sprite[] churrosDeliverySprite = new Sprite[3];
	public string[] churrosDeliverySpriteNames = KitchenCommon.SpriteNames ("ChurrosDelivery", 3);
	public Sprite[] cornDelivarySprite = new Sprite[4];
	public string[] cornDelivarySpriteNames = KitchenCommon.SpriteNames ("CornDelivery", 4);
	public Sprite[] smoothieDeliverySprite = new Sprite[4];
	public string[] smoothieDeliverySpriteNames = KitchenCommon.SpriteNames ("SmoothieDelivery", 4);
	public Sprite[] plateSprites = new Sprite[4];
	public string[] plateSpritesNames = KitchenCommon.SpriteNames ("Plate", 4);
	public Sprite[] quesadillaSprites = new Sprite[4];
	public string[] quesadillaSpritesNames = KitchenCommon.SpriteNames ("Quesadilla", 4);
	public Sprite[] chickensteakSprites = new Sprite[4];
	public string[] chickensteakSpritesNames = KitchenCommon.SpriteNames ("ChickenSteak", 4);
	public Sprite[] chimichangaSprites = new Sprite[4];
	public string[] chimichangaSpritesNames = KitchenCommon.SpriteNames ("Chimichanga", 4);
	public Sprite[] sourcreamSprites = new Sprite[4];
	public string[] sourcreamSpritesNames = KitchenCommon.SpriteNames ("SourCream", 4);
	public Sprite[] saladSprites = new Sprite[4];
	public string[] saladSpritesNames = KitchenCommon.SpriteNames ("Salad", 4);
	public Sprite[] riceSprites = new Sprite[4];
	public string[] riceSpritesNames = KitchenCommon.SpriteNames ("Rice", 4);
	public FryingPanCombination[] fryingPanQuesadillaCombination = Combinations ("FryingPanQuesadilla");
	public FryingPanCombination[] fryingPanChickenChimichangaCombination = Combinations ("FryingPanChickenChimichanga");
	public FryingPanCombination[] fryingPanChickenSteakCombination = Combinations ("FryingPanChickenSteak");

	// One entry per pan level (4), each with the raw, cooked and burnt stage.
	static FryingPanCombination[] Combinations (string stem)
	{
		FryingPanCombination[] combinations = new FryingPanCombination[4];
		for (int i = 0; i < combinations.Length; i++) {
			combinations [i] = new FryingPanCombination ();
			combinations [i].spriteName = KitchenCommon.SpriteNames (stem + i, 3);
			combinations [i].sprite = new Sprite[3];
		}
		return combinations;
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
		if (Input.GetMouseButtonDown (0)) {
			Global.isTapped = true;
			// A prompt that pauses the game only takes the tap.
			RaycastHit hit;
			if (MenuSystem.instance.CurrentStateID == StateID.InGameState && GameManager.canGoInside && Time.timeScale != 0f
			    && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit) && hit.collider.GetComponent<CoinValue> ()) {
				CustomerSpawnHandler.instance.CollectCoin (hit.collider.GetComponent<CoinValue> ());
			}
		} else if (Input.GetMouseButtonUp (0)) {
			Global.isTapped = false;
		}
	}

	/// <summary>
	/// Fills every cup of the smoothie dispenser at the start of the level.
	/// </summary>
	public void StartPreparingMainBeverage ()
	{
		KitchenCommon.FillAllCups ();
	}

	public void CheckForItemUnlocking (int levelNo)
	{
		CustSupport.CheckForItemUnlockingTexMex (Global.cityID, levelNo);
	}

	/// <summary>
	/// Nothing in this kitchen enlarges a customer's order bubbles, so there is nothing to put back.
	/// </summary>
	public void ResetCustomerOrderScale (int customerNumber)
	{
	}

	/// <summary>
	/// Before the kitchen is left or replayed: no slab stays selected and no pending call survives.
	/// </summary>
	public void ResetProgress ()
	{
		selectedSlab = -1;
		CancelInvoke ();
		StopAllCoroutines ();
	}
}
