using System.Collections.Generic;
using Lib.Core.Utils;
using UnityEngine;

namespace Lib.Engine.Script
{
	/// <summary>
	/// The objects that scripts can find by their ScriptIDRoot name. One name may stand for
	/// several objects.
	/// </summary>
	public class ScriptIDRegistry : Singleton<ScriptIDRegistry>
	{
		private readonly Dictionary<string, List<GameObject>> mObjects = new Dictionary<string, List<GameObject>>();

		public void AddToRegistry(string name, GameObject obj)
		{
			List<GameObject> objects;
			if (!mObjects.TryGetValue(name, out objects))
			{
				objects = new List<GameObject>();
				mObjects.Add(name, objects);
			}
			if (!objects.Contains(obj))
			{
				objects.Add(obj);
			}
		}

		/// <summary>
		/// The objects registered under the name; empty where there are none.
		/// </summary>
		public IList<GameObject> GetObjects(string name)
		{
			List<GameObject> objects;
			return mObjects.TryGetValue(name, out objects) ? objects.ToArray() : new GameObject[0];
		}

		public void RemoveObject(string name, GameObject obj)
		{
			List<GameObject> objects;
			if (mObjects.TryGetValue(name, out objects) && objects.Remove(obj) && objects.Count == 0)
			{
				mObjects.Remove(name);
			}
		}
	}
}
