using Lib.Core.Process;
using Lib.Engine.GameData;

namespace Lib.Engine.Event
{
	/// <summary>
	/// A process that runs for a duration on the game clock, part of which may be done at the
	/// start. Each UpdateProgress writes the fraction done to its context's "progress" and, once
	/// it reaches 1, calls onComplete once.
	/// </summary>
	public class ProgressProcess
	{
		protected Context mContext;
		private Call mOnComplete;
		private float mDuration;
		private float mCompleted;
		private float mStartTime;
		private bool mDone;

		/// <summary>
		/// The fraction done, from 0 to 1.
		/// </summary>
		public float Progress
		{
			get
			{
				if (mDuration <= 0)
				{
					return 1f;
				}
				float done = (mCompleted + TimeManager.GetGameTimeSeconds() - mStartTime) / mDuration;
				return done < 0 ? 0 : (done > 1 ? 1 : done);
			}
		}

		public void Init(Call onComplete, float duration, float completed, Context context)
		{
			mOnComplete = onComplete;
			mDuration = duration;
			mCompleted = completed;
			mContext = context;
			mStartTime = TimeManager.GetGameTimeSeconds();
			mDone = false;
			UpdateProgress();
		}

		public virtual void UpdateProgress()
		{
			float progress = Progress;
			mContext["progress"] = progress;
			if (progress >= 1f && !mDone)
			{
				mDone = true;
				if (mOnComplete != null)
				{
					mOnComplete.Process();
				}
			}
		}
	}
}
