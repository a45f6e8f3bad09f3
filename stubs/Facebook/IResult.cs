// Stands in for the Facebook SDK's IResult (Facebook.Unity): the answer to any request.
namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }

		string RawResult { get; }

		bool Cancelled { get; }
	}
}
