/*
 * Builds and runs the isometric game scene for a base or a battle. Init loads realtime view
 * parameters, creates the iso transform, viewports, shield cameras, lights, background, sun and
 * two entity layers, then sends each existing controller object through the same load path used
 * for new ones. Each load is asynchronous and keyed on a URL taken from the controller's context.
 * Its callback checks that the controller and the view are still alive, then puts modules and
 * bonus nodes into a draw-ordered module layer and ships into a ship layer, keeping mModules,
 * mBonusNodes and mAllShips in step with disposal handlers. OnUpdate polls IsLoaded to drop the
 * loading screen once, then drives lighting, planet spin, the power grid, debug grid lines and
 * per-frame shield render textures.
 */
using Game.Controllers;
using Game.Controllers.Base;
using Game.Controllers.Combat;
using Game.Controllers.Interfaces;
using Game.Descriptor;
using Game.Entity;
using Game.Entity.Base;
using Game.Entity.Combat;
using Game.Params;
using Game.Visual;
using Lib.Core.Data;
using Lib.Core.Logging;
using Lib.Core.Math;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine;
using Lib.Engine.Descriptor;
using Lib.Engine.Entity;
using Lib.Engine.GameData;
using Lib.Engine.Graphics;
using Lib.Engine.Graphics.Display;
using Lib.Engine.Params;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using ShieldType = Game.Visual.ShieldMesh.ShieldType;

namespace Game
{
    public class GameView : CommonView
    {
        /// <summary>
        /// Realtime-reloadable view parameters, created at the start of Init and disposed in
        /// DoneGfx. They are read every frame for lighting, planet spin and background scrolling.
        /// </summary>
        protected RealtimeParameters<GameViewParams> mGameViewParams;
        private GameViewDescr mGameViewDescr;
        private bool mGridBoundsVisible = false;
        /// <summary>
        /// Turned on in InitGfx right before SetHomePlanetContext can start a planet mesh load.
        /// </summary>
        protected bool mReadyForPlanetMesh;
        /// <summary>
        /// Set once a home planet load starts and never cleared in this class. It blocks a second
        /// load and makes IsLoaded wait until mMainPlanet arrives.
        /// </summary>
        private bool mLoadingPlanetMesh;
        /// <summary>
        /// Home planet mesh. It is first the LOD mesh, then replaced by the full mesh when that
        /// load completes, whichever order they arrive in.
        /// </summary>
        private PlanetMesh mMainPlanet;
        private GameObject mMainDirectionalLight;
        private GameObject mGameLight;
        protected PlanetMesh mSunMesh;

        //Shield Rendering Components!
        protected GfxRenderAction mShieldBuildingRenderAction = null;
        protected GfxRenderAction mShieldShipRenderAction = null;
        /// <summary>
        /// Both shield cameras copy the game camera every frame in UpdateShieldRendering and render
        /// into the two temporary textures below.
        /// </summary>
        protected Camera mShieldBuildingCamera = null;
        protected Camera mShieldShipCamera = null;
        protected GfxViewport mViewportShieldBuilding = null;
        protected GfxViewport mViewportShieldShip = null;
        /// <summary>
        /// Temporary textures at a quarter of the render size, taken anew each combat frame and
        /// returned in ReleaseShieldRTs. Null whenever none is held.
        /// </summary>
        protected RenderTexture mRTShieldBuilding = null;
        protected RenderTexture mRTShieldShip = null;

        protected Material mShapeLineVertColor = null;
        
        /// <summary>
        /// Created in InitGfx on the buildingstop4 viewport. It receives the building shield
        /// texture on each frame that one is made.
        /// </summary>
        public ShieldMesh mShieldMesh = null;

        public Material mModuleMaterial = null;
        /// <summary>
        /// Both layers sit under the root entity and share the game render action. Modules and
        /// bonus nodes are reinserted by draw order; ships are added as they load.
        /// </summary>
        private Lib.Engine.Entity.Layer mModuleEntityLayer = null;
        private Lib.Engine.Entity.Layer mShipEntityLayer = null;

        /// <summary>
        /// Created in InitGfx. Several are also found by name there, such as the targets of the
        /// grid bounds and mining arm shapes.
        /// </summary>
        protected GfxViewport mViewportBackgroundTop = null;
        protected GfxViewport mViewportBuildingsBotMinus1 = null;
        protected GfxViewport mViewportBuildingsBot = null;
        protected GfxViewport mViewportBuildingsMinus1 = null;
        protected GfxViewport mViewportBuildings = null;
        protected GfxViewport mViewportBuildingsTop = null;
        protected GfxViewport mViewportBuildingsTopD1 = null;
        protected GfxViewport mViewportBuildingsTopD2 = null;
        protected GfxViewport mViewportBuildingsTopD3 = null;
        protected GfxViewport mViewportBuildingsTopD4 = null;
        protected GfxViewport mViewportBuildingsTopD5 = null;
        protected GfxViewport mViewportBuildingsTop1 = null;
        protected GfxViewport mViewportBuildingsTop2 = null;
        protected GfxViewport mViewportBuildingsTop3 = null;
        protected GfxViewport mViewportBuildingsTop4 = null;
        protected GfxViewport mViewportBuildingsTop0 = null;
        protected GfxViewport mViewportShipsBot = null;
        protected GfxViewport mViewportShips = null;
        protected GfxViewport mViewportShipsTop = null;
        protected GfxViewport mViewportShipsHealthBarBox = null;
        protected GfxViewport mViewportShipsHealthBarBg = null;
        protected GfxViewport mViewportShipsHealthBar = null;
        protected GfxViewport mViewportFXBB5lerp = null;
        protected GfxViewport mViewportFXBT5lerp = null;
        protected GfxViewport mViewportFXSB5lerp = null;
        protected GfxViewport mViewportFXST5lerp = null;
        protected GfxViewport mViewportFXBB5add = null;
        protected GfxViewport mViewportFXSB5add = null;
        protected GfxViewport mViewportFXBT5add = null;
        protected GfxViewport mViewportFXST5add = null;
        protected GfxViewport mViewportFXFlareAdd = null;
        protected GfxViewport mViewportFXShipsAdd = null;
        protected GfxViewport mViewportFX0 = null;
        protected GfxViewport mViewportUI = null;
        protected GfxViewport mViewportUI1 = null;
        protected GfxViewport mViewportUI2 = null;

        /// <summary>
        /// By default, camera dragging, module selection and module moving are all allowed.
        /// </summary>
        private bool mAllowModuleDragMoveCamera = true;
        private bool mAllowModuleSelect = true;
        private bool mAllowModuleMove = true;

        /// <summary>
        /// Look direction given to the planet's first child in LoadBasePlanet. OnUpdate spins that
        /// child onward from there.
        /// </summary>
        private Vector3 mPlanetRotationAxis = new Vector3(-0.6f, -0.6f, 1f);

        private IsoCartXForms mIso;

        /// <summary>
        /// Four line shapes that outline the map's diamond, built in OnGridBoundsLoaded from the
        /// corner coordinates.
        /// </summary>
        protected GfxShape[] mGridBounds = null;

        /// <summary>
        /// Eight slots, two per mining arm direction, indexed by GetMiningArmIndex. A slot stays
        /// null until its shape has loaded.
        /// </summary>
        protected GfxShape[] mMiningArms = null;

        /// <summary>
        /// Live lists filled by the load callbacks and trimmed by the disposal handlers. The
        /// getters return these same list objects, and Dispose sets them to null.
        /// </summary>
        protected List<Module> mModules = new List<Module>();
        protected List<Ship> mAllShips = new List<Ship>();
        protected List<BonusNode> mBonusNodes = new List<BonusNode>();

        /// <summary>
        /// Created in Init and told to refresh whenever modules or bonus nodes come or go. It is
        /// updated every frame with both lists.
        /// </summary>
        protected PowerGrid mPowerGrid = null;

