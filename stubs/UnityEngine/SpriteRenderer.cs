// Stand-in for UnityEngine.SpriteRenderer: the sprite and tint it would draw, kept as values.
namespace UnityEngine
{
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
