using System;

namespace Lib.Core.Logging.Targets
{
	/// <summary>
	/// Writes log lines to the console, errors and worse to the error stream.
	/// </summary>
	public class ConsoleLogTarget : LogTarget
	{
		public override void Write(LogLevel level, string line)
		{
			if (level >= LogLevel.Error)
			{
				Console.Error.WriteLine(line);
			}
			else
			{
				Console.WriteLine(line);
			}
		}
	}
}
