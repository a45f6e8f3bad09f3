/// <summary>
/// Slot 15 of the analytics player snapshot: its key.
/// </summary>
public static class Param15
{
	public const string monetized_gc = "monetized_gc";
}