        /// <summary>
        /// Counts every ship load callback that passes the liveness check, including ships that are
        /// already dead.
        /// </summary>
        protected int mNumShipsLoadedIn;

        /// <summary>
        /// Iso-space corners of the map at cartesian (0,0), (0,e), (e,e) and (e,0), where e is the
        /// map span. They are set by CalculateBaseExtents.
        /// </summary>
        protected Vector2 mCoord00, mCoord0e, mCoordee, mCoorde0;

        protected GfxShape shape0;
        protected GfxShape shape1;
        protected GfxShape shapeLine;
        protected bool shapeRequested;
        protected float shapeoffset;

        private static Logger log = Log.GetLoggerForClass(typeof(GameView));

        /// <summary>
        /// Returns the parameter set
        /// </summary>
        /// <returns></returns>
        public override CommonViewParams CommonViewParams()
        {
            // Exposes the game view parameter data through the base class's parameter type.
            return mGameViewParams.Data;
        }

        #region Getters
        /// <summary>
        /// Holds the texture for the current frame only: the next shield update returns it to the
        /// pool and replaces it. It stays null while dynamic shields are off.
        /// </summary>
        public RenderTexture RTShieldShip
        {
            get { return mRTShieldShip; }
        }

        public Lib.Engine.Entity.Layer ModuleEntityLayer
        {
            get { return mModuleEntityLayer; }
        }

        public List<Module> Modules
        {
            get { return mModules; }
        }

        public List<Ship> Ships
        {
            get { return mAllShips; }
        }

        public List<BonusNode> BonusNodes
        {
            get { return mBonusNodes; }
        }

        public IsoCartXForms Iso
        {
            get { return mIso; }
        }

        /// <summary>
        /// Used to toggle on and off the rendering of the grid overlay
        /// </summary>
        public bool DrawGrid { get; set; }

        public bool AllowModuleDragMoveCamera
        {
            get { return mAllowModuleDragMoveCamera; }
            set { mAllowModuleDragMoveCamera = value; }
        }

        public bool AllowModuleSelect
        {
            get { return mAllowModuleSelect; }
            set { mAllowModuleSelect = value; }
        }

        public bool AllowModuleMove
        {
            get { return mAllowModuleMove; }
            set { mAllowModuleMove = value; }
        }
        #endregion

        #region Public Methods...
        /// <summary>
        /// Dispose runs first so this view's own resources are freed before the base class tears
        /// itself down.
        /// </summary>
        public override void DestroySelf()
        {
            Dispose();
            base.DestroySelf();
        }

        /// <summary>
        /// Remove all of the entities from the game view
        /// </summary>
        public override void Clear()
        {
            // The layers are emptied and unlinked from the root but not disposed, so Dispose can
            // still dispose them later.
            mModuleEntityLayer.RemoveAllChildren();
            mModuleEntityLayer.Unlink();

            mShipEntityLayer.RemoveAllChildren();
            mShipEntityLayer.Unlink();
        }

        public override void Dispose()
        {
            // Subclass hook that undoes what RegisterForControllerEvents set up in Init.
            ClearControllerEvents();

            if (mAllShips != null)
            {
                for (int i = 0; i < mAllShips.Count; i++)
                {
                    // The disposal handler is removed before each Dispose call. Otherwise
                    // OnShipDisposed would remove the ship from mAllShips while this index loop
                    // walks the list, and the next ship would be skipped.
                    mAllShips[i].OnDisposing -= OnShipDisposed;
                    mAllShips[i].Dispose();
                }
                mAllShips = null;
            }
            // Nulling the lists makes OnBaseObjectDisposing and OnShipDisposed return early for
            // objects disposed after this point.
            mModules = null;
            mBonusNodes = null;

            Disposable.SafeDispose(ref mModuleEntityLayer);
            Disposable.SafeDispose(ref mShipEntityLayer);
            Disposable.SafeDispose(ref mPowerGrid);

            // DoneGfx also disposes mGameViewParams, the shapes, the lights and the shield render
            // actions.
            DoneGfx();

            if (mBackgroundViewParams != null)
            {
                // Unsubscribed here because InitBackground subscribes only once, when it creates
                // the parameter set.
                mBackgroundViewParams.OnReloaded -= OnBackgroundReloaded;
            }

            base.Dispose();
        }

        /// <summary>
        /// Empty hooks: Init calls the first after setup, and Dispose calls the second before
        /// anything else.
        /// </summary>
        protected virtual void RegisterForControllerEvents() { }

        protected virtual void ClearControllerEvents() { }
        public override void ReloadBackground()
        {
            if (mBackgrounds != null)
            {
                // The old background list is disposed before InitBackground builds a new one from
                // the current parameters.
                mBackgrounds.Dispose();
            }
            InitBackground();
        }

        #endregion

        #region Private methods ...

        public bool IsPlanetMeshLoadAttempted()
        {
            // True from the moment a home planet load starts, or once any planet mesh is present.
            return mLoadingPlanetMesh || mMainPlanet != null;
        }

        public void OnBackgroundReloaded(ParamsBase data)
        {
            // Raised by the background parameter set when it reloads, so edited parameters rebuild
            // the background.
            ReloadBackground();
        }

        public virtual void InitBackground()
        {
            // The sector index picks the asset path; for example, index 3 loads
            // GameAssets/Background/base_3.
            int index = GetSectorIndex();
            // The parameter set and its reload handler are created once; later calls reuse them
            // and only rerun b.Init.
            if (mBackgroundViewParams == null)
            {
                mBackgroundViewParams = new RealtimeParameters<BackgroundParams>("GameAssets/Background/base_" + index);
                mBackgroundViewParams.OnReloaded += OnBackgroundReloaded;
            }

            BackgroundParams b = mBackgroundViewParams.Data;

            b.Init();

            // Only the first background entry is used to build the view.
            BackgroundViewportsParams back = b.Backgrounds[0];
            InitBackground(back, false);
        }

        public void LoadBasePlanet()
        {
            // Does nothing until the backgroundPlanet viewport exists and a planet mesh has
            // arrived. Each arriving mesh calls this again through InitPlanet.
            GfxViewport vp_stars = Gfx.Inst.GetViewport("backgroundPlanet");
            if (vp_stars != null && mMainPlanet != null)
            {
                vp_stars.AddUnityMesh(mMainPlanet.Root, true);
                mMainPlanet.Viewport = vp_stars;

                float scale = 5000.0f;
                mMainPlanet.Root.transform.localScale = new Vector3(scale, scale, scale);
                mMainPlanet.Root.transform.position = new Vector3(8000.0f, 4000.0f, 10000.0f);
                // The rotation is held by the first child, so the root keeps its scale and
                // position while OnUpdate spins the child.
                mMainPlanet.Root.transform.GetChild(0).rotation = Quaternion.LookRotation(mPlanetRotationAxis);
            }
        }

        private void InitLights()
        {
            if (mMainDirectionalLight == null)
            {
                mMainDirectionalLight = new GameObject();
                mMainDirectionalLight.name = "MainDirectionalLight";
                // The culling mask is set to the bit of the light's own layer, so each directional
                // light reaches only objects on that layer. The two lights use different layers.
                mMainDirectionalLight.layer = 12;
                Light SunLight = mMainDirectionalLight.AddComponent<Light>();
                SunLight.type = LightType.Directional;
                SunLight.cullingMask = 1 << 12;

                // Each light is created only when it is absent, so repeated calls leave existing
                // lights as they are.
                CommonView.UpdateLight(mMainDirectionalLight, mGameViewParams.Data.Background.MainLight, GetSectorIndex());
            }

            if (mGameLight == null)
            {
                mGameLight = new GameObject();
                mGameLight.name = "GameDirectionalLight";
                mGameLight.layer = 17;
                Light GameLight = mGameLight.AddComponent<Light>();
                GameLight.type = LightType.Directional;
                GameLight.cullingMask = 1 << 17;

                CommonView.UpdateLight(mGameLight, mGameViewParams.Data.GameLight, GetSectorIndex());
            }
        }

