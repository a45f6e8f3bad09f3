/// <summary>
/// Slot 9 of the analytics player snapshot (its key), the stars of the last level (set by
/// LevelResultState) and the Facebook invite counts.
/// </summary>
public static class Param9
{
	public const string wallet_balance_pc = "wallet_balance_pc";
	public static int earnedStars;
	public static string EarnedStars { get { return earnedStars.ToString(); } }
	public static string noOfFriendsInvited { get { return Global.noOfFriendsInvited.ToString(); } }
	public static string NoOfInvitesUsed { get { return Global.noOfInvitesUsed.ToString(); } }
}
