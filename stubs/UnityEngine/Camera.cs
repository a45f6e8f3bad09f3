// Stand-in for UnityEngine.Camera: an orthographic camera looking along +z from its transform's position
// (rotation ignored). orthographicSize is half the view height in world units; rect is the viewport
// (fractions of the screen), which also sets the aspect.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		// The first active, enabled camera tagged "MainCamera", else the first active, enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
				{
					if (!c.enabled || !c.gameObject.activeInHierarchy)
						continue;
					if (c.gameObject.tag == "MainCamera")
						return c;
					if (first == null)
						first = c;
				}
				return first;
			}
		}

		// z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float pw = rect.width * Screen.width, ph = rect.height * Screen.height;
			float vx = (position.x - rect.x * Screen.width) / pw - 0.5f, vy = (position.y - rect.y * Screen.height) / ph - 0.5f;
			Vector3 eye = transform.position;
			return new Vector3(eye.x + vx * 2f * orthographicSize * pw / ph, eye.y + vy * 2f * orthographicSize, eye.z + position.z);
		}

		// Starts on the camera's plane and points along +z.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
		}
	}
}
