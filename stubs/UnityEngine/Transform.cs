// Stands in for UnityEngine.Transform: the place of a GameObject in the hierarchy (parent and
// children), its position and its rotation (which turns forward only).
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

		/// <summary>The world rotation (the parents' rotations and the local one); it turns forward only.</summary>
		public Quaternion rotation
		{
			get { return mParent != null ? mParent.rotation * localRotation : localRotation; }
			set { localRotation = mParent != null ? Quaternion.Inverse(mParent.rotation) * value : value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Turns by angle degrees about the axis, in the transform's own space.</summary>
		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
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
