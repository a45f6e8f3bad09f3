// Stand-in for UnityEngine.Coroutine: an IEnumerator that EngineHost.Frame steps. It runs at once up to its first
// yield, then waits for what it yielded: null (next frame), WaitForSeconds (scaled time), WaitForSecondsRealtime,
// WaitForEndOfFrame, WaitUntil, a nested IEnumerator or a Coroutine (until that one ends).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Coroutine : YieldInstruction {
		internal static List<Coroutine> running = new List<Coroutine>();
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		object waitFor;
		int frame;
		double until;
		List<Coroutine> waiters;

		Coroutine() {
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName) {
			if (routine == null)
				return null;
			if (owner.destroyed || owner.go == null || !owner.go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			running.Add(co);
			co.Resume();
			return co;
		}

		void Resume() {
			waitFor = null;
			while (!done) {
				object y;
				try {
					if (!routine.MoveNext()) {
						Finish();
						return;
					}
					if (done)
						return;
					y = routine.Current;
					if (y is WaitUntil && ((WaitUntil)y).predicate())
						continue;
				} catch (Exception e) {
					EngineHost.Report(e);
					done = true;
					return;
				}
				if (y is IEnumerator)
					y = Start(owner, (IEnumerator)y, null);
				if (y is Coroutine) {
					Coroutine other = (Coroutine)y;
					if (other.done)
						continue;
					waitFor = other;
					(other.waiters = other.waiters ?? new List<Coroutine>()).Add(this);
					return;
				}
				waitFor = y;
				frame = y is WaitForEndOfFrame && EngineHost.inFrame ? Time.frames : Time.frames + 1;
				if (y is WaitForSeconds)
					until = Time.now + ((WaitForSeconds)y).seconds;
				else if (y is WaitForSecondsRealtime)
					until = Time.unscaledNow + ((WaitForSecondsRealtime)y).seconds;
				return;
			}
		}

		// Ended by itself: whoever yielded it goes on at once.
		void Finish() {
			done = true;
			if (waiters != null)
				foreach (Coroutine w in waiters)
					if (!w.done && w.waitFor == this)
						w.Resume();
		}

		internal static void StopAll(MonoBehaviour owner) {
			foreach (Coroutine co in running)
				if (ReferenceEquals(co.owner, owner))
					co.done = true;
		}

		// Resumes the coroutines whose wait is over: during the frame, or at its end for WaitForEndOfFrame.
		internal static void Step(bool endOfFrame) {
			foreach (Coroutine co in running.ToArray()) {
				if (co.done || co.waitFor is Coroutine || (co.waitFor is WaitForEndOfFrame) != endOfFrame || Time.frames < co.frame)
					continue;
				bool ready;
				try {
					if (co.waitFor is WaitForSeconds)
						ready = Time.now + 1e-6 >= co.until;
					else if (co.waitFor is WaitForSecondsRealtime)
						ready = Time.unscaledNow + 1e-6 >= co.until;
					else if (co.waitFor is WaitUntil)
						ready = ((WaitUntil)co.waitFor).predicate();
					else
						ready = true;
				} catch (Exception e) {
					EngineHost.Report(e);
					co.done = true;
					continue;
				}
				if (ready)
					co.Resume();
			}
			running.RemoveAll(c => c.done);
		}
	}
}
