/// <summary>
/// Slot 8 of the analytics player snapshot (its key), and the XP of the current level: InGameState
/// stores the XP total at level start, LevelResultState turns it into the XP gained.
/// </summary>
public static class Param8
{
	public const string wallet_balance_gc = "wallet_balance_gc";
	public static int earnedXP;
}
