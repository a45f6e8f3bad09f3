// Stand-in for UnityEngine.Texture2D: a blank texture; pixels are not kept, so it encodes to no bytes.
namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		public Texture2D()
		{
		}

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			return new byte[0];
		}
	}
}
