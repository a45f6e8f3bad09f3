// Stand-in for UnityEngine.AudioSource: silent. isPlaying is true from Play until Stop or, unless loop is
// set, until the clip's length has passed on the unscaled clock; no clip, no play.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;

		bool playing;
		float playEnd;

		public bool isPlaying
		{
			get { return playing && (loop || Time.unscaledTime < playEnd); }
		}

		public void Play()
		{
			if (clip == null)
				return;
			playing = true;
			playEnd = Time.unscaledTime + clip.length;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
