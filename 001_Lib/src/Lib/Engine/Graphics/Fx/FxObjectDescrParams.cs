using System;
using System.Collections.Generic;
using Game.Params;
using Lib.Engine.Audio;

namespace Lib.Engine.Graphics.Fx
{
	/// <summary>
	/// An fx object's description: its name, how long it lives (EventsTime, seconds) and the
	/// events it plays at their times, in time order after Init. The sounds attached to it are
	/// kept here for every object of this description.
	/// </summary>
	[Serializable]
	public class FxObjectDescrParams
	{
		public string Name;
		public float EventsTime;
		public List<FxObjectEventParams> Events = new List<FxObjectEventParams>();

		[NonSerialized] public SoundInitParams SoundInitParams_Hit;
		[NonSerialized] public SoundInitParams SoundInitParams_Flying;
		[NonSerialized] public SoundInitParams SoundInitParams_Ricochet;

		public void Init()
		{
			Events.Sort((a, b) => a.Time.CompareTo(b.Time));
			foreach (var ev in Events)
			{
				ev.Init();
			}
		}

		/// <summary>
		/// Drops the sounds and the per-viewport batches, so they are found again on next use.
		/// </summary>
		public void Reset()
		{
			SoundInitParams_Hit = null;
			SoundInitParams_Flying = null;
			SoundInitParams_Ricochet = null;
			foreach (var ev in Events)
			{
				ev.SpriteData.Reset();
				ev.TrailData.Reset();
			}
		}
	}
}
