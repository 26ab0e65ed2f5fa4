using Lib.Core.Utils;
using Lib.Engine.Descriptor;
using Lib.Engine.Params;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// The sprite frames of one atlas entry.
	/// </summary>
	public class GfxTextureAtlasInfo
	{
		public readonly string Key;
		private readonly SpriteInfoParams[] mInfos;

		public GfxTextureAtlasInfo(AtlasDescr.Frame frame)
		{
			Key = frame.Key;
			var src = frame.FrameInfo ?? new AtlasDescr.SpriteInfo[0];
			mInfos = new SpriteInfoParams[src.Length];
			for (var i = 0; i < src.Length; i++)
			{
				mInfos[i] = new SpriteInfoParams { Umin = src[i].Umin, Umax = src[i].Umax, Vmin = src[i].Vmin, Vmax = src[i].Vmax, HotspotX = src[i].HotspotX, HotspotY = src[i].HotspotY, X = src[i].X, Y = src[i].Y, Width = src[i].Width, Height = src[i].Height };
			}
		}

		public int Count { get { return mInfos.Length; } }

		/// <summary>
		/// A frame index outside the entry is an error and gives the nearest frame.
		/// </summary>
		public SpriteInfoParams GetInfo(int index)
		{
			DebugUtils.Assert(index >= 0 && index < mInfos.Length, "Frame outside the atlas entry: ", Key, " ", index);
			if (mInfos.Length == 0)
			{
				return new SpriteInfoParams();
			}
			return mInfos[index < 0 ? 0 : (index >= mInfos.Length ? mInfos.Length - 1 : index)];
		}
	}
}
