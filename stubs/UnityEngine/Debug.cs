// Stand-in for UnityEngine.Debug: messages to standard output, errors and exceptions to standard error.
// logEnabled (also reached as Debug.logger.logEnabled, which the game turns off) silences all but exceptions.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool logEnabled = true;

		static readonly ILogger defaultLogger = new Logger();

		public static ILogger logger { get { return defaultLogger; } }

		public static void Log(object message)
		{
			if (logEnabled)
				Console.Out.WriteLine(Text(message));
		}

		public static void LogWarning(object message)
		{
			if (logEnabled)
				Console.Out.WriteLine("Warning: " + Text(message));
		}

		public static void LogError(object message)
		{
			if (logEnabled)
				Console.Error.WriteLine("Error: " + Text(message));
		}

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine(exception);
		}

		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}

		class Logger : ILogger
		{
			public bool logEnabled
			{
				get { return Debug.logEnabled; }
				set { Debug.logEnabled = value; }
			}
		}
	}
}
