namespace Lib.Engine.Components
{
	using System;

	/// <summary>
	/// One range of a ContextRangeComponent: a value from Min to Max (both included) gives Result.
	/// </summary>
	[Serializable]
	public class ContextRange<T>
	{
		public float Min;
		public float Max;
		public T Result;
	}

}
