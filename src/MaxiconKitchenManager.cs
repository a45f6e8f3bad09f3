/*
 * Answers questions about what sits on the kitchen's slabs, pans, storage and mission-check
 * objects by scanning each array and testing whether its ID is -1, the value these checks treat as
 * empty. One method also stores each distinct dish ID seen in a pipe-delimited PlayerPrefs string,
 * reports the count to Global and asks MissionSystemManager to re-check a mission. The rest toggle
 * the dustbin's BoxCollider and hold static values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public partial class MaxiconKitchenManager : MonoBehaviour {

	public static int selectedSlab = -1;

	bool CheckForAllPastaOnPlates () {
		// Returns true only when every slab's first child holds a product; an empty slab array
		// also yields true.
		for (int i = 0; i < slab.Length; i ++) {
			ProductManager itemManager = slab [i].transform.GetChild (0).GetComponent<ProductManager> ();
			if (itemManager.productID == -1) {
				return false;
			}
		}
		return true;
	}

	bool CheckForMainDishMade () {
		// Mirror of the check above: the first occupied slab returns true, so a single dish is
		// enough.
		for (int i = 0; i < slab.Length; i ++) {
			ProductManager itemManager = slab [i].transform.GetChild (0).GetComponent<ProductManager> ();
			if (itemManager.productID != -1) {
				return true;
			}
		}
		return false;
	}

	void CheckForMainDishTexMex () {
		for (int i = 0; i < slab.Length; i ++) {
			ProductManager itemManager = slab[i].transform.GetChild(0).GetComponent<ProductManager>();
			if (itemManager.productID != -1) {
				// Prefixing "|" lets the first entry match and stops partial hits: with "3|12|"
				// stored, the test for 2 looks for "|2|" in "|3|12|", misses, and "2|" is
				// appended.
				if (!("|" + itemIDTexMex).Contains("|" + itemManager.productID + "|")) {
					itemIDTexMex = itemIDTexMex + itemManager.productID+"|";
				}
			}
		}
		// Each entry ends in "|", so splitting leaves one empty trailing piece: "3|12|" gives
		// three pieces and a count of 2.
		string[] t = itemIDTexMex.Split('|');
		Global.MakeEverySingleDish = t.Length- 1;
		MissionSystemManager.instance.CheckMissionSet3(Mission3Ids.makeEverySingleDish);
	}


	/// <summary>
	/// Kept in PlayerPrefs, so the set of dishes seen carries over between sessions; it is empty
	/// when never set.
	/// </summary>
	public static string itemIDTexMex {
		get {
			return PlayerPrefs.GetString("itemIDTexMex", string.Empty);
		}
		set {
			PlayerPrefs.SetString("itemIDTexMex", value);
		}
	}

    bool CheckTableTopForDifferentDishes()
    {
        List<int> productID = new List<int>();

		for(int i=0;i<slab.Length;i++) {
			Transform product = slab[i].FindChild("Item");
			int id = product.GetComponent<ProductManager>().productID;
			
			if(id != -1) {
				if(productID.Count == 0) {
					productID.Add(id);
				}
				else if(!productID.Contains(id)) {
					productID.Add(id);
				}
			}
        }
		
        // True only if every slab holds a product and no two share an ID; slabs holding 4, 4 and 7
        // give a list of two, not three, so false.
        if(productID.Count == slab.Length) {
            return true;
        }
        
        return false;
    }

	public bool CheckForDishRemainAtLevelEnd () {
		bool isDishRemain = false;

		for(int i=0;i<slab.Length;i++)
		{
			ProductManager product = slab[i].FindChild("Item").GetComponent<ProductManager>();
			if(product.productID != -1)
			{
				isDishRemain = true;
				break;
			}
		}
		
		// Each later group is scanned only while nothing has been found yet, in the order
		// smoothies, corn, frying pans, storage.
		if (!isDishRemain) {
			for (int i = 0; i < smoothiesForCheckMission.Length; i++) {
				if (smoothiesForCheckMission [i].GetComponent<ProductDetails> ().ID != -1) {
					isDishRemain = true;
					break;
				}
			}
		}
		
		if (!isDishRemain) {
			for (int i = 0; i < cornForCheckMission.Length; i++) {
				if (cornForCheckMission [i].GetComponent<ProductDetails> ().ID != -1) {
					isDishRemain = true;
					break;
				}
			}
		}
		
		if (!isDishRemain) {
			for (int i = 0; i < fryingPan.Length; i++) {
				// A pan counts only when both it and its first child are active.
				if(fryingPan[i].gameObject.activeSelf == true && fryingPan[i].GetChild(0).gameObject.activeSelf == true)
				{
					isDishRemain = true;
					break;
				}
			}
		}
		
		if (!isDishRemain) {
			for (int i = 0; i < storage.Length; i++) {
				IngredientDetails ingredient = storage [i].GetChild (0).GetComponent<IngredientDetails> ();
				if (ingredient.ID != -1) {
					isDishRemain = true;
					break;
				}
			}
		}
		return isDishRemain;
	}

	public void EnableDustBinCollider ()
	{
		dustbin.GetComponent<BoxCollider>().enabled = true;
	}

	public void DisableDustBinCollider ()
	{
		dustbin.GetComponent<BoxCollider>().enabled = false;
	}

	public static float[] increaseWaitingTime = new float[] {0f, 10f, 15f};

}
