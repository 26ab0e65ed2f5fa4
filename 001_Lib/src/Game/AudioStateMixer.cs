using Lib.Core.Utils;

namespace Game
{
	/// <summary>
	/// Mixes the game's music and sound states; made as Singleton&lt;AudioStateMixer&gt; once the
	/// audio is up.
	/// </summary>
	public class AudioStateMixer : Singleton<AudioStateMixer>
	{
		/// <summary>
		/// The audio engine plays no sound (see AudioEngine), so there are no channels to set up
		/// or mix each frame.
		/// </summary>
		public void Init()
		{
		}

		public void Update(float dt)
		{
		}
	}
}
