// Stand-in for UnityEngine.Texture: a blank image of a given size.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}
}
