// Stand-in for UnityEngine.AssetBundle: non-empty bytes give a bundle that holds no assets (missing
// art stays blank); no bytes give null, as an unreadable bundle does.
namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			return binary != null && binary.Length > 0 ? new AssetBundle() : null;
		}

		public AssetBundleRequest LoadAllAssetsAsync<T>()
		{
			return new AssetBundleRequest();
		}
	}
}
