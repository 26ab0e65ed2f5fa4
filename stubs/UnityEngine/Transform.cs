// Stands in for UnityEngine.Transform: the place of a GameObject in the hierarchy (parent and
// children).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private readonly List<Transform> mChildren = new List<Transform>();
		private Transform mParent;

		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return mChildren.Count; }
		}

		public Transform GetChild(int index)
		{
			return mChildren[index];
		}

		internal Transform[] Children
		{
			get { return mChildren.ToArray(); }
		}

		public void SetParent(Transform newParent)
		{
			if (mParent != null)
			{
				mParent.mChildren.Remove(this);
			}
			mParent = newParent;
			if (newParent != null)
			{
				newParent.mChildren.Add(this);
			}
		}
	}
}
