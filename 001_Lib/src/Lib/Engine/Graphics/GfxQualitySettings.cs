using Lib.Core.Utils;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// The device's graphics quality: which fx event levels show, how often trails add a quad,
	/// and the memory level that decides whether textures are released when unused.
	/// </summary>
	public class GfxQualitySettings : Singleton<GfxQualitySettings>
	{
		public enum Level
		{
			Low,
			Medium,
			High,
		}

		public enum MemoryLevelType
		{
			LOW,
			MEDIUM,
			HIGH,
		}

		public Level FxEvents = Level.High;
		public MemoryLevelType MemoryLevel = MemoryLevelType.HIGH;

		/// <summary>
		/// Frames between new trail quads.
		/// </summary>
		public int NewTrailQuadRate = 2;

		public bool IsLowMemoryDevice()
		{
			return MemoryLevel == MemoryLevelType.LOW;
		}
	}
}
