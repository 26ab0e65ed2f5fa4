using System;

namespace Lib.Core.Test
{
	/// <summary>
	/// Base of the code's self-tests: Assert compares an expected value with what the lookup gives
	/// and throws when they differ.
	/// </summary>
	public class Testing
	{
		public static void Assert(object expected, Func<object> actual)
		{
			object value = actual();
			if (!Equals(expected, value))
			{
				throw new Exception("Test failed: expected '" + expected + "', got '" + value + "'");
			}
		}
	}
}
