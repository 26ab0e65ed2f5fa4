namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// Descriptor of the base and battle view: the grid's tile size and cell count, and the
	/// view's tilt in degrees.
	/// </summary>
	public class GameViewDescr : ViewDescr
	{
		public float TileSize;
		public float ViewAngle;
		public Vector2 Cells;
	}
}
