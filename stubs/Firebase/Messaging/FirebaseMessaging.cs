// Stands in for Firebase Cloud Messaging's FirebaseMessaging (namespace Firebase.Messaging). No
// token or message ever arrives by itself; only a test raises one through the Test... methods.
using System;

namespace Firebase.Messaging
{
	public static class FirebaseMessaging
	{
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

		public static void TestReceiveToken(string token)
		{
			if (TokenReceived != null)
			{
				TokenReceived(null, new TokenReceivedEventArgs(token));
			}
		}

		public static void TestReceiveMessage(FirebaseMessage message)
		{
			if (MessageReceived != null)
			{
				MessageReceived(null, new MessageReceivedEventArgs(message));
			}
		}
	}
}
