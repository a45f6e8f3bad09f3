// Stand-in for UnityEngine.ILogger: the logger switch the game reaches through Debug.logger.
namespace UnityEngine
{
	public interface ILogger
	{
		bool logEnabled { get; set; }
	}
}
