/// <summary>
/// Slot 7 of the analytics player snapshot: its key.
/// </summary>
public static class Param7
{
	public const string mission_count = "mission_count";
}
