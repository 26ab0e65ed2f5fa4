namespace Lib.Engine.Audio
{
	/// <summary>
	/// Answers the audio engine's questions about the object a sound is for, e.g. its "type".
	/// </summary>
	public interface IAudioPropertyProvider
	{
		bool HasAudioProperty(string key, string value);
	}
}
