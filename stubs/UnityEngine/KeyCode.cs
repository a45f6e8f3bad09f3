// Stand-in for UnityEngine.KeyCode: the keys the game asks about (Unity's values).
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}
}
