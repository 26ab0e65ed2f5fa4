using System;
using System.Collections.Generic;
using Lib.Core.Process;
using Lib.Engine.Params;
using UnityEngine;

namespace Lib.Engine.Entity
{
	/// <summary>
	/// Base of the game's entities (objects placed in the world), made by EntityManager from the
	/// class name in their params. Entities form a tree: a parent holds its children in draw order.
	/// </summary>
	public class Entity : Disposable
	{
		private readonly List<Entity> mChildren = new List<Entity>();
		private Entity mParent;

		public string Id;
		public Vector2 Pos;

		/// <summary>
		/// The area that FindAt hits, relative to Pos.
		/// </summary>
		public Rect Area;

		/// <summary>
		/// The params the entity was made from; null for one made from a descriptor.
		/// </summary>
		public EntityParams Params;

		public Entity Parent { get { return mParent; } }
		public List<Entity> Children { get { return mChildren; } }

		public virtual void Init()
		{
		}

		public void AddChild(Entity child)
		{
			child.Unlink();
			child.mParent = this;
			mChildren.Add(child);
		}

		/// <summary>
		/// Takes the child out and puts it back before the first child that compares after it.
		/// </summary>
		public void ReInsertChild(Entity child, Comparison<Entity> compare)
		{
			child.Unlink();
			child.mParent = this;
			int i = 0;
			while (i < mChildren.Count && compare(mChildren[i], child) <= 0)
			{
				i++;
			}
			mChildren.Insert(i, child);
		}

		public void RemoveAllChildren()
		{
			foreach (Entity child in mChildren.ToArray())
			{
				child.Unlink();
			}
		}

		public void Unlink()
		{
			if (mParent != null)
			{
				mParent.mChildren.Remove(this);
				mParent = null;
			}
		}

		/// <summary>
		/// The topmost entity under this one (or this one) whose area holds the point; null for none.
		/// </summary>
		public Entity FindAt(float x, float y)
		{
			for (int i = mChildren.Count - 1; i >= 0; i--)
			{
				Entity found = mChildren[i].FindAt(x, y);
				if (found != null)
				{
					return found;
				}
			}
			return Area.width > 0f && Area.Contains(new Vector2(x - Pos.x, y - Pos.y)) ? this : null;
		}

		public override void Dispose()
		{
			Unlink();
			base.Dispose();
		}
	}
}
