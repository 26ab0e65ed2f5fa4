using Game.Entity;
using Game.Visual;
using Lib.Core.Utils;

namespace Game.Controllers.Meta.Sector
{
	/// <summary>
	/// A star of a sector; its mesh is kept in step with the sector view each frame.
	/// </summary>
	public class SectorStarController : MetaObjectController
	{
		public PlanetMesh Mesh;

		public void UpdatePlanetMeshParameters()
		{
			MetaView view = Singleton<RootView>.Inst.CurrentView as MetaView;
			if (Mesh != null && view != null)
			{
				view.UpdatePlanetMesh(Mesh, this);
			}
		}
	}
}
