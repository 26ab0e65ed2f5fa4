using System;
using System.Threading;

namespace Lib.Engine.Comms
{
	/// <summary>
	/// One send that repeats every interval (in seconds) on a timer until it is cleared. Empty
	/// stands for no send and is never valid.
	/// </summary>
	public class RepeatingSendHandle
	{
		public static readonly RepeatingSendHandle Empty = new RepeatingSendHandle();

		private Timer mTimer;

		private RepeatingSendHandle()
		{
		}

		/// <summary>
		/// The first send goes out one interval from now.
		/// </summary>
		public RepeatingSendHandle(System.Action send, float interval)
		{
			int millis = Math.Max(1, (int)(interval * 1000f));
			mTimer = new Timer(delegate { send(); }, null, millis, millis);
		}

		public bool IsValid
		{
			get { return mTimer != null; }
		}

		public void Stop()
		{
			Timer timer = Interlocked.Exchange(ref mTimer, null);
			if (timer != null)
			{
				timer.Dispose();
			}
		}
	}
}
