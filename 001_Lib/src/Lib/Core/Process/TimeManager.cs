namespace Lib.Core.Process
{
	/// <summary>
	/// The game clock: the engine's time, and the scale applied to the game's updates.
	/// </summary>
	public static class TimeManager
	{
		public static float TimeScale = 1f;

		private static float sDt;

		/// <summary>
		/// Takes the frame's delta time; Game calls it once a frame before its updates.
		/// </summary>
		public static void Update()
		{
			sDt = UnityEngine.Time.deltaTime;
		}

		public static float GetDt()
		{
			return sDt;
		}

		public static float GetTimeSeconds()
		{
			return UnityEngine.Time.time;
		}

		public static float GetRealTimeSinceStartup()
		{
			return UnityEngine.Time.realtimeSinceStartup;
		}

		public static float GetGameTimeSeconds()
		{
			return UnityEngine.Time.time;
		}

		public static float GetDtScaled()
		{
			return UnityEngine.Time.deltaTime * TimeScale;
		}

		/// <summary>
		/// True on the frames where the game time passes a whole second.
		/// </summary>
		public static bool TimeOneSecondPassed
		{
			get
			{
				float t = UnityEngine.Time.time;
				return (int)t != (int)(t - UnityEngine.Time.deltaTime);
			}
		}
	}
}
