// Stands in for UnityEngine.Debug: log lines go to the console and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception,
	}

	public static class Debug
	{
		/// <summary>False: this is a release player, not a development build.</summary>
		public static bool isDebugBuild
		{
			get { return false; }
		}

		public static void Log(object message)
		{
			Console.WriteLine(message);
			Application.Logged(message + "", string.Empty, LogType.Log);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
			Application.Logged(message + "", string.Empty, LogType.Warning);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
			Application.Logged(message + "", string.Empty, LogType.Error);
		}

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine(exception);
			Application.Logged(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
		}
	}
}
