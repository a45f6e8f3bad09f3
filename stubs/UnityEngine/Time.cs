// Stand-in for UnityEngine.Time: a clock that EngineHost.Frame advances (no wall clock), scaled by timeScale.
namespace UnityEngine {
	public class Time {
		internal static double now, unscaledNow, fixedNow;
		internal static float delta, unscaledDelta, scale = 1f;
		internal static int frames;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return delta; } }
		public static float unscaledTime { get { return (float)unscaledNow; } }
		public static float unscaledDeltaTime { get { return unscaledDelta; } }
		/// <summary>
		/// Unity reads a real clock here, so this value moves even within a frame; this stub
		/// returns the stepped unscaled frame time.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)unscaledNow; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get { return frames; } }

		public static float timeScale {
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float dt) {
			frames++;
			unscaledDelta = dt;
			delta = dt * scale;
			now += delta;
			unscaledNow += dt;
		}

		internal static void Reset() {
			now = unscaledNow = fixedNow = 0;
			delta = unscaledDelta = 0f;
			scale = 1f;
			frames = 0;
		}
	}
}
