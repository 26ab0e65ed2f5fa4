using Lib.Engine.Descriptor;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// A mesh drawn with an atlas: the atlas URL (inherited) and the viewport it shows in.
	/// </summary>
	public class MeshDescr : AtlasBaseDescr
	{
		public string Viewport;
	}
}
