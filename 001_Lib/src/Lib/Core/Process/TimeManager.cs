namespace Lib.Core.Process
{
	/// <summary>
	/// The game clock: the engine's time, and the scale applied to the game's updates.
	/// </summary>
	public static class TimeManager
	{
		public static float TimeScale = 1f;

		public static float GetGameTimeSeconds()
		{
			return UnityEngine.Time.time;
		}
	}
}
