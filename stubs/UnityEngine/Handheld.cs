// Stand-in for UnityEngine.Handheld: phone-only calls; they do nothing here.
namespace UnityEngine
{
	public class Handheld
	{
		public static void StopActivityIndicator()
		{
		}
	}
}
