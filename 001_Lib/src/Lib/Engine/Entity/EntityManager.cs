using System;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Descriptor;
using Lib.Engine.Params;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Lib.Engine.Entity
{
	/// <summary>
	/// Makes entities by class name: the name is the Entity subclass's name, with or without its
	/// namespace. An unknown name makes nothing and is logged as an error. Load makes one from an
	/// entity descriptor, LoadParams from an entity params file; either hands over null when it
	/// can't. A params file may name its params class ("ParamsClass", an EntityParams subclass, as
	/// a prefab names its script), which its other fields fill; the entity keeps its params.
	/// </summary>
	public class EntityManager : Singleton<EntityManager>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(EntityManager));

		private Entity mEntityRoot;

		/// <summary>
		/// The scene object that the entities' game objects go under (the Game's inspector field).
		/// </summary>
		public GameObject EntityGameObjectRoot { get; set; }

		/// <summary>
		/// The root of the entity tree (the game's entity from game/Game.txt hangs from it).
		/// </summary>
		public Entity EntityRoot
		{
			get
			{
				if (mEntityRoot == null)
				{
					mEntityRoot = new Entity();
					mEntityRoot.Id = "root";
				}
				return mEntityRoot;
			}
		}

		/// <summary>
		/// The entities run nothing on the scheduler, so a new one needs nothing moved to it.
		/// </summary>
		public void OnSchedulerRecreated()
		{
		}

		public Entity CreateEntity(string className, EntityParams entityParams)
		{
			foreach (var type in typeof(Entity).Assembly.GetTypes())
			{
				if ((type.Name == className || type.FullName == className) && typeof(Entity).IsAssignableFrom(type) && !type.IsAbstract)
				{
					Entity entity = (Entity)Activator.CreateInstance(type);
					if (entityParams != null)
					{
						entity.Area = entityParams.Area;
					}
					entity.Params = entityParams;
					return entity;
				}
			}
			log.Error("Unknown entity class: ", className);
			return null;
		}

		public void Load(string descrUrl, Call<Entity> onLoaded)
		{
			Entity entity = null;
			DescrManager.Inst.Load(descrUrl, Call<Descr>.Make(d =>
			{
				EntityDescr descr = d as EntityDescr;
				if (descr != null)
				{
					entity = descr.CreateEntity();
				}
			}));
			if (entity != null && onLoaded != null)
			{
				onLoaded.Process(entity);
			}
		}

		public void LoadParams(string paramsUrl, Call<Entity> onLoaded)
		{
			var asset = Resources.Load(paramsUrl.StripExtension(), typeof(TextAsset)) as TextAsset;
			if (asset == null)
			{
				log.Error("Entity params not found: ", paramsUrl);
				return;
			}
			var go = new GameObject(paramsUrl);
			string paramsClass = (string)JObject.Parse(asset.text)["ParamsClass"];
			EntityParams entityParams = (paramsClass == null ? null : go.AddComponent(paramsClass) as EntityParams) ?? go.AddComponent<EntityParams>();
			JsonConvert.PopulateObject(asset.text, entityParams);
			entityParams.ResourceName = paramsUrl;
			Entity entity = entityParams.CreateEntity();
			if (entity != null && onLoaded != null)
			{
				onLoaded.Process(entity);
			}
		}
	}
}
