using System.Collections.Generic;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.Controllers.Meta
{
	/// <summary>
	/// The controller of a map (a sector or a planet): its objects come from the data store under
	/// instances.meta.&lt;map id&gt;, each with its "kind".
	/// </summary>
	public class MetaController : GameController
	{
		public const string META_INSTANCE_CONTEXT_STR = "instances.meta";

		private bool mInitialDataLoaded;

		public MetaController(int mapId)
		{
			mMapId = mapId;
			SetDefaultType<MetaObjectController>();
		}

		public int MapId { get { return mMapId; } }
		public bool InitialDataLoaded { get { return mInitialDataLoaded; } }

		public override Context CurrentContext { get { return Context.Root.Get(META_INSTANCE_CONTEXT_STR + "." + mMapId); } }
		public override string ControllerTypeName { get { return "MetaController"; } }

		/// <summary>
		/// Makes a controller for each object of the map in the data store.
		/// </summary>
		public void LoadObjects()
		{
			foreach (string id in new List<string>(CurrentContext.Keys))
			{
				LoadObject(id);
			}
			mInitialDataLoaded = true;
		}

		/// <summary>
		/// Makes the controller of the object of that id in the data store, of its kind.
		/// </summary>
		public void LoadObject(string id)
		{
			string kind;
			CurrentContext.Get(id).TryGetValue("kind", out kind);
			MetaObjectController controller = Create(id, kind) as MetaObjectController;
			if (controller != null)
			{
				controller.Init(META_INSTANCE_CONTEXT_STR + "." + mMapId + "." + id);
			}
		}

		public List<T> FindAllObjectsOf<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (ObjectController obj in AllObjects)
			{
				T t = obj as T;
				if (t != null)
				{
					found.Add(t);
				}
			}
			return found;
		}

		/// <summary>
		/// The fleet of the level (and type, unless null) nearest the object; null for none.
		/// </summary>
		public MetaFleetController FindClosestFleetToObject(MetaObjectController obj, int fleetLevel, string type)
		{
			MetaFleetController closest = null;
			float best = float.MaxValue;
			foreach (MetaFleetController fleet in FindAllObjectsOf<MetaFleetController>())
			{
				if (fleet.Level != fleetLevel || (type != null && fleet.FleetType != type))
				{
					continue;
				}
				float d = Vector2.Distance(fleet.Pos, obj.Pos);
				if (d < best)
				{
					best = d;
					closest = fleet;
				}
			}
			return closest;
		}
	}
}
