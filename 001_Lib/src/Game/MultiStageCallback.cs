using System;
using System.Collections.Generic;
using System.Text;
using Lib.Core.Logging;

namespace Game
{
	/// <summary>
	/// Counts the stages of a load. A callback holds itself open from its creation until its own
	/// Dispose (the creator's using block), and each child made by CreateChildCall holds it open
	/// until that child is done (disposed, with its own children done). When the last hold goes,
	/// the callback's action runs, and then it counts as done for its own parent.
	/// </summary>
	public class MultiStageCallback : IDisposable
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(MultiStageCallback));

		/// <summary>The callbacks not yet done, for LogDebugInfo.</summary>
		private static readonly List<MultiStageCallback> sLive = new List<MultiStageCallback>();

		private readonly string mName;
		private readonly Action mOnDone;
		private readonly MultiStageCallback mParent;
		private readonly List<MultiStageCallback> mOpen = new List<MultiStageCallback>();
		private bool mReleased;
		private bool mDone;

		private MultiStageCallback(string name, Action onDone, MultiStageCallback parent)
		{
			mName = name;
			mOnDone = onDone;
			mParent = parent;
			lock (sLive)
			{
				sLive.Add(this);
			}
		}

		public static MultiStageCallback Create(string name, Action onDone)
		{
			return new MultiStageCallback(name, onDone, null);
		}

		/// <summary>As Create, with the argument that the action is called with.</summary>
		public static MultiStageCallback Create<A>(string name, Action<A> onDone, A a)
		{
			return new MultiStageCallback(name, () => onDone(a), null);
		}

		public bool IsDone { get { return mDone; } }
		public int OpenStages { get { return mOpen.Count; } }

		public MultiStageCallback CreateChildCall(string name)
		{
			MultiStageCallback child = new MultiStageCallback(name, null, this);
			mOpen.Add(child);
			return child;
		}

		/// <summary>
		/// Lets go of this callback's own hold; it is done now if no child is open, else when the
		/// last one is. A second Dispose does nothing.
		/// </summary>
		public void Dispose()
		{
			if (mReleased || mDone)
			{
				return;
			}
			mReleased = true;
			TryFinish();
		}

		/// <summary>Drops this callback for good: its action never runs and its parent stays open.</summary>
		public void DisposeWithoutCalling()
		{
			mReleased = true;
			mDone = true;
			Forget();
		}

		private void TryFinish()
		{
			if (mDone || !mReleased || mOpen.Count > 0)
			{
				return;
			}
			mDone = true;
			Forget();
			if (mOnDone != null)
			{
				mOnDone();
			}
			if (mParent != null)
			{
				mParent.OnChildDone(this);
			}
		}

		private void OnChildDone(MultiStageCallback child)
		{
			if (mOpen.Remove(child))
			{
				TryFinish();
			}
		}

		private void Forget()
		{
			lock (sLive)
			{
				sLive.Remove(this);
			}
		}

		/// <summary>Logs each top-level callback not yet done, with the stages it still waits on.</summary>
		public static void LogDebugInfo()
		{
			lock (sLive)
			{
				foreach (MultiStageCallback msc in sLive)
				{
					if (msc.mParent == null)
					{
						StringBuilder waiting = new StringBuilder();
						msc.AppendWaiting(waiting);
						log.Info("MultiStageCallback ", msc.mName, " waiting on:", waiting);
					}
				}
			}
		}

		private void AppendWaiting(StringBuilder sb)
		{
			if (!mReleased)
			{
				sb.Append(' ').Append(mName);
			}
			foreach (MultiStageCallback child in mOpen)
			{
				child.AppendWaiting(sb);
			}
		}
	}
}
