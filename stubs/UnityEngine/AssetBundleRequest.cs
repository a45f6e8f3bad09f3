// Stand-in for UnityEngine.AssetBundleRequest: an already finished load of a bundle's assets.
using System.Collections;

namespace UnityEngine
{
	public sealed class AssetBundleRequest : IEnumerator
	{
		public Object[] allAssets { get; private set; }

		internal AssetBundleRequest(Object[] assets)
		{
			allAssets = assets;
		}

		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return false; }
		void IEnumerator.Reset() { }
	}
}
