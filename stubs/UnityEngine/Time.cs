// Stands in for UnityEngine.Time: the frame's delta time and the game time, advanced by
// Engine.RunFrame.
namespace UnityEngine
{
	public class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		/// <summary>The stand-in's frames are its only clock: this also advances by each frame's delta time.</summary>
		public static float realtimeSinceStartup { get; internal set; }
	}
}
