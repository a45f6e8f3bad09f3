using UnityEngine;

/// <summary>
/// Sits on each cup of a drink dispenser. ID is the cup's slot in BeverageManager.colaDispencer,
/// handed back to ResetAfterRightDelivery once the drink is served.
/// </summary>
public class BeverageDispenser : MonoBehaviour
{
	public int ID;
}
