// Stand-in for UnityEngine.UI.Selectable: the base of UI controls; whether it takes input.
namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}
}
