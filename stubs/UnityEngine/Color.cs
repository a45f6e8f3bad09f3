// Stand-in for UnityEngine.Color: an RGBA colour value (components 0..1).
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Color
	{
		public float a;

		// Only alpha is kept: the game reads no other channel.
		public Color(float r, float g, float b, float a)
		{
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}
	}
}
