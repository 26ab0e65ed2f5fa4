// Stands in for UnityEngine.GameObject: a named object that holds components (found on it and its
// children too) and can be activated and deactivated with its children. Find looks a live, active
// object up by name among those made so far. AddComponent also takes a class's name, and adds
// first the components that the class's [RequireComponent] names and the object lacks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		private static readonly List<GameObject> sLive = new List<GameObject>();
		internal readonly List<Component> mComponents = new List<Component>();
		private readonly Transform mTransform;
		private bool mActiveSelf = true;

		/// <summary>The layer that cameras cull by; the stand-in only holds it.</summary>
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			lock (sLive)
			{
				sLive.Add(this);
			}
		}

		/// <summary>The first live, active object of that name, or null.</summary>
		public static GameObject Find(string name)
		{
			lock (sLive)
			{
				return sLive.Find(go => go.name == name && go.activeInHierarchy);
			}
		}

		public Transform transform
		{
			get { return mTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return mActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get { return mActiveSelf && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Object.Instantiate's copy, placed at the given position: the whole hierarchy (names,
		/// layers, active states, local positions, components), the scripts' serialized fields
		/// (public or [SerializeField]; the stand-ins' widgets, all their fields) copied, with
		/// references to objects inside the hierarchy pointed at their copies and lists copied.
		/// The copy is active (the stand-in's prefabs are inactive objects) and wakes once it is whole.
		/// </summary>
		internal GameObject CloneAt(Vector3 position)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			List<Component> originals = new List<Component>();
			GameObject copy = CopyHierarchy(copies, originals);
			foreach (Component c in originals)
			{
				CopyFields(c, (Component)copies[c], copies);
			}
			copy.transform.position = position;
			copy.SetActive(true);
			return copy;
		}

		private GameObject CopyHierarchy(Dictionary<Object, Object> copies, List<Component> originals)
		{
			GameObject copy = new GameObject(name);
			copy.mActiveSelf = false;
			copy.layer = layer;
			copy.transform.localPosition = mTransform.localPosition;
			copies[this] = copy;
			copies[mTransform] = copy.transform;
			foreach (Component c in mComponents)
			{
				if (c is Transform || c.mDestroyed) { continue; }
				copies[c] = copy.AddComponent(c.GetType());
				originals.Add(c);
			}
			foreach (Transform child in mTransform.Children)
			{
				GameObject childCopy = child.gameObject.CopyHierarchy(copies, originals);
				childCopy.transform.SetParent(copy.transform);
				childCopy.transform.localPosition = child.localPosition;
				childCopy.mActiveSelf = child.gameObject.mActiveSelf;
			}
			return copy;
		}

		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool script = !Resources.IsStandIn(t);
				foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (script && !Resources.IsSerialized(f)))
					{
						continue;
					}
					f.SetValue(to, CopyValue(f.GetValue(from), copies));
				}
			}
			Behaviour behaviour = to as Behaviour;
			if (behaviour != null)
			{
				behaviour.enabled = ((Behaviour)from).enabled;
			}
		}

		private static object CopyValue(object value, Dictionary<Object, Object> copies)
		{
			Object obj = value as Object;
			Object mapped;
			if (!ReferenceEquals(obj, null) && copies.TryGetValue(obj, out mapped))
			{
				return mapped;
			}
			System.Collections.IList list = value as System.Collections.IList;
			if (list == null || (!(value is Array) && !value.GetType().IsGenericType))
			{
				return value;
			}
			System.Collections.IList copy = value is Array ? (System.Collections.IList)((Array)value).Clone() : (System.Collections.IList)Activator.CreateInstance(value.GetType());
			for (int i = 0; i < list.Count; i++)
			{
				object item = CopyValue(list[i], copies);
				if (value is Array) { copy[i] = item; } else { copy.Add(item); }
			}
			return copy;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds the component class named (its name without namespace, in any loaded
		/// assembly); null when there is no such class.</summary>
		public Component AddComponent(string className)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (System.Reflection.ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t != null && t.Name == className && typeof(Component).IsAssignableFrom(t))
					{
						return AddComponent(t);
					}
				}
			}
			return null;
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!mComponents.Exists(c => required.m_Type0.IsInstanceOfType(c) && !c.mDestroyed))
				{
					AddComponent(required.m_Type0);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			mComponents.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				Engine.Register(mb);
				if (activeInHierarchy)
				{
					Wake(mb);
				}
			}
			return c;
		}

		public Component GetComponent(Type type)
		{
			return mComponents.Find(c => type.IsInstanceOfType(c) && !c.mDestroyed);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in mComponents)
			{
				T t = c as T;
				if (t != null && !c.mDestroyed)
				{
					return t;
				}
			}
			return null;
		}

		/// <summary>The live components of type T on this object and its children (inactive ones
		/// too when includeInactive is set), this object's first.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			AddComponentsInChildren(found, includeInactive);
			return found.ToArray();
		}

		private void AddComponentsInChildren<T>(List<T> found, bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in mComponents)
			{
				if (c is T && !c.mDestroyed)
				{
					found.Add((T)c);
				}
			}
			foreach (Transform child in mTransform.Children)
			{
				child.gameObject.AddComponentsInChildren(found, includeInactive);
			}
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			mActiveSelf = value;
			if (was != activeInHierarchy)
			{
				HierarchyActiveChanged(!was);
			}
		}

		private void HierarchyActiveChanged(bool nowActive)
		{
			foreach (Component c in mComponents.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.mDestroyed)
				{
					continue;
				}
				if (nowActive)
				{
					Wake(mb);
				}
				else if (mb.enabled)
				{
					Engine.Send(mb, "OnDisable");
				}
			}
			foreach (Transform child in mTransform.Children)
			{
				if (child.gameObject.mActiveSelf)
				{
					child.gameObject.HierarchyActiveChanged(nowActive);
				}
			}
		}

		private static void Wake(MonoBehaviour mb)
		{
			if (!mb.mAwake)
			{
				mb.mAwake = true;
				Engine.Send(mb, "Awake");
			}
			if (mb.enabled && !mb.mDestroyed)
			{
				Engine.Send(mb, "OnEnable");
			}
		}

		internal void RemoveComponent(Component c)
		{
			mComponents.Remove(c);
		}

		internal override void OnDestroyed()
		{
			lock (sLive)
			{
				sLive.Remove(this);
			}
			foreach (Transform child in mTransform.Children)
			{
				Destroy(child.gameObject);
			}
			foreach (Component c in mComponents.ToArray())
			{
				if (c != mTransform)
				{
					Destroy(c);
				}
			}
			mTransform.SetParent(null);
		}
	}
}
