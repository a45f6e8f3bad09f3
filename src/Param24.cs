/// <summary>
/// Slot 24 of the analytics player snapshot: its key.
/// </summary>
public static class Param24
{
	public const string custom_attrib_3 = "custom_attrib_3";
}
