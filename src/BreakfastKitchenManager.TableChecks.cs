/*
 * Checks the breakfast table slabs, beverage dispensers, frying pans and storage to answer
 * level-end and mission questions. Every check treats a product or ingredient ID of -1 as an empty
 * slot. Two coroutines poll once per second. One counts consecutive seconds with no unburnt item
 * in the usable pans until it sets a global flag. The other counts consecutive seconds that an
 * item with ID 55 sits in a sausage check slot and reports a mission after five.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class BreakfastKitchenManager :MonoBehaviour
{
	public static int selectedSlab = -1;

	public static float[] increaseWaitingTime = new float[]{0, 10, 15};

	/// <summary>
	/// Turns on the steam particle at the same index as each visible dispenser whose product ID is
	/// 4, so steamParticle must line up with colaDispencer by index; lit particles are not turned
	/// off here.
	/// </summary>
	private void EnablePlateParticle ()
	{
		for(int index=0;index<BeverageManager.instance.colaDispencer.Length;index++)
		{
			if(BeverageManager.instance.colaDispencer[index].GetComponent<ProductDetails>().ID == 4 && BeverageManager.instance.colaDispencer[index].GetComponent<SpriteRenderer>().enabled)
			{
				BeverageManager.instance.steamParticle[index].gameObject.SetActive(true);	
			}
		}
	}

	public void DisableAllParticles()
	{
		for(int index=0;index<BeverageManager.instance.steamParticle.Length;index++)
		{
			BeverageManager.instance.steamParticle[index].gameObject.SetActive(false);	
		}
	}

	/// <summary>
	/// Returns false at the first slab whose first child holds no product; an empty slab array
	/// yields true.
	/// </summary>
	private bool CheckForAllPastaOnPlates()
	{
		for (int index = 0; index < slab.Length; index++) {
			ProductManager product = slab [index].transform.GetChild (0).GetComponent<ProductManager> ();
			if (product.productID == -1) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Returns true only when every slab holds a dish and no two dishes match. For example, IDs 2,
	/// 5, 2 collect as {2, 5}, a count of 2 against 3 slabs, so the result is false.
	/// </summary>
	private bool CheckTableTopForDifferentDishes()
	{
		List<int> dishIDs = new List<int>();
		for (int index = 0; index < slab.Length; index++) {
			Transform item = slab [index].FindChild ("Item");
			int productID = item.GetComponent<ProductManager> ().productID;
			if (productID != -1) {
				if(dishIDs.Count ==0) {
					dishIDs.Add(productID);
				}
				else if (!dishIDs.Contains(productID)){
					dishIDs.Add(productID);
				}
			}
		}

		if (dishIDs.Count == slab.Length) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Searches slabs, then smoothie and corn slots, then active pans with an active first child,
	/// then storage, and stops at the first filled source.
	/// </summary>
	public bool CheckForDishRemainAtLevelEnd()
	{
		bool anyDishExists = false;

		for (int index = 0; index < slab.Length; index++) {
			ProductManager product = slab [index].FindChild ("Item").GetComponent<ProductManager> ();
			if (product.productID != -1) {
				anyDishExists = true;
				break;
			}
		}

		if (!anyDishExists) {
			for(int i=0;i<smoothiesForCheckMission.Length;i++)
			{
				if (smoothiesForCheckMission[i].GetComponent<ProductDetails>().ID != -1) {
					anyDishExists = true;
					break;
				}
			}
		}

		if (!anyDishExists) {
			for(int i=0;i<cornForCheckMission.Length;i++)
			{
				if (cornForCheckMission[i].GetComponent<ProductDetails>().ID != -1) {
					anyDishExists = true;
					break;
				}
			}
		}

		if (!anyDishExists) {
			for(int i =0;i<fryingPan.Length;i++)
			{
				if(fryingPan[i].gameObject.activeSelf == true && fryingPan[i].GetChild(0).gameObject.activeSelf)
				{
					anyDishExists = true;
					break;
				}
			}
		}

		if (!anyDishExists) {
			for(int index =0;index<storage.Length;index++)
			{
				IngredientDetails ingredients = storage[index].GetChild(0).GetComponent<IngredientDetails>();
				if(ingredients.ID != -1)
				{
					anyDishExists = true;
					break;
				}
			}
		}

		return anyDishExists;
	}

	public void EnableDustBinCollider()
	{
		dustbin.GetComponent<BoxCollider> ().enabled = true;
	}

	public void DisableDustBinCollider()
	{
		dustbin.GetComponent<BoxCollider> ().enabled = false;
	}

	public void CheckItemEggPan ()
	{
		// The usable pan count comes from the second appliance upgrade for the current city at its
		// current level; pans beyond that capacity are ignored.
		ApplianceUpgrade applianceUpgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [1];
		int capacity = applianceUpgrade.capacity [applianceUpgrade.upgradeLevel];

		bool isPanEmpty = true;

		for (int index = 0; index < capacity; index++) {
			SpriteRenderer spriteRenderer = fryingPan [index].GetChild (0).gameObject.GetComponent<SpriteRenderer> ();
			IngredientDetails ingredientDetail = fryingPan [index].GetChild (0).GetComponent<IngredientDetails> ();

			// A burnt item counts as empty, so only an unburnt sprite resets the run of empty
			// checks.
			if (spriteRenderer.sprite != null && !spriteRenderer.sprite.name.Contains ("Burnt")) {
				isPanEmpty = false;
				counterForEmptyGrill = 0;
				break;
			}
		}

		// Six consecutive empty checks set the flag, which is about six seconds with the
		// one-second polling in CheckEmptyEggPan.
		if (isPanEmpty) {
			counterForEmptyGrill++;
			if (counterForEmptyGrill >= 6) {
				Global.isBreakfastEggPanEmptyFor6Sec = true;
			}
		}
	}

	/// <summary>
	/// If the flag is already set, this ends after the first delay without checking.
	/// </summary>
	private IEnumerator CheckEmptyEggPan()
	{
		yield return new WaitForSeconds (1);
		while (!Global.isBreakfastEggPanEmptyFor6Sec) {
			yield return new WaitForSeconds (1);
			CheckItemEggPan ();
		}
	}

	/// <summary>
	/// Counts consecutive seconds with an active sausage check slot holding ID 55. Any second
	/// without one resets the count to zero, and reaching 5 ends the loop and reports the mission
	/// once.
	/// </summary>
	private IEnumerator CheckTimeForSausagePuttingOnTheTable()
	{
		Global.sausageKeepOnTableTimeInSec = 0;
		bool run = true;
		while (run) {
			yield return new WaitForSeconds(1);
			bool isWaffleOnThePlate = false;
			for(int index =0;index<sausageForCheckMission.Length;index++)
			{
				if (sausageForCheckMission [index].activeInHierarchy && sausageForCheckMission [index].GetComponent<IngredientDetails> ().ID != -1 && sausageForCheckMission [index].GetComponent<IngredientDetails> ().ID == 55) {
					isWaffleOnThePlate = true;
					break;
				}
			}
			if (isWaffleOnThePlate) {
				Global.sausageKeepOnTableTimeInSec++;
			}
			else {
				Global.sausageKeepOnTableTimeInSec =0;
			}
			if (Global.sausageKeepOnTableTimeInSec >= 5) {
				run = false;
			}
		}
		MissionSystemManager.instance.CheckMissionSet4 (Mission4Ids.KeepASpotOnTheWaffleServingTableOccupiedForAsLongAsPossible);
	}
}
