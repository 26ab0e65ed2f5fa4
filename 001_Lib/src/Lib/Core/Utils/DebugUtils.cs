using System.Collections.Generic;
using Lib.Core.Logging;

namespace Lib.Core.Utils
{
	/// <summary>
	/// Checks that log an error, with the message parts joined, when they fail; the game goes on.
	/// </summary>
	public static class DebugUtils
	{
		private static Logger log = Log.GetLoggerForClass(typeof(DebugUtils));

		public static void Assert(bool condition, string message, params object[] parts)
		{
			if (!condition)
			{
				log.Error(Prepend("Assert failed: " + message, parts));
			}
		}

		public static void Break(string message, params object[] parts)
		{
			log.Error(Prepend("Break: " + message, parts));
		}

		private static object[] Prepend(string first, object[] parts)
		{
			List<object> all = new List<object> { first };
			if (parts != null)
			{
				all.AddRange(parts);
			}
			return all.ToArray();
		}
	}
}
