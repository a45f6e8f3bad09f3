// Stand-in for UnityEngine.Rigidbody2D: no physics runs; settings are kept as values.
namespace UnityEngine
{
	public sealed class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
	}
}
