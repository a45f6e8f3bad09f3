using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

/// <summary>
/// A pan that cooks one item at a time. While it holds an item its collider is off; taking the
/// cooked item to a plate or storage frees it. The class also reads the burn time of dishes from
/// the game configuration ("Burn time": [ { "dish_burn_time": seconds } ]).
/// </summary>
public class FryingPanDetails : MonoBehaviour
{
	public bool isPanOccupied;

	public static void ParseDishBurnTime(string jsonString)
	{
		Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		foreach (object o in dict["Burn time"] as List<object>)
		{
			Dictionary<string, object> r = o as Dictionary<string, object>;
			if (r.ContainsKey("dish_burn_time"))
			{
				Global.dishBurnTime = int.Parse(r["dish_burn_time"].ToString());
			}
		}
	}

	/// <summary>
	/// Frees the pan once its item has been put on a plate or in storage.
	/// </summary>
	public void ResetAfterPuttingInRightPlace()
	{
		isPanOccupied = false;
		StopAllCoroutines();
		CancelInvoke();
		BoxCollider panCollider = GetComponent<BoxCollider>();
		if (panCollider != null)
		{
			panCollider.enabled = true;
		}
	}
}
