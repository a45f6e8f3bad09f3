// Stand-in for UnityEngine.UI.Button, Slider, Dropdown and ScrollRect: UI controls the game only holds
// and switches on and off; their clicks are the host's calls to the game's handlers.
namespace UnityEngine.UI
{
	public class Button : Selectable
	{
	}

	public class Slider : Selectable
	{
	}

	public class Dropdown : Selectable
	{
	}

	public class ScrollRect : MonoBehaviour
	{
	}
}
