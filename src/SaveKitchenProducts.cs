using System;

/// <summary>
/// The upgrade level of a kitchen product of one street in the cloud copy.
/// </summary>
[Serializable]
public class SaveKitchenProducts
{
	public string name;
	public int level;
	public bool isUnlocked;
}
