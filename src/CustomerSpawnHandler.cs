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
}
