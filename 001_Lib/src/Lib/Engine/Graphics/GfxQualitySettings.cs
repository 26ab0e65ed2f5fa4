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

		/// <summary>
		/// The kind of device the settings were chosen for (sent to the base server).
		/// </summary>
		public enum Device
		{
			Low,
			Medium,
			High,
		}

		public Device CurrentDevice = Device.High;

		public Level FxEvents = Level.High;
		public MemoryLevelType MemoryLevel = MemoryLevelType.HIGH;

		/// <summary>
		/// Frames between new trail quads.
		/// </summary>
		public int NewTrailQuadRate = 2;

		/// <summary>
		/// Shields are drawn with the shield cameras' textures above Low.
		/// </summary>
		public Level DynamicShield = Level.Medium;

		/// <summary>
		/// Frames between redraws of a cached viewport at each rate.
		/// </summary>
		public int ViewportRefreshLow = 8;
		public int ViewportRefreshMedium = 4;
		public int ViewportRefreshHigh = 1;

		/// <summary>
		/// How many times the settings were handed to the engine (the stand-in engine takes
		/// none of them).
		/// </summary>
		public int TimesApplied { get; private set; }

		public void ApplySettings()
		{
			TimesApplied++;
		}

		/// <summary>
		/// The settings by name, for the client's info report.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, object> QualitySettingsDictionary()
		{
			return new System.Collections.Generic.Dictionary<string, object>
			{
				{ "device", CurrentDevice.ToString() },
				{ "fxEvents", FxEvents.ToString() },
				{ "memoryLevel", MemoryLevel.ToString() },
				{ "dynamicShield", DynamicShield.ToString() },
			};
		}

		public bool IsLowMemoryDevice()
		{
			return MemoryLevel == MemoryLevelType.LOW;
		}
	}
}
