/// <summary>
/// Slot 17 of the analytics player snapshot: its key.
/// </summary>
public static class Param17
{
	public const string device_make = "device_make";
}
