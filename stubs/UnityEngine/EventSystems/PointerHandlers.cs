// Stand-in for UnityEngine.EventSystems' pointer handler interfaces; the host calls them when it taps.
namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
	}

	public interface IPointerUpHandler
	{
	}

	public interface IPointerClickHandler
	{
	}
}
