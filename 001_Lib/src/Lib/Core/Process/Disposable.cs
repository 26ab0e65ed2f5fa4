using System;
using UnityEngine;

namespace Lib.Core.Process
{
	/// <summary>
	/// Base for objects that release what they hold in Dispose; overrides call base.Dispose() so
	/// that IsDisposed is set.
	/// </summary>
	public class Disposable : IDisposable
	{
		public bool IsDisposed { get; private set; }

		public virtual void Dispose()
		{
			IsDisposed = true;
		}

		/// <summary>
		/// Disposes the object if it is disposable and clears the reference; a null reference is
		/// left alone.
		/// </summary>
		public static void SafeDispose<T>(ref T obj) where T : class
		{
			IDisposable d = obj as IDisposable;
			if (d != null)
			{
				d.Dispose();
			}
			obj = null;
		}

		/// <summary>
		/// Disposes each object of the array and clears the reference.
		/// </summary>
		public static void SafeDispose<T>(ref T[] objs) where T : class
		{
			if (objs != null)
			{
				for (int i = 0; i < objs.Length; i++)
				{
					SafeDispose(ref objs[i]);
				}
			}
			objs = null;
		}

		public static void SafeDisposeGameObject(ref GameObject go)
		{
			if (go != null)
			{
				UnityEngine.Object.Destroy(go);
			}
			go = null;
		}
	}
}
