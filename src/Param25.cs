/// <summary>
/// Slot 25 of the analytics player snapshot: its key.
/// </summary>
public static class Param25
{
	public const string custom_attrib_4 = "custom_attrib_4";
}
