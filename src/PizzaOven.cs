/*
 * Runs one oven slot. A start method puts a pizza or cake item into the slot, closes the door,
 * starts the heat particle and the glow, and sets each shape and topping sprite from the player's
 * ingredient upgrade levels for the city. After that, MenuSystem.OnUpdate calls PizzaOvenUpdate
 * every frame, and it sends control to the pizza or cake routine according to Global.cityID. Each
 * routine counts whole seconds: at the appliance preparation time it swaps in cooked sprites and
 * opens the door, and it then keeps counting to Global.dishBurnTime and swaps in burnt visuals.
 * The fields counter, startTime, init and updateNow carry this state between frames, and isInHand
 * pauses the particles and the burn count while the item is held. The two reset methods either
 * empty the slot or put the held item back as it was.
 */
using UnityEngine;
using System.Collections;

public class PizzaOven : MonoBehaviour
{
	public int ID;
	/// <summary>
	/// Whole seconds counted in the current phase: first up to the appliance preparation time, then
	/// from 0 again up to Global.dishBurnTime.
	/// </summary>
	int counter;
	/// <summary>
	/// Only ResetAfterPuttingInRightPlace writes this field here, and it sets it to true; the
	/// IsEmpty property exposes it to other code.
	/// </summary>
	public bool isEmpty;
	public bool isUnlocked;
	/// <summary>
	/// Set by other code while the item is held. While it is true, StopFromPlaying hides any
	/// playing particle and both burn countdowns stop advancing. Both reset methods set it back to
	/// false.
	/// </summary>
	public bool isInHand;
	/// <summary>
	/// Heat particle. The start methods play it, StopFromPlaying pauses it while the item is held,
	/// and it is stopped when a cake finishes or when any item burns.
	/// </summary>
	public ParticleSystem friedParticle;
	public ParticleSystem burntParticle;
	public BoxCollider slotCollider;
	/// <summary>
	/// Parent of the oven's item. Its children are shape objects, each tagged with an
	/// IngredientDetails.ID (7, 8 or 9 for pizza, 20 or 21 for cake), and their own children are
	/// the toppings. Every child scanned here must carry IngredientDetails and SpriteRenderer,
	/// because both are fetched without checks.
	/// </summary>
	public Transform item;
	public SpriteRenderer itemRenderer;
	/// <summary>
	/// Door visuals. The start methods show the closed door and hide the open one, and completion
	/// swaps them.
	/// </summary>
	public GameObject closedDoor;
	public GameObject openedDoor;
	public GameObject locked;
	/// <summary>
	/// True from a start call until the item is done. While it is false and updateNow is still
	/// true, the cooking routines run the burn countdown instead of the bake countdown.
	/// </summary>
	bool init;
	/// <summary>
	/// Main switch for the per-second logic. It is cleared when the item burns or the slot is
	/// reset, so a burnt item does not change again until the next start call.
	/// </summary>
	bool updateNow;
	/// <summary>
	/// Marks a particle that RestartParticlePlaying should replay once the item is no longer held.
	/// </summary>
	bool resumeFriedParticle;
	bool resumeBurntParticle;
	/// <summary>
	/// Time.time of the last counted tick; the next tick comes when at least one second has passed
	/// since this value.
	/// </summary>
	float startTime;
	/// <summary>
	/// isBaking keeps PizzaBakingGlowEffect looping. The start methods set it, and clearing it when
	/// the item is done ends the glow.
	/// </summary>
	[HideInInspector]
	public bool isBaking;
	/// <summary>
	/// Comma-separated ingredient IDs of the pizza in the oven. The shape ID found in the key picks
	/// the pose, the sprite sets and the dictionary entries read when the pizza is done.
	/// </summary>
	public string spriteKeyForBackedPizza;
	/// <summary>
	/// The same kind of key for a cake, where 21 or 20 picks the shape. It is cleared together with
	/// the pizza key on reset.
	/// </summary>
	public string spriteKeyForCake;

	/// <summary>
	/// Local pose templates that are copied onto item for shapes 7, 8 and 9 respectively.
	/// </summary>
	public Transform rTransform, sTransform, tTransform;

