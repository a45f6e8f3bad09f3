// Stands in for the Facebook SDK's bundled MiniJSON (Facebook.MiniJSON); it shares the MiniJSON
// stand-in's parser.
namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			return global::MiniJSON.Json.Deserialize(json);
		}
	}
}
