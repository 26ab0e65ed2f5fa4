using System.Collections.Generic;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Descriptor;
using Game.Entity;
using Game.Params;
using Game.UIControllers.PersistentBaseHUD;
using Game.Visual;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine;
using Lib.Engine.Descriptor;
using Lib.Engine.GameData;
using Lib.Engine.Graphics;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Base of the game's views. Init sets up the game camera (with its ScrollCamera) and the two
	/// backdrop cameras, each with its render action; InitGfx makes the backdrop's viewports, and
	/// CreateHuds the view's HUDs. The view stays waiting for its visuals until IsLoaded. Dispose
	/// takes it down; DoneGfx releases what InitGfx made.
	/// </summary>
	public class CommonView : Disposable
	{
		private static Logger log = Log.GetLoggerForClass(typeof(CommonView));

		protected RootView mRootView;
		protected GameController mController;
		protected ViewDescr mDescriptor;

		protected Camera mGameCamera;
		protected Camera mBackgroundCamera;
		protected Camera mBackgroundPlanetCamera;
		protected GfxRenderAction mGameRenderAction;
		protected GfxRenderAction mBackgroundRenderAction;
		protected GfxRenderAction mBackgroundPlanetRenderAction;
		protected ScrollCamera mScrollCamera;

		protected BackgroundList mBackgrounds;
		protected RealtimeParameters<BackgroundParams> mBackgroundViewParams;
		protected List<PlanetMesh> mBackgroundPlanets = new List<PlanetMesh>();
		protected float mBackdropSizeMultiplier = 1f;
		protected float mBackdropSizeMultiplierInv = 1f;

		protected Lib.Engine.Entity.Entity mRootEntity;
		protected MultiStageCallback mViewDataLoaded;
		protected bool mWaitForVisualsToLoaded;
		protected bool mGreenScreen;
		protected VolumeShadow mVolumeShadow;
		protected readonly GfxLighting mLighting = new GfxLighting();

		private readonly Dictionary<string, GameObject> mHuds = new Dictionary<string, GameObject>();
		private readonly List<GfxViewport> mBackdropViewports = new List<GfxViewport>();
		private int mNextRenderQueue;

		public GameController Controller { get { return mController; } }
		public Lib.Engine.Entity.Entity RootEntity { get { return mRootEntity; } }
		public ScrollCamera ScrollCamera { get { return mScrollCamera; } }
		public Camera GameCamera { get { return mGameCamera; } }
		public GfxRenderAction GameRenderAction { get { return mGameRenderAction; } }
		public GfxLighting Lighting { get { return mLighting; } }
		public Dictionary<string, GameObject> Huds { get { return mHuds; } }
		public BackgroundList Backgrounds { get { return mBackgrounds; } }
		public bool WaitingForVisuals { get { return mWaitForVisualsToLoaded; } }

		public virtual CommonViewParams CommonViewParams()
		{
			return null;
		}

		/// <summary>
		/// Loaded once its backdrop is.
		/// </summary>
		public virtual bool IsLoaded
		{
			get { return IsBackgroundLoaded(); }
		}

		public virtual void Init(ViewDescr d, GameController controller)
		{
			mRootView = Singleton<RootView>.Inst;
			mDescriptor = d;
			mController = controller;
			mRootEntity = new Lib.Engine.Entity.Entity();
			mRootEntity.Id = "root";
			mWaitForVisualsToLoaded = true;
			mViewDataLoaded = MultiStageCallback.Create(GetType().Name, OnViewDataLoaded);

			SetupRenderAction("Game", out mGameCamera, out mGameRenderAction);
			mGameCamera.gameObject.AddComponent<ScrollCamera>();
			SetupRenderAction("Background", out mBackgroundCamera, out mBackgroundRenderAction);
			SetupRenderAction("BackgroundPlanet", out mBackgroundPlanetCamera, out mBackgroundPlanetRenderAction);
		}

		private void OnViewDataLoaded()
		{
			log.Info("View data loaded: ", GetType().Name);
		}

		/// <summary>
		/// The backdrop's viewports: small stars behind, then the planet.
		/// </summary>
		public virtual void InitGfx()
		{
			mBackdropViewports.Add(mBackgroundRenderAction.CreateViewport("bg_smallstars", 0));
			mBackdropViewports.Add(mBackgroundRenderAction.CreateViewport("background", 1));
			mBackdropViewports.Add(mBackgroundPlanetRenderAction.CreateViewport("backgroundPlanet", 0));
		}

		public virtual void InitPostGfx()
		{
		}

		/// <summary>
		/// Makes the HUDs that the view's params name and tells the root view they are ready.
		/// </summary>
		public void CreateHuds()
		{
			CommonViewParams p = CommonViewParams();
			if (p != null && p.Huds != null)
			{
				foreach (string name in p.Huds)
				{
					if (!mHuds.ContainsKey(name))
					{
						mHuds[name] = MakeHud(name);
					}
				}
			}
			mRootView.OnHudsCreated();
		}

		/// <summary>
		/// A copy of the HUD's prefab. The persistent HUD (the one with a BaseHudController) is
		/// made once and kept across views as the root view's HudController.
		/// </summary>
		private GameObject MakeHud(string name)
		{
			GameObject prefab = Resources.Load(name, typeof(GameObject)) as GameObject;
			if (prefab.GetComponent<BaseHudController>() != null && mRootView.HudController != null)
			{
				return mRootView.HudController.gameObject;
			}
			GameObject hud = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
			if (hud.GetComponent<BaseHudController>() != null)
			{
				mRootView.HudController = hud.GetComponent<BaseHudController>();
			}
			return hud;
		}

		/// <summary>
		/// The bone of that name inside the named HUD; null when there is none.
		/// </summary>
		public Transform GetBoneFromHud(string hudName, string boneName)
		{
			GameObject hud;
			if (hudName == null || !mHuds.TryGetValue(hudName, out hud) || hud == null)
			{
				return null;
			}
			return FindBone(hud.transform, boneName);
		}

		private static Transform FindBone(Transform t, string name)
		{
			if (t.gameObject.name == name)
			{
				return t;
			}
			for (int i = 0; i < t.childCount; i++)
			{
				Transform found = FindBone(t.GetChild(i), name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public virtual void DoneGfx()
		{
			Disposable.SafeDispose(ref mBackgrounds);
			Disposable.SafeDispose(ref mVolumeShadow);
			foreach (PlanetMesh pm in mBackgroundPlanets)
			{
				pm.Dispose();
			}
			mBackgroundPlanets.Clear();
			foreach (GameObject hud in mHuds.Values)
			{
				BaseHudController persistent = Singleton<RootView>.Inst.HudController;
				if (persistent == null || hud != persistent.gameObject)
				{
					Object.Destroy(hud);
				}
			}
			mHuds.Clear();
			foreach (GfxViewport vp in mBackdropViewports)
			{
				vp.RenderAction.RemoveViewport(vp);
			}
			mBackdropViewports.Clear();
		}

		/// <summary>
		/// A viewport of the game camera; viewports draw in the order they are made. A cached one
		/// (buildings, backdrop) is redrawn only every refresh frames.
		/// </summary>
		public GfxViewport CreateGameViewport(bool cached, string name, CullingLayer layer, int refresh, float x, float y, Material material)
		{
			return mGameRenderAction.CreateViewport(name, mNextRenderQueue++, x, y, null, cached, (int)layer);
		}

		public void RemoveViewport(ref GfxViewport vp)
		{
			if (vp != null)
			{
				vp.RenderAction.RemoveViewport(vp);
			}
			vp = null;
		}

		/// <summary>
		/// A camera on its own object and the render action of the same name.
		/// </summary>
		public static void SetupRenderAction(string name, out Camera camera, out GfxRenderAction renderAction)
		{
			camera = new GameObject(name).AddComponent<Camera>();
			renderAction = Gfx.Inst.GetRenderAction(name);
		}

		public static void UpdateCameraParameters(ScrollCamera scrollCamera, CameraParams cameraParams)
		{
			if (scrollCamera != null && cameraParams != null)
			{
				scrollCamera.ApplyParams(cameraParams);
			}
		}

		/// <summary>
		/// Sets the light from its params; a sector colour given for the sector index wins over the
		/// plain colour.
		/// </summary>
		public static void UpdateLight(GameObject lightObject, LightParams lightParams, int sectorIndex)
		{
			Light light = lightObject.GetComponent<Light>();
			if (light == null || lightParams == null)
			{
				return;
			}
			Color[] sectorColors = lightParams.SectorColors;
			light.color = sectorColors != null && sectorIndex >= 0 && sectorIndex < sectorColors.Length ? sectorColors[sectorIndex] : lightParams.Color;
			light.intensity = lightParams.Intensity;
			lightObject.transform.rotation = Quaternion.Euler(lightParams.Rotation.x, lightParams.Rotation.y, lightParams.Rotation.z);
		}

		public void UpdateLighting(LightingParams lighting)
		{
			if (lighting != null)
			{
				mLighting.TintColorShadow = lighting.TintShadow;
				mLighting.TintColorHighlight = lighting.TintHighlight;
			}
		}

		/// <summary>
		/// The sector of the player's home (map ids X00 are sector X).
		/// </summary>
		public int GetSectorIndex()
		{
			return mRootView.HomeSector / 100;
		}

		public bool IsBackgroundLoaded()
		{
			return mBackgrounds != null;
		}

		public void InitBackground(BackgroundViewportsParams backgroundParams, bool keepOld)
		{
			if (!keepOld)
			{
				Disposable.SafeDispose(ref mBackgrounds);
			}
			mBackgrounds = new BackgroundList(backgroundParams);
		}

		public virtual void ReloadBackground()
		{
		}

		public virtual void Clear()
		{
		}

		/// <summary>
		/// Called as the root view lets go of the view.
		/// </summary>
		public virtual void DestroySelf()
		{
			mRootView = null;
		}

		public override void Dispose()
		{
			if (mViewDataLoaded != null && !mViewDataLoaded.IsDone)
			{
				mViewDataLoaded.Dispose();
			}
			mViewDataLoaded = null;
			Disposable.SafeDispose(ref mRootEntity);
			TakeDown(ref mGameCamera, ref mGameRenderAction);
			TakeDown(ref mBackgroundCamera, ref mBackgroundRenderAction);
			TakeDown(ref mBackgroundPlanetCamera, ref mBackgroundPlanetRenderAction);
			// The viewports' atlas instances went with the render actions: the effects drop theirs.
			Gfx.Inst.FxManager.Reset();
			base.Dispose();
		}

		private static void TakeDown(ref Camera camera, ref GfxRenderAction renderAction)
		{
			if (camera != null)
			{
				Object.Destroy(camera.gameObject);
			}
			camera = null;
			if (renderAction != null)
			{
				renderAction.Reset();
				Gfx.Inst.DeRegisterRenderAction(renderAction);
			}
			renderAction = null;
		}

		/// <summary>
		/// A base line of the server, "s|i|f|b,instance,property,value", sets the property of the
		/// instance in the data store (instances.&lt;instance&gt;.&lt;property&gt;).
		/// </summary>
		public virtual void DispatchBase(string[] tokens)
		{
			if (tokens.Length >= 4)
			{
				SetProperty("instances." + tokens[1] + "." + tokens[2], tokens);
			}
		}

		/// <summary>
		/// Sets the value of a property line "s|i|f|b,instance,property,value" at the path of the
		/// data store; false for a line of another kind.
		/// </summary>
		protected static bool SetProperty(string path, string[] tokens)
		{
			switch (tokens[0])
			{
				case "s": Context.Root[path] = string.Join(",", tokens, 3, tokens.Length - 3); return true;
				case "i": Context.Root[path] = int.Parse(tokens[3]); return true;
				case "f": Context.Root[path] = float.Parse(tokens[3], System.Globalization.CultureInfo.InvariantCulture); return true;
				case "b": Context.Root[path] = tokens[3] == "1" || tokens[3] == "true"; return true;
			}
			return false;
		}

		/// <summary>
		/// An event line "&lt;kind&gt;,&lt;id&gt;,&lt;event&gt;..." goes to the module it names.
		/// </summary>
		public virtual void DispatchEvent(string[] tokens)
		{
			if (mController == null || tokens.Length < 2)
			{
				return;
			}
			ModuleController module = mController.FindObj<ModuleController>(tokens[1]);
			if (module != null)
			{
				module.DispatchEvent(tokens);
			}
		}

		public virtual void OnGUI()
		{
		}

		public virtual bool OnUpdate(float dt)
		{
			UpdateCameraBackground(dt);
			if (mVolumeShadow != null)
			{
				mVolumeShadow.Update();
			}
			return false;
		}

		/// <summary>
		/// The green screen hides the backdrop's viewports (for recording).
		/// </summary>
		public virtual void ToggleGreenScreen()
		{
			mGreenScreen = !mGreenScreen;
			foreach (GfxViewport vp in mBackdropViewports)
			{
				vp.SetShapeVisibility(!mGreenScreen);
				vp.SetFxVisibility(!mGreenScreen);
			}
		}

		public virtual void UpdateCameraBackground(float dt)
		{
		}

		/// <summary>
		/// The entity shown for the controller; null for none.
		/// </summary>
		public object GetEntityFromController(object controller)
		{
			return controller == null || mRootEntity == null ? null : FindControlled(mRootEntity, controller);
		}

		private static ControlledEntity FindControlled(Lib.Engine.Entity.Entity e, object controller)
		{
			ControlledEntity ce = e as ControlledEntity;
			if (ce != null && ce.Controller == controller)
			{
				return ce;
			}
			foreach (Lib.Engine.Entity.Entity child in e.Children)
			{
				ControlledEntity found = FindControlled(child, controller);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
