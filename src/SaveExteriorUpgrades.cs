using System;

/// <summary>
/// The upgrade level of an exterior (truck) upgrade of one street in the cloud copy.
/// </summary>
[Serializable]
public class SaveExteriorUpgrades
{
	public string name;
	public int level;
	public bool isUnlocked;
}
