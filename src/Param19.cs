/// <summary>
/// Slot 19 of the analytics player snapshot: its key.
/// </summary>
public static class Param19
{
	public const string custom_metric_2 = "custom_metric_2";
}
