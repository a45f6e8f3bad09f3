// Stand-in for UnityEngine.EventSystems.PointerEventData: what the host passes to a pointer handler.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public bool dragging { get; set; }
	}
}
