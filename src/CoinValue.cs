/*
 * Holds a coin's amount, place ID and XP; Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinValue:MonoBehaviour
{
	public int amount;
	public int placeID;
	public int XP;

	private void Start()
	{
	}
}
