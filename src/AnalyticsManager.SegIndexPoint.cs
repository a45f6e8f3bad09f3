public partial class AnalyticsManager
{
	/// <summary>
	/// Slots of Global.seg_container, the once-only segment events. The callers number the others
	/// directly, in the order of the Seg_ events in AnalyticsEventName: 0-5 challenge_eligible_city1-6,
	/// 6-11 city_completed_1-6, 12-14 deviceType, 15-17 playerType, 18-19 facebook, (20 intentShare),
	/// 21 slot_machine_unlocked, then the later 23 challenge_eligible_city7 and 24 city_completed_7.
	/// That leaves 22 for slot_machine_played.
	/// </summary>
	public enum SegIndexPoint
	{
		Seg_slot_machine_played = 22
	}
}
