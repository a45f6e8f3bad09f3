using UnityEngine;

/// <summary>
/// The object a kitchen enlarged under a dragged item (a plate, or a customer's order bubble when
/// isScaleCustomer is set), with the uniform scale it is put back to on release.
/// </summary>
[System.Serializable]
public class ScaledObject
{
	public Transform objTransform;
	public float originalScale;
	public bool isScaleCustomer;

	/// <summary>
	/// The order bubble of customer that asks for product id, enlarged, with the scale it goes back
	/// to; null when none does (or id is -1).
	/// </summary>
	public static ScaledObject EnlargeOrder (Transform customer, int id)
	{
		for (int i = customer.childCount - 1; i > CustomerHandler.customerDefaultChildCount - 1 && id != -1; i--) {
			Transform order = customer.GetChild (i);
			if (order.GetComponent<ProductDetails> () && order.GetComponent<ProductDetails> ().ID == id) {
				ScaledObject scaled = new ScaledObject ();
				scaled.objTransform = order;
				scaled.originalScale = order.localScale.x;
				scaled.isScaleCustomer = true;
				order.localScale = new Vector3 (order.localScale.x * 1.2f, order.localScale.y * 1.2f, order.localScale.z);
				return scaled;
			}
		}
		return null;
	}

	/// <summary>
	/// The same for the carried item: a dish by its productID, anything else by ProductDetails.ID.
	/// </summary>
	public static ScaledObject EnlargeOrder (Transform customer, Transform item)
	{
		int id = item.GetComponent<ProductManager> () ? item.GetComponent<ProductManager> ().productID : (item.GetComponent<ProductDetails> () ? item.GetComponent<ProductDetails> ().ID : -1);
		return EnlargeOrder (customer, id);
	}

	/// <summary>
	/// Puts an enlarged object (if any) back to its original scale.
	/// </summary>
	public static void Restore (ScaledObject scaled)
	{
		if (scaled != null && scaled.objTransform != null) {
			scaled.objTransform.localScale = new Vector3 (scaled.originalScale, scaled.originalScale, scaled.objTransform.localScale.z);
		}
	}
}
