// Stands in for Firebase Cloud Messaging's MessageReceivedEventArgs (namespace Firebase.Messaging).
using System;

namespace Firebase.Messaging
{
	public sealed class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; }
	}
}
