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

		/// <summary>The UTC time of a count of seconds since the Unix epoch.</summary>
		public static DateTime UnixTimeStampToDateTime(long seconds)
		{
			return DateTimeOffset.FromUnixTimeSeconds(seconds).UtcDateTime;
		}

		/// <summary>In seconds.</summary>
		public static long GetUTCTime()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
	}
}
