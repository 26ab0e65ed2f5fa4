/*
 * Items sit in a fixed array used as a ring: mStart is the oldest slot and mCount the live items,
 * so each item is read at (mStart + i) modulo the length.
 */
using System.Collections;
using System.Collections.Generic;

namespace Lib.Core.Data
{
	/// <summary>
	/// Holds the last Capacity items added; once full, each Add drops the oldest. Enumerates oldest
	/// first.
	/// </summary>
	public class CircularBuffer<T> : IEnumerable<T>
	{
		private readonly T[] mItems;
		private int mStart = 0;
		private int mCount = 0;

		public CircularBuffer(int capacity)
		{
			mItems = new T[capacity];
		}

		public void Add(T item)
		{
			// A zero capacity keeps nothing; without this check the modulo below would divide by
			// zero.
			if (mItems.Length == 0)
			{
				return;
			}
			if (mCount < mItems.Length)
			{
				mItems[(mStart + mCount) % mItems.Length] = item;
				mCount++;
			}
			else
			{
				// With capacity 3 holding a,b,c, adding d overwrites a and moves start to 1, so
				// enumeration gives b,c,d.
				mItems[mStart] = item;
				mStart = (mStart + 1) % mItems.Length;
			}
		}

		public void Clear()
		{
			System.Array.Clear(mItems, 0, mItems.Length);
			mStart = 0;
			mCount = 0;
		}

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < mCount; ++i)
			{
				yield return mItems[(mStart + i) % mItems.Length];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
