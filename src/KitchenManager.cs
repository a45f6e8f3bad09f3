/*
 * Resolves where a dragged dish, cooked ingredient or ready item ends up when the player lets go
 * in the kitchen, then puts back the scales, sprites and selection flags the drag changed. The
 * release handler casts a short ray from the dragged object's spot and branches on the hit
 * collider's name: plate, customer, storage, dust bin or anything else. It shares selectedObject,
 * itemSelected, isItemSelected, moved, matched, canMatchWithCustomers and wrongDelivery with the
 * rest of the partial class. Helpers show or hide particle hints on plates, storage slots and
 * drink dispensers. LevelData loads a JSON text asset once, caches it in Global.levelGamedata, and
 * parses one level into static customer rows, a target and a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using System;

public partial class KitchenManager : MonoBehaviour
{

	public static int selectedSlab = -1;

	public static float[] increaseWaitingTime = new float[]{0f, 10f, 15f};

	/// <summary>
	/// Handles a release. It first restores the item's sprite and the slab and hover scales, and
	/// notes what kind of object was dragged. It then drops the object on whatever the ray hits, or
	/// returns it on a plain tap. Finally it resets the per-drop flags and plays a sound. The two
	/// early returns skip that final reset, so moved, matched and wrongDelivery keep their values.
	/// </summary>
	public void OnMouseUpCustom1()
	{
		if (itemSelected != null)
		{
			// An object named "Item" has no sprite of its own to show; its parent carries the
			// visible SpriteRenderer, so the parent is re-enabled. The same check recurs in every
			// branch below.
			if (itemSelected.transform.name.Equals("Item"))
			{
				itemSelected.SetActive(true);
				itemSelected.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
			}
		}

		for (int i = 0; i < slab.Length; i++)
		{
			// Puts every slab back to platesOrignalScale on x and y, keeping each slab's own z
			// scale.
			slab[i].localScale = new Vector3(platesOrignalScale, platesOrignalScale, slab[i].localScale.z);
		}

		// Undoes a hover enlargement on a single object and forgets it, so the next hover starts
		// clean.
		if (scaledObj != null && scaledObj.objTransform != null)
		{
			scaledObj.objTransform.localScale = new Vector3(scaledObj.originalScale, scaledObj.originalScale, scaledObj.objTransform.localScale.z);
			scaledObj = null;
		}
		
		// The object's kind is noted now because later branches destroy selectedObject or set it
		// to null, while the delivery sounds at the end still need to know what was dragged.
		GameObject prod = null;
		GameObject productDetails = null;
		GameObject ingDetails = null;
		
		if (selectedObject != null)
		{
			if (selectedObject.GetComponent<ProductManager>())
			{
				prod = selectedObject;
			}
			else if (selectedObject.GetComponent<IngredientDetails>())
			{
				ingDetails = selectedObject;
			}
			else if (selectedObject.GetComponent<ProductDetails>())
			{
				productDetails = selectedObject;
			}
		}

		if (resultScreen.activeSelf || !GameManager.canGoInside)
		{
			return;
		}

		if (inputType == InputType.SelectAndPut)
		{
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
			if (moved)
			{
				// Starts the ray at z = -5 over the dragged object's x and y and casts it along +z
				// for 5 units, so only colliders from z -5 to 0 under the drop point can be hit.
				// The result goes into the field hit1.
				Vector3 up = new Vector3(selectedObject.transform.position.x, selectedObject.transform.position.y, -5f);

				if (Physics.Raycast(up, Vector3.forward, out hit1, 5f))
				{
					if(hit1.collider.gameObject.name.Equals("BG Overlay"))
					{
						return;
					}

					// Plate drop. With no ready item held, PutSelectedToTarget1 places the dish.
					// With an item held, the dragged copy is thrown away and the original item is
					// shown again instead.
					if (hit1.collider.gameObject.name.Contains("Plate"))
					{

						if (selectedObject != null)
						{
							if (!isItemSelected)
							{
								PutSelectedToTarget1(hit1.collider.transform);
							}
							else
							{
								itemSelected.SetActive(true);
								if (itemSelected.transform.name.Equals("Item"))
								{
									itemSelected.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
								}
								else
								{
									itemSelected.GetComponent<SpriteRenderer>().enabled = true;
								}
								itemSelected = null;
								isItemSelected = false;

								if (selectedObject != null)
								{
									// Puts the scale back to scaleX and scaleY before destroying,
									// then zeroes them and sets doScale. This is the reset
									// sequence each drop branch repeats.
									selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);

									Destroy(selectedObject);

									scaleX = 0f;
									scaleY = 0f;
									doScale = true;
									selectedObject = null;

									// Each first-time order flag is checked on its own, so more
									// than one tutorial hint can be swapped by the same drop.
									if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.orderedPastaFirstTime)
									{
										OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dropPastaHereMsg);
										OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.pastaReadyToServeMsg);
									}

									if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.orderedCoffeeFirstTime)
									{
										OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dropCoffeeHereMsg);
										OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.coffeeReadyTapAndHandOverMsg);
									}

									if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.orderedLemonTeaFirstTime)
									{
										OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dropLemonTeaHere);
										OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.lemonTeaReadyToServe);
									}

									if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.orderedGarlicBreadFirstTime)
									{
										OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.dropGarlicBreadMsg);
										OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.garlicBreadReadyMsg);
									}
								}
							}
						}
					}
					else if (hit1.collider.gameObject.name.Contains("Customer"))
					{

						Transform customerTransform = hit1.collider.transform;

						MoveCustomer moveCustomerScript = customerTransform.GetComponent<MoveCustomer>();

						// A match is only tried against a customer who is neither arriving nor
						// leaving. canMatchWithCustomers is cleared right after, so one release
						// can try at most once. The check reads itemSelected.transform, so an item
						// must be held at that point.
						if(!moveCustomerScript.isComing && !moveCustomerScript.isGoing  && canMatchWithCustomers)
						{
							CheckProduct(customerTransform, itemSelected.transform);
						}
						canMatchWithCustomers = false;

						// matched is read after CheckProduct. When it is false, the item is shown
						// again and the selection is reset. When it is true, the order bubbles and
						// every customer's scale go back to normal.
						if (!matched)
						{
							if (isItemSelected)
							{
								itemSelected.SetActive(true);
								if (itemSelected.transform.name.Equals("Item"))
								{
									itemSelected.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
								}
								else
								{
									itemSelected.GetComponent<SpriteRenderer>().enabled = true;
								}
							}

							isItemSelected = false;

							if (selectedObject != null)
							{

								resetSelected1();
							}	
						}
						else
						{
							ResetCustomerOrderScale();
							for (int i = 0; i < scaleCustomers.Length; i++)
							{
								scaleCustomers[i].customerobj.localScale = new Vector3(scaleCustomers[i].originalScaleX, scaleCustomers[i].originalScaleY, 1f);
								customerScaledObj = null;	
							}
						}
						matched = false;
					}
					else if (hit1.collider.gameObject.name.Contains("Storage"))
					{
						Transform storageTransform = hit1.collider.transform;

						// The expected cooked names are built from the current upgrade levels.
						// Ingredient 1 at level 2 gives "Ingredient1_Cooked2". Ingredient 5 at
						// ingredient level 1 with appliance level 3 gives "Ingredient5_Cooked1_3".
						// Only exact matches can go into storage.
						string stirFryName = "Ingredient1_Cooked" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel;
						string chickenName = "Ingredient5_Cooked" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5].upgradeLevel + "_" + UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5].upgradeLevel;
						if(selectedObject != null && !selectedObject.name.Contains("Item"))
						{
							if (selectedObject.name.Equals(stirFryName) || selectedObject.name.Equals(chickenName)
						    )
							{
								// Turning off the storage collider makes the slot take one
								// ingredient. EnablePlateParticle later reads this disabled
								// collider as a filled slot.
								hit1.collider.enabled = false;

								GameObject ingredientCooked = (GameObject)storageTransform.GetChild(0).gameObject;

								ingredientCooked.SetActive(true);
								if (selectedObject.name.Equals(stirFryName))
								{
									ingredientCooked.name = stirFryName;
									// The stored copy gets the ingredient's ID, its price at the
									// current upgrade level (the price array is indexed by
									// upgradeLevel) and its XP. The sprite is copied from the
									// dragged object further down.
									ingredientCooked.GetComponent<IngredientDetails>().ID = 1;

									IngredientUpgrade ingredientPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1];
									ingredientCooked.GetComponent<IngredientDetails>().price = ingredientPrice.price[ingredientPrice.upgradeLevel];
									ingredientCooked.GetComponent<IngredientDetails>().XP = Ingredients.IngredientXP[1];

									SoundManager.instance.PlaySFX(SoundState.SFX_HOT_PLATE);
								}
								else if (selectedObject.name.Equals(chickenName))
								{
									ingredientCooked.name = chickenName;
									ingredientCooked.GetComponent<IngredientDetails>().ID = 5;

									IngredientUpgrade ingredientPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
									ingredientCooked.GetComponent<IngredientDetails>().price = ingredientPrice.price[ingredientPrice.upgradeLevel];
									ingredientCooked.GetComponent<IngredientDetails>().XP = Ingredients.IngredientXP[5];
									SoundManager.instance.PlaySFX(SoundState.SFX_HOT_PLATE);
								}
								ingredientCooked.GetComponent<SpriteRenderer>().sprite = selectedObject.GetComponent<SpriteRenderer>().sprite;



								if (selectedObject.transform.parent.GetComponent<FryingPanDetails>())
								{
									selectedObject.transform.parent.GetComponent<FryingPanDetails>().ResetAfterPuttingInRightPlace();	
								}

								// An object whose grandparent has an AutoCookerManager is not
								// moved back to itemPos. Either way it is hidden rather than
								// destroyed, after its sprite is cleared and its scale restored.
								if (!(bool)selectedObject.transform.parent.parent.GetComponent<AutoCookerManager>())
								{
									selectedObject.transform.position = itemPos;	
								}

								selectedObject.GetComponent<SpriteRenderer>().sprite = null;	

								selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);	

								selectedObject.SetActive(false);	

								scaleX = 0f;
								scaleY = 0f;
								doScale = true;

								if (Global.isAutoCookerEnabledForPasta && (bool)selectedObject.transform.parent.parent.GetComponent<AutoCookerManager>())
								{
									// Auto cooker slot 0 serves Ingredient1 and slot 1 serves
									// Ingredient5. The check uses Contains, so any upgrade-level
									// suffix matches.
									if (selectedObject.name.Contains("Ingredient1_Cooked"))
									{
										AutoCookerManager.instance.ResetAfterPuttingOnRightPlace(0);									
									}

									if (selectedObject.name.Contains("Ingredient5_Cooked"))
									{
										AutoCookerManager.instance.ResetAfterPuttingOnRightPlace(1);
									}

								}

								selectedObject = null;
							}
							else if (selectedObject.name.Equals("Ingredient1_Burn" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel)
						         || selectedObject.name.Equals("Ingredient5_Burn" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5].upgradeLevel + "_" + UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[5].upgradeLevel)
							)
							{

								selectedObject.transform.position = itemPos;


								selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);	

								scaleX = 0f;
								scaleY = 0f;
								doScale = true;
								selectedObject = null;
							}
							else
							{
								// Anything else dropped on storage is thrown away, and a held item
								// is shown again.
								if (isItemSelected)
								{
									isItemSelected = false;
									canMatchWithCustomers = false;
									
									itemSelected.SetActive(true);
									if (itemSelected.transform.name.Equals("Item"))
									{
										itemSelected.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
									}
									else
									{
										itemSelected.GetComponent<SpriteRenderer>().enabled = true;
									}
									itemSelected = null;
								}

								
								selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);	

								Destroy(selectedObject);

								scaleX = 0f;
								scaleY = 0f;
								doScale = true;
								selectedObject = null;
							}
						}
						else
						{
							// This path is reached when nothing is selected or the selected
							// object's name contains "Item". A held item is shown again and any
							// dragged object is destroyed.
							if (isItemSelected)
							{
								isItemSelected = false;
								canMatchWithCustomers = false;
								
								itemSelected.SetActive(true);
								if (itemSelected.transform.name.Equals("Item"))
								{
									itemSelected.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
								}
								else
								{
									itemSelected.GetComponent<SpriteRenderer>().enabled = true;
								}
								itemSelected = null;
							}

							if (selectedObject != null)
							{

								selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);	

								Destroy(selectedObject);

								scaleX = 0f;
								scaleY = 0f;
								doScale = true;
								selectedObject = null;
							}

						}

					}
					else if (hit1.collider.gameObject.name.Contains("DustBin"))
					{
						HandleDustBin();
					}
					else
					{
						// A hit on any other collider just puts the selection back.
						isItemSelected = false;
						if (selectedObject != null)
						{
							resetSelected1();

						}
					}
				}
			}
			else
			{
				// A release without a move counts as a tap. The selection is reset and the dragged
				// object destroyed, and any held item is shown again.
				if (selectedObject != null)
				{
					resetSelected1();
					Destroy(selectedObject);
					selectedObject = null;
				}
				if (isItemSelected)
				{
					isItemSelected = false;
					
					canMatchWithCustomers = false;
					if(itemSelected.name.Contains("SpecialItem2"))
					{
						// The shadow index is the number of slices already taken, floored at 0.
						// For example, 8 total slices with 5 left gives index 3. Shadow 3 is shown
						// and shadow 4 is hidden if it exists.
						int index = Global.totalCakeSlices-Global.SI_2_Count;

						if (index < 0)
						{
							index = 0;
						}
						SpecialItem2.instance.shadowObj[index].gameObject.SetActive(true);
						if(index < SpecialItem2.instance.shadowObj.Length-1)
						{
							SpecialItem2.instance.shadowObj[index+1].gameObject.SetActive(false);
						}
					}
					if (itemSelected.transform.name.Equals("Item"))
					{
						itemSelected.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
					}
					else
					{
						itemSelected.GetComponent<SpriteRenderer>().enabled = true;
					}
					itemSelected.SetActive(true);

					itemSelected = null;
				}
				else if (itemSelected != null)
				{
					itemSelected.SetActive(true);
					if (itemSelected.transform.name.Equals("Item"))
					{
						itemSelected.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
					}
					else
					{
						itemSelected.GetComponent<SpriteRenderer>().enabled = true;
					}
					itemSelected = null;
					isItemSelected = false;
				}

				canMatchWithCustomers = false;
			}
		}
		moved = false;
		matched = false;

		// When no special item 2 is left, the refill object is turned on and ComputeSize runs only
		// on the call that turns it on. The first shadow is hidden every time.
		if (Global.SI_2_Count <= 0)
		{
			if (!refillSpecialItem2.activeSelf)
			{
				refillSpecialItem2.SetActive(true);
				InGameState.instance.ComputeSize();
			}
			SpecialItem2.instance.shadowObj[0].SetActive(false);
		}

		// Delivery sounds play only while wrongDelivery is true. Every call that gets past the
		// early returns sets it back to true at the end.
		if (prod != null && wrongDelivery)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_PLATE_PUT_DOWN);
		}

		if(productDetails != null && wrongDelivery)
		{
			// Product IDs 7, 10 and 11, 4, and 8 and 9 each map to a sound. Any other ID stays
			// silent.
			switch (productDetails.GetComponent<ProductDetails>().ID) {
			case 7:
				SoundManager.instance.PlaySFX(SoundState.SFX_PLATE_ON_WOOD);
				break;
			case 10:
			case 11:
				SoundManager.instance.PlaySFX(SoundState.SFX_SELECT_APPETIZER);
				break;
			case 4:
				SoundManager.instance.PlaySFX(SoundState.SFX_MAIN_BEVERAGE_DELIVERY);
				break;
			case 8:
			case 9:
				SoundManager.instance.PlaySFX(SoundState.SFX_SIDE_BEVERAGE_DELIVERY);
				break;
			default:
				break;
			}

		}

		if (ingDetails != null && wrongDelivery) {
			// Ingredient 1 is listed only to stay silent. IDs 2, 3 and 6 share the appetizer
			// select sound.
			switch (ingDetails.GetComponent<IngredientDetails>().ID) {
			case 1:
				break;
			case 2:
			case 3:
			case 6:
				SoundManager.instance.PlaySFX(SoundState.SFX_SELECT_APPETIZER);
				break;
			}
		}

		EnablePlateParticle();

		wrongDelivery = true;
	}


	/// <summary>
	/// Counts coins that are active and have a placeID other than -1. When exactly 3 are found and
	/// the tutorial isn't done, it freezes time with timeScale 0. It then starts the
	/// collect-all-coins hint after a 1 second delay, marks the tutorial as playing and records
	/// Time.time.
	/// </summary>
	private void CheckAllCoinsCollected()
	{
		if(!Global.isCollectAllCoinsOnBoardingDone)
		{
			int floatCoinActive = 0;
			
			for(int i=0;i<CustomerSpawnHandler.instance.coinObj.Length;i++)
			{
				if(CustomerSpawnHandler.instance.coinObj[i].GetComponent<CoinValue>().placeID != -1 && CustomerSpawnHandler.instance.coinObj[i].gameObject.activeSelf)
				{
					floatCoinActive++;
				}
			}
			
					if(floatCoinActive == 3 && !Global.isCollectAllCoinsOnBoardingDone)
				{
					Time.timeScale = 0f;
					StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.collectAllCoins, 1f));
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.disableTimer = true;
					OnBoarding.instance.timeBeforeOnBoarding = Time.time;
				}
				
			}
					
	}
	
	/// <summary>
	/// Slides selectedObject toward destinationPos at Global.traverseBackSpeed units per second,
	/// one step per frame, until it is within 0.5 units. It then runs the normal release handler.
	/// Going through Vector2 sets the object's z to 0.
	/// </summary>
	private IEnumerator TraverseBack()
	{
		if(selectedObject != null)
		{
			while(Vector2.Distance(selectedObject.transform.position, destinationPos) > 0.5f)
			{
				selectedObject.transform.position = (Vector2)Vector2.MoveTowards(selectedObject.transform.position, destinationPos, Time.deltaTime * Global.traverseBackSpeed);
				yield return new WaitForEndOfFrame();
			}
			
			OnMouseUpCustom1();
		}
	}

	/// <summary>
	/// These three methods only pass the check on to the mission and achievement managers.
	/// </summary>
	private void ChecknoOfCoffeeServedIn3Seconds()
	{
		MissionSystemManager.instance.ChecknoOfCoffeeServedIn3Seconds();
	}
	
	private void CheckNoOfCoffeeServedIn5Seconds()
	{
		MissionSystemManager.instance.ChecknoOfCoffeeServedIn5Seconds();

	}
	
	private void CheckNoOfCustomerServedIn3Secs()
	{
		CustomAchievementsManager.instance.CheckCustomerServedIn3Sec();
	}

	/// <summary>
	/// Hides the particle for each slab whose first child is inactive. plateParticleObject[i] is
	/// paired with slab[i] by index.
	/// </summary>
	private void DisablePlateParticle()
	{
		for(int i=0; i<slab.Length; i++)
		{
			if(!slab[i].GetChild(0).gameObject.activeSelf)
			{
				plateParticleObject[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Turns hints on without ever turning any off. A plate's particle shows when its sprite name
	/// contains the digit 0 or 4.
	/// </summary>
	private void EnablePlateParticle()
	{
		for(int i=0; i<slab.Length; i++)
		{
			ProductManager prodManager = slab[i].GetChild(0).GetComponent<ProductManager>();
			if(prodManager.spriteName.Contains(""+0) || prodManager.spriteName.Contains(""+4))
			{
				plateParticleObject[i].SetActive(true);
			}
		}
		
		for(int i=0;i<storage.Length;i++)
		{
			// A slot counts as filled when its collider is off and its child has been renamed from
			// "Cooked Ingredient", as the storage drop does. The child and its Sauce are raised to
			// sorting orders 8 and 9 so they draw above the slot.
			if(!storage[i].GetComponent<BoxCollider>().enabled && !storage[i].GetChild(0).name.Equals("Cooked Ingredient"))
			{
				storage[i].GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 8;
				storage[i].GetChild(0).FindChild("Sauce").GetComponent<SpriteRenderer>().sortingOrder = 9;	
				storageParticle[i].SetActive(true);
			}
		}
		
		for(int i=0; i<BeverageManager.instance.colaDispencer.Length; i++)
		{
			// Steam shows only for dispensers with product ID 4 whose sprite is visible.
			if(BeverageManager.instance.colaDispencer[i].GetComponent<ProductDetails>().ID == 4)
			{
				if(BeverageManager.instance.colaDispencer[i].GetComponent<SpriteRenderer>().enabled)
				{
					BeverageManager.instance.steamParticle[i].gameObject.SetActive(true);
				}
			}
		}

	}

	public void DisableAllParticles()
	{
		for (int i=0; i<plateParticleObject.Length; i++)
		{
			plateParticleObject[i].SetActive(false);
		}
		for (int i=0; i<storageParticle.Length; i++)
		{
			storageParticle[i].SetActive(false);
		}
		for (int i=0; i<BeverageManager.instance.steamParticle.Length; i++)
		{
			BeverageManager.instance.steamParticle[i].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns true only when every slab holds a product, meaning productID is not -1. With no
	/// slabs it returns true.
	/// </summary>
	private bool CheckForAllPastaOnPlates()
	{
		for(int i=0;i<slab.Length;i++)
		{
			ProductManager prodManager = slab[i].transform.GetChild(0).GetComponent<ProductManager>();
			
			if(prodManager.productID == -1)
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Returns true as soon as any slab holds a product. With no slabs it returns false.
	/// </summary>
	private bool CheckForMainDishMade()
	{
		
		for(int i=0;i<slab.Length;i++)
		{
			ProductManager prodManager = slab[i].transform.GetChild(0).GetComponent<ProductManager>();
			
			if(prodManager.productID != -1)
			{
				return true;
			}
		}
		return false;
	}

	
	#region Custom Functions
	/// <summary>
	/// Raycasts ignore disabled colliders, so turning this off stops drops from reaching the
	/// DustBin branch.
	/// </summary>
	public void EnableDustBinCollider()
	{
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}
	
	public void DisableDustBinCollider()
	{
		dustbin.GetComponent<BoxCollider>().enabled = false;
	}
	#endregion
}


/// <summary>
/// Static holder for the level being played: customer count, timer, target and a table of customer
/// rows.
/// </summary>
public class LevelData
{
	public static int maxCustomer;
	private static int maxEntry = 5;
	/// <summary>
	/// Only element 0 is replaced by a level's TARGET; elements 1 and 2 keep their values.
	/// </summary>
	public static int[] levelTarget = new int[] {95, 1, 1};
	/// <summary>
	/// Filled with one row per customer and maxEntry (5) columns of comma-separated values.
	/// </summary>
	public static string[,] level;
	public static float levelTimer;

	public LevelData()
	{
		
	}
	
	/// <summary>
	/// Clears the cache so the file is read again. The challenge file is used only when the
	/// challenge is both enabled and unlocked for the city. The level key is the level number plus
	/// cityID times that city's level count; for example, city 2 with 10 levels and level 3 gives
	/// 23.
	/// </summary>
	public static void ReadFromFile(){

		Global.levelGamedata = null;

			if(Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID])
			{
				ReadGameData("ChallengeModeData", Global.challangeLevelNumber + (Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID]));
			}
			else
			{
				ReadGameData("CityLevelData", Global.levelNumber + (Global.cityID * Global.totalLevelsPerCity[Global.cityID]));
			}
	
	}
	
   	/// <summary>
   	/// Loads the text asset only when nothing is cached, trying the load a second time if the first
   	/// returns null. It then parses the cached text.
   	/// </summary>
   	public static void ReadGameData(string fileName, int levelNo)
	{
		if(string.IsNullOrEmpty(Global.levelGamedata))
		{
			TextAsset textAsset=Resources.Load(fileName) as TextAsset;
			
			if(textAsset == null)
			{
				textAsset=Resources.Load(fileName) as TextAsset;
			}
			
			Global.levelGamedata = textAsset.text;
		}

		ParseLevelData(Global.levelGamedata, levelNo);
				
	}

	/// <summary>
	/// Picks "ChallengeLevelN" when the city's challenge is enabled, unlocked and not completed,
	/// and otherwise "LevelN". It then fills the static fields from that entry's list of objects.
	/// </summary>
	public static void ParseLevelData(string jsonString, int levelNo){

		Dictionary<string, object> dict = MiniJSON.Json.Deserialize(jsonString) as Dictionary<string, object>;
		
		List<object>levelData = new List<object>();

		if(Global.isChallengeEnabled[Global.cityID] && !Global.isChallangeCompleted[Global.cityID] && Global.isChallangeUnlocked[Global.cityID])
		{
			if(dict["ChallengeLevel" + levelNo] != null)
			{
				levelData = dict["ChallengeLevel" + levelNo] as List<object>;	
			}
		}
		else
		{
			if(dict["Level" + levelNo] != null)
			{
				levelData = dict["Level" + levelNo] as List<object>;
			}

		}
		
		// Counts recognised SIZE, TARGET and TIME keys. The counter is not reset per object, so
		// key scanning stops for good once three have been seen.
		int keyValMapped = 0;

		try{
			
			if(Global.isChallengeEnabled[Global.cityID] && !Global.isChallangeCompleted[Global.cityID] && dict["ChallengeLevel" + levelNo] != null || dict["Level" + levelNo] != null )
			{

				
				Debug.Log("levelNo :" + levelNo);
				
				foreach(object o in levelData) 
				{
					Dictionary<string,object> dict2 = o as Dictionary<string,object>;
					
					foreach (KeyValuePair<string, object> entry in dict2)
					{
						switch (entry.Key) 
						{
						case "SIZE":							
							int.Parse(entry.Value.ToString());
						
							maxCustomer = int.Parse(entry.Value.ToString());
							maxEntry = 5;
							// SIZE allocates a fresh table of maxCustomer rows by 5 columns. Rows
							// are written into it below.
							level = new string[maxCustomer, maxEntry];
						
							keyValMapped++;
							
							break;
						case "TARGET":
							Debug.Log(" TARGET : " + entry.Value);
							levelTarget[0] = int.Parse(entry.Value.ToString());
							keyValMapped++;
							break;
						case "TIME":
							levelTimer = float.Parse(entry.Value.ToString());
							
							keyValMapped++;
							break;
						}
						
						if (keyValMapped >= 3)
						{
							break;
						}
					}
					
					List<CustomerData> custDataList = new List<CustomerData>();
					foreach (KeyValuePair<string, object> entry in dict2)
					{
						// Any key containing "C" is taken as a customer entry. Entries are sorted
						// by the number after the first character, so "C10" comes after "C2".
						if(entry.Key.ToString().Contains("C"))
						{

							custDataList.Add(new CustomerData(entry.Key, entry.Value));
						}



					}
					
					custDataList = custDataList.OrderBy(x => int.Parse(x.Key.Substring(1))).ToList();
					
					for(int t=0; t<custDataList.Count; t++)
					{
						// Each value is split on commas into one row. More than 5 parts, or more
						// customers than SIZE, throws IndexOutOfRangeException, which the catch
						// below logs.
						string[] items = custDataList[t].Obj.ToString().Split(new char[] {','});
						
						for(int i=0; i<items.Length; i++)
						{
							level[t,i] = items[i];
						}
					}
				}
				
			}
		} catch (Exception ex){
			
			Debug.Log("Exception:  " + ex);
			
		}
		
	}
	
}


/// <summary>
/// Pairs a level entry's key with its raw value so entries can be sorted by key before being split.
/// </summary>
public class CustomerData
{
	private string key;

	public string Key
	{
		get {
			return key;
		}
		set {
			key = value;
		}
	}

	public object Obj
	{
		get {
			return obj;
		}
		set {
			obj = value;
		}
	}

	private object obj;

	public CustomerData(string key, object obj)
	{
		this.key = key;
		this.obj = obj;
	}
}

/// <summary>
/// Serializable per-customer settings: ID, how many items, wait and spawn times, and the item IDs.
/// </summary>
[Serializable]
public class CustomerDetails {
    public int customerID;
    public int noOfItems;
    public float waitTime;
    public float spawnTime;
    public int[] itemID;
}

/// <summary>
/// Serializable settings for one level: its number, completion time, target and customers.
/// </summary>
[Serializable]
public class LevelDetailList
{
    public int levelNumber;
    public float completionTime;
    public int levelTarget;
    public CustomerDetails[] customerDetails;
}


/// <summary>
/// Holds level settings assigned in the Unity inspector.
/// </summary>
public class LevelHandler : MonoBehaviour
{
    public LevelDetailList[] levelDetails;
}

/// <summary>
/// Serializable wrapper so an array of GameObjects can be nested in other serialized arrays.
/// </summary>
[Serializable]
public class IngredientChunk
{
    public GameObject[] obj;
}
