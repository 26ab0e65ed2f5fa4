using System;
using System.Collections.Generic;
using Game.Controllers.Base;
using Game.Controllers.Base.ModuleStates;
using Lib.Engine.GameData;

namespace Game.Controllers
{
	/// <summary>
	/// The controller of a player's base: the tags of every kind of base module, the base's objects
	/// by kind, and its running constructions.
	/// </summary>
	public class BaseController : GameController
	{
		public const string BASE_INSTANCE_CONTEXT_STR = "instances.base";

		public static readonly string[] MODULE_TAGS_ALL = new string[] { "Module", "Outpost" };

		public override Context CurrentContext { get { return Context.Root.Get(BASE_INSTANCE_CONTEXT_STR); } }
		public override string ControllerTypeName { get { return "BaseController"; } }

		private readonly Dictionary<string, ObjectController> mMainObjects = new Dictionary<string, ObjectController>();
		private bool mInitialDataLoaded;

		/// <summary>
		/// True once the base's objects have been made from the data store.
		/// </summary>
		public bool InitialDataLoaded { get { return mInitialDataLoaded; } }
		private readonly Dictionary<string, ModuleController> mQueues = new Dictionary<string, ModuleController>();

		public event Action<BaseObjectController> OnNewBaseObject;
		public event Action<ObjectController> OnNewObject;
		public event Action<ModuleController, ProgressState, string> OnModuleStartConstruction;
		public event Action<ModuleController, string> OnModuleStopConstruction;

		public BaseController()
		{
			SetDefaultType<BaseObjectController>();
			RegisterMultiple<ModuleController>(MODULE_TAGS_ALL);
			Register<ModuleController>("ShipFactory", false);
			Register<BasePlayerInfoController>("PlayerInfo", false);
			Register<MissionsController>("Missions", false);
			Register<BaseShipController>("Ship", false);
			Register<EditHullController>("EditHull", false);
			Register<BlueprintController>("Blueprint", false);
		}

		/// <summary>
		/// Makes the base's object of the kind for the id, on its node of the base's instance data;
		/// it is the base's main object of its kind ("ShipFactory", "PlayerInfo", ...). Listeners
		/// hear of each new object (OnNewObject), and apart of each new base object that isn't a
		/// module (OnNewBaseObject).
		/// </summary>
		public ObjectController CreateBaseObject(string id, string kind)
		{
			ObjectController obj = Create(id, kind);
			obj.SetContext(BASE_INSTANCE_CONTEXT_STR + "." + id);
			mMainObjects[kind] = obj;
			if (OnNewObject != null)
			{
				OnNewObject(obj);
			}
			BaseObjectController baseObj = obj as BaseObjectController;
			if (baseObj != null && OnNewBaseObject != null)
			{
				OnNewBaseObject(baseObj);
			}
			return obj;
		}

		/// <summary>
		/// Makes a controller for each base instance in the data store (ids that start with a
		/// digit) that has none yet, of the instance's "kind".
		/// </summary>
		public void RefreshInstancesContext()
		{
			Context instances = CurrentContext;
			foreach (string id in new List<string>(instances.Keys))
			{
				if (id.Length > 0 && char.IsDigit(id[0]) && FindObj(id) == null)
				{
					string kind;
					instances.Get(id).TryGetValue("kind", out kind);
					CreateBaseObject(id, kind ?? string.Empty);
				}
			}
			mInitialDataLoaded = true;
		}

		/// <summary>
		/// The player's blueprint of the type ("BLU_..."), or null when the player has none.
		/// </summary>
		public BlueprintController GetBlueprint(string blueprintType)
		{
			foreach (BlueprintController bp in FindAllObjectsOf<BlueprintController>())
			{
				if (bp.BlueprintType == blueprintType)
				{
					return bp;
				}
			}
			return null;
		}

		public ObjectController GetMainBaseObject(string kind)
		{
			ObjectController obj;
			mMainObjects.TryGetValue(kind, out obj);
			return obj;
		}

		public ObjectController FindObj(string id)
		{
			return FindObj<ObjectController>(id);
		}

		public T[] FindAllObjectsOf<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (ObjectController obj in AllObjects)
			{
				if (obj is T)
				{
					found.Add(obj as T);
				}
			}
			return found.ToArray();
		}

		public T FindFirstObj<T>() where T : class
		{
			T[] found = FindAllObjectsOf<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// A construction starts in the module on the named build queue.
		/// </summary>
		public void StartConstruction(ModuleController module, ProgressState state, string queue)
		{
			mQueues[queue] = module;
			if (OnModuleStartConstruction != null)
			{
				OnModuleStartConstruction(module, state, queue);
			}
		}

		public void StopConstruction(ModuleController module, string queue)
		{
			mQueues.Remove(queue);
			if (OnModuleStopConstruction != null)
			{
				OnModuleStopConstruction(module, queue);
			}
		}

		/// <summary>
		/// The data store path of the build timer of the construction that ends first (least
		/// "build.timeLeft" of its module), or an empty string when nothing is being built.
		/// </summary>
		public string GetShortestQueue()
		{
			string shortest = string.Empty;
			int least = int.MaxValue;
			foreach (ModuleController module in mQueues.Values)
			{
				int timeLeft = module.CurrentContext.GetValueOrElse("build.timeLeft", int.MaxValue);
				if (shortest.Length == 0 || timeLeft < least)
				{
					least = timeLeft;
					shortest = module.FullContextStr + ".build";
				}
			}
			return shortest;
		}
	}
}
