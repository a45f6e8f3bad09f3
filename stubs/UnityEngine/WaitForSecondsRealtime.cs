// Stand-in for UnityEngine.WaitForSecondsRealtime: a coroutine resumes once this much unscaled time has passed.
namespace UnityEngine {
	public class WaitForSecondsRealtime : YieldInstruction {
		internal float seconds;

		public WaitForSecondsRealtime(float time) {
			seconds = time;
		}
	}
}
