using System;
using System.Collections.Generic;
using Game.Controllers;
using Lib.Core.Logging;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Makes and keeps the object controllers of one view: each kind of object is registered to a
	/// controller class, Create makes one for an id, and FindObj looks it up again.
	/// </summary>
	public abstract class GameController
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(GameController));

		private readonly Dictionary<string, Type> mTypes = new Dictionary<string, Type>();
		private Type mDefaultType;
		private Dictionary<string, ObjectController> mObjects = new Dictionary<string, ObjectController>();
		private List<ObjectController> mAllObjects = new List<ObjectController>();

		protected int mMapId;
		public Rect Bounds;

		public abstract Context CurrentContext { get; }
		public abstract string ControllerTypeName { get; }

		public List<ObjectController> AllObjects { get { return mAllObjects; } }

		public virtual void Init()
		{
			Clear();
		}

		public virtual void Dispose()
		{
			Clear();
		}

		/// <summary>
		/// Disposes every object made so far and forgets them.
		/// </summary>
		protected virtual void Clear()
		{
			foreach (ObjectController obj in mAllObjects)
			{
				obj.Dispose();
			}
			mObjects = new Dictionary<string, ObjectController>();
			mAllObjects = new List<ObjectController>();
		}

		/// <summary>
		/// The class made for kinds that nothing is registered to.
		/// </summary>
		protected void SetDefaultType<T>() where T : ObjectController, new()
		{
			mDefaultType = typeof(T);
		}

		/// <summary>
		/// Registers the class made for a kind; a kind already registered keeps its class unless
		/// replace is set.
		/// </summary>
		protected void Register<T>(string kind, bool replace) where T : ObjectController, new()
		{
			if (!replace && mTypes.ContainsKey(kind))
			{
				log.Warn("Kind ", kind, " is already registered to ", mTypes[kind].Name);
				return;
			}
			mTypes[kind] = typeof(T);
		}

		protected void RegisterMultiple<T>(string[] kinds) where T : ObjectController, new()
		{
			foreach (string kind in kinds)
			{
				Register<T>(kind, false);
			}
		}

		/// <summary>
		/// Makes the controller of the kind's class (or the default class) for the id, replacing
		/// one made before for the same id.
		/// </summary>
		public ObjectController Create(string id, string kind)
		{
			Type type;
			if (kind == null || !mTypes.TryGetValue(kind, out type))
			{
				type = mDefaultType;
			}
			if (type == null)
			{
				log.Error("No controller class for kind ", kind);
				return null;
			}
			ObjectController obj = (ObjectController)Activator.CreateInstance(type);
			obj.SetId(id);
			ObjectController old;
			if (mObjects.TryGetValue(id, out old))
			{
				mAllObjects.Remove(old);
			}
			mObjects[id] = obj;
			mAllObjects.Add(obj);
			return obj;
		}

		/// <summary>
		/// The controller made for the id, or null when there is none of that class.
		/// </summary>
		public T FindObj<T>(string id) where T : class
		{
			ObjectController obj;
			mObjects.TryGetValue(id, out obj);
			return obj as T;
		}
	}
}
