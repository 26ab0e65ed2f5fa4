using System;
using Game.Entity;
using UnityEngine;

namespace Game.Controllers.Meta.Sector
{
	/// <summary>
	/// The controller of a sector map: its planets ("planet"), stars ("star"), warp gates
	/// ("warpgate") and fleets ("fleet"), the map's size, and the player's home planet.
	/// </summary>
	public class SectorController : MetaController
	{
		public event Action<Rect> OnMetaSizeChanged;

		public SectorController(int mapId)
			: base(mapId)
		{
			Register<SectorPlanetController>("planet", false);
			Register<SectorStarController>("star", false);
			Register<SectorWarpGateController>("warpgate", false);
			Register<MetaFleetController>("fleet", false);
		}

		public override string ControllerTypeName { get { return "SectorController"; } }

		/// <summary>
		/// The planet of the player's home; null when it isn't on this map.
		/// </summary>
		public SectorPlanetController PlayerPlanetController
		{
			get
			{
				foreach (SectorPlanetController planet in FindAllObjectsOf<SectorPlanetController>())
				{
					if (planet.PlanetId == Lib.Core.Utils.Singleton<RootView>.Inst.HomePlanet)
					{
						return planet;
					}
				}
				return null;
			}
		}

		public void SetSize(float width, float height)
		{
			Bounds = new Rect(0f, 0f, width, height);
			if (OnMetaSizeChanged != null)
			{
				OnMetaSizeChanged(Bounds);
			}
		}
	}
}
