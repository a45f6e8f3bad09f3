// Stands in for Firebase Cloud Messaging's TokenReceivedEventArgs (namespace Firebase.Messaging).
using System;

namespace Firebase.Messaging
{
	public sealed class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; }
	}
}
