// Stand-in for UnityEngine.Random: Range (int: max exclusive, float: max inclusive) and value.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		public static int Range(int min, int max)
		{
			if (max > min)
				return rng.Next(min, max);
			return max < min ? rng.Next(max + 1, min + 1) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// In [0, 1], both ends included.
		public static float value { get { return (float)(rng.Next(0, 16777217) / 16777216.0); } }
	}
}
