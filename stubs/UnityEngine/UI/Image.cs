// Stand-in for UnityEngine.UI.Image: a UI picture's sprite and fill, kept as values.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
		public bool preserveAspect;
	}
}
