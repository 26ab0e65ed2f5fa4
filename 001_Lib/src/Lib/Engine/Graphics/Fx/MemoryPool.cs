using System.Collections.Generic;

namespace Lib.Engine.Graphics.Fx
{
	/// <summary>
	/// Reuses freed objects: Alloc hands back the last freed one, or a new one when none is free.
	/// </summary>
	public class MemoryPool<T> where T : class, new()
	{
		private readonly Stack<T> mFree = new Stack<T>();

		public int FreeCount { get { return mFree.Count; } }

		public T Alloc()
		{
			return mFree.Count > 0 ? mFree.Pop() : new T();
		}

		public void Free(T obj)
		{
			mFree.Push(obj);
		}
	}
}
