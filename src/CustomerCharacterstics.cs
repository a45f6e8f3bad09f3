using UnityEngine;

/// <summary>
/// What a pooled customer object looks like, set per prefab; the kitchens count served customers
/// with glasses and women for missions and analytics.
/// </summary>
public class CustomerCharacterstics : MonoBehaviour
{
	public bool isWearingGlasses;
	public bool isWoman;
}
