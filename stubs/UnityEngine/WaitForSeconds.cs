// Stand-in for UnityEngine.WaitForSeconds: a coroutine resumes once this much scaled game time has passed.
namespace UnityEngine {
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
