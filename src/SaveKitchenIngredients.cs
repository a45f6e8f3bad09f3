using System;

/// <summary>
/// The upgrade level of a kitchen ingredient of one street in the cloud copy.
/// </summary>
[Serializable]
public class SaveKitchenIngredients
{
	public string name;
	public int level;
	public bool isUnlocked;
}
