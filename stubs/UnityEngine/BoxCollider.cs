// Stand-in for UnityEngine.BoxCollider: an axis-aligned box (center and size in local units, scaled by the
// transform's lossyScale, placed at its position) that Physics.Raycast tests against.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}
}
