/// <summary>
/// Slot 20 of the analytics player snapshot: its key.
/// </summary>
public static class Param20
{
	public const string custom_metric_3 = "custom_metric_3";
}
