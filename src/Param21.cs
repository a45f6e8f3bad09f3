/// <summary>
/// Slot 21 of the analytics player snapshot: its key.
/// </summary>
public static class Param21
{
	public const string custom_metric_4 = "custom_metric_4";
}
