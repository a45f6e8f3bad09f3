/// <summary>
/// Slot 10 of the analytics player snapshot: its key.
/// </summary>
public static class Param10
{
	public const string days_retained = "days_retained";
}
