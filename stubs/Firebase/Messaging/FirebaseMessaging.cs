// Stands in for Firebase Cloud Messaging's FirebaseMessaging (namespace Firebase.Messaging). No
// token or message ever arrives.
using System;

namespace Firebase.Messaging
{
	public static class FirebaseMessaging
	{
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
	}
}
