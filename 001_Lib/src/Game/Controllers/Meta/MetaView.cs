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
	/// shows an entity for each object of its map controller, and starts on the coordinates it
	/// was opened with. Bookmarks are kept in the data store under instances.bookmarks, keyed
	/// "map,x,y" in user coordinates.
	/// </summary>
	public class MetaView : CommonView
	{
		public const string BOOKMARKS_CONTEXT_STR = "instances.bookmarks";

		protected readonly MetaConnectionHandle mHandle;
		protected readonly MetaInitParams mInitParams;
		protected GfxViewport mViewportBackgroundPlanetNeg1;
		protected GfxViewport mViewportSolarSystemNeg1;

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
			base.Dispose();
		}

		protected virtual void RegisterToController()
		{
		}

		protected virtual void ClearControllerEvents()
		{
		}

		/// <summary>
		/// Shows an entity for each object of the map.
		/// </summary>
		protected void OnControllerDataLoaded()
		{
			foreach (ObjectController obj in mController.AllObjects)
			{
				MetaObjectController moc = obj as MetaObjectController;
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
