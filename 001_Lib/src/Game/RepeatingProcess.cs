using Lib.Core.Process;

namespace Game
{
	/// <summary>
	/// A call that the Scheduler runs every interval seconds of game time, the first time one
	/// interval after it is registered, until it is disposed.
	/// </summary>
	public class RepeatingProcess : Disposable
	{
		private readonly Call mCall;
		private readonly int mInterval;
		private float mNextTime;

		public RepeatingProcess(Call call, int interval)
		{
			mCall = call;
			mInterval = interval;
		}

		public void Start(float now)
		{
			mNextTime = now + mInterval;
		}

		/// <summary>Runs the call once if it is due; a late frame runs it once, not once per missed interval.</summary>
		public void Update(float now)
		{
			if (IsDisposed || now < mNextTime)
			{
				return;
			}
			mNextTime = now + mInterval;
			mCall.Process();
		}
	}
}
