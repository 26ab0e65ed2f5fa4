using System.Collections.Generic;
using Lib.Engine.Params;

namespace Game
{
	/// <summary>
	/// Params shared by every view: the planet database and the shields' look.
	/// </summary>
	public class GlobalParams : ParamsBase
	{
		[System.Serializable]
		public class PlanetParams
		{
			public string Name;
			public string MeshSmall;
			/// <summary>
			/// Degrees per second.
			/// </summary>
			public float SectorRotationSpeed;
		}

		[System.Serializable]
		public class PlanetDatabaseParams
		{
			public List<PlanetParams> Planets = new List<PlanetParams>();

			/// <summary>
			/// The planet of that name; null for none.
			/// </summary>
			public PlanetParams FindPlanet(string name)
			{
				return Planets.Find(p => p.Name == name);
			}
		}

		[System.Serializable]
		public class ShieldsParams
		{
			public string Mesh;
		}

		public PlanetDatabaseParams PlanetDatabase = new PlanetDatabaseParams();
		public ShieldsParams Shields = new ShieldsParams();
	}
}
