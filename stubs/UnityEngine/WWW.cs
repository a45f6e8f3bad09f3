// Stand-in for UnityEngine.WWW: never reaches the network. A request finishes on the frame after it was
// made (as a download would not finish at once) with error "network unavailable" and no bytes, so the
// game's offline paths run. Yielded in a coroutine it waits until then (MoveNext is false once done).
using System.Collections;

namespace UnityEngine
{
	public class WWW : IEnumerator
	{
		readonly int startFrame;
		Texture2D blank;

		public WWW(string url)
		{
			startFrame = Time.frameCount;
		}

		public bool isDone { get { return Time.frameCount > startFrame; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? "network unavailable" : null; } }
		public byte[] bytes { get { return null; } }

		// A blank texture, as Unity gives when the download failed.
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
