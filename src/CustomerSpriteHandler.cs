using UnityEngine;

/// <summary>
/// The sprites of one customer object (GameManager.customersObj[i]), filled by GameManager so the
/// kitchens can move them between sorting layers.
/// </summary>
[System.Serializable]
public class CustomerSpriteHandler
{
	public SpriteRenderer[] sprites;
}
