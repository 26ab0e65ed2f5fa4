namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// A bitmap that plays the frames of its atlas entry: seconds per frame, loop count (-1 for
	/// ever) and whether FrameSpeed overrides the frame rate given by a container.
	/// </summary>
	public class FrameBitmapDescr : BitmapDescr
	{
		public float FrameSpeed = 15f;
		public int Loops = -1;
		public bool FrameRateOverride;
	}
}
