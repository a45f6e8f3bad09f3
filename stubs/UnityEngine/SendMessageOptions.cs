// Stand-in for UnityEngine.SendMessageOptions: whether SendMessage logs an error when nothing receives it.
namespace UnityEngine {
	public enum SendMessageOptions {
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
