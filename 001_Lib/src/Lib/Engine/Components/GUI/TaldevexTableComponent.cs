/*
 * Lays out the UIWidget children of this object in a grid and sizes its own root widget to fit.
 * Reposition walks the cached child list and places active widgets row by row (Vertical) or column
 * by column (Horizontal), with m_Columns items per line and m_Padding between them. It then aligns
 * the table to the top-left of m_Panel and has any parent table lay itself out again. The child
 * list is rebuilt when its count differs from the transform's child count. RepositionIn defers a
 * layout by frames through Update, which switches the component off once nothing is pending.
 */
namespace Lib.Engine.Components.GUI
{
	using UnityEngine;       // Unity libs
	using System;
	using System.Collections.Generic;    // List<>
	using System.Linq;                   //  Extended LINQ string[],list<>

	using Lib.Core.Utils;                // Singleton

	[RequireComponent(typeof(UIWidget))]
	public class TaldevexTableComponent : MonoBehaviour
	{
		public enum Direction
		{
			Vertical,
			Horizontal
		}

		public enum Sorting
		{
			None,
			NameAscending,
			NameDescending,
		}

		[SerializeField]
		Direction m_Direction = Direction.Vertical;

		[SerializeField]
		Sorting m_Sorting = Sorting.None;

		/// <summary>
		/// Items per line before wrapping. Because the count check is &gt;=, both 0 and 1 put each
		/// item on its own line.
		/// </summary>
		[SerializeField]
		float m_Columns = 0.0f;

		[SerializeField]
		float m_Padding = 0.0f;

		[SerializeField]
		UIPanel m_Panel = null;

		/// <summary>
		/// When set, every child gathered by PopulateChildrenList is resized to this rect's width.
		/// </summary>
		[SerializeField]
		UIRect m_WidthRect = null;

		/// <summary>
		/// Laid out after this table so that it sees this table's new size.
		/// </summary>
		[SerializeField]
		TaldevexTableComponent m_ParentTable = null;

		UIWidget mRootWidget = null;
		List<UIWidget> mChildren = null;

		/// <summary>
		/// The pending flag and frame countdown written by RepositionIn and consumed by Update.
		/// </summary>
		bool mPendingUpdate = false;
		int mUpdateCount = -1;

		public TaldevexTableComponent ParentTable
		{
			get
			{
				return m_ParentTable;
			}
			set
			{
				m_ParentTable = value;
			}
		}

		/// <summary>
		/// -1 when no rect is set or it is neither a panel nor a widget.
		/// </summary>
		public int RectWidth
		{
			get
			{
				if (m_WidthRect != null)
				{
					if (m_WidthRect is UIPanel)
					{
						return (int)((UIPanel)m_WidthRect).width;
					}
					else if (m_WidthRect is UIWidget)
					{
						return ((UIWidget)m_WidthRect).width;
					}
				}
				return -1;
			}
		}

		public UIWidget RootWidget
		{
			get
			{
				if (mRootWidget == null)
				{
					mRootWidget = GetComponent<UIWidget>();
				}
				return mRootWidget;
			}
		}

		protected virtual void Awake()
		{
			// Removing the handler before adding it keeps it registered at most once.
			UICamera.onScreenResize -= HandleOnScreenResize;
			UICamera.onScreenResize += HandleOnScreenResize;

			if (m_Panel != null)
			{
				m_Panel.onChange += OnPanelChanged;
			}

			PopulateChildrenList();
			AlignToPanel();
			Reposition();
		}

		protected virtual void OnDestroy()
		{
			UICamera.onScreenResize -= HandleOnScreenResize;
			if (m_Panel != null)
			{
				m_Panel.onChange -= OnPanelChanged;
			}
		}
		private void OnEnable()
		{
			Reposition();
		}

		void Update()
		{
			if (mPendingUpdate)
			{
				mUpdateCount--;
				// With frames = 2 the first Update leaves 1 and the second reaches 0 and lays out.
				// A value of 0 or less lays out on the first Update.
				if (mUpdateCount <= 0)
				{
					mPendingUpdate = false;
					Reposition();
				}
			}
			else
			{
				// Nothing is pending, so the component turns itself off and Update stops running
				// until RepositionIn enables it.
				this.enabled = false;
			}
		}

		private void OnPanelChanged()
		{
			AlignToPanel();
		}

		private void HandleOnScreenResize()
		{
			Reposition();
			// Lays out now and again two frames later.
			RepositionIn(2);
		}

		private void PopulateChildrenList()
		{
			if (mChildren == null)
			{
				mChildren = new List<UIWidget>();
			}
			mChildren.Clear();

			// Children are resized only when m_WidthRect gives a usable width.
			int rectWidth = -1;
			if (m_WidthRect != null)
			{
				rectWidth = RectWidth;
			}

			for (int iChild = 0; iChild < transform.childCount; ++iChild)
			{
				var child = transform.GetChild(iChild);
				var go = child.gameObject;
				if (go != null)
				{
					UIWidget childWidget = go.GetComponent<UIWidget>();
					mChildren.Add(childWidget);
					if (rectWidth != -1)
					{
						childWidget.width = rectWidth;
					}
				}
				if (m_Sorting == Sorting.NameDescending)
				{
					// Sorts by GameObject name into a new list.
					mChildren = mChildren.OrderByDescending(o => o.name).ToList();
				}
				else if (m_Sorting == Sorting.NameAscending)
				{
					mChildren = mChildren.OrderBy(o => o.name).ToList();
				}
			}
		}

