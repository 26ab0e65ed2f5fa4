namespace Lib.Engine.Audio
{
	/// <summary>
	/// A sound that AudioEngine.Play started. With no sound device there is nothing to fade, so
	/// FadeOut ends it at once and tells its OnDispose callbacks.
	/// </summary>
	public class SoundObject
	{
		private SoundInitParams mParams;

		public SoundObject(SoundInitParams initParams)
		{
			mParams = initParams;
		}

		public void FadeOut()
		{
			foreach (SoundInitParams.SoundObjectCallback callback in mParams.OnDispose.ToArray())
			{
				callback(this);
			}
		}
	}
}
