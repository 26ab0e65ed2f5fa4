// Stands in for Unity's coroutine types: YieldInstruction, WaitForSeconds, CustomYieldInstruction
// and Coroutine. Engine.cs steps a coroutine on the frame after it yields null, once the seconds of
// a WaitForSeconds have passed, once a CustomYieldInstruction (such as WWW) stops waiting, or once
// a yielded coroutine or enumerator has finished.
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public void Reset()
		{
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour mOwner;
		private readonly IEnumerator mRoutine;
		internal bool mDone;
		internal string mMethod;
		internal int mFrame;
		private object mWait;
		private float mResumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			mOwner = owner;
			mRoutine = routine;
		}

		internal bool IsReady()
		{
			if (mWait is WaitForSeconds)
			{
				return Time.time >= mResumeAt;
			}
			if (mWait is CustomYieldInstruction)
			{
				return !((CustomYieldInstruction)mWait).keepWaiting;
			}
			if (mWait is Coroutine)
			{
				return ((Coroutine)mWait).mDone;
			}
			return true;
		}

		internal void Step()
		{
			mFrame = Time.frameCount;
			bool more;
			try
			{
				more = mRoutine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				mDone = true;
				return;
			}
			mWait = mRoutine.Current;
			if (mWait is WaitForSeconds)
			{
				mResumeAt = Time.time + ((WaitForSeconds)mWait).mSeconds;
			}
			else if (mWait is IEnumerator && !(mWait is CustomYieldInstruction))
			{
				mWait = Engine.StartCoroutine(mOwner, (IEnumerator)mWait);
			}
		}
	}
}
