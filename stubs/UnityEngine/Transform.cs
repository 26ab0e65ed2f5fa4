// Stands in for UnityEngine.Transform: the place of a GameObject in the hierarchy (parent and
// children) and its position.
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

		/// <summary>Position relative to the parent (translation only: the stand-in has no rotation or scale).</summary>
		public Vector3 localPosition;

		/// <summary>Held only: the stand-in computes no rotation or scale.</summary>
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return mParent != null ? mParent.position + localPosition : localPosition; }
			set { localPosition = mParent != null ? value - mParent.position : value; }
		}

		/// <summary>Maps world points into this transform's space: a move by -position.</summary>
		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.identity;
				Vector3 p = position;
				m.m03 = -p.x; m.m13 = -p.y; m.m23 = -p.z;
				return m;
			}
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
