// Stand-in for UnityEngine.HideInInspector: marks a field the editor does not show (it is still serialized).
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}
}
