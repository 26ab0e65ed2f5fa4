namespace Lib.Engine.Audio
{
	/// <summary>
	/// Plays the game's sounds, reached as Singleton&lt;AudioEngine&gt;.Inst. This build has no sound
	/// device and loads no banks: a sound is a SoundObject that tells its callbacks when it plays
	/// and when it is done.
	/// </summary>
	public class AudioEngine : Lib.Core.Utils.Singleton<AudioEngine>
	{
		/// <summary>
		/// There is no sound device to open and no bank to load.
		/// </summary>
		public void Init()
		{
		}

		public SoundInitParams GetSoundFromBankName(string bankName)
		{
			return new SoundInitParams();
		}

		/// <summary>
		/// The provider (which may be null) is what the bank's sounds are chosen by; with no banks
		/// loaded every choice is the same sound.
		/// </summary>
		public SoundInitParams GetSoundFromBankName(string bankName, IAudioPropertyProvider provider)
		{
			return GetSoundFromBankName(bankName);
		}

		public void Play(SoundInitParams initParams)
		{
			SoundObject so = new SoundObject(initParams);
			foreach (SoundInitParams.SoundObjectCallback callback in initParams.OnPlay.ToArray())
			{
				callback(so);
			}
		}
	}
}
