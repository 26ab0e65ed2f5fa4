using System.Collections.Generic;
using Lib.Engine.Descriptor;
using Lib.Engine.Params;
using UnityEngine;

namespace Lib.Engine.Graphics.Display
{
	/// <summary>
	/// A display that shows one entry of a sprite atlas: its size is the entry's first sprite
	/// (unless its area or indent gives one), and an animator, if it has one, picks the frame.
	/// </summary>
	public class GfxSprite : GfxDisplay
	{
		public GfxSpriteAtlasInstance SpriteAtlasInstance;
		public FrameAnimator Animator;
		public bool IsMirrored;
		public string CacheAnimationTimelineKey;

		private string mViewport;
		private string mAtlasKey;
		private string mKeyframerName;
		private GfxTextureAtlasInfo mAtlasInfo;

		public string Viewport { get { return mViewport; } }

		/// <summary>
		/// The atlas entry's sprites; null while the atlas has no such entry.
		/// </summary>
		public GfxTextureAtlasInfo AtlasInfo
		{
			get
			{
				if (mAtlasInfo == null && SpriteAtlasInstance != null && SpriteAtlasInstance.TextureAtlas != null)
				{
					mAtlasInfo = SpriteAtlasInstance.TextureAtlas.GetInfo(mAtlasKey, false);
				}
				return mAtlasInfo;
			}
		}

		/// <summary>
		/// The sprite now shown: the animator's frame, or the starting frame.
		/// </summary>
		public SpriteInfoParams CurrentSprite
		{
			get { return AtlasInfo != null ? AtlasInfo.GetInfo(Animator != null ? Animator.CurrentFrame : StartingFrame) : new SpriteInfoParams(); }
		}

		public void Init(string viewport, string url, GfxSpriteAtlasInstance atlasInstance, BitmapDescr descr)
		{
			mViewport = viewport ?? descr.Viewport;
			mAtlasKey = descr.Key;
			mKeyframerName = descr.KeyframerName;
			SpriteAtlasInstance = atlasInstance ?? new GfxSpriteAtlasInstance(Gfx.Inst.GetTextureAtlas(url, descr), mViewport);
			mHotSpot = descr.HotSpot.Val;
			mArea = descr.Area.Val;
			mDepth = descr.Depth;

			var frameBitmap = descr as FrameBitmapDescr;
			if (frameBitmap != null)
			{
				Animator = new FrameAnimator();
				Animator.Init(frameBitmap, AtlasInfo != null ? AtlasInfo.Count : 1);
			}
		}

		public void Init(string viewport, string atlasUrl, string atlasKey, GfxSpriteAtlasInstance atlasInstance, DisplayParams displayParams)
		{
			mViewport = viewport ?? displayParams.BitmapParams.Viewport;
			mAtlasKey = atlasKey;
			SpriteAtlasInstance = atlasInstance ?? new GfxSpriteAtlasInstance(Gfx.Inst.GetTextureAtlas(atlasUrl, displayParams.AtlasDescr), mViewport);
			mHotSpot = displayParams.BitmapParams.HotSpot;
			mArea = displayParams.BitmapParams.Area;
			mDepth = displayParams.BitmapParams.Depth;
		}

		public void InitAnimator(DisplayParams displayParams)
		{
			Animator = new FrameAnimator();
			Animator.Init(displayParams, AtlasInfo != null ? AtlasInfo.Count : 1);
		}

		public override void InitDisplay()
		{
			if (Animator != null && StartingFrame > 0)
			{
				Animator.CurrentFrame = StartingFrame % Animator.NumFrames;
			}
			if ((mArea.width <= 0 || mArea.height <= 0) && AtlasInfo != null && AtlasInfo.Count > 0)
			{
				var sprite = AtlasInfo.GetInfo(0);
				mArea.width = sprite.Width;
				mArea.height = sprite.Height;
			}
			base.InitDisplay();
		}

		/// <summary>
		/// A sprite keeps the size of its image; the container's size does not stretch it.
		/// </summary>
		public override void SetSize(float width, float height)
		{
		}

		public override bool IsLoaded
		{
			get { return SpriteAtlasInstance != null && SpriteAtlasInstance.TextureAtlas != null && SpriteAtlasInstance.TextureAtlas.AtlasBase != null && SpriteAtlasInstance.TextureAtlas.AtlasBase.Texture != null; }
		}

		public override float Depth
		{
			get { return ParentDepth != -1f ? ParentDepth : mDepth; }
			set { mDepth = value; }
		}

		/// <summary>
		/// Advances the animator; true when the frame changed.
		/// </summary>
		public bool Animate(float dt)
		{
			return Animator != null && Animator.Update(dt);
		}

		public override void CreateKeyframerMapping(ref Dictionary<string, GfxDisplay> mapping)
		{
			CreateKeyframerMappingThis(mKeyframerName, ref mapping);
		}

		public override void Dispose()
		{
			if (SpriteAtlasInstance != null)
			{
				SpriteAtlasInstance.Dispose();
				SpriteAtlasInstance = null;
			}
			base.Dispose();
		}
	}
}
