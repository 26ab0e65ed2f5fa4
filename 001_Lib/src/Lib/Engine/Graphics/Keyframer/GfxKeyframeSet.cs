using Lib.Engine.Params;

namespace Lib.Engine.Graphics.Keyframer
{
	/// <summary>
	/// A keyframed animation: one entry per animated target.
	/// </summary>
	public class GfxKeyframeSet : ParamsBase
	{
		public GfxKeyframeTarget[] Targets = new GfxKeyframeTarget[0];
	}
}