	#region PLACING PIZZA ON OVEN
	/// <summary>
	/// Starts baking a pizza. It resets the tick state so that the first second is counted from
	/// now, shows the item with the given sprite, stores the key, closes the door, starts the heat
	/// particle and the glow, poses the item by shape, and rebuilds the shape and topping sprites
	/// from the key. Each call starts a new glow coroutine.
	/// </summary>
	public void startNow(Sprite sprite, string spriteName)
	{
		init = true;
		updateNow = true;
		startTime = Time.time;
		counter = 0;
		item.gameObject.SetActive(true);
		itemRenderer.enabled = true;
		itemRenderer.sprite = sprite;
		spriteKeyForBackedPizza = spriteName;
		friedParticle.gameObject.SetActive(true);
		friedParticle.Play();
		burntParticle.gameObject.SetActive(false);
		// With this flag set, a heat particle that ResetParticles stops later is replayed on the
		// next tick while the item is not held. RestartParticlePlaying skips it while it is still
		// playing.
		resumeFriedParticle = true;
		resumeBurntParticle = false;
		openedDoor.SetActive(false);
		closedDoor.SetActive(true);
		// The slot collider stays off while an item is in the oven. Only
		// ResetAfterPuttingInRightPlace turns it back on.
		slotCollider.enabled = false;

		isBaking = true;
		// Passes this oven's light object, the field declared further down in the class, to the
		// kitchen manager.
		PizzaKitchenManager.instance.SetPizzaOvenOnOffLight(light);
		StartCoroutine(PizzaBakingGlowEffect());

		// Contains tests the text of the key. The first of "7", "8" or "9" found anywhere in it,
		// even inside a longer number, picks the pose. The same order is used in every shape test
		// in this class.
		if(spriteKeyForBackedPizza.Contains(7+""))
		{
			item.localPosition = rTransform.localPosition;
			item.localRotation = rTransform.localRotation;
			item.localScale = rTransform.localScale;
		}
		else if(spriteKeyForBackedPizza.Contains(8+""))
		{
			item.localPosition = sTransform.localPosition;
			item.localRotation = sTransform.localRotation;
			item.localScale = sTransform.localScale;
		}
		else if(spriteKeyForBackedPizza.Contains(9+""))
		{
			item.localPosition = tTransform.localPosition;
			item.localRotation = tTransform.localRotation;
			item.localScale = tTransform.localScale;
		}



		// Second pass over the same shape test. It finds the shape child with the matching ID,
		// sets its base sprite from the shape's upgrade level (index 0 for 7, 1 for 8, 2 for 9)
		// and sets each listed topping from its own level (indices 3 to 6 for topping IDs 10 to
		// 13).
		if(spriteKeyForBackedPizza.Contains(7+""))
		{
			Transform combinedPizza = null;
			// Linear search for the shape child. If no child has ID 7, the whole rebuild for this
			// shape is skipped without any error.
			for(int i = 0; i < item.childCount; i++)
			{
				if(item.GetChild(i).GetComponent<IngredientDetails>().ID == 7)
				{
					combinedPizza = item.GetChild(i);
					break;
				}
			}
			if(combinedPizza != null)
			{
				IngredientUpgrade itemBaseUpgrade = null;

				itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0];

				combinedPizza.gameObject.SetActive(true);
				combinedPizza.GetComponent<SpriteRenderer>().enabled = true;
				// upgradeLevel is used directly as an array index, so each sprite array needs an
				// entry for every level the upgrade can reach.
				combinedPizza.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaBaseSprites[itemBaseUpgrade.upgradeLevel];
				// The key is split on commas and the last piece is skipped. For a key such as
				// "7,10,12," the pieces are "7", "10", "12" and an empty one, and only the first
				// three are parsed. Each parsed ID switches on every topping child that has the
				// same ID.
				string[] IDs = spriteKeyForBackedPizza.Split(',');
				for(int i = 0; i < IDs.Length - 1; i++)
				{
					for(int j = 0; j < combinedPizza.childCount; j ++)
					{
						// int.Parse throws on any piece that is not a number, so every piece
						// except the last must be an ID.
						if(int.Parse(IDs[i]) == combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
						{
							combinedPizza.GetChild(j).gameObject.SetActive(true);

							// A matched child with an ID outside 10 to 13 is switched on but keeps
							// its existing sprite.
							switch(int.Parse(IDs[i]))
							{
							case 10:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaCheeseSprites[itemBaseUpgrade.upgradeLevel];
								break;
							case 11:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaOliveSprites[itemBaseUpgrade.upgradeLevel];
								break;
							case 12:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaPepperoniSprites[itemBaseUpgrade.upgradeLevel];
								break;
							case 13:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaJalapenoSprites[itemBaseUpgrade.upgradeLevel];
								break;
							}
						}
					}
				}
			}
		}
		else if(spriteKeyForBackedPizza.Contains(8+""))
		{
			// Square shape: the same steps as the round branch, with base upgrade index 1 and the
			// square sprite sets.
			Transform combinedPizza = null;
			for(int i = 0; i < item.childCount; i++)
			{
				if(item.GetChild(i).GetComponent<IngredientDetails>().ID == 8)
				{
					combinedPizza = item.GetChild(i);
					break;
				}
			}
			if(combinedPizza != null)
			{
				IngredientUpgrade itemBaseUpgrade = null;

				itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1];

				combinedPizza.gameObject.SetActive(true);
				combinedPizza.GetComponent<SpriteRenderer>().enabled = true;
				combinedPizza.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaBaseSprites[itemBaseUpgrade.upgradeLevel];
				string[] IDs = spriteKeyForBackedPizza.Split(',');
				for(int i = 0; i < IDs.Length - 1; i++)
				{
					for(int j = 0; j < combinedPizza.childCount; j ++)
					{
						if(int.Parse(IDs[i]) == combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
						{
							combinedPizza.GetChild(j).gameObject.SetActive(true);

							switch(int.Parse(IDs[i]))
							{
							case 10:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaCheeseSprites[itemBaseUpgrade.upgradeLevel];
								break;
							case 11:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaOliveSprites[itemBaseUpgrade.upgradeLevel];
								break;
							case 12:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaPepperoniSprites[itemBaseUpgrade.upgradeLevel];
								break;
							case 13:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaJalapenoSprites[itemBaseUpgrade.upgradeLevel];
								break;
							}
						}
					}
				}
			}
		}
		else if(spriteKeyForBackedPizza.Contains(9+""))
		{
			// Triangle shape: the same steps, with base upgrade index 2 and the triangle sprite
			// sets.
			Transform combinedPizza = null;
			for(int i = 0; i < item.childCount; i++)
			{
				if(item.GetChild(i).GetComponent<IngredientDetails>().ID == 9)
				{
					combinedPizza = item.GetChild(i);
					break;
				}
			}
			if(combinedPizza != null)
			{
				IngredientUpgrade itemBaseUpgrade = null;

				itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2];

				combinedPizza.gameObject.SetActive(true);
				combinedPizza.GetComponent<SpriteRenderer>().enabled = true;
				combinedPizza.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaBaseSprites[itemBaseUpgrade.upgradeLevel];
				string[] IDs = spriteKeyForBackedPizza.Split(',');
				for(int i = 0; i < IDs.Length - 1; i++)
				{
					for(int j = 0; j < combinedPizza.childCount; j ++)
					{
						if(int.Parse(IDs[i]) == combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
						{
							combinedPizza.GetChild(j).gameObject.SetActive(true);

							switch(int.Parse(IDs[i]))
							{
							case 10:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaCheeseSprites[itemBaseUpgrade.upgradeLevel];
								break;
							case 11:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaOliveSprites[itemBaseUpgrade.upgradeLevel];
								break;
							case 12:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaPepperoniSprites[itemBaseUpgrade.upgradeLevel];
								break;
							case 13:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaJalapenoSprites[itemBaseUpgrade.upgradeLevel];
								break;
							}
						}
					}
				}
			}
		}



		// Oven sounds play only in the in-game menu state, so a start call from any other state
		// makes no sound.
		if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_OVEN_LID_CLOSE);
			SoundManager.instance.PlaySFX(SoundState.SFX_OVEN);
		}
	}

	/// <summary>
	/// Cake version of startNow, with the same tick, door, particle and glow setup. The light is
	/// switched through BakeryKitchenManager, and itemRenderer is enabled but keeps its current
	/// sprite. Shapes 21 and 20 are rebuilt with every sprite set to normalColor, which clears any
	/// burn tint left from an earlier bake.
	/// </summary>
	public void startNowBakery(string spriteName)
	{
		init = true;
		updateNow = true;
		startTime = Time.time;
		counter = 0;
		item.gameObject.SetActive(true);
		itemRenderer.enabled = true;
		spriteKeyForCake = spriteName;
		friedParticle.gameObject.SetActive(true);
		friedParticle.Play();
		burntParticle.gameObject.SetActive(false);
		resumeFriedParticle = true;
		resumeBurntParticle = false;
		openedDoor.SetActive(false);
		closedDoor.SetActive(true);
		slotCollider.enabled = false;

		isBaking = true;
		BakeryKitchenManager.instance.SetBakeryOvenOnOffLight();
		StartCoroutine(PizzaBakingGlowEffect());

		// 21 is tested before 20, so a key whose text contains both is treated as shape 21.
		if(spriteKeyForCake.Contains(21+""))
		{
			Transform combinedPizza = null;
			for(int i = 0; i < item.childCount; i++)
			{
				if(item.GetChild(i).GetComponent<IngredientDetails>().ID == 21)
				{
					combinedPizza = item.GetChild(i);
					break;
				}
			}
			if(combinedPizza != null)
			{
				IngredientUpgrade itemBaseUpgrade = null;

				// Both cake shapes read their raw base level from ingredient upgrade index 1 in
				// this method.
				itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1];

				combinedPizza.gameObject.SetActive(true);
				combinedPizza.GetComponent<SpriteRenderer>().enabled = true;
				combinedPizza.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.roundCakeBaseSprite[itemBaseUpgrade.upgradeLevel];
				combinedPizza.GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;

				string[] IDs = spriteKeyForCake.Split(',');

				for(int i = 0; i < IDs.Length - 1; i++)
				{
					// This loop stops before the last child of the shape, so that child is never
					// switched on or given a new sprite here.
					for(int j = 0; j < combinedPizza.childCount - 1; j ++)
					{
						if(int.Parse(IDs[i]) == combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
						{
							combinedPizza.GetChild(j).gameObject.SetActive(true);

							// Topping IDs 22 to 27 map to ingredient upgrade indices 2 to 7, and
							// each topping also gets normalColor.
							switch(int.Parse(IDs[i]))
							{
							case 22:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.butterCreamRoundSprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							case 23:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.glazeRoundSprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							case 24:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.strawberryRoundSprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							case 25:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.pineappleSprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							case 26:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.cherrySprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							case 27:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[7];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.roundKiwiSprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							}
						}
					}
				}
			}
		}
		else if(spriteKeyForCake.Contains(20+""))
		{
			// Square cake: the same steps as the round cake, using the square sprite sets where
			// they exist.
			Transform combinedPizza = null;
			for(int i = 0; i < item.childCount; i++)
			{
				if(item.GetChild(i).GetComponent<IngredientDetails>().ID == 20)
				{
					combinedPizza = item.GetChild(i);
					break;
				}
			}
			if(combinedPizza != null)
			{
				IngredientUpgrade itemBaseUpgrade = null;

				itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1];

				combinedPizza.gameObject.SetActive(true);
				combinedPizza.GetComponent<SpriteRenderer>().enabled = true;
				combinedPizza.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.squareCakeBaseSprite[itemBaseUpgrade.upgradeLevel];
				combinedPizza.GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;

				string[] IDs = spriteKeyForCake.Split(',');
				for(int i = 0; i < IDs.Length - 1; i++)
				{
					for(int j = 0; j < combinedPizza.childCount - 1; j ++)
					{
						if(int.Parse(IDs[i]) == combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
						{
							combinedPizza.GetChild(j).gameObject.SetActive(true);

							switch(int.Parse(IDs[i]))
							{
							case 22:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.butterCreamSquareSprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							case 23:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.glazeSquareSprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							case 24:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.strawberrySquareSprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							case 25:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.pineappleSprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							case 26:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.cherrySprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							case 27:
								itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[7];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.kiwiSprite[itemBaseUpgrade.upgradeLevel];
								combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.normalColor;
								break;
							}
						}
					}
				}
			}
		}



		if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_OVEN_LID_CLOSE);
			SoundManager.instance.PlaySFX(SoundState.SFX_OVEN);
		}
	}
	#endregion

	/// <summary>
	/// Per-frame entry point, subscribed to MenuSystem.OnUpdate. City 1 runs the pizza routine,
	/// city 3 runs the cake routine, and any other city leaves the oven idle.
	/// </summary>
	void PizzaOvenUpdate()
	{
		switch(Global.cityID)
		{
		case 1:
			CookingIng();
			break;
		case 3:
			CookingIngBakery();
			break;
		}
	}
	/// <summary>
	/// The subscription follows the component's enabled state. Disabling the component, as
	/// ResetAfterPuttingInRightPlace does, stops all ticking, including the particle pause and
	/// resume.
	/// </summary>
	void OnEnable()
	{
		MenuSystem.OnUpdate += PizzaOvenUpdate;
	}
	void OnDisable()
	{
		MenuSystem.OnUpdate -= PizzaOvenUpdate;
	}
	#region PIZZA OVEN STATUSES
	public bool IsEmpty
	{
		get{ return isEmpty; }
		set{ isEmpty = value; }
	}
	#endregion
	#region PIZZA OVEN STATUSES
	public bool IsUnlocked
	{
		get{ return isUnlocked; }
		set{ isUnlocked = value; }
	}
	#endregion

	#region PIZZA OVEN RESET ASSETS
	/// <summary>
	/// Empties the slot after the item has been handed off. It marks the slot empty, stops ticks by
	/// disabling the component, and hides the item. For cities 1 and 3 it hides every shape and
	/// topping but turns their renderers back on, so the next start only has to activate the ones
	/// it needs. Other cities clear the item's single sprite instead.
	/// </summary>
	public void ResetAfterPuttingInRightPlace()
	{
		isEmpty = true;
		isInHand = false;
		this.enabled = false;
		updateNow = false;
		item.gameObject.SetActive(false);

		if(Global.cityID == 3 || Global.cityID == 1)
		{
			item.GetComponent<SpriteRenderer>().enabled = false;
			for(int i = 0; i < item.childCount; i++)
			{
				item.GetChild(i).gameObject.SetActive(false);

				item.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
				for(int j = 0; j < item.GetChild(i).childCount; j++)
				{
					item.GetChild(i).GetChild(j).gameObject.SetActive(false);
					item.GetChild(i).GetChild(j).GetComponent<SpriteRenderer>().enabled = true;
				}
			}
		}
		else
		{
			item.GetComponent<SpriteRenderer>().sprite = null;
		}

		item.gameObject.SetActive(false);
		item.gameObject.name = "Item";
		slotCollider.enabled = true;
		// The item collider stays off until the next bake finishes and turns it back on. Both keys
		// are cleared so that old IDs never reach the next start.
		item.GetComponent<BoxCollider>().enabled = false;
		spriteKeyForBackedPizza = string.Empty;
		spriteKeyForCake = string.Empty;
		itemRenderer.enabled = false;
		item.gameObject.SetActive(false);
		ResetParticles();
	}
	/// <summary>
	/// Returns the item to the oven without clearing it. The tick state is kept, and the renderers
	/// of the active shape and its active toppings are turned back on. Both particles are stopped,
	/// but a particle that StopFromPlaying flagged while the item was held is replayed by
	/// RestartParticlePlaying on the next tick.
	/// </summary>
	public void ResetAfterPuttingInWrongPlace()
	{
		isInHand = false;
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_BACK_TO_OVEN);

		if(Global.cityID == 3 || Global.cityID == 1)
		{
			for(int i = 0; i < item.childCount; i++)
			{
				if(item.GetChild(i).gameObject.activeSelf)
				{
					Transform pizza = item.GetChild(i);
					pizza.GetComponent<SpriteRenderer>().enabled = true;
					for(int j = 0; j < pizza.childCount; j++)
					{
						if(pizza.GetChild(j).gameObject.activeSelf)
						{
							pizza.GetChild(j).GetComponent<SpriteRenderer>().enabled = true;
						}
					}
				}
			}
		}
		ResetParticles();
	}
	/// <summary>
	/// Stops and hides both particles and leaves the resume flags unchanged.
	/// </summary>
	void ResetParticles()
	{
		friedParticle.Stop();
		burntParticle.Stop();
		friedParticle.gameObject.SetActive(false);
		burntParticle.gameObject.SetActive(false);
	}
	#endregion
	/// <summary>
	/// While the item is held, stops and hides each particle that is playing and flags it for
	/// resume. Particles that are already stopped or hidden are left as they are and keep their
	/// flags.
	/// </summary>
	void StopFromPlaying()
	{
		if(isInHand)
		{
			if(friedParticle != null)
			{
				if(friedParticle.gameObject.activeSelf)
				{
					if(friedParticle.isPlaying)
					{
						friedParticle.Stop(true);
						friedParticle.gameObject.SetActive(false);
						resumeFriedParticle = true;
					}
				}
			}
			if(burntParticle != null)
			{
				if(burntParticle.gameObject.activeSelf)
				{
					if(burntParticle.isPlaying)
					{
						burntParticle.Stop(true);
						burntParticle.gameObject.SetActive(false);
						resumeBurntParticle = true;
					}
				}
			}
		}
	}
	/// <summary>
	/// Once the item is out of hand, replays each flagged particle that is not playing and clears
	/// its flag, so each pause leads to a single replay.
	/// </summary>
	void RestartParticlePlaying()
	{
		if(!isInHand)
		{
			if(resumeFriedParticle && friedParticle.isPlaying == false)
			{
				resumeFriedParticle = false;
				friedParticle.gameObject.SetActive(true);
				friedParticle.Play();
			}
			if(resumeBurntParticle && burntParticle.isPlaying == false)
			{
				resumeBurntParticle = false;
				burntParticle.gameObject.SetActive(true);
				burntParticle.Play();
			}
		}
	}
	#region PIZZA COOKING
	/// <summary>
	/// Light object handed to the kitchen manager when baking starts and when it ends.
	/// </summary>
	public GameObject light;
	/// <summary>
	/// Sprite whose alpha PizzaBakingGlowEffect pulses while isBaking is true.
	/// </summary>
	public SpriteRenderer glowRender;
	public ParticleSystem doorOpenParticle;
	/// <summary>
	/// Pizza tick, run every frame through PizzaOvenUpdate. The particle pause and resume run first
	/// on every frame, and the timed logic counts at most one second per frame. Phase one (init
	/// true) counts to the oven preparation time and marks the item done. Phase two (init false)
	/// counts the same counter from 0 to Global.dishBurnTime and then burns the pizza. After a burn
	/// updateNow is false, and only the particle handling still runs.
	/// </summary>
	public void CookingIng()
	{
		StopFromPlaying();
		RestartParticlePlaying();

		if(updateNow)
		{
			if(init)
			{
				// A tick needs at least one second since startTime, and startTime then jumps to
				// the current time. A long frame therefore still gives only one tick, and the time
				// lost beyond that second is not made up.
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter++;

					ApplianceUpgrade itemBaseUpgrade = null;
					float cookingTime = 0;
					// Appliance upgrade 3 of the city sets the bake time, read from preprationTime
					// at the current level. For example, a value of 6 means the sixth tick, about
					// six seconds after startNow, finishes the pizza.
					itemBaseUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[3];
					cookingTime = itemBaseUpgrade.preprationTime[itemBaseUpgrade.upgradeLevel];

					if(counter >= cookingTime)
					{
						// Both dictionary lookups need the key to be present. A missing key throws
						// before the oven opens.
						int productID = PizzaKitchenManager.instance.productIDsDictionaryDelivery[spriteKeyForBackedPizza];
						int productID_2 = PizzaKitchenManager.instance.productIDsDictionary[spriteKeyForBackedPizza];
						int productIDBaseUpgrade = 0;
						int cheeseIngUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].upgradeLevel;
						int oliveIngUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].upgradeLevel;
						int peperoniIngUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5].upgradeLevel;
						int jalapenoIngUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].upgradeLevel;

						if(productID < 8)
						{
							productIDBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel;
						}
						else if(productID >= 8 && productID < 16)
						{
							productIDBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel;
						}
						else if(productID >= 16)
						{
							productIDBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].upgradeLevel;
						}

						// The loop does not use i to pick an oven. If the key holds none of 7, 8
						// or 9, every pass hits continue and nothing changes, so counter keeps
						// growing and this check repeats every second. Otherwise the block runs
						// once, and the break at its end leaves the loop.
						for(int i = 0; i < PizzaKitchenManager.instance.pizzaOven.Length; i++)
						{
							if(!(spriteKeyForBackedPizza.Contains(7+"")
							     || spriteKeyForBackedPizza.Contains(8+"")
							     || spriteKeyForBackedPizza.Contains(9+"")))
								continue;
							{
								// Clearing init moves the oven to the burn phase, which counts
								// from 0 on the following ticks.
								counter = 0;
								init = false;
								closedDoor.SetActive(false);
								openedDoor.SetActive(true);

								// Particles
								doorOpenParticle.gameObject.SetActive(true);
								doorOpenParticle.Play();
								isBaking = false;
								PizzaKitchenManager.instance.SetPizzaOvenOnLight(light);
								// StopDoorOpenParticle, called by name, stops the door-open
								// particle one second later. The heat particle keeps running until
								// the pizza burns or the slot is reset.
								Invoke("StopDoorOpenParticle", 1f);

								// The item becomes clickable and marked as prepared only at this
								// point. item must carry BoxCollider and ProductManager.
								item.GetComponent<BoxCollider>().enabled = true;
								item.GetComponent<ProductManager>().isItemPrepared = true;
								if(!Global.isMainDishMadeInKitchen)
								{
									Global.isMainDishMadeInKitchen = true;
								}


								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PREPARED);
									SoundManager.instance.PlaySFX(SoundState.SFX_OVEN_LID_OPEN);
								}

								// Cooked sprites replace the raw ones, using the same upgrade
								// indices as startNow. The loop stops before the shape's last
								// child, and only children with IDs 10 to 13 change.
								if(spriteKeyForBackedPizza.Contains(7+""))
								{
									Transform combinedPizza = null;
									for(int j = 0; j < item.childCount; j++)
									{
										if(item.GetChild(j).GetComponent<IngredientDetails>().ID == 7)
										{
											combinedPizza = item.GetChild(j);
											break;
										}
									}
									if(combinedPizza != null)
									{
										int itemBaseUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel;
										combinedPizza.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaBaseCookedSprites[itemBaseUpgradeLevel];
										for(int j = 0; j < combinedPizza.childCount - 1; j ++)
										{
											int ingredientID = combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID;
											if(ingredientID == 10 || ingredientID == 11 || ingredientID == 12 || ingredientID == 13)
											{
												switch(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
												{
												case 10:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaCheeseCookedSprites[cheeseIngUpgrade];
													break;
												case 12:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaPepperoniCookedSprites[peperoniIngUpgrade];
													break;
												case 11:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaOliveCookedSprites[oliveIngUpgrade];
													break;
												case 13:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaJalapenoCookedSprites[jalapenoIngUpgrade];
													break;
												}
											}
										}
									}
								}
								else if(spriteKeyForBackedPizza.Contains(8+""))
								{
									Transform combinedPizza = null;
									for(int j = 0; j < item.childCount; j++)
									{
										if(item.GetChild(j).GetComponent<IngredientDetails>().ID == 8)
										{
											combinedPizza = item.GetChild(j);
											break;
										}
									}
									if(combinedPizza != null)
									{
										int itemBaseUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel;
										Debug.Log("squarePizzaBaseUpgradeLevel " + itemBaseUpgradeLevel + " sprite name " + combinedPizza.name + " Length " + PizzaKitchenManager.instance.squarePizzaBaseCookedLeftSprites.Length);

										// The square base and the square cheese use their own
										// cooked sprite arrays, indexed by the same upgrade
										// levels.
										combinedPizza.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaBaseCookedLeftSprites[itemBaseUpgradeLevel];

										for(int j = 0; j < combinedPizza.childCount - 1; j ++)
										{
											int ingredientID = combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID;
											if(ingredientID == 10 || ingredientID == 11 || ingredientID == 12 || ingredientID == 13)
											{
												switch(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
												{
												case 10:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaCheeseCookedLeftSprites[cheeseIngUpgrade];
													break;
												case 12:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaPepperoniCookedSprites[peperoniIngUpgrade];
													break;
												case 11:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaOliveCookedSprites[oliveIngUpgrade];
													break;
												case 13:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaJalapenoCookedSprites[jalapenoIngUpgrade];
													break;
												}
											}
										}
									}
								}
								else if(spriteKeyForBackedPizza.Contains(9+""))
								{
									Transform combinedPizza = null;
									for(int j = 0; j < item.childCount; j++)
									{
										if(item.GetChild(j).GetComponent<IngredientDetails>().ID == 9)
										{
											combinedPizza = item.GetChild(j);
											break;
										}
									}
									if(combinedPizza != null)
									{
										int itemBaseUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].upgradeLevel;
										combinedPizza.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaBaseCookedSprites[itemBaseUpgradeLevel];
										for(int j = 0; j < combinedPizza.childCount - 1; j ++)
										{
											int ingredientID = combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID;
											if(ingredientID == 10 || ingredientID == 11 || ingredientID == 12 || ingredientID == 13)
											{
												switch(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
												{
												case 10:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaCheeseCookedSprites[cheeseIngUpgrade];
													break;
												case 12:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaPepperoniCookedSprites[peperoniIngUpgrade];
													break;
												case 11:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaOliveCookedSprites[oliveIngUpgrade];
													break;
												case 13:
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaJalapenoCookedSprites[jalapenoIngUpgrade];
													break;
												}
											}
										}
									}
								}

								#region TUTORIAL AFTER HERE
								// Tutorial hooks. When a baking-step message is showing, it is
								// swapped for the matching done message, and the linked analytics
								// event is sent only once, guarded by its Global flag.
								if(OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.pizzaOrderedFirstTime)
								{
									if(OnBoarding.instance.currentBoardingID == InGameBoardingIDs.roundPizzaIsBakingMsg)
									{
										OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.roundPizzaIsBakingMsg);
										OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.roundPizzaIsDoneBakingMsg);

										if(!Global.IsFTUE033_L2_FTUEPizzaBaking_Done)
										{
											Global.IsFTUE033_L2_FTUEPizzaBaking_Done = true;
											AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l2_pizza_baking_done);
										}
									}
									else if(OnBoarding.instance.currentBoardingID == InGameBoardingIDs.pizzaInAdvancewaitMsg)
									{
										OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.pizzaInAdvancewaitMsg);
										OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.pizzaInAdvanceReadyMsg);

										if(!Global.IsFTUE042_L2_FTUEPizzaBaking2_Done)
										{
											Global.IsFTUE042_L2_FTUEPizzaBaking2_Done = true;
											AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l2_pizza_baking2_done);
										}
									}
								}
								else if(OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.pizzaBakeWithOliveTutorial)
								{
									if(OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tomatoSaucePizzaWaitMsg)
									{
										OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tomatoSaucePizzaWaitMsg);
										OnBoarding.instance.previousBoardingID = InGameBoardingIDs.tomatoSaucePizzaPizzaReadyMsg;
										OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tomatoSaucePizzaPizzaReadyMsg);

										if(!Global.IsFTUE054_L2_FTUEPizzaBaking3_Done)
										{
											Global.IsFTUE054_L2_FTUEPizzaBaking3_Done = true;
											AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l2_pizza_baking3_done);
										}
									}
								}
								#endregion
								// Leaves the oven loop after the first handled pass.
								break;
							}
						}
					}
				}
			}
			else
			{
				// Burn countdown. It advances only while the item is not held, the onboarding
				// timer is not disabled, none of the listed onboarding steps is showing, and pasta
				// has not been ordered for the first time. startTime is not updated while the
				// countdown is blocked, so the first frame after a block ends counts a tick at
				// once.
				if(startTime + 1 <= Time.time && !isInHand && !OnBoarding.instance.disableTimer && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.whiteSauceIsReady && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.pourWhiteSauceHere
				    && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.extraWhiteSauce && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.savedByFoodWarmer && !OnBoarding.instance.orderedPastaFirstTime)
				{
					// The countdown also waits outside the in-game state. Pauses never reset
					// counter, so 3 ticks before the item is picked up plus 2 ticks after it is
					// put back make 5 toward the burn time.
					if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						startTime = Time.time;
						counter++;
						if(counter >= Global.dishBurnTime)
						{
							int productID = PizzaKitchenManager.instance.productIDsDictionaryDelivery[spriteKeyForBackedPizza];
							int productID_2 = PizzaKitchenManager.instance.productIDsDictionary[spriteKeyForBackedPizza];
							int productIDBaseUpgrade = 0;
							int cheeseIngUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].upgradeLevel;
							if(productID < 8)
							{
								productIDBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel;
							}
							else if(productID >= 8 && productID < 16)
							{
								productIDBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel;
							}
							else if(productID >= 16)
							{
								productIDBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].upgradeLevel;
							}

							for(int i = 0; i < PizzaKitchenManager.instance.pizzaOven.Length; i++)
							{
								if(!(spriteKeyForBackedPizza.Contains(7+"")
								     || spriteKeyForBackedPizza.Contains(8+"")
								     || spriteKeyForBackedPizza.Contains(9+"")))
									continue;
								{

									// Clearing updateNow stops the timed logic for this item. The
									// item stays clickable but is no longer marked as prepared.
									updateNow = false;
									item.GetComponent<ProductManager>().isItemPrepared = false;
									friedParticle.gameObject.SetActive(false);
									// The heat particle is stopped and its resume flag cleared, so
									// RestartParticlePlaying will not bring it back. The burnt
									// particle plays instead.
									resumeFriedParticle = false;
									friedParticle.Stop(true);
									burntParticle.gameObject.SetActive(true);
									burntParticle.Play();

									Debug.Log("here it is calling");

									if(spriteKeyForBackedPizza.Contains(7+""))
									{
										Transform combinedPizza = null;
										for(int j = 0; j < item.childCount; j++)
										{
											if(item.GetChild(j).GetComponent<IngredientDetails>().ID == 7)
											{
												combinedPizza = item.GetChild(j);
												break;
											}
										}
										if(combinedPizza != null)
										{
											// The burnt base sprite always comes from entry 0,
											// whatever the base upgrade level. Toppings still use
											// their own levels, and this loop visits every child.
											combinedPizza.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaBaseBurntSprites[0];
											for(int j = 0; j < combinedPizza.childCount; j++)
											{
												IngredientUpgrade itemBaseUpgrade = null;
												switch(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
												{
												case 10:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaCheeseBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												case 11:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaOliveBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												case 12:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaPepperoniBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												case 13:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.roundPizzaJalapenoBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												}
											}
										}
									}
									else if(spriteKeyForBackedPizza.Contains(8+""))
									{
										Transform combinedPizza = null;
										for(int j = 0; j < item.childCount; j++)
										{
											if(item.GetChild(j).GetComponent<IngredientDetails>().ID == 8)
											{
												combinedPizza = item.GetChild(j);
												break;
											}
										}
										if(combinedPizza != null)
										{
											combinedPizza.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaBaseBurntSprites[0];
											for(int j = 0; j < combinedPizza.childCount; j++)
											{
												IngredientUpgrade itemBaseUpgrade = null;
												switch(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
												{
												case 10:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaCheeseBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												case 11:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaOliveBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												case 12:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaPepperoniBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												case 13:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.squarePizzaJalapenoBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												}
											}
										}
									}
									else if(spriteKeyForBackedPizza.Contains(9+""))
									{
										Transform combinedPizza = null;
										for(int j = 0; j < item.childCount; j++)
										{
											if(item.GetChild(j).GetComponent<IngredientDetails>().ID == 9)
											{
												combinedPizza = item.GetChild(j);
												break;
											}
										}
										if(combinedPizza != null)
										{
											combinedPizza.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaBaseBurntSprites[0];
											for(int j = 0; j < combinedPizza.childCount; j++)
											{
												IngredientUpgrade itemBaseUpgrade = null;
												switch(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
												{
												case 10:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaCheeseBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												case 11:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaOliveBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												case 12:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaPepperoniBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												case 13:
													itemBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
													combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.trianglePizzaJalapenoBurntSprites[itemBaseUpgrade.upgradeLevel];
													break;
												}
											}
										}
									}

									// The first pizza burn sends a one-time analytics event,
									// guarded by its Global flag.
									if(!Global.IsFTUE056_L2_FTUENonLinearPizzaBurned)
									{
										Global.IsFTUE056_L2_FTUENonLinearPizzaBurned = true;
										AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l2_nonLinear_pizzaBurned);
									}

									// Burn statistics change only when GameManager.canGoInside is
									// true, while the achievement check runs on every burn.
									if(GameManager.canGoInside)
									{
										Global.totalNoOfDishesBurned++;
										Global.isDishBurned = true;
										Global.noOfLevelClearedWithoutBurningDishInARow = 0;
									}
									GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);


									SoundManager.instance.PlaySFX(SoundState.SFX_BURNT);
									break;
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Cake tick, with the same two phases and one-second ticks as CookingIng. The bake time comes
	/// from appliance upgrade 2. Unlike the pizza routine, finishing a cake stops the heat
	/// particle, and burning tints the shape and toppings with burn colors instead of swapping
	/// topping sprites. This burn countdown only waits on isInHand, the onboarding timer flag and
	/// the in-game state.
	/// </summary>
	public void CookingIngBakery()
	{
		StopFromPlaying();
		RestartParticlePlaying();

		if(updateNow)
		{
			if(init)
			{
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter++;

					ApplianceUpgrade itemBaseUpgrade = null;
					float cookingTime = 0;
					itemBaseUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[2];
					cookingTime = itemBaseUpgrade.preprationTime[itemBaseUpgrade.upgradeLevel];

					if(counter >= cookingTime)
					{
						int productIDBaseUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].upgradeLevel;
						int glazeIngUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].upgradeLevel;
						for(int i = 0; i < BakeryKitchenManager.instance.pizzaOven.Length; i++)
						{
							// As in CookingIng, the loop runs its body at most once. A key
							// containing 21 or 20 finishes the cake and breaks, and a key with
							// neither leaves every pass empty while counter keeps growing.
							if(spriteKeyForCake.Contains(21+""))
							{
								counter = 0;
								init = false;
								closedDoor.SetActive(false);
								openedDoor.SetActive(true);

								// The heat particle is stopped and its resume flag cleared, so it
								// stays off from here on.
								resumeFriedParticle = false;
								friedParticle.Stop();
								friedParticle.gameObject.SetActive(false);

								// Particles
								doorOpenParticle.gameObject.SetActive(true);
								doorOpenParticle.Play();
								isBaking = false;
								BakeryKitchenManager.instance.SetBakeryOvenOnOffLight();
								Invoke("StopDoorOpenParticle", 1f);

								item.GetComponent<BoxCollider>().enabled = true;
								item.GetComponent<ProductManager>().isItemPrepared = true;

								Transform combinedPizza = null;
								for(int j = 0; j < item.childCount; j++)
								{
									if(item.GetChild(j).GetComponent<IngredientDetails>().ID == 21)
									{
										combinedPizza = item.GetChild(j);
										break;
									}
								}
								if(combinedPizza != null)
								{
									// glazeCheck counts children with ID 22 or 23. The sprite of
									// an ID 22 child is cleared so that layer disappears, and an
									// ID 23 child gets its cooked glaze sprite. The scan stops
									// after two such children, and the last child is never
									// checked.
									int glazeCheck = 0;
									int itemBaseUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel;
									combinedPizza.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.roundCakeBaseCookedSprite[itemBaseUpgradeLevel];

									for(int j = 0; j < combinedPizza.childCount - 1; j ++)
									{
										if(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID == 22 || combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID == 23)
										{
											switch(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
											{
											case 22:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = null;
												glazeCheck++;
												break;
											case 23:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.glazeRoundCookedSprite[glazeIngUpgrade];
												glazeCheck++;
												break;
											}

											if(glazeCheck > 1)
											{
												break;
											}
										}
									}
								}
								// Bakes the cake count and runs the cake mission check. The square
								// branch below raises the count without the mission call.
								Global.totalNoOfCakeBaked++;
								MissionSystemManager.instance.CheckMissionSet4(Mission4Ids.Make200Cakes);
								if(!Global.isMainDishMadeInKitchen)
								{
									Global.isMainDishMadeInKitchen = true;
								}

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PREPARED);
									SoundManager.instance.PlaySFX(SoundState.SFX_OVEN_LID_OPEN);
								}
								break;
							}
							else if(spriteKeyForCake.Contains(20+""))
							{
								counter = 0;
								init = false;
								closedDoor.SetActive(false);
								openedDoor.SetActive(true);


								resumeFriedParticle = false;
								friedParticle.Stop();
								friedParticle.gameObject.SetActive(false);


								// Particles
								doorOpenParticle.gameObject.SetActive(true);
								doorOpenParticle.Play();
								isBaking = false;
								BakeryKitchenManager.instance.SetBakeryOvenOnOffLight();
								Invoke("StopDoorOpenParticle", 1f);


								item.GetComponent<BoxCollider>().enabled = true;
								item.GetComponent<ProductManager>().isItemPrepared = true;

								Transform combinedPizza = null;
								for(int j = 0; j < item.childCount; j++)
								{
									if(item.GetChild(j).GetComponent<IngredientDetails>().ID == 20)
									{
										combinedPizza = item.GetChild(j);
										break;
									}
								}
								if(combinedPizza != null)
								{
									// The square cake's cooked base reads its level from
									// ingredient upgrade index 0.
									int itemBaseUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel;
									combinedPizza.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.squareCakeBaseCookedSprite[itemBaseUpgradeLevel];
									int glazeCheck = 0;
									for(int j = 0; j < combinedPizza.childCount - 1; j ++)
									{
										if(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID == 22 || combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID == 23)
										{
											switch(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
											{
											case 22:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = null;
												glazeCheck++;
												break;
											case 23:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.glazeSquareCookedSprite[glazeIngUpgrade];
												glazeCheck++;
												break;
											}

											if(glazeCheck > 1)
											{
												break;
											}
										}
									}
								}
								Global.totalNoOfCakeBaked++;
								if(!Global.isMainDishMadeInKitchen)
								{
									Global.isMainDishMadeInKitchen = true;
								}

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PREPARED);
									SoundManager.instance.PlaySFX(SoundState.SFX_OVEN_LID_OPEN);
								}
								break;
							}
						}
					}
				}
			}
			else
			{
				// Burn countdown for cakes. It follows the same tick rule as the bake phase and
				// pauses while the item is held or the onboarding timer is disabled, without
				// resetting counter.
				if(startTime + 1 <= Time.time && !isInHand && !OnBoarding.instance.disableTimer)
				{
					if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						startTime = Time.time;
						counter++;
						if(counter >= Global.dishBurnTime)
						{
							int cakeBaseUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].upgradeLevel;

							for(int i = 0; i < BakeryKitchenManager.instance.pizzaOven.Length; i++)
							{
								if(spriteKeyForCake.Contains(21+""))
								{
									Transform combinedPizza = null;
									for(int j = 0; j < item.childCount; j++)
									{
										if(item.GetChild(j).GetComponent<IngredientDetails>().ID == 21)
										{
											combinedPizza = item.GetChild(j);
											break;
										}
									}
									if(combinedPizza != null)
									{
										// A burnt cake keeps its topping sprites and is only
										// recolored. The base gets the burnt sprite and
										// burntColorBase, and each topping ID from 22 to 27 gets
										// its own burn color. startNowBakery puts normalColor back
										// on the next bake. The last child is skipped here.
										combinedPizza.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.roundCakeBurntSprite;
										combinedPizza.GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorBase;
										for(int j = 0; j < combinedPizza.childCount - 1; j++)
										{
											switch(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
											{
											case 22:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorButterCream;
												break;
											case 23:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorGlaze;
												break;
											case 24:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorRaspberry;
												break;
											case 25:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorOrange;
												break;
											case 26:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorCherry;
												break;
											case 27:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorGems;
												break;
											}
										}
									}
									// Stops the timed logic, marks the item as not prepared, and
									// replaces the heat particle with the burnt one.
									updateNow = false;
									item.GetComponent<ProductManager>().isItemPrepared = false;
									friedParticle.Stop();
									friedParticle.gameObject.SetActive(false);
									burntParticle.gameObject.SetActive(true);
									burntParticle.Play();

									// Burn statistics change only when GameManager.canGoInside is
									// true, while the achievement check and the burnt sound run on
									// every cake burn.
									if(GameManager.canGoInside)
									{
										Global.totalNoOfDishesBurned++;
										Global.isDishBurned = true;
										Global.noOfLevelClearedWithoutBurningDishInARow = 0;
									}
									GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);

									SoundManager.instance.PlaySFX(SoundState.SFX_CAKE_BURNT);
									break;
								}
								else if(spriteKeyForCake.Contains(20+""))
								{
									// Square cake burn: the same steps as the round branch, with
									// the square burnt sprite.
									Transform combinedPizza = null;
									for(int j = 0; j < item.childCount; j++)
									{
										if(item.GetChild(j).GetComponent<IngredientDetails>().ID == 20)
										{
											combinedPizza = item.GetChild(j);
											break;
										}
									}
									if(combinedPizza != null)
									{
										combinedPizza.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.squareCakeBurntSprite;
										combinedPizza.GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorBase;
										for(int j = 0; j < combinedPizza.childCount - 1; j++)
										{
											switch(combinedPizza.GetChild(j).GetComponent<IngredientDetails>().ID)
											{
											case 22:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorButterCream;
												break;
											case 23:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorGlaze;
												break;
											case 24:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorRaspberry;
												break;
											case 25:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorOrange;
												break;
											case 26:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorCherry;
												break;
											case 27:
												combinedPizza.GetChild(j).GetComponent<SpriteRenderer>().color = BakeryKitchenManager.instance.burntColorGems;
												break;
											}
										}
									}
									updateNow = false;
									item.GetComponent<ProductManager>().isItemPrepared = false;
									friedParticle.Stop();
									friedParticle.gameObject.SetActive(false);
									burntParticle.gameObject.SetActive(true);
									burntParticle.Play();

									if(GameManager.canGoInside)
									{
										Global.totalNoOfDishesBurned++;
										Global.isDishBurned = true;
										Global.noOfLevelClearedWithoutBurningDishInARow = 0;
									}
									GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);

									SoundManager.instance.PlaySFX(SoundState.SFX_CAKE_BURNT);
									break;
								}
							}
						}
					}
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// Called by name through Invoke, one second after the door opens.
	/// </summary>
	void StopDoorOpenParticle()
	{
		doorOpenParticle.Stop();
		doorOpenParticle.gameObject.SetActive(false);
	}

	private bool fadeIn;
	private bool fadeOut;
	/// <summary>
	/// Pulses glowRender's alpha every 0.1 s while isBaking is true. Alpha starts at 0.2 and rises
	/// by 0.1 per step (0.3, 0.4, and so on) until the renderer's alpha reaches about 0.8, then
	/// falls by 0.1 per step until it is about 0.3, and repeats. The first comparison reads the
	/// renderer's current alpha, which may be left from an earlier bake, while the local alpha
	/// restarts at 0.2.
	/// </summary>
	IEnumerator PizzaBakingGlowEffect()
	{
		fadeOut = true;
		glowRender.gameObject.SetActive(true);
		float alpha = 0.2f;
		float speed = 0.1f;
		while(isBaking)
		{
			yield return new WaitForSeconds(0.1f);
			if(fadeOut)
			{
				if(glowRender.color.a < 0.8f)
				{
					glowRender.color = new Color(1,1,1, alpha += speed);
				}
				else
				{
					fadeOut = false;
					fadeIn = true;
				}
			}
			else
			{
				if(fadeIn)
				{
					if(glowRender.color.a > 0.3f)
					{
						glowRender.color = new Color(1,1,1, alpha -= speed);
					}
					else
					{
						fadeOut = true;
						fadeIn = false;
					}
				}
			}
		}
		// isBaking is checked only between waits, so the glow can last up to 0.1 s after baking
		// ends. The shared fade flags are then cleared and the glow object hidden.
		fadeIn = false;
		fadeOut = false;
		glowRender.gameObject.SetActive(false);
		StopCoroutine(PizzaBakingGlowEffect());
	}
}
