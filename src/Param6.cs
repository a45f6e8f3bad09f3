/// <summary>
/// Slot 6 of the analytics player snapshot (its key), and the event values for the coins earned
/// in the last level and the level of the upgrade just bought.
/// </summary>
public static class Param6
{
	public const string achievement_count = "achievement_count";
	public static string earnedGC { get { return GameManager.coinsCollected.ToString(); } }
	public static double earnedGCDouble { get { return GameManager.coinsCollected; } }
	public static string upgradeLevel { get { return Global.itemCurrentUpgradeLevel.ToString(); } }
}
