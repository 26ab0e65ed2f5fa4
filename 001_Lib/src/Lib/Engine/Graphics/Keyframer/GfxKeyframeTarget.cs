using System;

namespace Lib.Engine.Graphics.Keyframer
{
	/// <summary>
	/// The keyed components of one named target of a keyframe set.
	/// </summary>
	[Serializable]
	public class GfxKeyframeTarget
	{
		public string Name;
		public GfxKeyframeData[] Data = new GfxKeyframeData[0];
	}
}
