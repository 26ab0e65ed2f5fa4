using Lib.Core.Utils;

namespace Game
{
	/// <summary>
	/// Mixes the game's music and sound states; made as Singleton&lt;AudioStateMixer&gt; once the
	/// audio is up.
	/// </summary>
	public class AudioStateMixer : Singleton<AudioStateMixer>
	{
	}
}
