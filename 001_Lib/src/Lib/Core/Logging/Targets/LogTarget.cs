namespace Lib.Core.Logging.Targets
{
	/// <summary>
	/// A place that log lines are written to; Log writes every line to each of its targets.
	/// </summary>
	public abstract class LogTarget
	{
		public abstract void Write(LogLevel level, string line);
	}
}