        /// <summary>
        /// Virtual so subclasses can place the planet differently. The default attaches it to the
        /// background planet viewport.
        /// </summary>
        public virtual void InitPlanet()
        {
            LoadBasePlanet();
        }

        private void InitSun()
        {
            string sunStr = "Star01Base";
            // The sun uses a fixed planet database entry and its small mesh. A missing entry or an
            // empty mesh URL means there is no sun.
            GlobalParams.PlanetParams pp = mRootView.GlobalParams.PlanetDatabase.FindPlanet(sunStr);
            if (pp != null)
            {
                string ringMeshURL = pp.MeshSmall;

                if (!string.IsNullOrEmpty(ringMeshURL))
                {
                    PlanetMesh pm = new PlanetMesh();
                    pm.PlanetParams = pp;
                    // The mesh is tracked in mBackgroundPlanets before its load finishes.
                    // OnLoadedSun records it as mSunMesh only if it loaded with a root.
                    mBackgroundPlanets.Add(pm);

                    pm.Load<GlobalParams.PlanetParams>(ringMeshURL, string.Empty, OnLoadedSun, pp);
                }
            }
        }

        private void UpdateSun()
        {
            // Until OnLoadedSun succeeds there is no sun, so no lens flare update happens.
            if (mSunMesh != null)
            {
                float scale = 1f;
                PlanetMesh.UpdatePlanetLensflare(this, mSunMesh, mSunMesh.Root.transform.position, mBackgroundCamera, mGameCamera, scale, mBackdropSizeMultiplierInv, mRootEntity);
            }
        }

        private void OnLoadedSun(PlanetMesh pm, GlobalParams.PlanetParams pp)
        {
            GfxViewport vp = Gfx.Inst.GetViewport("bg_smallstars");
            // If the mesh has no root or the viewport is missing, mSunMesh stays null.
            if (pm.Root != null && vp != null)
            {
                mSunMesh = pm;
                pm.InitTransform(new Vector3(-4000.0f, -2500f, 35000f), 110.0f);
                vp.AddUnityMesh(pm.Root, true);
            }
        }

        public override void Init(ViewDescr d, GameController controller)
        {
            // instantiate realtime params
            mGameViewParams = new RealtimeParameters<GameViewParams>("GameAssets/GameViewParamsPrefab");

            // mGameViewParams exists before the base class initialises, so CommonViewParams can
            // already return data.
            base.Init(d, controller);

            // save pointer to descriptor block
            mGameViewDescr = d as GameViewDescr;

            // Calculate the Isometric transforms
            mIso = new IsoCartXForms(mGameViewDescr.TileSize, mGameViewDescr.ViewAngle);

            // register Iso with the FxManager
            Gfx.Inst.FxManager.SetIso(mIso);

            // d must be a GameViewDescr; otherwise mGameViewDescr is null and the iso construction
            // throws. Extents are computed before InitGfx so the corners are ready when the grid
            // bounds shape arrives.
            CalculateBaseExtents();

            // initialize the view: gfx resources: shapes, sprites,
            // camera target, etc...
            InitGfx();


            // setup UI elements

            InitPostGfx();

            // calculate pan bounds
            CalcBounds();

            // The scroll camera is set up with this view and the descriptor's zoom settings path.
            // It is then tuned from the combat or the game camera parameters, depending on the
            // root view mode.
            mScrollCamera = mGameCamera.gameObject.GetComponent<ScrollCamera>();              
            mScrollCamera.Init(this, mGameCamera, 1.0f, -1.0f, Controller, 2000.0f, mDescriptor.ZoomLevelSettingsPath);
            CommonView.UpdateCameraParameters(mScrollCamera, mRootView.IsCombat() ? mGameViewParams.Data.CombatCamera : mGameViewParams.Data.GameCamera);

            // FX camera shake events are forwarded to the scroll camera.
            Gfx.Inst.FxManager.CameraShakeCallbackFunction = Call<FxObjectEventParams>.Make(mScrollCamera.CameraShakeCallback);

            // Both entity layers render through mGameRenderAction.
            mModuleEntityLayer = new Lib.Engine.Entity.Layer("ModuleEntityLayer", true);
            mModuleEntityLayer.Init();
            mModuleEntityLayer.RenderAction = mGameRenderAction;

            mShipEntityLayer = new Lib.Engine.Entity.Layer("ShipEntityLayer", true);
            mShipEntityLayer.Init();
            mShipEntityLayer.RenderAction = mGameRenderAction;

            // attach entities
            mRootEntity.AddChild(mShipEntityLayer);
            mRootEntity.AddChild(mModuleEntityLayer);

            // The power grid uses the same tile size and view angle as the iso transform.
            mPowerGrid = new PowerGrid(mGameViewDescr.TileSize, mGameViewDescr.ViewAngle);

            InitBackground();
            InitSun();

            UpdateLighting(mGameViewParams.Data.Foreground);

            // Controller objects that already exist are loaded through the same path as newly
            // created ones. The layers, lists and power grid they fill are ready by this point.
            RegisterForControllerEvents();

            // Check for pre-existing modules...
            List<ObjectController> existingControllers = Controller.AllObjects;
            int count = existingControllers.Count;
            for (int i = 0; i < count; i++)
            {
                OnCreateControllerObject(existingControllers[i]);
            }

            // Fire arc meshes are set up from the global tile size of the iso transform.
            ModuleFireArcMesh.InitModule2x2(mIso.mGlobalTileSize);
        }

        public void OnPlanetMeshLODCreated(PlanetMesh mesh, object a)
        {
            // The LOD mesh is taken only if no planet is set yet, so an LOD that arrives after the
            // full mesh is ignored.
            if (mMainPlanet == null)
            {
                mMainPlanet = mesh;
                InitPlanet();
            }
        }

        public void OnPlanetMeshCreated(PlanetMesh mesh, object a)
        {
            // The full mesh disposes and replaces any mesh already present, such as the LOD mesh.
            Disposable.SafeDispose(ref mMainPlanet);
            mMainPlanet = mesh;
            InitPlanet();
        }

        public void SetHomePlanetContext(Context context)
        {
            bool isBase = mRootView.IsBase();
            CombatController cc = mController as CombatController;
            bool isAttackingBase = cc != null && cc.BattleType == CombatType.Fleet2Base;
            // A planet loads only for a base view or a fleet-to-base battle. It loads only once,
            // since mLoadingPlanetMesh is never cleared here.
            if (mLoadingPlanetMesh || context == null || (!isBase && !isAttackingBase)) return;

            string meshBase;
            // Two loads start together: meshBase plus _LOD for a lower-detail mesh, and meshBase
            // for the full one. Either may finish first.
            if (context.TryGetValue("meshBase", out meshBase) && !string.IsNullOrEmpty(meshBase))
            {
                mLoadingPlanetMesh = true;

                PlanetMesh pm0 = new PlanetMesh();
                pm0.Load<object>(meshBase + "_LOD", string.Empty, OnPlanetMeshLODCreated, null);

                PlanetMesh pm = new PlanetMesh();
                pm.Load<object>(meshBase, string.Empty, OnPlanetMeshCreated, null);
            }
        }

