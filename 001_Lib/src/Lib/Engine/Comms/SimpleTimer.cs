using System.Diagnostics;

namespace Lib.Engine.Comms
{
	/// <summary>
	/// Measures wall-clock milliseconds from Start until Stop; it may be started from any thread.
	/// </summary>
	public class SimpleTimer
	{
		private readonly Stopwatch mWatch = new Stopwatch();

		public bool IsRunning
		{
			get { return mWatch.IsRunning; }
		}

		public void Start()
		{
			mWatch.Restart();
		}

		public void Stop()
		{
			mWatch.Stop();
		}

		public long GetRunningTime()
		{
			return mWatch.ElapsedMilliseconds;
		}
	}
}
