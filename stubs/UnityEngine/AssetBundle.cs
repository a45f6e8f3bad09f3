// Stand-in for UnityEngine.AssetBundle: no bundle can be read, so LoadFromMemory gives null.
namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			return null;
		}

		public AssetBundleRequest LoadAllAssetsAsync<T>()
		{
			return new AssetBundleRequest();
		}
	}
}
