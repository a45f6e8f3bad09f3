// Stand-in for UnityEngine.AssetBundle: a bundle file here is a list of sprite names, one a line (the
// player writes the streets' blank bundles so), and the bundle holds a blank Sprite under each name
// (missing art stays blank); no bytes give null, as an unreadable bundle does.
using System;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		Object[] assets;

		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			if (binary == null || binary.Length == 0)
				return null;
			string[] names = Encoding.UTF8.GetString(binary).Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
			return new AssetBundle { assets = names.Select(n => (Object)new Sprite { name = n.Trim() }).ToArray() };
		}

		public AssetBundleRequest LoadAllAssetsAsync<T>()
		{
			return new AssetBundleRequest(assets);
		}
	}
}
