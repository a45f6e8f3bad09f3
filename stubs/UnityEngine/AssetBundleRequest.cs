// Stand-in for UnityEngine.AssetBundleRequest: an already finished load that found no assets.
using System.Collections;

namespace UnityEngine
{
	public sealed class AssetBundleRequest : IEnumerator
	{
		public Object[] allAssets { get { return new Object[0]; } }

		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return false; }
		void IEnumerator.Reset() { }
	}
}
