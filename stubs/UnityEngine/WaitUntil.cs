// Stand-in for UnityEngine.WaitUntil: a coroutine resumes once the predicate holds (checked when yielded, then once a frame).
using System;

namespace UnityEngine {
	public sealed class WaitUntil {
		internal Func<bool> predicate;

		public WaitUntil(Func<bool> predicate) {
			this.predicate = predicate;
		}
	}
}
