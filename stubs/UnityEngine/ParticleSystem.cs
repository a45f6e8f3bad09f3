// Stand-in for UnityEngine.ParticleSystem: inert; isPlaying is true from Play until Stop.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		bool playing;

		public bool isPlaying { get { return playing; } }

		/// <summary>
		/// Duration is always 5 here; Unity returns the system's configured duration.
		/// </summary>
		public MainModule main { get { return new MainModule(5f); } }

		public void Play(bool withChildren = true)
		{
			playing = true;
		}

		public void Stop(bool withChildren = true)
		{
			playing = false;
		}

		public void Simulate(float t, bool withChildren, bool restart)
		{
		}

		public struct MainModule
		{
			readonly float length;

			internal MainModule(float duration)
			{
				length = duration;
			}

			public float duration { get { return length; } }
		}
	}
}
