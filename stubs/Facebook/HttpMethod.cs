// Stands in for the Facebook SDK's HttpMethod (Facebook.Unity).
namespace Facebook.Unity
{
	public enum HttpMethod
	{
		GET,
		POST
	}
}
