// Stands in for the Facebook SDK's result objects (Facebook.Unity): always cancelled or failed.
namespace Facebook.Unity
{
	internal class FacebookResult : ILoginResult, IGraphResult, IAppInviteResult
	{
		public string Error { get; private set; }

		public string RawResult { get; private set; }

		public bool Cancelled { get; private set; }

		public AccessToken AccessToken
		{
			get { return null; }
		}

		internal static FacebookResult UserCancelled()
		{
			return new FacebookResult { Cancelled = true, RawResult = "{\"cancelled\":true}" };
		}

		internal static FacebookResult Failure(string error)
		{
			return new FacebookResult { Error = error, RawResult = "{\"error\":\"" + error + "\"}" };
		}
	}
}
