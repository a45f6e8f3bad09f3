using UnityEngine;

/// <summary>
/// A customer object the kitchens enlarge while a dish is dragged over it, with the scale it goes
/// back to.
/// </summary>
[System.Serializable]
public class ScaleCustomer
{
	public Transform customerobj;
	public float originalScaleX;
	public float originalScaleY;

	/// <summary>
	/// The scene's entries; without customer entries from the scene, one for every customer, which
	/// is then enlarged from its own scale.
	/// </summary>
	public static ScaleCustomer[] Keep (ScaleCustomer[] scaleCustomers)
	{
		bool fromScene = scaleCustomers != null && scaleCustomers.Length > 0 && scaleCustomers [0].customerobj != null && scaleCustomers [0].customerobj.GetComponent<MoveCustomer> ();
		if (fromScene || CustomerHandler.instance == null) {
			return scaleCustomers;
		}
		Transform[] customers = CustomerHandler.instance.Customers;
		scaleCustomers = new ScaleCustomer[customers.Length];
		for (int i = 0; i < customers.Length; i++) {
			scaleCustomers [i] = new ScaleCustomer ();
			scaleCustomers [i].customerobj = customers [i];
			scaleCustomers [i].originalScaleX = customers [i].localScale.x;
			scaleCustomers [i].originalScaleY = customers [i].localScale.y;
		}
		return scaleCustomers;
	}
}
