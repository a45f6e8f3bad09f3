using System;

/// <summary>
/// The upgrade level of a kitchen appliance of one street in the cloud copy.
/// </summary>
[Serializable]
public class SaveKitchenAppliances
{
	public string name;
	public int level;
	public bool isUnlocked;
}
