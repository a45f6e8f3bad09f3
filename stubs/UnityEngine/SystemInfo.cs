// Stand-in for UnityEngine.SystemInfo: a fixed made-up Android phone; the host may change the values.
namespace UnityEngine
{
	public sealed class SystemInfo
	{
		public static string deviceUniqueIdentifier { get; set; } = "5f3c2a9e8b7d4e61a0c9f2b4d6e8a1c3";
		public static string deviceModel { get; set; } = "Stand-in Phone";
		public static string operatingSystem { get; set; } = "Android OS 8.0.0 / API-26";
		public static DeviceType deviceType { get; set; } = DeviceType.Handheld;
	}
}
