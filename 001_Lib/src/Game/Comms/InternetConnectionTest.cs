using System;
using Lib.Core.Logging;
using UnityEngine;

namespace Game.Comms
{
	/// <summary>
	/// Tests the internet by fetching the status URL (Config's MAINTENANCE_URL): Successful when
	/// it answers without error, Failed when it can't be reached or there is no URL to try.
	/// </summary>
	public class InternetConnectionTest : IDisposable
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(InternetConnectionTest));

		public enum TestState
		{
			Testing,
			Successful,
			Failed
		}

		private WWW mWWW;
		private TestState mState = TestState.Testing;

		public void Init()
		{
			string url = Config.Inst.MAINTENANCE_URL;
			if (string.IsNullOrEmpty(url))
			{
				log.Warn("No status URL to test the internet with");
				mState = TestState.Failed;
				return;
			}
			mWWW = new WWW(url + "?timestamp=" + OSTime.GetUTCTime());
		}

		public TestState Update()
		{
			if (mState == TestState.Testing && mWWW != null && mWWW.isDone)
			{
				mState = string.IsNullOrEmpty(mWWW.error) ? TestState.Successful : TestState.Failed;
				log.Info("Internet test: ", mState, " ", mWWW.error);
			}
			return mState;
		}

		public void Dispose()
		{
			if (mWWW != null)
			{
				mWWW.Dispose();
				mWWW = null;
			}
		}
	}
}
