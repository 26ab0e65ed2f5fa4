namespace Lib.Engine.Components
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Names the data store context that the context components on this object and its children
	/// read. A path that starts with '/' is from the root; any other is under the path of the
	/// nearest ContextPathComponent of the parents.
	/// </summary>
	public class ContextPathComponent : MonoBehaviour
	{
		[SerializeField]
		private string mPath = string.Empty;

		private ContextPathComponent mParent;

		/// <summary>
		/// Raised when this path or a parent's changes.
		/// </summary>
		public event Action OnContextChanged;

		public string Path
		{
			get { return mPath; }
			set
			{
				if (mPath != value)
				{
					mPath = value;
					ContextChanged();
				}
			}
		}

		public string FullContextPath
		{
			get
			{
				ContextPathComponent parent = Find(transform.parent);
				if (parent == null || mPath.StartsWith("/"))
				{
					return mPath.TrimStart('/');
				}
				string parentPath = parent.FullContextPath;
				if (mPath.Length == 0 || parentPath.Length == 0)
				{
					return parentPath + mPath;
				}
				return parentPath + "." + mPath;
			}
		}

		/// <summary>
		/// The nearest ContextPathComponent on t or its parents, or null.
		/// </summary>
		internal static ContextPathComponent Find(Transform t)
		{
			for (; t != null; t = t.parent)
			{
				ContextPathComponent path = t.GetComponent<ContextPathComponent>();
				if (path != null)
				{
					return path;
				}
			}
			return null;
		}

		private void ContextChanged()
		{
			if (OnContextChanged != null)
			{
				OnContextChanged();
			}
		}

		private void OnEnable()
		{
			mParent = Find(transform.parent);
			if (mParent != null)
			{
				mParent.OnContextChanged += ContextChanged;
			}
		}

		private void OnDisable()
		{
			if (mParent != null)
			{
				mParent.OnContextChanged -= ContextChanged;
			}
		}
	}

}
