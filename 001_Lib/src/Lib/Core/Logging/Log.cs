/*
 * Write builds each line (optional local time, upper-cased level, class name, message) and hands
 * it to every target under the lock AddTarget also takes, so the list never changes mid-write.
 */
using System;
using System.Collections.Generic;
using Lib.Core.Logging.Targets;

namespace Lib.Core.Logging
{
	/// <summary>
	/// Hands out a Logger per class and writes their lines to the targets (the console first).
	/// </summary>
	public static class Log
	{
		private static readonly List<LogTarget> mTargets = new List<LogTarget> { new ConsoleLogTarget() };
		private static bool mTimestampIncluded;

		public static Logger GetLoggerForClass(Type type)
		{
			return new Logger(type.Name);
		}

		public static void AddTarget(LogTarget target)
		{
			lock (mTargets)
			{
				mTargets.Add(target);
			}
		}

		public static void SetTimestampIncluded(bool included)
		{
			mTimestampIncluded = included;
		}

		internal static void Write(LogLevel level, string name, string message)
		{
			// With timestamps off, DataManager's Info gives "INFO DataManager: No pending
			// requests".
			string line = (mTimestampIncluded ? DateTime.Now.ToString("HH:mm:ss.fff ") : "") + level.ToString().ToUpperInvariant() + " " + name + ": " + message;
			lock (mTargets)
			{
				foreach (LogTarget target in mTargets)
				{
					target.Write(level, line);
				}
			}
		}
	}
}
