// Stand-in for UnityEngine.Canvas: a UI root's draw order, kept as a value.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public int sortingOrder;
	}
}
