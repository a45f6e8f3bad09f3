using UnityEngine;
using System.Collections;

/// <summary>
/// A BBQ station that cooks one portion at a time straight onto a free plate of its own: the mac and
/// cheese oven (ingredient 47 on the mac and cheese plates, then root beer on top) and, with the
/// same component, the corn dog fryer (ingredient 50 on the corn dog plates). A tap on the station
/// starts it (StartCooking); the auto oven bought in the upgrade screen keeps the oven going through
/// PrepareMacNCheeseAuto. The cooking time is the appliance's preparation time at its level.
/// </summary>
public class MacNCheeseManager : MonoBehaviour
{
	/// <summary>
	/// The plates this station serves onto, each with PlateDetails and a child holding the
	/// ProductManager of the dish on it.
	/// </summary>
	public Transform[] plates;
	public int ingredientID = 47;
	public int applianceID = 2;
	public bool isCooking;

	/// <summary>
	/// A tap on the station: one portion, if no portion is cooking and a plate is free for it.
	/// </summary>
	public void StartCooking ()
	{
		if (isCooking || FreePlate () == null) {
			return;
		}
		NextOnBoardingStep (ingredientID == 50 ? InGameBoardingIDs.tapOnCornDogFryer : InGameBoardingIDs.tapOnOven,
			ingredientID == 50 ? InGameBoardingIDs.waitForCornDogCooking : InGameBoardingIDs.waitForMacNCheeseCooking);
		StartCoroutine (Cook ());
	}

	/// <summary>
	/// The auto oven: cooks a portion whenever a plate is free, for as long as it stays enabled.
	/// </summary>
	public IEnumerator PrepareMacNCheeseAuto ()
	{
		while (Global.isAutoOvenEnabledForBBQ && this != null) {
			if (!isCooking && FreePlate () != null) {
				yield return Cook ();
			} else {
				yield return new WaitForSeconds (0.5f);
			}
		}
	}

	IEnumerator Cook ()
	{
		isCooking = true;
		SoundManager.instance.PlaySFX (SoundState.SFX_OVEN);
		ApplianceUpgrade station = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [applianceID];
		Debug.Log ("MacNCheeseManager: cooking " + ingredientID + " for " + station.preprationTime [station.upgradeLevel] + " s");
		yield return new WaitForSeconds (station.preprationTime [station.upgradeLevel]);
		Transform plate = FreePlate ();
		if (plate != null) {
			DishOn (plate).SetPlateItemsForBBQStreet (ingredientID);
			plate.GetComponent<PlateDetails> ().isEmpty = false;
			SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
		}
		isCooking = false;
		NextOnBoardingStep (ingredientID == 50 ? InGameBoardingIDs.waitForCornDogCooking : InGameBoardingIDs.waitForMacNCheeseCooking,
			ingredientID == 50 ? InGameBoardingIDs.tapOnGrilledPotatos : InGameBoardingIDs.canPutRootBeerOnMacNCheese);
	}

	/// <summary>
	/// The first plate in view with nothing on it, or null.
	/// </summary>
	Transform FreePlate ()
	{
		for (int i = 0; plates != null && i < plates.Length; i++) {
			ProductManager portion = DishOn (plates [i]);
			if (plates [i].gameObject.activeInHierarchy && portion != null && (portion.ingredientIDs == null || portion.ingredientIDs.Count == 0)) {
				return plates [i];
			}
		}
		return null;
	}

	/// <summary>
	/// The ProductManager of the dish on a BBQ plate: the plate's own, or its child's ("Item" on the
	/// plates and trays, "MacNCheesePlate" or "CornDogPlate" on the others).
	/// </summary>
	public static ProductManager DishOn (Transform plate)
	{
		if (plate.GetComponent<ProductManager> ()) {
			return plate.GetComponent<ProductManager> ();
		}
		for (int i = 0; i < plate.childCount; i++) {
			if (plate.GetChild (i).GetComponent<ProductManager> ()) {
				return plate.GetChild (i).GetComponent<ProductManager> ();
			}
		}
		return null;
	}

	static void NextOnBoardingStep (InGameBoardingIDs from, InGameBoardingIDs to)
	{
		if (OnBoarding.instance != null && OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == from) {
			OnBoarding.instance.HideInGameOnBoarding (from);
			OnBoarding.instance.DisplayInGameOnBoarding (to);
		}
	}
}
