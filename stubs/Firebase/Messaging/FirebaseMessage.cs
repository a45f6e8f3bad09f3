// Stands in for Firebase Cloud Messaging's FirebaseMessage (namespace Firebase.Messaging).
using System.Collections.Generic;

namespace Firebase.Messaging
{
	public sealed class FirebaseMessage
	{
		public string From { get; set; } = string.Empty;

		public IDictionary<string, string> Data { get; set; } = new Dictionary<string, string>();
	}
}
