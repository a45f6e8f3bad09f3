// Stand-in for UnityEngine.AnimatorUpdateMode: which clock an Animator would follow.
namespace UnityEngine
{
	public enum AnimatorUpdateMode
	{
		UnscaledTime = 2
	}
}
