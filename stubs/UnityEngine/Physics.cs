// Stand-in for UnityEngine.Physics: Raycast as a plain ray test against the world boxes of every active,
// enabled BoxCollider; the nearest hit wins. As in Unity, a box the ray starts inside is not hit.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			if (d == Vector3.zero)
				return false;
			bool found = false;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled || !box.gameObject.activeInHierarchy)
					continue;
				Vector3 scale = box.transform.lossyScale;
				Vector3 center = box.transform.position + Vector3.Scale(box.center, scale);
				Vector3 size = Vector3.Scale(box.size, scale);
				Vector3 half = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) * 0.5f;
				float t;
				if (Entry(origin, d, center - half, center + half, out t) && t <= maxDistance && (!found || t < hitInfo.distance))
				{
					hitInfo = new RaycastHit(box, t);
					found = true;
				}
			}
			return found;
		}

		// Distance along the ray to where it enters the box (slab test).
		static bool Entry(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			t = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1E-08f)
				{
					if (oo[i] < lo[i] || oo[i] > hi[i])
						return false;
					continue;
				}
				float a = (lo[i] - oo[i]) / dd[i], b = (hi[i] - oo[i]) / dd[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
				if (near > far)
					return false;
			}
			if (near < 0f)
				return false;
			t = near;
			return true;
		}
	}
}
