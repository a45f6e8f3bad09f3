// Stand-in for UnityEngine.RuntimePlatform: the platforms Application.platform can name (Unity's values).
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11
	}
}
