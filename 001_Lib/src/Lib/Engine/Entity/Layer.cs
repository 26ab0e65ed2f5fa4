using Lib.Engine.Graphics;

namespace Lib.Engine.Entity
{
	/// <summary>
	/// A named entity that groups others drawn by one render action.
	/// </summary>
	public class Layer : Entity
	{
		public readonly string Name;
		public GfxRenderAction RenderAction;

		public Layer(string name, bool visible)
		{
			Name = name;
		}
	}
}
