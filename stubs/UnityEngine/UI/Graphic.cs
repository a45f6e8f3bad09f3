// Stand-in for UnityEngine.UI.Graphic: the base of visible UI elements; colour kept as a value.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);

		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
	}
}