        public override void ToggleGreenScreen()
        {
            base.ToggleGreenScreen();
            // Green screen hides FX, shapes and fonts in the flare and UI viewports. The inverted
            // flag shows them again when it is turned off.
            mViewportFXFlareAdd.SetFxVisibility(!mGreenScreen);
            mViewportUI.SetShapeVisibility(!mGreenScreen);
            mViewportUI1.SetShapeVisibility(!mGreenScreen);
            mViewportUI1.SetFxVisibility(!mGreenScreen);
            mViewportUI1.SetFontVisibility(!mGreenScreen);
            mViewportUI2.SetShapeVisibility(!mGreenScreen);
        }

        public override void InitGfx()
        {
            base.InitGfx();
            // Set before SetHomePlanetContext so the planet load can start as soon as the base
            // graphics exist.
            mReadyForPlanetMesh = true;
            SetHomePlanetContext(mRootView.HomePlanetTypeContext);

            GfxQualitySettings qual = Gfx.Inst.QualitySettings;
            // Each shield pass gets its own camera and render action, each with a single viewport.
            SetupRenderAction("_ShieldBuildingCamera", out mShieldBuildingCamera, out mShieldBuildingRenderAction);
            SetupRenderAction("_ShieldShipCamera", out mShieldShipCamera, out mShieldShipRenderAction);
            mViewportShieldBuilding = mShieldBuildingRenderAction.CreateViewport("shieldadd", 14, 0, 0, null, false, qual.ViewportRefreshMedium);
            mViewportShieldShip = mShieldShipRenderAction.CreateViewport("shieldshipadd", 13, 0, 0, null, false, qual.ViewportRefreshMedium);

            //init Module Material.
            mModuleMaterial = new Material(Gfx.Inst.GetMaterialTemplate("MaterialTemplates/TexturedColorSpriteTint"));
            // The module material is shared by the buildings, buildingstop and buildingstopd1 to
            // buildingstopd5 viewports below.
            DebugUtils.Assert(mModuleMaterial != null, "mModuleMaterial is null");

            mShapeLineVertColor = new Material(Gfx.Inst.GetMaterialTemplate("MaterialTemplates/ShapeLineVertColor"));
            DebugUtils.Assert(mShapeLineVertColor != null, "mShapeLineVertColor is null");

            // create view ports here                                       
            mViewportBackgroundTop = CreateGameViewport(true, "bgtop", CullingLayer.GfxFx, qual.ViewportRefreshLow, 0, 0, null);
            // Viewport names are the keys used to find them: the shapes below target
            // buildingsbot-1, buildings and buildingstop1 by name.
            mViewportFXBB5lerp = CreateGameViewport(true, "fxbb5lerp", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportFXBB5add = CreateGameViewport(true, "fxbb5add", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportBuildingsBotMinus1 = CreateGameViewport(true, "buildingsbot-1", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0, 0, null);
            mViewportBuildingsBot = CreateGameViewport(true, "buildingsbot", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0, 0, null);
            mViewportBuildingsMinus1 = CreateGameViewport(true, "buildings-1", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0f, 0f, null);
            mViewportBuildings = CreateGameViewport(true, "buildings", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0.3f, 100f, mModuleMaterial);
            mViewportBuildingsTop = CreateGameViewport(true, "buildingstop", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0.3f, 100f, mModuleMaterial);

            mViewportBuildingsTopD1 = CreateGameViewport(true, "buildingstopd1", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0.3f, 100f, mModuleMaterial);
            mViewportBuildingsTopD2 = CreateGameViewport(true, "buildingstopd2", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0.3f, 100f, mModuleMaterial);
            mViewportBuildingsTopD3 = CreateGameViewport(true, "buildingstopd3", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0.3f, 100f, mModuleMaterial);
            mViewportBuildingsTopD4 = CreateGameViewport(true, "buildingstopd4", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0.3f, 100f, mModuleMaterial);
            mViewportBuildingsTopD5 = CreateGameViewport(true, "buildingstopd5", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0.3f, 100f, mModuleMaterial);

            mViewportBuildingsTop0 = CreateGameViewport(true, "buildingstop0", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0, 0, null);
            mViewportBuildingsTop1 = CreateGameViewport(true, "buildingstop1", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0, 0, null);
            mViewportBuildingsTop2 = CreateGameViewport(true, "buildingstop2", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0, 0, null);
            mViewportBuildingsTop3 = CreateGameViewport(true, "buildingstop3", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0, 0, null);
            mViewportBuildingsTop4 = CreateGameViewport(true, "buildingstop4", CullingLayer.GfxBuilding, qual.ViewportRefreshLow, 0, 0, null);

            mViewportFXBT5lerp = CreateGameViewport(false, "fxbt5lerp", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportFXBT5add = CreateGameViewport(false, "fxbt5add", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportFXSB5lerp = CreateGameViewport(false, "fxsb5lerp", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportFXSB5add = CreateGameViewport(false, "fxsb5add", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportShipsBot = CreateGameViewport(false, "shipsbot", CullingLayer.GfxShip, qual.ViewportRefreshHigh, -500, -400, null);
            mViewportShips = CreateGameViewport(false, "ships", CullingLayer.GfxShip, qual.ViewportRefreshHigh, -500, -400, null);
            mViewportShipsTop = CreateGameViewport(false, "shipstop", CullingLayer.GfxShip, qual.ViewportRefreshHigh, -500, -400, null);

            mViewportFXShipsAdd = CreateGameViewport(false, "fxshipsadd", CullingLayer.GfxFx, 1, 0, 0, null);
            // This FX viewport depth tests with LessEqual, so fragments at the same depth as what
            // is already drawn still pass.
            mViewportFXShipsAdd.RenderProperties.FxDepthCompare = CompareFunction.LessEqual;
            mViewportFXST5lerp = CreateGameViewport(false, "fxst5lerp", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportFXST5add = CreateGameViewport(false, "fxst5add", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportFXFlareAdd = CreateGameViewport(false, "fxflareadd", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportFX0 = CreateGameViewport(false, "fx0", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportUI = CreateGameViewport(false, "ui", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportUI1 = CreateGameViewport(false, "ui1", CullingLayer.GfxFx, 1, 0, 0, null);
            mViewportUI2 = CreateGameViewport(false, "ui2", CullingLayer.GfxFx, 1, 0, 0, null);

            // Set ShapeLineMat to use 2D Color shader
            mViewportUI.ShapeLineMat = mShapeLineVertColor;
            // Only the ui and ui1 viewports use the vertex colour line material.
            mViewportUI1.ShapeLineMat = mShapeLineVertColor;

            // create grid bounds
            Gfx.Inst.CreateShape("basegridbounds", "buildingsbot-1", Call<GfxShape>.Make(OnGridBoundsLoaded));

            // create mining arms shapes
            mMiningArms = new GfxShape[8];
            // Each shape loads asynchronously into its own slot. lt and rt load the same asset
            // into both the active and inactive slots, while lb and rb have separate green and red
            // assets.
            Gfx.Inst.CreateShape("miningarms/lb_green", "buildingstop1", Call<GfxShape>.Make(OnMiningArmShapeLoaded, GetMiningArmIndex(MiningArmDirection.LeftBottom, true)));
            Gfx.Inst.CreateShape("miningarms/lb_red", "buildingstop1", Call<GfxShape>.Make(OnMiningArmShapeLoaded, GetMiningArmIndex(MiningArmDirection.LeftBottom, false)));
            Gfx.Inst.CreateShape("miningarms/lt", "buildings", Call<GfxShape>.Make(OnMiningArmShapeLoaded, GetMiningArmIndex(MiningArmDirection.LeftTop, true)));
            Gfx.Inst.CreateShape("miningarms/lt", "buildings", Call<GfxShape>.Make(OnMiningArmShapeLoaded, GetMiningArmIndex(MiningArmDirection.LeftTop, false)));
            Gfx.Inst.CreateShape("miningarms/rb_green", "buildingstop1", Call<GfxShape>.Make(OnMiningArmShapeLoaded, GetMiningArmIndex(MiningArmDirection.RightBottom, true)));
            Gfx.Inst.CreateShape("miningarms/rb_red", "buildingstop1", Call<GfxShape>.Make(OnMiningArmShapeLoaded, GetMiningArmIndex(MiningArmDirection.RightBottom, false)));
            Gfx.Inst.CreateShape("miningarms/rt", "buildings", Call<GfxShape>.Make(OnMiningArmShapeLoaded, GetMiningArmIndex(MiningArmDirection.RightTop, true)));
            Gfx.Inst.CreateShape("miningarms/rt", "buildings", Call<GfxShape>.Make(OnMiningArmShapeLoaded, GetMiningArmIndex(MiningArmDirection.RightTop, false)));

            //create shield mesh (is created here so that projector can be created in viewport)
            mShieldMesh = ShieldMesh.Create(mRootView.GlobalParams.Shields, mViewportBuildingsTop4);

            // Lights come last; they read mGameViewParams, which Init created before base
            // initialisation.
            InitLights();
        }

        /// <summary>
        /// Initialize post Fx...
        /// </summary>
        public override void InitPostGfx()
        {
            base.InitPostGfx();

            // setup UI elements
            CreateHuds();
        }

        public override void DoneGfx()
        {
            // Parameters and view-owned objects go first. base.DoneGfx then runs before the shield
            // cameras are switched off, their viewports removed and their render actions reset and
            // deregistered. The temporary shield textures are released last.
            mGameViewParams.Dispose();

            Disposable.SafeDispose(ref mGridBounds);
            Disposable.SafeDispose(ref mMiningArms);
            Disposable.SafeDispose(ref mShieldMesh);
            Disposable.SafeDispose(ref mMainPlanet);

            Disposable.SafeDisposeGameObject(ref mMainDirectionalLight);
            Disposable.SafeDisposeGameObject(ref mGameLight);

            base.DoneGfx();

            mShieldShipCamera.enabled = false;
            mShieldBuildingCamera.enabled = false;
            RemoveViewport(ref mViewportShieldBuilding);
            RemoveViewport(ref mViewportShieldShip);
            mShieldBuildingRenderAction.Reset();
            Gfx.Inst.DeRegisterRenderAction(mShieldBuildingRenderAction);
            mShieldShipRenderAction.Reset();
            Gfx.Inst.DeRegisterRenderAction(mShieldShipRenderAction);
            ReleaseShieldRTs();
        }

        protected void CalculateBaseExtents()
        {
            // The span uses Cells.x for both axes, so the diamond treats the map as square. For
            // example, 40 cells of 64 units give 2560, so the corners are cartesian (0,0),
            // (0,2560), (2560,2560) and (2560,0) mapped to iso.
            float mapSpanIso = mGameViewDescr.Cells.Val.x * mGameViewDescr.TileSize;

            mCoord00 = mIso.cartToIsoCoords(0.0f, 0.0f);
            mCoord0e = mIso.cartToIsoCoords(0.0f, mapSpanIso);
            mCoordee = mIso.cartToIsoCoords(mapSpanIso, mapSpanIso);
            mCoorde0 = mIso.cartToIsoCoords(mapSpanIso, 0.0f);
        }

        protected virtual void CalcBounds()
        {
        }

        public override void DispatchBase(string[] tokens)
        {
            base.DispatchBase(tokens);
        }

        public override void DispatchEvent(string[] tokens)
        {
            base.DispatchEvent(tokens);
        }

        private void OnGridBoundsLoaded(GfxShape shape)
        {
            // A repeated load disposes the previous four shapes before replacing them.
            Disposable.SafeDispose(ref mGridBounds);

            mGridBounds = new GfxShape[4];
            // One loaded shape is cloned three times to draw the four edges in order: 00, 0e, ee,
            // e0 and back to 00. Each copy takes the current visibility, so an earlier
            // SetGridBoundsVisible call is honoured.
            shape.SetLine(mCoord00.x, mCoord00.y, mCoord0e.x, mCoord0e.y);
            shape.Visible = mGridBoundsVisible;
            mGridBounds[0] = shape;
            shape = shape.Clone(null);
            shape.SetLine(mCoord0e.x, mCoord0e.y, mCoordee.x, mCoordee.y);
            shape.Visible = mGridBoundsVisible;
            mGridBounds[1] = shape;
            shape = shape.Clone(null);
            shape.SetLine(mCoordee.x, mCoordee.y, mCoorde0.x, mCoorde0.y);
            shape.Visible = mGridBoundsVisible;
            mGridBounds[2] = shape;
            shape = shape.Clone(null);
            shape.SetLine(mCoorde0.x, mCoorde0.y, mCoord00.x, mCoord00.y);
            shape.Visible = mGridBoundsVisible;
            mGridBounds[3] = shape;
        }

        public void SetGridBoundsVisible(bool visible)
        {
            // An unchanged value returns at once. Before the shapes load, only the flag is stored.
            if (mGridBoundsVisible == visible) return;
            mGridBoundsVisible = visible;

            if (mGridBounds != null)
            {
                for (int i = 0, c = mGridBounds.Length; i < c; i++)
                {
                    mGridBounds[i].Visible = visible;
                }
            }
        }

        public void SetModuleCombatUIVisible(bool visible)
        {
            // Reaches only modules whose load has finished, since mModules is filled in
            // OnGridObjectLoaded.
            foreach (var mod in mModules)
            {
                mod.SetCombatUIVisibility(visible);
            }
        }

        //------------------------------------------------------------------------------------------------
        // resource loading
        public int GetMiningArmIndex(MiningArmDirection type, bool active)
        {
            DebugUtils.Assert(type != MiningArmDirection.None, "Mining arm cannot be set to 'None'");
            // Two slots per direction, inactive first. For example, a direction with enum value 2
            // gives 4 when inactive and 5 when active. With eight slots, only values 0 to 3 fit
            // the array.
            return (int)type * 2 + (active ? 1 : 0);
        }

        public GfxShape CloneMiningArmShape(MiningArmDirection type, bool active)
        {
            // None and slots that haven't loaded both give null. Otherwise a fresh clone is
            // returned, so the stored shape is never handed out itself.
            if (type == MiningArmDirection.None) return null;

            int index = GetMiningArmIndex(type, active);
            if (mMiningArms[index] != null) return mMiningArms[index].Clone(null);

            return null;
        }

        private void OnMiningArmShapeLoaded(GfxShape shape, int index)
        {
            // The index is bound into the callback by InitGfx.
            mMiningArms[index] = shape;
        }

        private int CompareBuildingDrawOrderInternal(BaseObject first, BaseObject second, Vector2 firstPos, Vector2 secondPos)
        {
            // Greater iso y ranks first as higher. On equal y the x decides, and a footprint
            // deeper than one cell along grid y inverts that result. For example, with first at x
            // 10 and second at x 8 on the same y, a 1-cell-deep second gives 1 and a 2-cell-deep
            // second gives -1. Equal positions give 0.
            if (secondPos.y < firstPos.y)
            {
                return 1;
            }
            else if (secondPos.y == firstPos.y)
            {
                if (secondPos.x < firstPos.x)
                {
                    if (second.GridSize.y > 1) { return -1; }
                    else { return 1; }
                }
                else if (secondPos.x == firstPos.x)
                {
                    return 0;
                }
                else
                {
                    if (first.GridSize.y > 1) { return 1; }
                    else { return -1; }
                }
            }
            else
            {
                return -1;
            }

        }
        public int CompareBuildingDrawOrder(Lib.Engine.Entity.Entity a, Lib.Engine.Entity.Entity b)
        {
            // Any pair that is not two modules compares as equal, so bonus nodes get no ordering
            // against modules here.
            if (!(a is Module) || !(b is Module)) { return 0; }

            BaseObject module_a = a as BaseObject;
            BaseObject module_b = b as BaseObject;

            // Both sides use the center of a single 1 by 1 cell at the grid position, not the
            // center of the whole footprint.
            Vector2 isoPos_a = mIso.cartGridToIsoCellCenter(module_a.GridPos, 1.0f, 1.0f);
            Vector2 isoPos_b = mIso.cartGridToIsoCellCenter(module_b.GridPos, 1.0f, 1.0f);

            int return_val = CompareBuildingDrawOrderInternal(module_a, module_b, isoPos_a, isoPos_b);

            return return_val;
        }

        //-------------------------
        #region Loading/Unloading

        protected string GetDescriptorUrl(IGridPositionableController obj)
        {
            string objDescrUrl = "type.descriptor";
            // GridRot 1 selects the rotated descriptor, and every other value uses the plain one.
            // A missing or non-string context value yields null.
            if (obj.GridRot == 1)
                objDescrUrl = "type.rotateddescriptor";

            string descrUrl = obj.CurrentContext[objDescrUrl] as string;

            return descrUrl;
        }

        protected string GetParamsUrl(string descrUrl)
        {
            string ret = descrUrl;
            if (!string.IsNullOrEmpty(ret))
            {
                // The index is taken before the replace, which lengthens the string by one
                // character, so the cut drops the trailing slash. For example,
                // module/a/descriptor.txt has index 9; after the replace, Modules/a/descriptor.txt
                // cut at 9 is Modules/a, giving GameAssets/Modules/a/params.prefab. A URL that
                // lacks descriptor.txt, or starts with it, is returned unchanged.
                int index = ret.IndexOf("descriptor.txt");
                if (index > 0)
                {
                    ret = ret.Replace("module/", "Modules/");
                    ret = ret.Substring(0, index);
                    ret = "GameAssets/" + ret + "/params.prefab";
                }
            }
            return ret;
        }
        protected string GetParamsUrl(IGridPositionableController obj)
        {
            return GetParamsUrl(GetDescriptorUrl(obj));
        }
        protected string GetParamsUrl(IWorldPositionableController obj)
        {
            string descrUrl = obj.CurrentContext["type.descriptor"] as string;
            string ret = descrUrl;
            if (!string.IsNullOrEmpty(ret))
            {
                // There is no folder rename here, and the trailing slash is kept. For example,
                // s/b/descriptor.txt gives GameAssets/s/b/params.prefab.
                int index = ret.IndexOf("descriptor.txt");
                if (index > 0)
                {
                    ret = ret.Substring(0, index);
                    ret = "GameAssets/" + ret + "params.prefab";
                }
            }
            return ret;
        }

        protected void LogUrl(ObjectController obj, string url)
        {
        }

        protected void OnCreateControllerObject(ObjectController obj)
        {
            // Edit module controllers produce no entity here.
            if (obj is EditModuleController) { return; }

            string url = string.Empty;

            // Module controllers load a params prefab, and other grid objects load their
            // descriptor. Each request carries its URL and controller so the callback can check
            // both. A child of mViewDataLoaded tracks the request when that tracker exists.
            if (obj is IGridPositionableController)
            {
                IGridPositionableController poca = obj as IGridPositionableController;

                if (obj is IModuleController)
                {
                    url = GetParamsUrl(poca);
                    if (!string.IsNullOrEmpty(url))
                        Singleton<EntityManager>.Inst.LoadParams(url, Call<Lib.Engine.Entity.Entity>.Make(OnGridObjectLoaded, url, poca, mViewDataLoaded == null ? null : mViewDataLoaded.CreateChildCall(url)));
                }
                else
                {
                    url = GetDescriptorUrl(poca);
                    if (!string.IsNullOrEmpty(url))
                        Singleton<EntityManager>.Inst.Load(url, Call<Lib.Engine.Entity.Entity>.Make(OnGridObjectLoaded, url, poca, mViewDataLoaded == null ? null : mViewDataLoaded.CreateChildCall(url)));
                }
                LogUrl(obj, url);
            }
            else if (obj is IWorldPositionableController)
            {
                IWorldPositionableController wpoca = obj as IWorldPositionableController;

                // Combat ships load by params URL. Other world objects load the raw descriptor
                // URL, which is skipped only when it is null.
                if (obj is CombatShipController)
                {
                    url = GetParamsUrl(wpoca);
                    if (!string.IsNullOrEmpty(url))
                        Singleton<EntityManager>.Inst.LoadParams(url, Call<Lib.Engine.Entity.Entity>.Make(OnWorldPositionableObjectLoaded, url, wpoca, mViewDataLoaded == null ? null : mViewDataLoaded.CreateChildCall(url)));
                }
                else
                {
                    url = obj.CurrentContext["type.descriptor"] as string;
                    if (url != null)
                        Singleton<EntityManager>.Inst.Load(url, Call<Lib.Engine.Entity.Entity>.Make(OnWorldPositionableObjectLoaded, url, wpoca, mViewDataLoaded == null ? null : mViewDataLoaded.CreateChildCall(url)));
                }
                LogUrl(obj, url);
            }
        }

        private void OnWorldPositionableObjectLoaded(Lib.Engine.Entity.Entity entity, string url, IWorldPositionableController controller, MultiStageCallback callback)
        {
            // The progress callback is disposed first, so this load counts as finished even when
            // its result is ignored.
            Disposable.SafeDispose(ref callback);

            // The controller or the view may have been disposed while loading; in that case
            // nothing more happens.
            if (controller == null || controller.IsDisposed || IsDisposed)
            {
                return;
            }
            // Counted before the dead check, so dead ships still count as loaded.
            mNumShipsLoadedIn++;

            if (controller is CombatShipController && ((CombatShipController)controller).IsDead)
            {
                return;
            }

            // Tutorial-tagged controllers give the entity their tag as its Id; all others give
            // their controller Id.
            if (controller is ITutorialTag)
            {
                entity.Id = ((ITutorialTag)controller).TutorialTag;
            }
            else
            {
                entity.Id = controller.Id;
            }

            if (entity is BattleObject)
            {
                BattleObject baseObj = entity as BattleObject;
                baseObj.InitController(controller as ObjectController);
                baseObj.ContextStr = controller.FullContextStr;

                // Only ships are attached to a layer and initialised. Other battle objects just
                // get their controller and context.
                if (entity is Ship)
                {
                    Ship ship = entity as Ship;

                    mShipEntityLayer.AddChild(entity);
                    mAllShips.Add(ship);
                    // This handler removes the ship from mAllShips when the ship disposes.
                    ship.OnDisposing += OnShipDisposed;

                    baseObj.Init();
                }
            }
        }

        protected void OnShipDisposed(global::Game.Entity.ControlledEntity entity)
        {
            Ship ship = entity as Ship;
            if (ship == null) return;

            // Unhooked first, so the handler runs at most once per ship. After Dispose has nulled
            // the list, nothing is removed.
            ship.OnDisposing -= OnShipDisposed;

            if (IsDisposed || mAllShips == null) return;
            mAllShips.Remove(ship);
        }

        protected void OnGridObjectLoaded(Lib.Engine.Entity.Entity entity, string url, IGridPositionableController controller, MultiStageCallback callback)
        {
            // The progress callback is disposed up front, as in the world object path.
            Disposable.SafeDispose(ref callback);

            // disposed callback
            if (controller == null || controller.IsDisposed || IsDisposed)
            {
                return;
            }

            if (controller is ITutorialTag)
            {
                entity.Id = ((ITutorialTag)controller).TutorialTag;
            }

            string descUrl;

            if (controller is IModuleController)
            {
                descUrl = GetParamsUrl(controller);
            }
            else
            {
                descUrl = GetDescriptorUrl(controller);
            }

            // The controller's URL is worked out again here. If it changed while loading, for
            // instance because GridRot now selects another descriptor, the entity is discarded and
            // a new load starts without progress tracking. This same check repeats when that load
            // returns.
            if (url != descUrl)
            {
                entity.Dispose();
                if (controller is IModuleController)
                {
                    Singleton<EntityManager>.Inst.LoadParams(descUrl, Call<Lib.Engine.Entity.Entity>.Make(OnGridObjectLoaded, descUrl, controller, (MultiStageCallback)null));
                }
                else
                    Singleton<EntityManager>.Inst.Load(descUrl, Call<Lib.Engine.Entity.Entity>.Make(OnGridObjectLoaded, descUrl, controller, (MultiStageCallback)null));
                return;
            }

            if (controller is ITutorialTag)
            {
                entity.Id = ((ITutorialTag)controller).TutorialTag;
            }
            else
            {
                entity.Id = controller.Id;
            }

            // Entities that are not BaseObjects get no setup and no layer placement.
            BaseObject baseObj = entity as BaseObject;

            if (baseObj != null)
            {
                // The view, controller and context are all set before Init runs.
                baseObj.SetGameView(this);
                baseObj.InitController(controller as ObjectController);
                baseObj.ContextStr = controller.FullContextStr;

                baseObj.Init();

                if (baseObj is Module)
                {
                    if (!(controller is IModuleController))
                    {
                        // A Module entity is expected to come with an IModuleController; the break
                        // reports the mismatch with the controller's type name.
                        DebugUtils.Break("Controller is not a IModuleController: ", controller == null ? "null" : controller.GetType().FullName);
                    }
                    IModuleController modelController = controller as IModuleController;
                    Module mod = baseObj as Module;

                    string tag = mod.CurrentContext["type.tag"] as string;
                    // An Outpost module makes the camera jump to it as soon as it loads.
                    if (tag == "Outpost")
                    {
                        LookAtModule(mod, modelController);
                    }

                    if (modelController.IsPlacement)
                    {
                        OnPlacementModuleLoaded(mod);
                    }

                    // The module is added to the list before the subclass hook runs, so the hook
                    // already sees it in mModules.
                    mModules.Add(mod);
                    OnModuleLoaded(mod);
                }
                else if (baseObj is BonusNode)
                {
                    mBonusNodes.Add(baseObj as BonusNode);
                }
                // Every BaseObject, bonus nodes included, is reinserted into the module layer by
                // draw order, and the power lines are asked to refresh.
                mModuleEntityLayer.ReInsertChild(baseObj, CompareBuildingDrawOrder);
                RefreshPowerLines();
            }
        }

        protected virtual void OnModuleLoaded(Module module)
        {

        }

        protected virtual void LookAtModule(Module module, IModuleController controller)
        {
            // The default jump is instant, while ScrollToBaseObject lerps over a given time.
            mScrollCamera.JumpTo(module.Pos);
        }

        protected virtual void OnPlacementModuleLoaded(Module module)
        {

        }

        public void OnBaseObjectDisposing(BaseObject baseObj)
        {
            // After Dispose the lists are null, and nothing is done.
            if (mModules == null || mBonusNodes == null) return;
            if (baseObj is Module) { mModules.Remove(baseObj as Module); }
            else if (baseObj is BonusNode) { mBonusNodes.Remove(baseObj as BonusNode); }
            RefreshPowerLines();
        }

        private void OnModuleLoaded(Descr d, string url, float x, float y)
        {
            // Builds a module straight from a descriptor at the given position, bypassing the
            // controller path. A non-Module entity is not attached.
            EntityDescr descr = d as EntityDescr;
            Lib.Engine.Entity.Entity entity = descr.CreateEntity();

            Module mod = entity as Module;
            if (mod != null)
            {
                mod.Init();
                mod.Pos = new Vector2(x, y);
                mModuleEntityLayer.ReInsertChild(mod, CompareBuildingDrawOrder);
            }
        }

        #endregion

        /// <summary>
        /// Draws the grid overlay
        /// </summary>
        private void DisplayGrid()
        {
            // Debug lines are added each frame only while DrawGrid is on. The loops draw tilesX +
            // 1 and tilesY + 1 lines so the outer edges are closed.
            if (mGameRenderAction != null && DrawGrid)
            {
                float tileSize = mGameViewDescr.TileSize;
                int tilesX = (int)mGameViewDescr.Cells.Val.x;
                int tilesY = (int)mGameViewDescr.Cells.Val.y;

                Vector2 start = new Vector2();
                Vector2 end = new Vector2();

                for (int i = 0; i < tilesX + 1; i++)
                {
                    start.Set((i) * tileSize, 0);
                    end.Set((i) * tileSize, tilesY * tileSize);

                    Vector2 isoStart = mIso.cartToIso(start);
                    Vector2 isoEnd = mIso.cartToIso(end);

                    // The colour marks every fifth line: i = 3 is green, i = 5 is pink, and i = 0
                    // and i = 10 are magenta.
                    mGameRenderAction.Debug.AddLine2D(isoStart.x, isoStart.y, isoEnd.x, isoEnd.y, i % 5 != 0 ? Color32Utils.SpringGreen : i % 10 != 0 ? Color32Utils.Pink : Color32Utils.Magenta);
                }

                for (int i = 0; i < tilesY + 1; i++)
                {
                    start.Set(0, (i) * tileSize);
                    end.Set(tilesX * tileSize, (i) * tileSize);

                    Vector2 isoStart = mIso.cartToIso(start);
                    Vector2 isoEnd = mIso.cartToIso(end);

                    mGameRenderAction.Debug.AddLine2D(isoStart.x, isoStart.y, isoEnd.x, isoEnd.y, i % 5 != 0 ? Color32Utils.SpringGreen : i % 10 != 0 ? Color32Utils.Pink : Color32Utils.Magenta);
                }
            }

        }

        protected void SetPoweredDistance(int distance)
        {
            // Forwards to the power grid, which exists only once Init has run.
            mPowerGrid.SetPoweredDistance(distance);
        }

        public void RefreshPowerLines()
        {
            // Asks the power grid to refresh; OnUpdate also passes both lists to it every frame.
            mPowerGrid.RequestRefresh();
        }

        public override void UpdateCameraBackground(float dt)
        {
            if (mBackgroundCamera != null)
            {
                base.UpdateCameraBackground(dt);

                GameViewParams.BackgroundParams background = mGameViewParams.Data.Background;

                CombatController combat = Controller as CombatController;
                // Fleet-to-fleet battles use their own scroll speed. Both background cameras
                // follow the game camera scaled by that speed, giving parallax, and the background
                // camera adds a fixed offset.
                float scrollSpeed = (combat != null && combat.BattleType == CombatType.Fleet2Fleet) ?
                    background.ScrollSpeedCombat : background.ScrollSpeed;
                mBackgroundCamera.transform.position = (mGameCamera.transform.position * scrollSpeed) + (new Vector3(-1000.0f, 1000.0f, 0.0f));

                mBackgroundPlanetCamera.transform.position = (mGameCamera.transform.position * scrollSpeed);

                // Rotation.
                float rotation = background.RotationSpeed * TimeManager.GetGameTimeSeconds();
                // The angle is RotationSpeed times game time, in radians; for example, 0.01 at 100
                // seconds gives 1 rad, about 57.3 degrees. Index 0 is skipped, so the first
                // background never rotates; only planet-space entries with an instance do.
                if (mBackgrounds != null)
                {
                    for (int i = 1; i < mBackgrounds.Backgrounds.Count; i++)
                    {
                        BackgroundList.BackgroundInfo info = mBackgrounds.Backgrounds[i];
                        if (info.ViewportParams.PlanetSpace && info.backgroundInstance != null)
                        {
                            info.backgroundInstance.Primitive.GetGameObject.transform.localRotation =
                                UnityEngine.Quaternion.Euler(0.0f, 0.0f, rotation * Mathf.Rad2Deg);
                        }
                    }
                }
            }
        }

        public override bool IsLoaded
        {
            get
            {
                // Any module that is not disposed and still has no display keeps the view counted
                // as not loaded.
                for (int i = 0; i < mModules.Count; i++)
                {
                    if (!mModules[i].IsDisposed && !mModules[i].HasDisplay)
                    {
                        return false;
                    }
                }

                // After that, the background must be loaded, and a planet load that has started
                // must have produced a mesh. With no planet load, no mesh is needed.
                if (IsBackgroundLoaded() && (!mLoadingPlanetMesh || mMainPlanet != null))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Check if all Modules within the gameView is loaded,
        /// - if so remove the loading screen, and apply the graphics settings.
        /// - lastly, set mWaitForVisualsToLoaded (inherited from CommonView)
        ///     to false... Because it is done..
        /// </summary>
        private void ClearLoadingScreenWhenModulesLoaded()
        {
            // Polled each frame while mWaitForVisualsToLoaded is set; clearing that flag makes
            // this run only once.
            if (IsLoaded)
            {
                Singleton<Gfx>.Inst.QualitySettings.ApplySettings();
                Singleton<RootView>.Inst.DisableLoadingScreen();
                mWaitForVisualsToLoaded = false;
                CallShipWrap();
            }
        }

        protected virtual void CallShipWrap()
        {
        }

        protected virtual void EndShipWrap()
        {
        }

        /// <summary>
        /// runs every frame... obviously
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public override bool OnUpdate(float dt)
        {
            base.OnUpdate(dt);

            if (mWaitForVisualsToLoaded) ClearLoadingScreenWhenModulesLoaded();

            UpdateSun();
            UpdateLighting(mGameViewParams.Data.Foreground);

            // The planet ring is updated every frame with the ring scale multiplier from the
            // background parameters.
            PlanetMesh.UpdatePlanetRing(mBackgroundPlanetCamera, mMainPlanet, 0.0f, mGameViewParams.Data.Background.RingScaleMultiplier, 1, false);

            if (mMainPlanet != null)
            {
                if (mMainPlanet.Root.transform.childCount > 0)
                {
                    // The spin is around the root's forward axis and scaled by the time step, so
                    // its speed doesn't depend on frame rate.
                    mMainPlanet.Root.transform.GetChild(0).Rotate(mMainPlanet.Root.transform.forward, mGameViewParams.Data.Background.PlanetRotationSpeed * TimeManager.GetDtScaled());
                }
            }

            // lets not forget this little guy!
            DisplayGrid();

            // Shield textures are built only in combat when dynamic shield quality isn't low;
            // otherwise they stay null.
            if (Gfx.Inst.QualitySettings.DynamicShield != GfxQualitySettings.Level.Low && mRootView.IsCombat())
                UpdateShieldRendering();

            if (mPowerGrid != null)
            {
                mPowerGrid.Update(mModules, mBonusNodes, dt);
            }

            // This override always returns false.
            return false;
        }

        private void UpdateShieldRendering()
        {
            // Last frame's textures go back to the pool before new ones are taken, so at most one
            // pair is held at a time.
            ReleaseShieldRTs();

            // Quarter resolution by integer division; for example, 1920 by 1080 gives 480 by 270.
            int rtWidth = Gfx.Inst.RenderWidth / 4;
            int rtHeight = Gfx.Inst.RenderHeight / 4;

            mRTShieldShip = RenderTexture.GetTemporary(rtWidth, rtHeight, 0, RenderTextureFormat.Default);
            // The shield camera mirrors the game camera's transform, size and clip planes so the
            // shield pass lines up with the scene.
            mShieldShipCamera.targetTexture = mRTShieldShip;
            mShieldShipCamera.transform.position = mGameCamera.transform.position;
            mShieldShipCamera.transform.rotation = mGameCamera.transform.rotation;
            mShieldShipCamera.orthographicSize = mGameCamera.orthographicSize;
            mShieldShipCamera.farClipPlane = mGameCamera.farClipPlane;
            mShieldShipCamera.nearClipPlane = mGameCamera.nearClipPlane;
            mShieldShipCamera.enabled = true;

            // The building pass runs only when a shield mesh exists, and its texture is handed to
            // that mesh.
            if (mShieldMesh != null)
            {
                mRTShieldBuilding = RenderTexture.GetTemporary(rtWidth, rtHeight, 0, RenderTextureFormat.Default);
                mShieldBuildingCamera.targetTexture = mRTShieldBuilding;
                mShieldBuildingCamera.transform.position = mGameCamera.transform.position;
                mShieldBuildingCamera.transform.rotation = mGameCamera.transform.rotation;
                mShieldBuildingCamera.orthographicSize = mGameCamera.orthographicSize;
                mShieldBuildingCamera.farClipPlane = mGameCamera.farClipPlane;
                mShieldBuildingCamera.nearClipPlane = mGameCamera.nearClipPlane;
                mShieldBuildingCamera.enabled = true;

                mShieldMesh.SetDynamicTexture(mRTShieldBuilding);
            }
        }

        private void ReleaseShieldRTs()
        {
            // Unity's object truth test skips null or destroyed textures. The fields are nulled so
            // that a second call does nothing.
            if (mRTShieldBuilding)
            {
                RenderTexture.ReleaseTemporary(mRTShieldBuilding);
                mRTShieldBuilding = null;
            }
            if (mRTShieldShip)
            {
                RenderTexture.ReleaseTemporary(mRTShieldShip);
                mRTShieldShip = null;
            }
        }

        public override void OnGUI()
        {
            base.OnGUI();

            DisplayShieldTextures();
        }

        private void DisplayShieldTextures()
        {
        }

        private void ScrollCamToCoords(Vector2 destination, float t)
        {
        }
	
        public void ScrollToOutpost(float time = 0.0f)
        {
            // The first Outpost module found is the target; if there is none, the camera stays
            // where it is.
            foreach (var mod in mModules)
            {
                string tag = mod.CurrentContext["type.tag"] as string;
                if (tag == "Outpost")
                {
                    ScrollToBaseObject(mod, time);
                    break;
                }
            }
        }

        public void ScrollToBaseObject(BaseObject target, float time = 1f)
        {
            Vector2 gridPos = target.GridPos;
            // Centers on the footprint: a 3 by 3 object at grid (4,6) targets (5,7).
            gridPos.x += (target.GridSize.x - 1) * 0.5f;
            gridPos.y += (target.GridSize.y - 1) * 0.5f;
            Vector2 isoPos = mIso.cartGridToIsoCellCenter(gridPos, 1.0f, 1.0f);
            // Shifted left by the root view's center offset, scaled by the zoom and the screen
            // width, so the target sits off the screen center.
            isoPos.x -= (mRootView.CenterOffset() * mScrollCamera.CurrentZoomSizeMultiplier) * Screen.width;
            mScrollCamera.LerpTo(isoPos, time);
        }

        public void ScrollToGridCoordinates(Vector2 gridPos, Vector2 gridSize, float time = 1.0f)
        {
            // Here the footprint size goes to the iso transform instead of shifting the grid
            // position.
            Vector2 isoPos = mIso.cartGridToIsoCellCenter(gridPos, gridSize.x, gridSize.y);
            isoPos.x -= (mRootView.CenterOffset() * mScrollCamera.CurrentZoomSizeMultiplier) * Screen.width;
            mScrollCamera.LerpTo(isoPos, time);
        }


        public virtual bool CheckPlacementLegalityAdditionalRules(Vector2 pos, Vector2 size)
        {
            // The default accepts any placement; subclasses can add their own rules.
            return true;
        }

        public virtual void OnModulePositioned(Module mod)
        {
        }


        #endregion
    }
}
