// Stand-in for UnityEngine.Renderer: draw settings kept as values; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}
}
