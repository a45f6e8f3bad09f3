// Stand-in for UnityEngine.AudioClip: a silent sound of a given length (a blank clip lasts one second).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; } = 1f;
	}
}
