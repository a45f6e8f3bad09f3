// Stand-in for UnityEngine.Screen: the screen size in pixels and its density; the host may set them.
namespace UnityEngine
{
	public sealed class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static float dpi { get; set; } = 320f;
	}
}
