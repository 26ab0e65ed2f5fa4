using Game.Entity;
using Game.Visual;
using Lib.Core.Utils;

namespace Game.Controllers.Meta.Sector
{
	/// <summary>
	/// A star of a sector; its mesh and those of the planets that orbit it (their orbit point is
	/// its place) are kept in step with the sector view each frame.
	/// </summary>
	public class SectorStarController : MetaObjectController
	{
		public PlanetMesh Mesh;

		public void UpdatePlanetMeshParameters()
		{
			MetaView view = Singleton<RootView>.Inst.CurrentView as MetaView;
			if (view == null)
			{
				return;
			}
			if (Mesh != null)
			{
				view.UpdatePlanetMesh(Mesh, this);
			}
			foreach (SectorPlanetController planet in view.GetMetaController.FindAllObjectsOf<SectorPlanetController>())
			{
				if (planet.Mesh != null && planet.OrbitPoint == Pos)
				{
					view.UpdatePlanetMesh(planet.Mesh, planet);
				}
			}
		}
	}
}
