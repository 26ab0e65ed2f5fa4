using System;

namespace Lib.Engine.Params
{
	/// <summary>
	/// One sprite of an atlas entry: its UV span, its hotspot, and (once the atlas knows its
	/// texture size) its place and size in pixels.
	/// </summary>
	[Serializable]
	public struct SpriteInfoParams
	{
		public float Umin;
		public float Umax;
		public float Vmin;
		public float Vmax;
		public float HotspotX;
		public float HotspotY;

		[NonSerialized] public float X;
		[NonSerialized] public float Y;
		[NonSerialized] public float Width;
		[NonSerialized] public float Height;
	}
}
