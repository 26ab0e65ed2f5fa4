using System;

namespace Game
{
	public static class ExceptionUtil
	{
		/// <summary>
		/// The first line of the exception's stack trace (where it was thrown), trimmed, or its
		/// message when it has no trace.
		/// </summary>
		public static string GetTopLineForLog(Exception e)
		{
			string trace = e.StackTrace;
			if (string.IsNullOrEmpty(trace))
			{
				return e.GetType().Name + ": " + e.Message;
			}
			int end = trace.IndexOf('\n');
			return (end < 0 ? trace : trace.Substring(0, end)).Trim();
		}
	}
}
