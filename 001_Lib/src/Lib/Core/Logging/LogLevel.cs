/*
 * Order matters: the console target sends Error, Fatal and Remote to stderr.
 */
namespace Lib.Core.Logging
{
	public enum LogLevel
	{
		Trace,
		Info,
		Warn,
		Error,
		Fatal,
		Remote,
	}
}
