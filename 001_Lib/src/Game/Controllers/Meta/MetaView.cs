using System.Globalization;
using Game.Comms.Base;
using Game.Controllers.Meta.Sector;
using Game.Entity;
using Game.Entity.Meta;
using Game.UIControllers;
using Game.Utils;
using Game.Visual;
using Lib.Core.Utils;
using Lib.Engine.Descriptor;
using Lib.Engine.GameData;
using Lib.Engine.Graphics;
using UnityEngine;

namespace Game.Controllers.Meta
{
	/// <summary>
	/// Base of the map views (sector, planet). Init also builds the view (InitGfx, InitPostGfx),
	/// shows an entity for each object of its map controller, starts on the coordinates it was
	/// opened with and joins the map on the sector server; disposing it leaves the map. The
	/// view has loaded once the server has answered the join. Bookmarks are the properties the
	/// base server keeps for "bookmarks" (objects.bookmarks in the data store), keyed "map,x,y"
	/// in user coordinates.
	/// </summary>
	public class MetaView : CommonView
	{
		public const string BOOKMARKS_CONTEXT_STR = "objects.bookmarks";

		protected readonly MetaConnectionHandle mHandle;
		protected readonly MetaInitParams mInitParams;
		protected GfxViewport mViewportBackgroundPlanetNeg1;
		protected GfxViewport mViewportSolarSystemNeg1;
		protected bool mMapJoined;

		public MetaView(MetaConnectionHandle handle, MetaInitParams initParams)
		{
			mHandle = handle;
			mInitParams = initParams;
		}

		public int MapId { get { return mHandle.MapId; } }

		public SectorController GetMetaController { get { return mController as SectorController; } }

		public override void Init(ViewDescr d, GameController controller)
		{
			base.Init(d, controller);
			InitGfx();
			InitPostGfx();
			RegisterToController();
			if (Singleton<RootView>.Inst.SectorComms != null)
			{
				Singleton<RootView>.Inst.SectorComms.ConnectToMeta(MapId);
			}
		}

		/// <summary>
		/// Loaded once its backdrop is and the map's server has answered the join.
		/// </summary>
		public override bool IsLoaded
		{
			get { return base.IsLoaded && mMapJoined; }
		}

		public override void InitGfx()
		{
			base.InitGfx();
			mViewportBackgroundPlanetNeg1 = mBackgroundPlanetRenderAction.CreateViewport("backgroundplanet-1", 1);
			mViewportSolarSystemNeg1 = mGameRenderAction.CreateViewport("solarsystem-1", 0);
		}

		public override void DoneGfx()
		{
			RemoveViewport(ref mViewportBackgroundPlanetNeg1);
			RemoveViewport(ref mViewportSolarSystemNeg1);
			base.DoneGfx();
		}

		public override void Dispose()
		{
			if (mController != null)
			{
				ClearControllerEvents();
			}
			if (Singleton<RootView>.Inst.SectorComms != null)
			{
				Singleton<RootView>.Inst.SectorComms.DisconnectMeta(MapId);
			}
			base.Dispose();
		}

		/// <summary>
		/// Once loaded, the loading screen goes.
		/// </summary>
		public override bool OnUpdate(float dt)
		{
			if (mWaitForVisualsToLoaded && IsLoaded)
			{
				Singleton<RootView>.Inst.DisableLoadingScreen();
				mWaitForVisualsToLoaded = false;
			}
			return base.OnUpdate(dt);
		}

		/// <summary>
		/// The map server's lines: "n,map,width,height" answers the join with the map's size (the
		/// view then goes to its start point); "s|i|f|b,id,property,value" sets a property of an
		/// object of the map (instances.meta.&lt;map&gt;.&lt;id&gt;): an object is made when its
		/// kind comes and its entity follows its place. Other lines go to the modules.
		/// </summary>
		public override void DispatchEvent(string[] tokens)
		{
			if (tokens[0] == "n" && tokens.Length >= 4)
			{
				GetMetaController.SetSize(float.Parse(tokens[2], CultureInfo.InvariantCulture), float.Parse(tokens[3], CultureInfo.InvariantCulture));
				mMapJoined = true;
				InitialiseViewStartPoint();
				return;
			}
			if (tokens.Length < 4 || !SetProperty(MetaController.META_INSTANCE_CONTEXT_STR + "." + MapId + "." + tokens[1] + "." + tokens[2], tokens))
			{
				base.DispatchEvent(tokens);
				return;
			}
			if (tokens[2] == "kind" && mController.FindObj<MetaObjectController>(tokens[1]) == null)
			{
				GetMetaController.LoadObject(tokens[1]);
				OnControllerDataLoaded();
			}
			MetaObject entity = GetEntityFromController(mController.FindObj<MetaObjectController>(tokens[1])) as MetaObject;
			if (entity != null)
			{
				entity.Pos = entity.GetMetaObjectController.Pos;
				MakePlanetMesh(entity.GetMetaObjectController);
			}
		}

