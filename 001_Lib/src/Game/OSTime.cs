using System;

namespace Game
{
	/// <summary>
	/// The device's wall clock in UTC.
	/// </summary>
	public static class OSTime
	{
		public static long GetUTCTimeMilli()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		/// <summary>In seconds.</summary>
		public static long GetUTCTime()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
	}
}
