/// <summary>
/// Slot 14 of the analytics player snapshot: its key.
/// </summary>
public static class Param14
{
	public const string total_friend_count = "total_friend_count";
}
