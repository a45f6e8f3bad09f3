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
}
