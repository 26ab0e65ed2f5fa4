using System.Collections.Generic;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Descriptor;
using Lib.Engine.Graphics.Fx;
using UnityEngine;
using UnityEngine.Rendering;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// The graphics system: its render actions and their viewports, the texture atlases shared by
	/// displays, the fx manager, quality settings and parametric curves. Render updates the fx and
	/// then has every render action build its geometry (nothing is drawn by this build's engine).
	/// </summary>
	public class Gfx : Singleton<Gfx>
	{
		public enum AlphaBlend
		{
			Lerp,
			Add,
		}

		public static int RenderCallCount;
		public static int FxSpritesRenderedCount;

		private readonly List<GfxRenderAction> mRenderActions = new List<GfxRenderAction>();
		private readonly Dictionary<string, GfxTextureAtlas> mTextureAtlases = new Dictionary<string, GfxTextureAtlas>();
		private FxManager mFxManager;
		private readonly ParametricCurves mParametricCurves = new ParametricCurves();
		private readonly List<string> mFonts = new List<string>();
		private Lib.Core.Profile.PerformanceSample mRenderSample;

		/// <summary>
		/// Sets up the render's profiling sample under the game update's.
		/// </summary>
		public void Init(Lib.Core.Profile.PerformanceSample parentSample)
		{
			mRenderSample = Lib.Core.Profile.PerformanceManager.Inst.CreatePerformanceSample("Gfx.Render", parentSample);
		}

		/// <summary>
		/// The fonts the game's texts use, by name.
		/// </summary>
		public void RegisterFont(string name)
		{
			if (!mFonts.Contains(name))
			{
				mFonts.Add(name);
			}
		}

		/// <summary>
		/// Drops the shared texture atlases (a reload makes them again on use).
		/// </summary>
		public void UnloadTextures()
		{
			mTextureAtlases.Clear();
		}

		public FxManager FxManager
		{
			get
			{
				if (mFxManager == null)
				{
					mFxManager = new FxManager();
				}
				return mFxManager;
			}
		}

		public GfxQualitySettings QualitySettings { get { return GfxQualitySettings.Inst; } }

		public ParametricCurves ParametricCurves { get { return mParametricCurves; } }

		public int RenderWidth { get { return Screen.width; } }
		public int RenderHeight { get { return Screen.height; } }

		/// <summary>
		/// The render action of that name, made on first use.
		/// </summary>
		public GfxRenderAction GetRenderAction(string name)
		{
			foreach (var ra in mRenderActions)
			{
				if (ra.Name == name)
				{
					return ra;
				}
			}
			var created = new GfxRenderAction(name);
			mRenderActions.Add(created);
			return created;
		}

		public void DeRegisterRenderAction(GfxRenderAction ra)
		{
			mRenderActions.Remove(ra);
		}

		/// <summary>
		/// Null when no render action has a viewport of that name.
		/// </summary>
		public GfxViewport GetViewport(string name)
		{
			foreach (var ra in mRenderActions)
			{
				var vp = ra.FindViewport(name);
				if (vp != null)
				{
					return vp;
				}
			}
			return null;
		}

		/// <summary>
		/// One atlas per URL, shared by every display that draws from it.
		/// </summary>
		public GfxTextureAtlas GetTextureAtlas(string url, AtlasBaseDescr descr)
		{
			GfxTextureAtlas atlas;
			if (url == null)
			{
				return null;
			}
			if (!mTextureAtlases.TryGetValue(url, out atlas))
			{
				atlas = new GfxTextureAtlas(url, descr);
				mTextureAtlases[url] = atlas;
			}
			return atlas;
		}

		/// <summary>
		/// Makes the named shape in the named viewport and hands it over; the stand-in engine
		/// draws nothing, so the shape is ready at once.
		/// </summary>
		public void CreateShape(string name, string viewportName, Call<GfxShape> onLoaded)
		{
			var shape = new GfxShape(name, GetViewport(viewportName));
			if (onLoaded != null)
			{
				onLoaded.Process(shape);
			}
		}

		/// <summary>
		/// Switches the screen between full screen and windowed.
		/// </summary>
		public void ToggleFullScreen()
		{
			Screen.fullScreen = !Screen.fullScreen;
		}

		public Material GetMaterialTemplate(string name)
		{
			return new Material(name) { name = name };
		}

		public void Render(float dt)
		{
			if (mRenderSample != null)
			{
				mRenderSample.Start();
			}
			if (mFxManager != null)
			{
				mFxManager.Update(dt);
			}
			for (int i = 0; i < mRenderActions.Count; i++)
			{
				mRenderActions[i].Render();
			}
			if (mRenderSample != null)
			{
				mRenderSample.Stop();
			}
		}

		/// <summary>
		/// A viewport whose name holds "add" blends additively.
		/// </summary>
		public static AlphaBlend AlphaBlendFromName(string name)
		{
			return name != null && name.IndexOf("add") >= 0 ? AlphaBlend.Add : AlphaBlend.Lerp;
		}

		public static void SetMaterialAlphaBlendMode(Material m, AlphaBlend ab)
		{
			m.SetInt("_AlphaBlend", (int)ab);
		}

		public static void SetMaterialZTest(Material m, CompareFunction zTest)
		{
			m.SetInt("_ZTest", (int)zTest);
		}
	}
}
