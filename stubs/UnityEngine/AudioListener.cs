// Stand-in for UnityEngine.AudioListener: the global pause switch for sound (nothing is heard anyway).
namespace UnityEngine
{
	public sealed class AudioListener : Behaviour
	{
		public static bool pause;
	}
}
