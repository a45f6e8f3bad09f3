/// <summary>
/// Slot 5 of the analytics player snapshot (its key), and the event values that are names: the
/// upgrade bought, the source of earned currency and the lower Facebook age bound.
/// </summary>
public static class Param5
{
	public const string player_level = "player_level";
	public static string upgradeName { get { return Global.upgradeName; } }
	public static string sourceName { get { return Global.sourceName; } }
	public static string minAge { get { return Global.UserFBAgeRange[0]; } }
}
