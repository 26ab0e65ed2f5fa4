/*
 * Places a 2D display at its parent's position plus its indent and any keyframed offset, keeping
 * the result and its size in mArea. SetPosition and keyframe results both recompute x and y
 * through UpdateVisualPos. Keyframer results are routed by target name through a mapping built
 * lazily on the first result by the virtual CreateKeyframerMapping. The base class adds no
 * entries, so results are ignored unless a subclass maps itself or its children.
 */
using System.Collections.Generic;
using Lib.Core.Process;
using Lib.Engine.Graphics.Keyframer;
using UnityEngine;

namespace Lib.Engine.Graphics.Display
{
	/// <summary>
	/// Base of the 2D display tree. A display sits at its parent's position plus its indent (and
	/// any keyframed offset); mArea holds that position and its size. It is a keyframer target:
	/// each keyframe target is applied to the display of the tree mapped to its name.
	/// </summary>
	public class GfxDisplay : Disposable, IKeyframeTarget
	{
		protected Rect mArea;
		protected Vector2 mHotSpot;
		protected Rect mIndent;
		protected float mParentX;
		protected float mParentY;
		protected Vector2 mKeyframeOffset;
		protected float mScale = 1f;
		protected bool mVisible = true;
		protected Color32 mColor = new Color32(255, 255, 255, 255);
		protected float mDepth = -1f;
		protected string mText;

		public int StartingFrame;
		public float ParentDepth = -1f;

		/// <summary>
		/// Built once, on the first keyframer result, and never rebuilt here, so names that a
		/// subclass gains later are not found.
		/// </summary>
		private Dictionary<string, GfxDisplay> mKeyframerMapping;

		public virtual Rect Area { get { return mArea; } }
		public Vector2 HotSpot { get { return mHotSpot; } }
		public Vector2 Position { get { return new Vector2(mArea.x, mArea.y); } }
		public float Scale { get { return mScale; } }
		public string Text { get { return mText; } }

		public virtual bool ForceRefresh { set { } }
		public virtual bool IsLoaded { get { return true; } }
		public virtual bool Visible { get { return mVisible; } set { mVisible = value; } }
		public virtual Color32 Color { get { return mColor; } set { mColor = value; } }
		public virtual float Depth { get { return mDepth; } set { mDepth = value; } }

		public virtual void OnLoadedFromCache() { }
		public virtual void OnStoredInCache() { }
		public virtual void InitDisplay() { UpdateVisualPos(); }

		public void SetPosition(float x, float y)
		{
			mParentX = x;
			mParentY = y;
			UpdateVisualPos();
		}

		/// <summary>
		/// A zero width or height keeps the display's own size.
		/// </summary>
		public void SetIndent(float x, float y, float width, float height)
		{
			// The indent's x and y are only stored here and take effect at the next SetPosition or
			// InitDisplay, since the position is not recomputed.
			mIndent = new Rect(x, y, width, height);
			if (width > 0) { mArea.width = width; }
			if (height > 0) { mArea.height = height; }
		}

		protected virtual void UpdateVisualPos()
		{
			// Example: parent (100, 50), indent (10, 5) and keyframe offset (2, 0) put the area's
			// origin at (112, 55).
			mArea.x = mParentX + mIndent.x + mKeyframeOffset.x;
			mArea.y = mParentY + mIndent.y + mKeyframeOffset.y;
		}

		public virtual void SetSize(float width, float height)
		{
			mArea.width = width;
			mArea.height = height;
		}

		public virtual void SetText(string value) { mText = value; }
		public virtual void SetScale(float scale) { mScale = scale; }
		public virtual void SetInstanceData(Vector4 id) { }
		public virtual void SetContext(Lib.Engine.GameData.Context c) { }

		public virtual void CreateKeyframerMapping(ref Dictionary<string, GfxDisplay> mapping)
		{
		}

		protected void CreateKeyframerMappingThis(string name, ref Dictionary<string, GfxDisplay> mapping)
		{
			if (!string.IsNullOrEmpty(name))
			{
				mapping[name] = this;
			}
		}

		public void ApplyKeyframerResult(GfxKeyframeTarget target, GfxKeyframer.Result result)
		{
			if (mKeyframerMapping == null)
			{
				mKeyframerMapping = new Dictionary<string, GfxDisplay>();
				CreateKeyframerMapping(ref mKeyframerMapping);
			}
			GfxDisplay display;
			// A nameless target or a name missing from the mapping drops the result without
			// changing anything.
			if (target.Name == null || !mKeyframerMapping.TryGetValue(target.Name, out display))
			{
				return;
			}
			if (result.PosDirty)
			{
				// The keyframed position is an offset on top of the parent and indent, not an
				// absolute place; its z is ignored.
				display.mKeyframeOffset = new Vector2(result.Pos.x, result.Pos.y);
				display.UpdateVisualPos();
			}
			if (result.ScaleDirty)
			{
				display.SetScale(result.Scale);
			}
			if (result.ColorDirty)
			{
				// A keyframe of alpha alone keeps the display's own colour.
				Color32 color = result.Color;
				// An all-black keyframe colour means only alpha is applied. Example: a display at
				// (255, 128, 0, 255) given (0, 0, 0, 64) becomes (255, 128, 0, 64). A pure black
				// colour therefore cannot be keyframed.
				if (result.Color.r == 0f && result.Color.g == 0f && result.Color.b == 0f)
				{
					color.r = display.Color.r;
					color.g = display.Color.g;
					color.b = display.Color.b;
				}
				display.Color = color;
			}
		}
	}
}
