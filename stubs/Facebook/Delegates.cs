// Stands in for the Facebook SDK's callback delegates (Facebook.Unity).
namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
