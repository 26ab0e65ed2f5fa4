using Game.Controllers.Meta;
using Game.Descriptor;
using Game.Entity;
using Game.Utils;
using Lib.Engine.Descriptor;
using Lib.Engine.GameData;
using Lib.Engine;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The map view of one planet's surroundings, a meta view like the sector's; its game camera
	/// scrolls over the map, and its params name its camera and HUDs. It has no backdrop: it has
	/// loaded once its map is joined.
	/// </summary>
	public class PlanetView : MetaView
	{
		private RealtimeParameters<CommonViewParams> mPlanetViewParams;

		public PlanetView(MetaConnectionHandle handle, MetaInitParams initParams)
			: base(handle, initParams)
		{
		}

		public override CommonViewParams CommonViewParams()
		{
			return mPlanetViewParams.Data;
		}

		public override void Init(ViewDescr d, GameController controller)
		{
			mPlanetViewParams = new RealtimeParameters<CommonViewParams>("GameAssets/PlanetViewParamsPrefab");
			base.Init(d, controller);
			mScrollCamera = mGameCamera.gameObject.GetComponent<ScrollCamera>();
			mScrollCamera.Init(this, mGameCamera, 1.0f, -1.0f, controller, 2000.0f, mDescriptor.ZoomLevelSettingsPath);
			CommonView.UpdateCameraParameters(mScrollCamera, mPlanetViewParams.Data.GameCamera);
			InitialiseViewStartPoint();
			OnControllerDataLoaded();
		}

		public override void InitPostGfx()
		{
			base.InitPostGfx();
			CreateHuds();
		}

		public override void DoneGfx()
		{
			mPlanetViewParams.Dispose();
			base.DoneGfx();
		}

		public override bool IsLoaded
		{
			get { return mMapJoined; }
		}

		/// <summary>
		/// User coordinates on a planet: x in degrees around it, y in rows of 10 from the top.
		/// </summary>
		public override Vector2 FromUserCoords(Vector2 userCoord)
		{
			return MetaUtils.UserToPlanetCoord(userCoord, GetMetaController.Bounds.width, GetMetaController.Bounds.height);
		}

		public override Vector2 ToUserCoords(Vector2 coord)
		{
			return MetaUtils.PlanetToUserCoord(coord, GetMetaController.Bounds.width, GetMetaController.Bounds.height);
		}

		/// <summary>
		/// Moves the camera to the player's base, at its user coordinates on the planet (the "x" and
		/// "y" of the player's own base instance).
		/// </summary>
		public void ScrollToBase()
		{
			Context baseContext = RootView.Inst.BaseControl.CurrentContext.Get(Config.Inst.USER_ID);
			Vector2 userCoords = new Vector2(baseContext.GetValueOrElse("x", 0), baseContext.GetValueOrElse("y", 0));
			mScrollCamera.LerpTo(FromUserCoords(userCoords), 0.5f);
		}
	}
}
