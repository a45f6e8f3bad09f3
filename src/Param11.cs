/// <summary>
/// Slot 11 of the analytics player snapshot: its key.
/// </summary>
public static class Param11
{
	public const string session_count = "session_count";
}
