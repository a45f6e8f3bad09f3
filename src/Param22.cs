/// <summary>
/// Slot 22 of the analytics player snapshot: its key.
/// </summary>
public static class Param22
{
	public const string custom_attrib_1 = "custom_attrib_1";
}
