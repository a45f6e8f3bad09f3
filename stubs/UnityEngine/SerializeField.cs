// Stand-in for UnityEngine.SerializeField: a non-public field that Instantiate copies and FillPlaceholders fills.
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}
}
