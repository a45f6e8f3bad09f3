// Stand-in for UnityEngine.MissingReferenceException: thrown when a destroyed object's gameObject or transform is used.
using System;

namespace UnityEngine {
	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) {
		}
	}
}
