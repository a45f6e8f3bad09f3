using UnityEngine;

/// <summary>
/// The seats of the kitchen scene and the coin pile and tip sign at each. CustomerHandler asks for a
/// free seat with GetEmptySpawnPlace and reserves it; MoveCustomer drops the bill on the seat's coin
/// pile when the customer leaves.
/// </summary>
public class CustomerSpawnHandler : MonoBehaviour
{
	public static CustomerSpawnHandler instance;

	public PlaceDetails[] placeDetails;
	/// <summary>
	/// The coin pile of each seat, indexed like placeDetails. MoveCustomer fills the same object
	/// through PlaceTransform.GetChild(0), so the two must agree.
	/// </summary>
	public GameObject[] coinObj;
	public GameObject[] tipObj;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		if (placeDetails == null)
		{
			placeDetails = new PlaceDetails[0];
		}
		if (coinObj == null || coinObj.Length < placeDetails.Length)
		{
			coinObj = new GameObject[placeDetails.Length];
			for (int i = 0; i < placeDetails.Length; i++)
			{
				if (placeDetails[i].PlaceTransform != null && placeDetails[i].PlaceTransform.childCount > 0)
				{
					coinObj[i] = placeDetails[i].PlaceTransform.GetChild(0).gameObject;
				}
			}
		}

		// Every seat starts free with no coins on it. placeID -1 marks a pile that holds nothing.
		for (int i = 0; i < placeDetails.Length; i++)
		{
			placeDetails[i].IsBusy = false;
			placeDetails[i].CustomerID = -1;
		}
		for (int i = 0; i < coinObj.Length; i++)
		{
			if (coinObj[i] == null)
			{
				continue;
			}
			CoinValue coin = coinObj[i].GetComponent<CoinValue>();
			if (coin != null)
			{
				coin.amount = 0;
				coin.XP = 0;
				coin.placeID = -1;
			}
			coinObj[i].SetActive(false);
		}
		if (tipObj != null)
		{
			for (int i = 0; i < tipObj.Length; i++)
			{
				if (tipObj[i] != null)
				{
					tipObj[i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// The first seat that is neither taken nor still holding an uncollected coin pile, or -1 when
	/// every seat is in use.
	/// </summary>
	public int GetEmptySpawnPlace()
	{
		if (placeDetails == null)
		{
			return -1;
		}
		for (int i = 0; i < placeDetails.Length; i++)
		{
			if (placeDetails[i].IsBusy)
			{
				continue;
			}
			if (coinObj != null && i < coinObj.Length && coinObj[i] != null && coinObj[i].activeSelf)
			{
				continue;
			}
			return i;
		}
		return -1;
	}

	/// <summary>
	/// Tapping a coin pile collects it: the coins and XP are earned, the customer's pile counts as
	/// collected (so it is not laid again) and the seat is free.
	/// </summary>
	public void CollectCoin (CoinValue coin)
	{
		GameManager.coinsCollected += coin.amount;
		PlayerExperience.PX += coin.XP;
		Global.totalXPEarned += coin.XP;
		if (coin.placeID >= 0 && coin.placeID < placeDetails.Length) {
			PlaceDetails place = placeDetails [coin.placeID];
			for (int i = 0; i < CustomerHandler.instance.customerDetails.Count; i++) {
				if (CustomerHandler.instance.customerDetails [i].Id == place.CustomerID) {
					CustomerHandler.instance.customerDetails [i].IsCoinCollected = true;
					CustomerHandler.instance.customerDetailsForTotal [i].IsCoinCollected = true;
				}
			}
			place.IsBusy = false;
			if (coin.placeID < tipObj.Length) {
				tipObj [coin.placeID].SetActive (false);
			}
		}
		coin.amount = 0;
		coin.XP = 0;
		coin.placeID = -1;
		coin.gameObject.SetActive (false);
		SoundManager.instance.PlaySFX (SoundState.SFX_COIN_PICK);
	}

	/// <summary>
	/// Until the collect-coins tutorial is done, three piles waiting pause the game for its hint,
	/// shown by a coroutine on kitchen (so the kitchen's StopAllCoroutines ends it).
	/// </summary>
	public void CheckAllCoinsCollected (MonoBehaviour kitchen)
	{
		if (!Global.isCollectAllCoinsOnBoardingDone) {
			int floatCoinActive = 0;
			for (int i = 0; i < coinObj.Length; i++) {
				if (coinObj [i].GetComponent<CoinValue> ().placeID != -1 && coinObj [i].activeSelf) {
					floatCoinActive++;
				}
			}
			if (floatCoinActive == 3) {
				Time.timeScale = 0f;
				kitchen.StartCoroutine (OnBoarding.instance.DisplayOnBoardingAfterDelay (InGameBoardingIDs.collectAllCoins, 1f));
				OnBoarding.instance.onBoardingPlaying = true;
				OnBoarding.instance.disableTimer = true;
				OnBoarding.instance.timeBeforeOnBoarding = Time.time;
			}
		}
	}
}