		protected virtual void RegisterToController()
		{
		}

		protected virtual void ClearControllerEvents()
		{
		}

		/// <summary>
		/// Shows an entity for each object of the map, and a star's or planet's mesh.
		/// </summary>
		protected void OnControllerDataLoaded()
		{
			foreach (ObjectController obj in mController.AllObjects)
			{
				MetaObjectController moc = obj as MetaObjectController;
				if (moc != null)
				{
					MakePlanetMesh(moc);
				}
				if (moc == null || GetEntityFromController(moc) != null)
				{
					continue;
				}
				MetaObject entity = moc is SectorPlanetController ? new MetaPlanet() : moc is MetaFleetController ? new MetaFleet() : moc is SectorWarpGateController ? new WarpGate() : new MetaObject();
				entity.Id = moc.Id;
				entity.InitController(moc);
				entity.ContextStr = moc.FullContextStr;
				mRootEntity.AddChild(entity);
				entity.Init();
			}
		}

		/// <summary>
		/// Gives a star or planet without a mesh its mesh once its data names its entry of the
		/// planet database ("planetParams"): the entry's MeshSmall, shown in the background planet
		/// viewport and disposed with the view's background planets.
		/// </summary>
		private void MakePlanetMesh(MetaObjectController moc)
		{
			SectorStarController star = moc as SectorStarController;
			SectorPlanetController planet = moc as SectorPlanetController;
			string name;
			if ((star == null || star.Mesh != null) && (planet == null || planet.Mesh != null) || !moc.CurrentContext.TryGetValue("planetParams", out name))
			{
				return;
			}
			GlobalParams.PlanetParams pp = mRootView.GlobalParams.PlanetDatabase.FindPlanet(name);
			GfxViewport vp = Gfx.Inst.GetViewport("backgroundPlanet");
			if (pp == null || string.IsNullOrEmpty(pp.MeshSmall) || vp == null)
			{
				return;
			}
			PlanetMesh pm = new PlanetMesh();
			pm.PlanetParams = pp;
			mBackgroundPlanets.Add(pm);
			pm.Load<GfxViewport>(pp.MeshSmall, string.Empty, OnPlanetMeshLoaded, vp);
			if (star != null)
			{
				star.Mesh = pm;
			}
			else
			{
				planet.Mesh = pm;
			}
		}

		private static void OnPlanetMeshLoaded(PlanetMesh pm, GfxViewport vp)
		{
			vp.AddUnityMesh(pm.Root, true);
			pm.Viewport = vp;
		}

		/// <summary>
		/// Centres the camera on the coordinates the view was opened with.
		/// </summary>
		protected void InitialiseViewStartPoint()
		{
			if (mInitParams != null && mInitParams.HasStartCoords && mScrollCamera != null)
			{
				mScrollCamera.JumpTo(FromUserCoords(mInitParams.StartCoords));
			}
		}

		public void ScrollToMetaObject(MetaObject target, float time)
		{
			mScrollCamera.LerpTo(target.Pos, time);
		}

		protected void SetupRenderActionVisibility(GfxRenderAction renderAction)
		{
			if (mBackgroundPlanetCamera != null)
			{
				mBackgroundPlanetCamera.enabled = renderAction != null;
			}
		}

		public bool BookmarkExists(string bookmarkPos)
		{
			string name;
			return Context.Root.Get(BOOKMARKS_CONTEXT_STR).TryGetValue(BaseGatewayConnection.BookmarkKey(bookmarkPos), out name) && !string.IsNullOrEmpty(name);
		}

		protected void SpawnDuplicateBookmarkErrorDialog(string bookmarkPos)
		{
			Context.Scratch["s0"] = bookmarkPos;
			Singleton<GameEventManager>.Inst.AddPopupDialog("DUPLICATE_BOOKMARK", "[/s.dialog_bookmark_title]", Context.Scratch.Process("[/s.bookmark_exists]"),
				GenericPopupDialogController.OkButtonSetup(GenericPopupDialogController.ButtonType.GenBlue), null, true, false);
		}

		public virtual void BookmarkObject(Lib.Engine.Entity.Entity target) { }
		public virtual void FindTargetClosestToHome(int fleetLevel, string type) { }
		public virtual Vector2 FromUserCoords(Vector2 userCoord) { return userCoord; }
		public virtual Vector2 ToUserCoords(Vector2 coord) { return coord; }
		public virtual Vector2 ToChatClientCoords(float x, float y) { return new Vector2(x, y); }
		protected virtual float GetCameraMovementForHud() { return 0f; }
		public virtual void UpdatePlanetMesh(PlanetMesh mesh, MetaObjectController controller) { }

		public virtual void ToDisplayPos(float x, float y, out float displayX, out float displayY)
		{
			displayX = x;
			displayY = y;
		}

		public virtual void FromDisplayPos(float x, float y, float screenX, float screenY, out float gameX, out float gameY)
		{
			gameX = x;
			gameY = y;
		}
	}
}
