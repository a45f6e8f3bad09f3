using UnityEngine;

/// <summary>
/// Sits on each pooled customer object. ID is the CustomerDetail.Id of the customer it shows, the
/// index into CustomerHandler.customerDetails and customerDetailsForTotal.
/// </summary>
public class CustomerID : MonoBehaviour
{
	public int ID;
}
