// Stands in for the Facebook SDK's IAppInviteResult (Facebook.Unity).
namespace Facebook.Unity
{
	public interface IAppInviteResult : IResult
	{
	}
}
