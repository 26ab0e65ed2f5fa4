namespace Game {
	using System;
	using System.Linq;
	using UnityEngine;
	using Lib;
	using Lib.Core;
	using Lib.Core.Data;
	using Lib.Core.Utils;
	using Lib.Core.Math;
	using Lib.Core.Process;
	using Lib.Core.Logging;
	using Lib.Engine;
	using Lib.Engine.Entity;
	using Lib.Engine.Descriptor;
	using Lib.Engine.Params;
	using Lib.Engine.GameData;
	using Lib.Engine.Graphics;
	using Lib.Engine.Graphics.Display;
	using Logger = Lib.Core.Logging.Logger;
	using Controllers;
	using Controllers.Meta;
	using Controllers.Meta.Sector;
	using UIControllers;
	using Descriptor;
	using Params;
	using Utils;
	using Entity;

/**
 * This view is specific to the homegrid of a home location.
 */
public class SectorView : MetaView {

	/// <summary>
	/// The logger is keyed to PlanetView rather than SectorView, so log lines from this class are
	/// reported under that type.
	/// </summary>
	static Logger log = Log.GetLoggerForClass(typeof(PlanetView));

	RealtimeParameters<SectorViewParams> mSectorViewParams = null;
	/// <summary>
	/// The game plane is z = 0 with its normal along +z. FromDisplayPos3 intersects screen rays
	/// with it, so entity positions are assumed to lie at z = 0.
	/// </summary>
	public static Plane GamePlane = new Plane(new Vector3(0, 0, 1), 0);

	/// <summary>
	/// This array is static and shared by every SectorView instance. It holds one colour per fade
	/// curve, and only its alpha changes after creation.
	/// </summary>
	public static Color[] RingFades = null;

	GameObject mMainDirectionalLight = null;

	public override CommonViewParams CommonViewParams() {
		return mSectorViewParams.Data;
	}

	public SectorViewParams.OrbitsParams OrbitParams() {
		return mSectorViewParams.Data.Orbits;
	}

	/// <summary>
	/// Get the ID of the sector used by this view
	/// </summary>
	public int SectorIndex
	{
		get { return mSectorIndex; }
	}

	/// <summary>
	/// The value -1 stands for no sector assigned yet.
	/// </summary>
	protected int mSectorIndex = -1;

	// ----------------------------------------------------

		public SectorView(MetaConnectionHandle handle,
						MetaInitParams initParams)
				: base(handle, initParams) {

		}

		public override void DestroySelf() {
			// Dispose runs before base.DestroySelf so graphics and the reload handler are released
			// while the base state still exists.
			Dispose();
			base.DestroySelf();
		}

		public override void Dispose() {
			DoneGfx();
			// The background params may never have been created if LoadBackground never ran, so
			// the unsubscribe is guarded.
			if (mBackgroundViewParams != null) {
				mBackgroundViewParams.OnReloaded -= OnBackgroundReloaded;
			}
			base.Dispose();
		}

public override void Clear() {

}

		public SectorController GetSectorController {
				get { return mController as SectorController; }
		}

		public override void Init(ViewDescr d, GameController controller) {
			// These params must exist before base.Init, because base initialisation may query
			// CommonViewParams, which reads mSectorViewParams.Data.
			mSectorViewParams = new RealtimeParameters<SectorViewParams>("GameAssets/SectorViewParamsPrefab");

			base.Init(d, controller);
			// This assumes the game camera carries a ScrollCamera component. Without one, the Init
			// call below throws.
			mScrollCamera = mGameCamera.gameObject.GetComponent<ScrollCamera>();

			// In this instance, we're not using the cameraPos as an offset as the camera is fixed
			// in x-y, and has a pan (in rotation only) camera. We're effectively suppressing the
			// ScrollCamera 'viewport' and 'grid sizes' as we want the camera to be at the centre
			// of the scene.
			mScrollCamera.Init(this, mBackgroundPlanetCamera, 1.0f, -1.0f, GetMetaController, 2500.0f, mDescriptor.ZoomLevelSettingsPath, true);


			// Initialise the camera parameters
			CommonView.UpdateCameraParameters(mScrollCamera, mSectorViewParams.Data.GameCamera);

			// Register for particle events
			Gfx.Inst.FxManager.CameraShakeCallbackFunction = Call<FxObjectEventParams>.Make(mScrollCamera.CameraShakeCallback);

			// Noticed a spurious GameObject appearing in the SectorView when it initialised. Assumption
			// is that something in the 3D does ... *something*. As 3D is not really massively being used,
			// we'll just NULL it rather than initialising it.
			bool useVolumeShadows = false;
			if (useVolumeShadows) {
				mVolumeShadow = new Visual.VolumeShadow(mBackgroundPlanetCamera);
			}

			// The start point is set before the loaded-data check, so OnControllerDataLoaded
			// already sees a valid view position.
			InitialiseViewStartPoint();
			log.Info("Sector view init complete. Controller data loaded: ", GetMetaController.InitialDataLoaded);

			// If controller data arrived before this view was initialised, the load handler is run
			// here so that arrival is not missed.
			if (GetMetaController.InitialDataLoaded) {
				OnControllerDataLoaded();
			}
		}

		public override void InitGfx() {
			base.InitGfx();

			// Workaround: renderAction is slightly broken whereby it does not allow to switch of a
			// viewport for rendering if it's making a call to RemoveViewport, and then a subsequent
			// call to RemoveViewport again. In this instance, this is the negative scrolling viewport and a
			// subsequent call to RemoveViewport to remove the mViewportSolarSystem.
			mGameRenderAction.RemoveViewport(mViewportSolarSystemNeg1);

			// The negative scrolling viewport is recreated on the background planet render action
			// instead of the game render action it was just removed from.
			mViewportSolarSystemNeg1 = mBackgroundPlanetRenderAction.CreateViewport("solarsystem-1", 12);

			// We can either use solid mesh or not for planet orbits, only for orbits viewport
			Material orbitMat = new Material(Gfx.Inst.GetMaterialTemplate("MaterialTemplates/ShapeArcSkinnedPlanetOrbitShadow"));
			DebugUtils.Assert(orbitMat != null, "orbitMat is null");
			mViewportBackgroundPlanetNeg1.ShapeLineMat = orbitMat;

			// In client-only mode, with no server, a star is placed at (200, 0) so the view has
			// content.
			if (! Config.Inst.USE_SERVER) {
				// Load a star for demo purposes
				EntityManager.Inst.Load("sector/star/star01/descriptor.txt", Call<Lib.Engine.Entity.Entity>.Make<float, float>(OnObjLoaded, 200, 0));
			}
		}

		public override void ReloadBackground() {
			// The old backgrounds are disposed before reloading, so repeated reloads do not stack
			// background objects.
			if (mBackgrounds != null) {
				mBackgrounds.Dispose();
			}

			LoadBackground();
		}

        public void OnBackgroundReloaded(ParamsBase data) {
            ReloadBackground();
        }

    public void LoadBackground() {
        int sectorIndex = GetSectorIndex();

        // The params object and its reload subscription are created only once. Later calls reuse
        // them, so the handler is never subscribed twice.
        if (mBackgroundViewParams == null) {
            mBackgroundViewParams = new RealtimeParameters<BackgroundParams>("GameAssets/Background/sector_" + sectorIndex );
            mBackgroundViewParams.OnReloaded += OnBackgroundReloaded;
        }

        BackgroundParams p = mBackgroundViewParams.Data;
        p.Init();

        // Only the first background entry is used. An empty Backgrounds list throws here.
        var bv = p.Backgrounds[0];
        InitBackground(bv, false);
    }

		public override void InitPostGfx() {
			base.InitPostGfx();
			CreateHuds();

			LoadBackground();

			// Add 3D objects at a later stage
			Init3DEnvironment();
		}

		private void Init3DEnvironment() {
			mMainDirectionalLight = new GameObject();
			mMainDirectionalLight.name = "MainDirectionalLight";
			Light l = mMainDirectionalLight.AddComponent<Light>();
			l.type = LightType.Directional;
		}

		protected override void RegisterToController() {
			base.RegisterToController();
			// This subscription must be matched by the unsubscribe in ClearControllerEvents, or
			// the controller keeps this view alive.
			GetSectorController.OnMetaSizeChanged += OnMetaSizeChanged;
		}

		protected override void ClearControllerEvents() {
			base.ClearControllerEvents();
			GetSectorController.OnMetaSizeChanged -= OnMetaSizeChanged;
		}

		public void OnMetaSizeChanged(Rect bounds) {

		}

		public override void DoneGfx() {
			// The sector params are disposed before base.DoneGfx.
			mSectorViewParams.Dispose();
			base.DoneGfx();

			Disposable.SafeDisposeGameObject(ref mMainDirectionalLight);
		}

		Entity.Meta.MetaObject mHomePlanet = null;
		bool mHomePlanetNotFound = false;
		/// <summary>
		/// The lookup result is cached. A successful find is kept in mHomePlanet, and a failed
		/// search after the controller data has loaded sets mHomePlanetNotFound, so the scan over
		/// all planet controllers runs at most once after loading until one of them is reset.
		/// </summary>
		public Entity.Meta.MetaObject GetHomePlanet() {
			if (mHomePlanet != null) {
				return mHomePlanet;
			}

			if (!mHomePlanetNotFound) {
				int homePlanet = RootView.Inst.HomePlanet;

				// Only the first controller whose PlanetId matches the home planet is used.
				foreach (SectorPlanetController spc in GetSectorController.FindAllObjectsOf<SectorPlanetController>()) {
					if (spc.PlanetId == homePlanet) {
						mHomePlanet = GetEntityFromController(spc) as Entity.Meta.MetaObject;
						break;
					}
				}

				if (mHomePlanet == null) {
					mHomePlanetNotFound = GetMetaController.InitialDataLoaded;
				} else {
					return mHomePlanet;
				}
			}

			return null;
		}

		// ----------------------------------------------------
		// Handle Coords
		/// <summary>
		/// This method is for coordinate conversion from user-coordinates to SectorView coordinates (screen pixels).
		/// </summary>
		/// <returns>Screen position from user coordinates within this view</returns>
		/// <param name="userCoord">User coordinate.</param>
		public override Vector2 FromUserCoords(Vector2 userCoord) {
			if (GetSectorController == null) {
				log.Error("Unable to convert user coordinate as sector controller has not been initialised.");
				// The input is returned unchanged as a fallback, so callers get the raw user
				// coordinate instead of an exception.
				return userCoord;
			}

			return MetaUtils.UserToSectorCoord(userCoord, GetSectorController.Bounds.width, GetSectorController.Bounds.height);
		}

		protected override float GetCameraMovementForHud() {
			// x and y are summed into a single scalar. This appears to serve as a movement signal
			// for the HUD rather than as a position.
			return mGameCamera.transform.position.x + mGameCamera.transform.position.y;
		}

		public override void UpdatePlanetMesh(Visual.PlanetMesh mesh, Controllers.Meta.MetaObjectController controller) {
			mesh.InitTransform(controller.Pos);

			if (controller is SectorStarController) {
				// Stars and planets pass different values for the third ring argument.
				Visual.PlanetMesh.UpdatePlanetRing(mBackgroundPlanetCamera, mesh, 0, 1, 2, true);
			}
			else if (controller is SectorPlanetController) {
				Visual.PlanetMesh.UpdatePlanetRing(mBackgroundPlanetCamera, mesh, 0, 1, 1, true);
			}

			// Update the mesh rotation
			if (mesh.Root != null) {
				// The spin angle grows linearly with game time. For example, a SectorRotationSpeed
				// of 2 gives 20 degrees after 10 seconds, turning about the view axis.
				mesh.Root.transform.localRotation = UnityEngine.Quaternion.AngleAxis(TimeManager.GetGameTimeSeconds() * mesh.PlanetParams.SectorRotationSpeed, Vector3.forward);
			}

			// 3D Lighting
			if (controller is SectorPlanetController && TimeManager.TimeOneSecondPassed) {
				Vector2 pointToStar = Vector2.zero;

				if (controller is SectorPlanetController) {
					// The light direction points from the planet toward its orbit point, which is
					// taken as the star position.
					pointToStar = (controller as SectorPlanetController).OrbitPoint - controller.Pos;
				}

				mesh.SetLightParameters(new Vector3(pointToStar.x, pointToStar.y, 0));
			}
		}

		private void UpdateSolarSystem() {
			var starObjs = GetSectorController.FindAllObjectsOf<SectorStarController>();

			foreach (SectorStarController controller in starObjs) {
				controller.UpdatePlanetMeshParameters();
			}
		}

		public override void UpdateCameraBackground(float dt) {
			base.UpdateCameraBackground(dt);
			SectorViewParams.SectorCamera3DParam p = mSectorViewParams.Data.Camera3D;
			// The zoom value zP is treated as a 0–1 range. 0 is zoomed in, with the camera 1000
			// units back, and 1 is zoomed out, with the camera 5000 units back.
			float zP = ScrollCamera.GetZoom();
			// Shifting the position of the camera linearly as we zoom in or out
			Vector3 bf = mGameCamera.transform.position;
			bf.z = 0.0f;
			Vector3 bb = mGameCamera.transform.position;
			// For example, zP = 0.5 places the camera at z = -3000 before tilting.
			bb.z = Mathf.Lerp(-1000.0f, -5000.0f, zP);
			Vector3 axis = bb - bf;

			float zpCurved = Mathf.Clamp01(zP * 1.0f);
			// SmoothStep eases the tilt at both ends of the zoom range. The clamp keeps
			// out-of-range zoom values from extrapolating the angle.
			zpCurved = Mathf.SmoothStep(0, 1, zpCurved);

			float angle = Mathf.Lerp(p.AngleZoomIn, p.AngleZoomOut, zpCurved);
			var rotation = UnityEngine.Quaternion.AngleAxis(angle, UnityEngine.Vector3.right);
			// The camera offset is rotated about the x axis around the focus point bf. The result
			// is a tilted view that orbits bf, not one that slides sideways.
			Vector3 dir = rotation * axis;
			bb = bf + dir;
			mBackgroundPlanetCamera.transform.position = bb;
			// LookAt keeps the focus point centred whatever the tilt angle.
			mBackgroundPlanetCamera.transform.LookAt(bf, Vector3.up);

			// The backdrop uses its own tilt range, so it moves with a parallax that differs from
			// the planets.
			angle = Mathf.Lerp(p.BackgroundAngleZoomIn, p.BackgroundAngleZoomOut, zpCurved);
			rotation = UnityEngine.Quaternion.AngleAxis(angle, UnityEngine.Vector3.right);
			dir = rotation * axis;
			bb = bf + dir;
			mBackgroundCamera.transform.position = bb;
			mBackgroundCamera.transform.LookAt(bf, Vector3.up);
			// A very large far plane keeps a distant backdrop from being clipped when zoomed out.
			mBackgroundCamera.farClipPlane = 100000.0f;
		}

		/// <summary>
		/// Converts from entity position to display position.
		/// Display position used by C#. This corresponds to the .mXDisplayPos in ActionScript
		/// </summary>
		public override void ToDisplayPos(float x, float y, out float displayX, out float displayY) {
			Vector3 entityPos = new Vector3(x, y, 0);
			// The entity is projected through the 3D planet camera, then mapped back through the
			// flat game camera so UI display positions follow the tilted view.
			Vector3 result = mBackgroundPlanetCamera.WorldToScreenPoint(entityPos);

			// Apply a multiplier to 'shrink' the world, to be compatible with backdrops
			result *= mBackdropSizeMultiplierInv;

			Vector3 disPos = mGameCamera.ScreenToWorldPoint(result);
			displayX = disPos.x;
			displayY = disPos.y;
		}

		public Vector3 FromDisplayPos3(Vector2 screenPos) {
			Vector3 depthed = new Vector3(screenPos.x, screenPos.y, 0);
			depthed *= mBackdropSizeMultiplier;
			Ray result = mBackgroundPlanetCamera.ScreenPointToRay(depthed);

			float dist;
			// The hit result of Raycast is ignored. If the ray is parallel to the plane or points
			// away, dist is not a usable hit distance and the point returned is not on the plane.
			GamePlane.Raycast(result, out dist);
			Vector3 point = result.GetPoint(dist);
			return point;
		}

		/// <summary>
		/// Converts from display position to entity position.
		/// Display position used by C#. This corresponds to the .mXDisplayPos in ActionScript
		/// </summary>
		public override void FromDisplayPos(float x, float y, float screenX, float screenY, out float gameX, out float gameY) {
			// The x and y display arguments are unused. Only the screen position determines the
			// result.
			Vector3 point = FromDisplayPos3(new Vector2(screenX, screenY));
			gameX = point.x;
			gameY = point.y;
		}

		private void UpdateOrbitsFade() {
			SectorViewParams.OrbitsParams p = mSectorViewParams.Data.Orbits;

			// With no fade curves configured, RingFades keeps whatever it held before, which may
			// be null.
			if (p.FadeCurves != null && p.FadeCurves.Count > 0) {
				// The array is reallocated only when the curve count changes. Each new entry
				// starts opaque white.
				if (RingFades == null || RingFades.Length != p.FadeCurves.Count) {
					RingFades = new Color[p.FadeCurves.Count];
					for (int i = 0; i < RingFades.Length; ++i) {
						RingFades[i] = Color.white;
					}
				}
				float zP = mScrollCamera.GetZoom();
				for (int i = 0; i < p.FadeCurves.Count; i++) {
					// Each ring's alpha follows its curve evaluated at the current zoom, so rings
					// can fade in or out as the view zooms.
					RingFades[i].a = p.FadeCurves[i].Curve.Evaluate(zP);
				}
			}
		}

		public override bool OnUpdate(float dt) {
			// The base update result is discarded, and this method always returns false.
			base.OnUpdate(dt);
			SetupRenderActionVisibility(mBackgroundPlanetRenderAction);
			UpdateSolarSystem();
			UpdateOrbitsFade();
			return false;
		}

		private void OnObjLoaded(Lib.Engine.Entity.Entity e, float x, float y) {
			// The entity is attached to the root before Init and positioned after it, so Init does
			// not overwrite the requested position.
			mRootEntity.AddChild(e);
			e.Init();
			e.Pos = new Vector2(x, y);
		}

		private void OnContainerLoaded(Descr d, float x, float y) {
			GfxDisplay lsd = d.CreateDisplay(null);
			lsd.InitDisplay();
			lsd.SetPosition(x, y);
		}

		public void ScrollToHomePlanet(float time = 0.0f) {
			Entity.Meta.MetaObject planet = GetHomePlanet();

			if (planet != null) {
				ScrollToMetaObject(planet, time);
			}
		}

		/// <summary>
		/// Simple metric that checks if the given location denotes an entity that can be bookmarked
		/// (and will therefore be able to successfully navigate to, if clicked on)
		/// </summary>
		/// <returns><c>true</c>, if the location contains a bookmarkable entity, <c>false</c> otherwise.</returns>
		public bool IsBookmarkableAt(Vector2 location) {
			Lib.Engine.Entity.Entity e = RootEntity.FindAt(location.x, location.y);
			// An empty location can never be bookmarked. Only planets and warp gates count as
			// bookmarkable, even though BookmarkObject also accepts fleets.
			if (e == null) return false;
			return (e is Entity.Meta.MetaPlanet || e is WarpGate);
		}

		public override void BookmarkObject(Lib.Engine.Entity.Entity target) {
			string bookmarkName = string.Empty;
			int x = 0;
			int y = 0;
			string bookmarkPos = string.Empty;

			// The bookmark stores rounded integer entity coordinates. Duplicate detection uses the
			// user-coordinate string built below.
			x = Mathf.RoundToInt(target.Pos.x);
			y = Mathf.RoundToInt(target.Pos.y);

			if (target is Entity.Meta.MetaPlanet) {
				bookmarkName = "[/s.object_empty]";
			}
			else if (target is Entity.Meta.MetaFleet ) {
				//Fleets are intentionally masked in the beginning stages and new contextmenu names will
				//have to be added ex."[/s.object_masked_fleet]"
				bookmarkName = "[/s.object_empty]";
			}
			else if (target is WarpGate ) {
				WarpGate wgt = target as WarpGate;
				MetaObjectController wgtController = wgt.GetMetaObjectController;
				// This cast assumes every WarpGate is driven by a SectorWarpGateController. Any
				// other controller makes DestId throw.
				string s = (wgtController as SectorWarpGateController).DestId.ToString();
                // A destination id of -1 marks a locked wormhole with no destination to name.
                if ( s == "-1")
					bookmarkName = "[/s.object_locked_wormhole]";
				else {
					// The destination id is passed to the localised template through the scratch
					// context's s0 slot.
					Context.Scratch["s0"] = s;
					bookmarkName = Context.Scratch.Process("[/s.wormhole_bookmark]");
				}
			}
			else {
				bookmarkName = "Entity " + target.Id;
			}

			// Localisation runs before profanity filtering, so the filter sees the final displayed
			// text.
			bookmarkName = Context.Root.Process(bookmarkName); //This is for multi-language support
			bookmarkName = ProfanityFilter.Inst.ReplaceProfaneBookmarkCharacters(
				StringUtil.UnsanitiseString(bookmarkName));
			Vector2 userLocation = ToUserCoords(target.Pos);
			// The key has the form MapId,x,y in user coordinates. Any object at the same user
			// coordinate on the same map counts as a duplicate.
			bookmarkPos = StringUtil.EmptyStringBuilder.Append(MapId).Append(',')
					.Append(userLocation.x).Append(',').Append(userLocation.y).ToString();
			// A duplicate bookmark shows an error dialog and is not sent to the server.
			if (BookmarkExists(bookmarkPos)) {
				SpawnDuplicateBookmarkErrorDialog(bookmarkPos);
				return;
			}
			RootView.Inst.BaseComms.Bookmark(bookmarkName, MapId, x, y, bookmarkPos);
		}

		/// <summary>
		/// To the chat client coords. This takes a position, most likely from the screen, and converts it
		/// into an @x.y string for the chat system. Note that the @x.y coord system is kind of 'flipped'
		/// from what we see in the game at the moment.
		/// </summary>
		/// <returns>The chat client coordinates.</returns>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public override Vector2 ToChatClientCoords(float x, float y) {
			Rect mapBounds = GetSectorController.Bounds;
			// Inputs are clamped to the sector bounds first, so a screen point outside the map
			// still yields a valid chat coordinate on its edge.
			return MetaUtils.SectorToUserCoord(new Vector2(Mathf.Clamp(x, 0, mapBounds.width), Mathf.Clamp(y, 0, mapBounds.height)),
					mapBounds.width, mapBounds.height);
		}

		/// <summary>
		/// Converts a coordinate, expressed as a X.Y format in-game, into the absolute coordinates
		/// This code originates from VCChat and is ported over from there.
		/// </summary>
		/// <param name="userCoord">User Coordinate.</param>
		public override Vector2 ToUserCoords(Vector2 userCoord) {
			Rect mapBounds = GetSectorController.Bounds;
			return MetaUtils.SectorToUserCoord(userCoord, mapBounds.width, mapBounds.height);
		}

		/// <summary>
		/// Finds the specified fleet, closest to the player's home sector, and selects it.
		/// </summary>
		/// <param name="fleetLevel">Fleet level.</param>
		/// <param name="type">Type.</param>
		public override void FindTargetClosestToHome(int fleetLevel, string type) {
			// This requires the meta controller to be a SectorController, since the cast throws
			// otherwise. Without a player planet, nothing happens and no dialog appears.
			if (GetMetaController != null && ((SectorController)GetMetaController).PlayerPlanetController != null) {
				MetaFleetController closestFleet = GetMetaController.FindClosestFleetToObject(
					((SectorController)GetMetaController).PlayerPlanetController, fleetLevel, type);
				if (closestFleet != null) {
					Entity.Meta.MetaObject entity = GetEntityFromController(closestFleet) as Entity.Meta.MetaObject;
					if (entity != null) {
						entity.FollowObject();
						// When the fleet is already the context-menu target, it is deselected and
						// then selected again. Calling MetaObjectSelect in that case would take a
						// different path.
						if (!RootView.Inst.ContextMenu.IsCurrentContextTarget(closestFleet) ) {
							entity.MetaObjectSelect();
						}
						else {
							entity.Deselect();
							entity.Select();
						}
					}
				}
				else { //Spawn a popup dialog indicating that none was found.
					//Not using a constant here as it may vary depending on game tuning.
					String alertDesc = "[/s.locate_fleet_sector_failed]";
					// The fleet level fills the i0 slot of the localised failure message.
					Context.Scratch["i0"] = fleetLevel;
					alertDesc = Context.Scratch.Process(alertDesc);
					GameEventManager.Inst.AddPopupDialog("NO_LOCATE", "[/s.dialog_atkv_title]", alertDesc,
						GenericPopupDialogController.OkButtonSetup(GenericPopupDialogController.ButtonType.GenBlue),
						null, true, false);
				}
			}
		}
	};
}
