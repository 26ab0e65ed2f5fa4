using System.Collections.Generic;
using UnityEngine;

namespace Lib.Engine.Audio
{
	/// <summary>
	/// What AudioEngine.Play starts, with the callbacks told when a sound of it plays and when
	/// that sound is done.
	/// </summary>
	public class SoundInitParams
	{
		public delegate void SoundObjectCallback(SoundObject so);

		public List<SoundObjectCallback> OnPlay = new List<SoundObjectCallback>();
		public List<SoundObjectCallback> OnDispose = new List<SoundObjectCallback>();

		/// <summary>
		/// Where the sound is heard from, in world coordinates.
		/// </summary>
		public Vector2 Position;

		public void SetPos(Vector2 pos)
		{
			Position = pos;
		}
	}
}
