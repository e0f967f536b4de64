// Stand-in for the Unity engine: UnityEngine.Debug (log lines go to standard output; Break does nothing).
using System;

namespace UnityEngine
{
	public sealed class Debug
	{
		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}

		public static void Log(object message)
		{
			Console.WriteLine("Log: " + Text(message));
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + Text(message));
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + Text(message));
		}

		public static void LogError(object message, Object context)
		{
			LogError(message);
		}

		public static void Break()
		{
		}
	}
}
