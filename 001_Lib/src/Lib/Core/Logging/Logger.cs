using System.Text;

namespace Lib.Core.Logging
{
	/// <summary>
	/// Logs for one class. The parts of a message are joined as they come, so
	/// Info("Found ", 3, " hosts") logs "Found 3 hosts". Remote lines are reports meant for the
	/// server, named by their first argument; here they are logged like the others.
	/// </summary>
	public class Logger
	{
		private readonly string mName;

		public Logger(string name)
		{
			mName = name;
		}

		public void Trace(params object[] parts) { Log.Write(LogLevel.Trace, mName, Join(parts)); }
		public void Info(params object[] parts) { Log.Write(LogLevel.Info, mName, Join(parts)); }
		public void Warn(params object[] parts) { Log.Write(LogLevel.Warn, mName, Join(parts)); }
		public void Error(params object[] parts) { Log.Write(LogLevel.Error, mName, Join(parts)); }
		public void Fatal(params object[] parts) { Log.Write(LogLevel.Fatal, mName, Join(parts)); }

		public void Remote(string key, params object[] parts)
		{
			Log.Write(LogLevel.Remote, mName, key + ": " + Join(parts));
		}

		public void RemoteGameError(string key, params object[] parts)
		{
			Log.Write(LogLevel.Remote, mName, key + ": " + Join(parts));
		}

		private static string Join(object[] parts)
		{
			if (parts == null)
			{
				return "null";
			}
			StringBuilder sb = new StringBuilder();
			foreach (object part in parts)
			{
				sb.Append(part == null ? "null" : part.ToString());
			}
			return sb.ToString();
		}
	}
}
