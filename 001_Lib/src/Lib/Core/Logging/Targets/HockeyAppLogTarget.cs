namespace Lib.Core.Logging.Targets
{
	/// <summary>
	/// Hands log lines to the crash-report service (HockeyApp), which sends them with a crash. This
	/// build has no crash-report service, so the lines go nowhere.
	/// </summary>
	public class HockeyAppLogTarget : LogTarget
	{
		public override void Write(LogLevel level, string line)
		{
		}
	}
}
