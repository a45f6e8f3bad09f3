/// <summary>
/// Slot 23 of the analytics player snapshot: its key.
/// </summary>
public static class Param23
{
	public const string custom_attrib_2 = "custom_attrib_2";
}