		public void AddChild(GameObject obj)
		{
			UIWidget w = obj.GetComponent<UIWidget>();
			// A child without a UIWidget is destroyed rather than added to the table.
			DebugUtils.Assert(w != null, "TaldevexTable requires all componets have UIWidgets on Root Item.  UIWidget is missing");
			if (w == null)
			{
				Destroy(obj);
				return;
			}
			Transform t = obj.transform;
			// The child is reparented with its local transform reset and put on the table's layer.
			// Neither add method lays the table out. A later Reposition sees matching counts and
			// keeps the list in the order children were added.
			t.parent = transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			obj.layer = gameObject.layer;
			AddChildWidget(w);
		}

		public void AddChildFromPrefab(GameObject prefab)
		{
			GameObject obj = NGUITools.AddChild(gameObject, prefab);
			UIWidget w = obj.GetComponent<UIWidget>();
			DebugUtils.Assert(w != null, "TaldevexTable requires all componets have UIWidgets on Root Item.  UIWidget is missing");
			if (w == null)
			{
				Destroy(obj);
				return;
			}
			AddChildWidget(w);
		}

		private void AddChildWidget(UIWidget w)
		{
			if (mChildren == null)
			{
				mChildren = new List<UIWidget>();
			}
			mChildren.Add(w);
		}
		
		[ContextMenu("test")]
		public void TestDelayedReposition()
		{
			RepositionIn(5);
		}

		public void RepositionIn(int frames)
		{
			// Enabling a disabled component runs OnEnable, which repositions at once, so the
			// delayed layout comes on top of that.
			this.enabled = true;
			mUpdateCount = frames;
			mPendingUpdate = true;
		}

		[ContextMenu("Full Reposition")]
		public void FullReposition()
		{
			// Drops destroyed entries, rebuilds the list (reapplying sorting and width) and lays
			// out.
			CheckNullItems();
			PopulateChildrenList();
			Reposition();
		}

		public void AlignToPanel()
		{
			if(m_Panel == null)
			{ 
				return;
			}
			var viewSize = m_Panel.GetViewSize();
			Vector3 v = transform.localPosition;
			// Puts the table's origin at the top-left of the panel's view. For a 400 x 300 view
			// with its clip centre at (0,0), the position is (-200, 150).
			v.x = (0f - viewSize.x) / 2f;
			v.y = (0f + viewSize.y) / 2f;
			v.x += m_Panel.baseClipRegion.x;
			v.y += m_Panel.baseClipRegion.y;
			transform.localPosition = v;
		}

		[ContextMenu("Reposition")]
		public void Reposition()
		{
			Vector2 pos = Vector2.zero;
			Vector2 sizes = Vector2.zero;

			int columnCount = 0;

			CheckNullItems();
			// The list is rebuilt only when its count no longer matches the transform's children,
			// as after children are added or removed outside AddChild.
			if (mChildren == null || transform.childCount != mChildren.Count)
			{
				PopulateChildrenList();
			}

			for (int iId = 0; iId < mChildren.Count; ++iId)
			{
				UIWidget child = mChildren[iId];
				// Inactive children keep their old position and take no space.
				if (child.isActiveAndEnabled)
				{
					var g = child.gameObject;
					Vector3 v = Vector3.zero;
					// Each child is placed at the cursor, and the cursor then moves for the next
					// one.
					v.x = pos.x;
					v.y = pos.y;

					sizes.x = Mathf.Max(sizes.x, child.width);
					sizes.y = Mathf.Max(sizes.y, child.height);

					// With 2 columns, 100 x 50 children and padding 10, the first child goes at
					// (0,0) and moves the cursor to (110,0). The second fills the row and moves
					// the cursor to (0,-60).
					if (m_Direction == Direction.Vertical)
					{
						// pos.y is zero or negative, so this is the depth of the current child's
						// bottom edge.
						sizes.y = Mathf.Max(sizes.y, Mathf.Abs(pos.y - child.height));
						columnCount++;
						if (columnCount >= m_Columns)
						{
							pos.y -= child.height + m_Padding;
							pos.x = 0.0f;
							columnCount = 0;
						}
						else
						{
							pos.x += child.width + m_Padding;
							sizes.x = Mathf.Max(sizes.x, pos.x + child.width);
						}
					}
					else
					{
						// Mirrors the vertical case: items stack downward, and a full column moves
						// the cursor right and back to the top.
						sizes.x = Mathf.Max(sizes.x, pos.x + child.width);
						columnCount++;
						if (columnCount >= m_Columns)
						{
							pos.x += child.width + m_Padding;
							pos.y = 0.0f;
							columnCount = 0;
						}
						else
						{
							pos.y -= child.height + m_Padding;
							sizes.y = Mathf.Max(sizes.y, Mathf.Abs(pos.y) + child.height);
						}
					}

					g.transform.localPosition = v;
				}
			}

			if (m_Direction == Direction.Vertical)
			{
				RootWidget.width = (int)sizes.x;
				RootWidget.height = (int)sizes.y;
			}
			else
			{
				RootWidget.width = (int)sizes.x;
				RootWidget.height = (int)sizes.y;
			}
		
			AlignToPanel();
			// Layout propagates upward so nested tables resize their parents.
			if (m_ParentTable != null)
			{
				m_ParentTable.Reposition();
			}
		}

		private void CheckNullItems()
		{
			if (mChildren == null)
				return;
			// Iterates backwards so RemoveAt does not shift entries still to be checked.
			for (int iId = mChildren.Count - 1; iId >= 0; --iId)
			{
				if (mChildren[iId] == null)
				{
					mChildren.RemoveAt(iId);
				}
			}
		}
	}

}
