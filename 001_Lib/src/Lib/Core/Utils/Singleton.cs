using System;

namespace Lib.Core.Utils
{
	/// <summary>
	/// Singleton&lt;T&gt;.Inst is the one T of the run, made on first use.
	/// </summary>
	public class Singleton<T> where T : class
	{
		private static T mInst;
		private static readonly object mLock = new object();

		public static T Inst
		{
			get
			{
				lock (mLock)
				{
					if (mInst == null)
					{
						mInst = (T)Activator.CreateInstance(typeof(T), true);
					}
					return mInst;
				}
			}
		}

		/// <summary>
		/// Replaces the one T with a new one, as a reload does.
		/// </summary>
		public static void RecreateSingleton()
		{
			lock (mLock)
			{
				mInst = (T)Activator.CreateInstance(typeof(T), true);
			}
		}
	}
}
