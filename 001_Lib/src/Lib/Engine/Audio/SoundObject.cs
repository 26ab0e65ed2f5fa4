using UnityEngine;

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
			Position = initParams.Position;
		}

		/// <summary>
		/// Where the sound is heard from; it starts where its params put it.
		/// </summary>
		public Vector2 Position;

		public void OnPosChanged(Vector2 pos)
		{
			Position = pos;
		}

		/// <summary>
		/// Ends the sound at once, as FadeOut does without a sound device.
		/// </summary>
		public void Stop()
		{
			FadeOut();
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
