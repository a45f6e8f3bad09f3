// Stand-in for UnityEngine.TextAsset: the contents of a text file from Resources/.
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] data = new byte[0];

		public TextAsset()
		{
		}

		internal TextAsset(string name, byte[] data)
		{
			this.name = name;
			this.data = data;
		}

		// Decoded as UTF-8; a byte order mark is dropped.
		public string text
		{
			get
			{
				using (StreamReader reader = new StreamReader(new MemoryStream(data), System.Text.Encoding.UTF8, true))
					return reader.ReadToEnd();
			}
		}
	}
}
