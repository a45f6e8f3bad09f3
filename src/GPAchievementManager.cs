using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Reports the Google Play achievements. Progress comes from the same play statistics as the
/// game's own achievements; it is sent only while the player is signed in, so nothing is sent
/// offline.
/// </summary>
public class GPAchievementManager : MonoBehaviour
{
	public static GPAchievementManager instance;

	// Achievements already reported complete in this session.
	HashSet<GPAchievementID> completed = new HashSet<GPAchievementID>();

	void Awake()
	{
		// One manager serves every scene.
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void CheckGPAchievement(GPAchievementID id)
	{
		if (!Social.localUser.authenticated || completed.Contains(id))
			return;
		string name = id.ToString();
		int target = Target(name);
		int progress = CustomAchievementsManager.ProgressOf(name);
		double percent = target > 0 ? Math.Min(100.0, 100.0 * progress / target) : 0.0;
		if (percent <= 0.0)
			return;
		Social.ReportProgress(name, percent, (bool success) => {
			if (success && percent >= 100.0)
			{
				completed.Add(id);
			}
			Debug.Log("GP achievement " + name + " " + percent + "% reported: " + success);
		});
	}

	// The game's own entry of the same name gives the target; otherwise the number in the name
	// does ("Three", "Five" and "Seven" for the food trucks, minutes for the hour).
	static int Target(string name)
	{
		CustomAchievementsIDs own;
		if (Enum.TryParse(name, out own) && CustomAchievementsManager.customAchievements != null && (int)own < CustomAchievementsManager.noOfAchievements)
			return CustomAchievementsManager.customAchievements[(int)own].targetProgress;
		if (name.Contains("Three"))
			return 3;
		if (name.Contains("Five"))
			return 5;
		if (name.Contains("Seven"))
			return 7;
		if (name.Contains("Hour"))
			return 60;
		Match number = Regex.Match(name, "[0-9]+");
		return number.Success ? int.Parse(number.Value) : 1;
	}
}
