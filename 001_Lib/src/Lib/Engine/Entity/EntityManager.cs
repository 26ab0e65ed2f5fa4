using System;
using Lib.Core.Logging;
using Lib.Core.Utils;
using Lib.Engine.Params;

namespace Lib.Engine.Entity
{
	/// <summary>
	/// Makes entities by class name: the name is the Entity subclass's name, with or without its
	/// namespace. An unknown name makes nothing and is logged as an error.
	/// </summary>
	public class EntityManager : Singleton<EntityManager>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(EntityManager));

		public Entity CreateEntity(string className, EntityParams entityParams)
		{
			foreach (var type in typeof(Entity).Assembly.GetTypes())
			{
				if ((type.Name == className || type.FullName == className) && typeof(Entity).IsAssignableFrom(type) && !type.IsAbstract)
				{
					return (Entity)Activator.CreateInstance(type);
				}
			}
			log.Error("Unknown entity class: ", className);
			return null;
		}
	}
}
