// Stand-in for UnityEngine.UI.RawImage: a UI picture showing a texture, kept as a value.
namespace UnityEngine.UI
{
	public class RawImage : Graphic
	{
		public Texture texture;
	}
}
