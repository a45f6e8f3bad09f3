using System;

/// <summary>
/// The state of one achievement in the cloud copy.
/// </summary>
[Serializable]
public class SaveCityAchievements
{
	public string name;
	public bool isUnlocked;
	public bool isClaimed;
}
