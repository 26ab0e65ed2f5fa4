namespace Lib.Engine.Graphics.Display3D
{
	/// <summary>
	/// What a 3D display is shown with: the name of its viewport.
	/// </summary>
	public class VisualParams
	{
		public string Viewport;
	}
}
