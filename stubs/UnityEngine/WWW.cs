// Stand-in for UnityEngine.WWW: never reaches the network. A file:// address is read from disk; every
// other address, and a missing file, fails with an error and no bytes, so the game's offline paths run.
// A request finishes on the frame after it was made (as a download would not finish at once).
// Yielded in a coroutine it waits until then (MoveNext is false once done).
using System;
using System.Collections;
using System.IO;

namespace UnityEngine
{
	public class WWW : IEnumerator
	{
		readonly int startFrame;
		readonly byte[] data;
		Texture2D blank;

		public WWW(string url)
		{
			startFrame = Time.frameCount;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) && File.Exists(new Uri(url).LocalPath))
				data = File.ReadAllBytes(new Uri(url).LocalPath);
		}

		public bool isDone { get { return Time.frameCount > startFrame; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone && data == null ? "network unavailable" : null; } }
		public byte[] bytes { get { return isDone ? data : null; } }

		// A blank texture: the stand-in decodes no image, as Unity gives when the download failed.
		public Texture2D texture { get { return blank ?? (blank = new Texture2D(8, 8)); } }

		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}

		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return !isDone; }
		void IEnumerator.Reset() { }
	}
}
