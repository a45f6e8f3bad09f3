using System;

/// <summary>
/// The state of one mission of a street in the cloud copy.
/// </summary>
[Serializable]
public class SaveCityMissions
{
	public string name;
	public bool isUnlocked;
	public bool isClaimed;
}
