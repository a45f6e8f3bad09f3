// Stand-in for UnityEngine.RaycastHit: what Physics.Raycast hit and how far along the ray.
namespace UnityEngine
{
	public struct RaycastHit
	{
		Collider hitCollider;
		float hitDistance;

		internal RaycastHit(Collider collider, float distance)
		{
			hitCollider = collider;
			hitDistance = distance;
		}

		public Collider collider { get { return hitCollider; } }
		public Transform transform { get { return hitCollider != null ? hitCollider.transform : null; } }
		public float distance { get { return hitDistance; } }
	}
}
