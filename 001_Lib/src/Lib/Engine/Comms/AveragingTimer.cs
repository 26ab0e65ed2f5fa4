using System.Diagnostics;

namespace Lib.Engine.Comms
{
	/// <summary>
	/// Times Start-to-Stop spans and keeps their average; a Stop without a Start is not counted.
	/// </summary>
	public class AveragingTimer
	{
		private readonly Stopwatch mWatch = new Stopwatch();
		private long mTotalMillis;
		private int mCount;

		public void Start()
		{
			mWatch.Restart();
		}

		public void Stop()
		{
			if (mWatch.IsRunning)
			{
				mWatch.Stop();
				mTotalMillis += mWatch.ElapsedMilliseconds;
				mCount++;
			}
		}

		public string GetAverage()
		{
			return mCount == 0 ? "n/a" : (mTotalMillis / mCount) + "ms over " + mCount;
		}
	}
}
