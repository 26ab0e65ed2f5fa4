// Stands in for UnityEngine.Object: the base of engine objects. A destroyed object compares
// equal to null and tests false, as in Unity.
namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		private string mName;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject;
			return go != null ? go.CloneAt(position) : original;
		}

		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				obj.mDestroyed = true;
				obj.OnDestroyed();
			}
		}

		/// <summary>The stand-in has no scenes to load, so every object already outlives them.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		internal virtual void OnDestroyed()
		{
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		private static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.mDestroyed;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}
}
