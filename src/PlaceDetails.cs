using UnityEngine;

/// <summary>
/// One seat in front of the truck. CustomerHandler marks it busy and records who sits there; it is
/// freed when its coins are picked up, or by MoveCustomer when the customer leaves without a bill.
/// The seat's coin pile is PlaceTransform's first child.
/// </summary>
[System.Serializable]
public class PlaceDetails
{
	public bool IsBusy;
	public int CustomerID = -1;
	public Transform PlaceTransform;
}
