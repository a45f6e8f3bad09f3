/// <summary>
/// Slot 13 of the analytics player snapshot: its key.
/// </summary>
public static class Param13
{
	public const string current_session_seconds = "current_session_seconds";
}
