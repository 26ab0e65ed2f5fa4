using Game.Visual;
using UnityEngine;

namespace Game.Controllers.Meta.Sector
{
	/// <summary>
	/// A planet of a sector: its id and the point it orbits ("planetId", "orbitX", "orbitY"), and
	/// its mesh in the sector view, which its star keeps in step with the view.
	/// </summary>
	public class SectorPlanetController : MetaObjectController
	{
		public PlanetMesh Mesh;

		public int PlanetId
		{
			get { int id = 0; if (CurrentContext != null) CurrentContext.TryGetValue("planetId", out id); return id; }
		}

		public Vector2 OrbitPoint
		{
			get
			{
				float x = 0f, y = 0f;
				if (CurrentContext != null)
				{
					CurrentContext.TryGetValue("orbitX", out x);
					CurrentContext.TryGetValue("orbitY", out y);
				}
				return new Vector2(x, y);
			}
		}
	}
}
