using System.Collections.Generic;
using Lib.Engine.Graphics.Fx;
using UnityEngine;
using UnityEngine.Rendering;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// A named layer of a render action: holds the fx sprite and trail batches drawn into it (one
	/// per atlas and blend mode) and the engine objects shown in it.
	/// </summary>
	public class GfxViewport
	{
		public class Properties
		{
			public CompareFunction FxDepthCompare = CompareFunction.Always;
		}

		public readonly string Name;
		public readonly GfxRenderAction RenderAction;
		public readonly int RenderQueue;
		public readonly int CullingLayer;
		public readonly Properties RenderProperties = new Properties();
		public readonly GameObject Root;

		/// <summary>
		/// What this viewport shows (shapes, fx, text): the green screen hides some of them.
		/// </summary>
		public bool ShapesVisible = true;
		public bool FxVisible = true;
		public bool FontsVisible = true;

		/// <summary>
		/// The material the viewport's shape lines are drawn with; null for the default.
		/// </summary>
		public Material ShapeLineMat;

		private readonly Dictionary<string, FxSpriteAtlasInstance> mFxSprites = new Dictionary<string, FxSpriteAtlasInstance>();
		private readonly Dictionary<string, FxTrailAtlasInstance> mFxTrails = new Dictionary<string, FxTrailAtlasInstance>();

		public GfxViewport(string name, GfxRenderAction ra, int renderQueue, int cullingLayer)
		{
			Name = name;
			RenderAction = ra;
			RenderQueue = renderQueue;
			CullingLayer = cullingLayer;
			Root = new GameObject(name);
			Root.transform.SetParent(ra.DebuggingGameObject.transform);
		}

		public FxSpriteAtlasInstance GetFxSpriteAtlasInstance(string atlasUrl, GfxTextureAtlas atlas, Gfx.AlphaBlend ab)
		{
			FxSpriteAtlasInstance inst;
			var key = atlasUrl + "#" + ab;
			if (!mFxSprites.TryGetValue(key, out inst))
			{
				inst = new FxSpriteAtlasInstance(atlas, this, ab, Root);
				mFxSprites[key] = inst;
			}
			return inst;
		}

		public FxTrailAtlasInstance GetFxTrailAtlasInstance(string atlasUrl, GfxTextureAtlas atlas, Gfx.AlphaBlend ab)
		{
			FxTrailAtlasInstance inst;
			var key = atlasUrl + "#" + ab;
			if (!mFxTrails.TryGetValue(key, out inst))
			{
				inst = new FxTrailAtlasInstance(atlas, this, ab, Root);
				mFxTrails[key] = inst;
			}
			return inst;
		}

		public void SetShapeVisibility(bool visible) { ShapesVisible = visible; }
		public void SetFxVisibility(bool visible) { FxVisible = visible; }
		public void SetFontVisibility(bool visible) { FontsVisible = visible; }

		public void AddUnityMesh(GameObject go, bool setLayer)
		{
			go.transform.SetParent(Root.transform);
			if (setLayer)
			{
				go.layer = CullingLayer;
			}
		}

		public void RemoveUnityMesh(GameObject go, bool setLayer)
		{
			if (go != null && go.transform.parent == Root.transform)
			{
				go.transform.SetParent(null);
			}
		}

		/// <summary>
		/// Builds every batch's geometry; returns the next free render order id.
		/// </summary>
		public int Render(GfxRenderAction ra, int renderOrderId)
		{
			foreach (var inst in mFxTrails.Values)
			{
				inst.Render(ra, renderOrderId++);
			}
			foreach (var inst in mFxSprites.Values)
			{
				inst.Render(ra, renderOrderId++);
			}
			return renderOrderId;
		}

		public void Dispose()
		{
			foreach (var inst in mFxSprites.Values) { inst.Dispose(); }
			foreach (var inst in mFxTrails.Values) { inst.Dispose(); }
			mFxSprites.Clear();
			mFxTrails.Clear();
			Object.Destroy(Root);
		}
	}
}
