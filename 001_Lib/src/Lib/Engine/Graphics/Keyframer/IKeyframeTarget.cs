namespace Lib.Engine.Graphics.Keyframer
{
	/// <summary>
	/// What a keyframer plays onto: it is handed each keyframe target's evaluated result.
	/// </summary>
	public interface IKeyframeTarget
	{
		void ApplyKeyframerResult(GfxKeyframeTarget target, GfxKeyframer.Result result);
	}
}
