/// <summary>
/// Slot 12 of the analytics player snapshot: its key.
/// </summary>
public static class Param12
{
	public const string lifetime_seconds = "lifetime_seconds";
}
