/// <summary>
/// Slot 18 of the analytics player snapshot: its key.
/// </summary>
public static class Param18
{
	public const string custom_metric_1 = "custom_metric_1";
}
