// Stand-in for UnityEngine.Sprite: a blank image asset known by its name.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite();
		}
	}
}
