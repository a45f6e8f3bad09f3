/*
 * Serializable records for an achievement's text, XP and coin rewards, target and current
 * progress, and unlock and claim flags, plus coin and XP start transforms.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CustomAchievements
{
	public CustomAchievementsIDs achievementsIDs;
	public string title;
	public string description;
	public int xp;
	public int coins;
	public int targetProgress;
	public int cheatValue;
	public bool isUnlocked;
	public bool isClaimed;
	public int currentProgress;
}

[System.Serializable]
public class StartPosition
{
	public Transform coin;
	public Transform xp;
}
