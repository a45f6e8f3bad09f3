// Stand-in for UnityEngine.Collider: a switch Physics.Raycast respects.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}
}
