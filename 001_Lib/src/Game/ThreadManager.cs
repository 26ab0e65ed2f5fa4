using System;
using System.Collections.Generic;
using System.Threading;
using Lib.Core.Utils;

namespace Game
{
	/// <summary>
	/// Brings work from the socket and timer threads onto the main thread: RunInMainThread runs
	/// the action at once on the main thread (the one that called Init), else queues it for the
	/// next UpdateMainThread.
	/// </summary>
	public class ThreadManager : Singleton<ThreadManager>
	{
		private readonly Queue<Action> mQueue = new Queue<Action>();
		private int mMainThreadId = -1;

		public void Init()
		{
			mMainThreadId = Thread.CurrentThread.ManagedThreadId;
		}

		public void RunInMainThread(Action action)
		{
			if (Thread.CurrentThread.ManagedThreadId == mMainThreadId)
			{
				action();
				return;
			}
			lock (mQueue)
			{
				mQueue.Enqueue(action);
			}
		}

		/// <summary>Runs the queued actions in the order they came.</summary>
		public void UpdateMainThread()
		{
			while (true)
			{
				Action action;
				lock (mQueue)
				{
					if (mQueue.Count == 0)
					{
						return;
					}
					action = mQueue.Dequeue();
				}
				action();
			}
		}
	}
}
