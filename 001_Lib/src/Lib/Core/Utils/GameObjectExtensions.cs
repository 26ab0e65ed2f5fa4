using Lib.Engine.Components;
using UnityEngine;

namespace Lib.Core.Utils
{
	/// <summary>
	/// The game's additions to UnityEngine.GameObject.
	/// </summary>
	public static class GameObjectExtensions
	{
		/// <summary>The object's component of type T, added first if it has none.</summary>
		public static T GetOrCreateComponent<T>(this GameObject go) where T : Component
		{
			T component = go.GetComponent<T>();
			return component != null ? component : go.AddComponent<T>();
		}

		/// <summary>
		/// Points the object (and so its children's context components) at the data store context
		/// with the full path.
		/// </summary>
		public static void SetContext(this GameObject go, string fullContextPath)
		{
			go.GetOrCreateComponent<ContextPathComponent>().Path = "/" + fullContextPath;
		}

		/// <summary>
		/// Rebinds every context component of the object and its children, inactive ones too, to
		/// the data as it is now.
		/// </summary>
		public static void ForceUpdateContext(this GameObject go)
		{
			foreach (ContextBindComponent c in go.GetComponentsInChildren<ContextBindComponent>(true))
			{
				c.ForceFullRebind();
			}
		}
	}
}
