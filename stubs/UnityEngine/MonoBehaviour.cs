// Stand-in for UnityEngine.MonoBehaviour: the base of the game's scripts; coroutines and Invoke by method name.
// EngineHost calls its messages (Awake, Start, Update...) by name.
using System.Collections;
using System.Linq;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		public static void print(object message) {
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Coroutine.Start(this, routine, null);
		}

		public void StopCoroutine(IEnumerator routine) {
			Coroutine co = Coroutine.running.FirstOrDefault(c => ReferenceEquals(c.owner, this) && !c.done && c.routine == routine);
			if (co != null)
				co.done = true;
		}

		public void StopCoroutine(Coroutine routine) {
			if (routine != null)
				routine.done = true;
		}

		// Stops only the coroutines started by that name, as Unity does.
		public void StopCoroutine(string methodName) {
			foreach (Coroutine co in Coroutine.running)
				if (ReferenceEquals(co.owner, this) && co.methodName == methodName)
					co.done = true;
		}

		public void StopAllCoroutines() {
			Coroutine.StopAll(this);
		}

		public void Invoke(string methodName, float time) {
			EngineHost.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			EngineHost.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke() {
			EngineHost.CancelInvokes(this, null);
		}

		public void CancelInvoke(string methodName) {
			EngineHost.CancelInvokes(this, methodName);
		}
	}
}
