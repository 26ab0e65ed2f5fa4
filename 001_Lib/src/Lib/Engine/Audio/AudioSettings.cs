using Lib.Core.Utils;
using Lib.Engine.ClientSettings;

namespace Lib.Engine.Audio
{
	/// <summary>
	/// The player's music and sound volumes (0 to 1), kept in the client settings
	/// ("audio.music", "audio.sfx"; 1 when unset) and followed while connected to them.
	/// </summary>
	public class AudioSettings : Singleton<AudioSettings>
	{
		public const string MUSIC_VOLUME = "audio.music";
		public const string SFX_VOLUME = "audio.sfx";

		public float MusicVolume { get; private set; }
		public float SfxVolume { get; private set; }

		public AudioSettings()
		{
			MusicVolume = 1f;
			SfxVolume = 1f;
		}

		public void Init()
		{
			float value;
			if (ClientSettingsManager.Inst.TryGetSetting(MUSIC_VOLUME, out value)) MusicVolume = value;
			if (ClientSettingsManager.Inst.TryGetSetting(SFX_VOLUME, out value)) SfxVolume = value;
			ClientSettingsManager.Inst.OnSettingChanged += OnSettingChanged;
		}

		public void DisconnectEvents()
		{
			ClientSettingsManager.Inst.OnSettingChanged -= OnSettingChanged;
		}

		private void OnSettingChanged(string key, float value)
		{
			if (key == MUSIC_VOLUME) MusicVolume = value;
			else if (key == SFX_VOLUME) SfxVolume = value;
		}
	}
}
