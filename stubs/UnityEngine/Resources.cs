// Stand-in for UnityEngine.Resources: Load(path) gives a TextAsset read from Resources/<path>.(txt|json|bytes|csv)
// next to the program, or null when there is no such file.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] extensions = { ".txt", ".json", ".bytes", ".csv" };

		public static Object Load(string path)
		{
			foreach (string ext in extensions)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file))
					return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
			}
			return null;
		}
	}
}
