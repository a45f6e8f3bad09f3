// A plain local stand-in for the game's time server: answers the JSON that SessionHandler reads,
// with this machine's clock and every flag false. It listens on the loopback address only.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class TimeServer
{
	static HttpListener listener;

	// Starts the server and returns its address.
	public static string Start ()
	{
		TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		listener = new HttpListener ();
		listener.Prefixes.Add ("http://127.0.0.1:" + port + "/services/");
		listener.Start ();
		new Thread (Serve) { IsBackground = true }.Start ();
		return "http://127.0.0.1:" + port + "/services/index.php";
	}

	public static string Answer ()
	{
		string date = DateTime.UtcNow.ToString ("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		return "{\"date\":\"" + date + "\",\"android_rate\":false,\"android_offer\":false,\"android_offerweek\":\"\",\"android_isDiscountAvailableForCity\":false}";
	}

	static void Serve ()
	{
		while (listener.IsListening) {
			HttpListenerContext context;
			try {
				context = listener.GetContext ();
			} catch (Exception) {
				return;
			}
			byte[] body = Encoding.UTF8.GetBytes (Answer ());
			context.Response.ContentType = "application/json";
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write (body, 0, body.Length);
			context.Response.Close ();
		}
	}
}
