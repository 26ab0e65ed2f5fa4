// Stands in for UnityEngine.Application: a running player (not the editor). dataPath is where
// Resources.Load looks for its Resources folder; the host and the tests set it.
// persistentDataPath is a folder of this run under the system's temp folder. ExternalCall and
// OpenURL hand their calls to Browser (the page around the player). Quit only sets quitRequested.
// logMessageReceived hears what Debug logs.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		private static string sDataPath = AppContext.BaseDirectory;
		private static string sPersistentDataPath;

		public static bool isEditor
		{
			get { return false; }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static string dataPath
		{
			get { return sDataPath; }
			set { sDataPath = value; }
		}

		/// <summary>Calls a function of the page around the player: recorded in Browser.PageCalls.</summary>
		public static void ExternalCall(string functionName, params object[] args)
		{
			lock (Browser.PageCalls)
			{
				Browser.PageCalls.Add(new Browser.PageCall { function = functionName, args = args });
			}
		}

		/// <summary>Opens a URL outside the player: recorded in Browser.OpenedUrls.</summary>
		public static void OpenURL(string url)
		{
			lock (Browser.OpenedUrls)
			{
				Browser.OpenedUrls.Add(url);
			}
		}

		/// <summary>Quits the player: noted in quitRequested, for the host to stop running frames.</summary>
		public static void Quit()
		{
			quitRequested = true;
		}

		public static bool quitRequested { get; set; }

		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		/// <summary>Each line that Debug logs, as it is logged.</summary>
		public static event LogCallback logMessageReceived;

		internal static void Logged(string condition, string stackTrace, LogType type)
		{
			LogCallback received = logMessageReceived;
			if (received != null)
			{
				received(condition, stackTrace, type);
			}
		}

		/// <summary>The device's language: English unless the host or a test sets another.</summary>
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

		public static string persistentDataPath
		{
			get
			{
				if (sPersistentDataPath == null)
				{
					sPersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId);
					Directory.CreateDirectory(sPersistentDataPath);
				}
				return sPersistentDataPath;
			}
		}
	}
}
