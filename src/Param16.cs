/// <summary>
/// Slot 16 of the analytics player snapshot: its key.
/// </summary>
public static class Param16
{
	public const string monetized_pc = "monetized_pc";
}
