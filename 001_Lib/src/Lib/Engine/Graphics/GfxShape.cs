using Lib.Core.Process;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// A named line shape shown in a viewport: its end points and whether it is shown. Clones
	/// share the name and viewport and start as copies.
	/// </summary>
	public class GfxShape : Disposable
	{
		public readonly string Name;
		public readonly GfxViewport Viewport;
		public bool Visible = true;
		public float X0, Y0, X1, Y1;

		public GfxShape(string name, GfxViewport viewport)
		{
			Name = name;
			Viewport = viewport;
		}

		public void SetLine(float x0, float y0, float x1, float y1)
		{
			X0 = x0; Y0 = y0; X1 = x1; Y1 = y1;
		}

		public GfxShape Clone(object parent)
		{
			GfxShape copy = new GfxShape(Name, Viewport);
			copy.Visible = Visible;
			copy.SetLine(X0, Y0, X1, Y1);
			return copy;
		}
	}
}
