using System;
using Game.Comms.Base;
using Game.Comms.Framework;
using Game.Comms.Hydra;
using Game.Comms.Platform;
using Game.Comms.Sector;
using Game.Comms;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Controllers.Meta;
using Game.Controllers.Meta.Sector;
using Game.Data;
using Game.Leaderboard;
using Game.UIControllers;
using Game.UIControllers.ChatDialog.Components;
using Game.UIControllers.ContextMenu;
using Game.UIControllers.PersistentBaseHUD;
using Game.Utils;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine;
using Lib.Engine.Descriptor;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.Entity
{
	/// <summary>
	/// The root of the game's views: it makes the view asked for (base, battle, sector or planet
	/// map) from its descriptor, updates it each frame and disposes it when another is asked for;
	/// it also holds what the views share (the controllers, the base link, the global params) and
	/// which meta maps exist.
	/// </summary>
	public class RootView : Singleton<RootView>
	{
		private static Logger log = Log.GetLoggerForClass(typeof(RootView));

		/// <summary>
		/// Meta map ids have three digits: sector X00 (X from 1 to 9) and its planets X01 to X99.
		/// </summary>
		private const int MIN_META_MAP_ID = 100;
		private const int MAX_META_MAP_ID = 999;

		private int mMetaMapId = -1;
		private Vector2 mMetaCoords;

		/// <summary>
		/// The framework link that Game makes and hands to the root view with the other comms.
		/// </summary>
		public FrameworkGatewayConnection FrameworkComms { get; set; }

		public bool IsValidMetaMapId(int mapId)
		{
			return mapId >= MIN_META_MAP_ID && mapId <= MAX_META_MAP_ID;
		}

		/// <summary>
		/// Opens the sector or planet view of the map, centred on the given user coordinates.
		/// </summary>
		public void NavigateToMetaViewCoords(int mapId, Vector2 coords)
		{
			log.Info("NavigateToMetaViewCoords: ", mapId, MetaUtils.IsSectorMap(mapId) ? " (sector) " : " (planet) ", coords);
			mMetaMapId = mapId;
			mMetaCoords = coords;
			RequestMetaView(mapId);
		}

		/// <summary>
		/// The map last navigated to, -1 for none, and the coordinates asked for on it.
		/// </summary>
		public int MetaMapId { get { return mMetaMapId; } }
		public Vector2 MetaCoords { get { return mMetaCoords; } }

		public enum TutorialStateType
		{
			None,
			Active
		}

		public enum ViewType
		{
			Base,
			BaseCombat,
			Combat,
			CombatReplay,
			Planet,
			Sector
		}

		public const string BASE_VIEW_DESCR = "view/base/descriptor.txt";
		public const string COMBAT_VIEW_DESCR = "view/combat/descriptor.txt";
		public const string SECTOR_VIEW_DESCR = "view/sector/descriptor.txt";
		public const string PLANET_VIEW_DESCR = "view/planet/descriptor.txt";
		public const string GLOBAL_PARAMS = "GameAssets/GlobalParamsPrefab";

		/// <summary>
		/// Told when the current view has made its HUDs.
		/// </summary>
		public event Action OnHudReady;

		/// <summary>
		/// Told to the HUD when a view has been made in place of the last, and when the base goes
		/// into or out of combat.
		/// </summary>
		public event Action<ViewType> OnViewSwitch;
		public event Action<bool> OnBaseCombat;

		private bool mBaseInCombat;

		public bool BaseInCombat
		{
			get { return mBaseInCombat; }
			set
			{
				if (mBaseInCombat != value)
				{
					mBaseInCombat = value;
					if (OnBaseCombat != null)
					{
						OnBaseCombat(value);
					}
				}
			}
		}

		public void SpawnBookmarksDialog()
		{
			UIManager.Inst.QueueDialog(DialogTags.BOOKMARKS_DIALOG, "UIAssets/Prefabs/Bookmarks/Bookmarks.prefab", null);
		}

		private bool mViewLoading;
		private int mViewRequestFrame = -1;
		private SectorGatewayConnection mSectorComms;
		private Action mPendingViewRequest;
		private Action mCurrentViewRequest;
		private Action mPreviousViewRequest;
		private RealtimeParameters<GlobalParams> mGlobalParams;
		private readonly ContextMenuController mContextMenu = new ContextMenuController();

		/// <summary>
		/// The view shown now (a CombatView during a battle), and what the battle was asked with.
		/// </summary>
		public CommonView CurrentView { get; set; }
		public ViewType CurrentViewType { get; private set; }
		public CombatParams CombatParams { get; set; } = new CombatParams();
		public string CurrBattleIDShort { get; set; }
		public TutorialStateType TutorialState { get; set; }

		/// <summary>
		/// What Game hands the root view: the base's and the battle's controllers, the base link,
		/// the loading screen, and the player's home planet and sector (map ids).
		/// </summary>
		public BaseController BaseControl { get; set; }
		public CombatController CombatControl { get; private set; }
		public BaseGatewayConnection BaseComms { get; set; }
		public IPlatformComms PlatformComms { get; set; }
		public BaseHudController HudController { get; set; }
		public LoadingScreen LoadingScreen { get; set; }
		public int HomePlanet { get; set; }
		public int HomeSector { get; set; }
		public ContextMenuController ContextMenu { get { return mContextMenu; } }

		/// <summary>
		/// The sector server's link, on which the map views join their maps.
		/// </summary>
		public SectorGatewayConnection SectorComms { get { return mSectorComms; } }

		/// <summary>
		/// A view is loading from its request until it tells that it has loaded.
		/// </summary>
		public bool IsLoadingView { get { return mViewLoading; } }

		public GlobalParams GlobalParams
		{
			get
			{
				if (mGlobalParams == null)
				{
					mGlobalParams = new RealtimeParameters<GlobalParams>(GLOBAL_PARAMS);
				}
				return mGlobalParams.Data;
			}
		}

		/// <summary>
		/// The type data of the home planet, named by the player's "planetType" in the base's
		/// data; null for none.
		/// </summary>
		public Context HomePlanetTypeContext
		{
			get
			{
				string type;
				return BaseControl != null && BaseControl.CurrentContext.TryGetValue(Config.Inst.USER_ID + ".planetType", out type) ? Context.Root.Get("objects." + type) : null;
			}
		}

		/// <summary>
		/// How far left of the screen's centre (as a share of its width) the view's focus sits.
		/// </summary>
		public float CenterOffset()
		{
			return 0f;
		}

		public bool IsBase()
		{
			return CurrentView != null && CurrentViewType == ViewType.Base;
		}

		public bool IsCombat()
		{
			return CurrentView != null && (CurrentViewType == ViewType.Combat || CurrentViewType == ViewType.BaseCombat || CurrentViewType == ViewType.CombatReplay);
		}

		/// <summary>
		/// Game hands the root view its links, the game state and the loading screen at start and
		/// after each reload; the base's controller is made anew.
		/// </summary>
		public void Init(IPlatformComms platformComms, GameServiceProvider gatewayComms, FrameworkGatewayConnection frameworkComms, HydraGatewayConnection hydraComms, BaseGatewayConnection baseComms, SectorGatewayConnection sectorComms, GameState gameState, LoadingScreen loadingScreen)
		{
			PlatformComms = platformComms;
			FrameworkComms = frameworkComms;
			BaseComms = baseComms;
			mSectorComms = sectorComms;
			LoadingScreen = loadingScreen;
			BaseControl = new BaseController();
		}

		/// <summary>
		/// The data (game entity, game state, A/B config) has loaded.
		/// </summary>
		public void OnDataReady()
		{
			log.Info("OnDataReady");
		}

		public void OnGameStateReady()
		{
			log.Info("OnGameStateReady");
		}

		/// <summary>
		/// The player is in: the base view follows as soon as the data is ready too.
		/// </summary>
		public void OnGatewayAuthenticated()
		{
			Game.Inst.GetBaseOnGameReady();
		}

		/// <summary>
		/// On the first frame of a view's loading the game skips its registration update.
		/// </summary>
		public bool IsFirstLoadingFrame
		{
			get { return mViewLoading && mViewRequestFrame == Time.frameCount; }
		}

		/// <summary>
		/// A property the base server set: the player's info object hears of its own, and the
		/// player's "homePlanet" and "homeSector" become the home planet and sector; a mission's
		/// "&lt;mission&gt;.state" goes to the missions object; a module's "build.queue" to the module,
		/// which starts or ends its construction; the "kind" of a new instance, once the base's
		/// objects are made, makes its object.
		/// </summary>
		public void OnBasePropertySet(string id, string name, object value, bool isId)
		{
			BasePlayerInfoController info = BaseControl != null ? BaseControl.GetMainBaseObject("PlayerInfo") as BasePlayerInfoController : null;
			if (isId && info != null && info.Id == id)
			{
				info.OnBasePropertySet(name, value);
			}
			if (isId && id == Config.Inst.USER_ID && name == "homePlanet")
			{
				HomePlanet = (int)value;
			}
			if (isId && id == Config.Inst.USER_ID && name == "homeSector")
			{
				HomeSector = (int)value;
			}
			MissionsController missions = isId && BaseControl != null ? BaseControl.FindObj(id) as MissionsController : null;
			if (missions != null && name.EndsWith(".state"))
			{
				missions.SetMissionState(name.Substring(0, name.Length - ".state".Length), value as string);
			}
			ModuleController module = isId && name == "build.queue" && BaseControl != null ? BaseControl.FindObj(id) as ModuleController : null;
			if (module != null)
			{
				module.SetBuildQueue(BaseControl, value as string);
			}
			if (isId && name == "kind" && BaseControl != null && BaseControl.InitialDataLoaded)
			{
				BaseControl.RefreshInstancesContext();
			}
		}

		/// <summary>
		/// Chat and alliance lines from the hydra server, for the chat and alliance dialogs.
		/// </summary>
		public event Action<string> OnChatMessage;
		public event Action<string> OnAllianceMessage;

		public void DispatchChat(string command)
		{
			if (OnChatMessage != null)
			{
				OnChatMessage(command);
			}
		}

		public void DispatchAlliance(string command)
		{
			if (OnAllianceMessage != null)
			{
				OnAllianceMessage(command);
			}
		}

		/// <summary>
		/// Other hydra lines go to the current view as events.
		/// </summary>
		public void DispatchBProxy(string msg)
		{
			DispatchEvent(msg.Split(','));
		}

		/// <summary>
		/// A map server's lines go to the view of that map, if it is the one shown.
		/// </summary>
		public void DispatchMeta(string[] tokens, int mapId)
		{
			if (tokens[0] == LeaderboardRequestManager.RESPONSE)
			{
				LeaderboardRequestManager.Inst.OnLeaderboardResponse(tokens);
				return;
			}
			MetaView view = CurrentView as MetaView;
			if (view != null && view.MapId == mapId)
			{
				view.DispatchEvent(tokens);
			}
		}

		/// <summary>
		/// Keeps the shown map's server link alive.
		/// </summary>
		public void SendMetaKeepAlive(string timeStamp)
		{
			MetaView view = CurrentView as MetaView;
			if (view != null && mSectorComms != null)
			{
				mSectorComms.Ping(view.MapId, timeStamp);
			}
		}

		/// <summary>
		/// The device's local notifications for timed events in the game flags; this build's
		/// platform has none to schedule.
		/// </summary>
		public void CreateNotificationsFromGameFlags()
		{
			log.Info("CreateNotificationsFromGameFlags: vsec event ends at ", Context.Root.Get(Game.GAME_FLAG_CONTEXT).GetRawValue("vsecEvent.endTime"));
		}

		/// <summary>
		/// Leaves a battle (or its replay) for the view shown before it; the base is out of combat
		/// and the battle's controller goes.
		/// </summary>
		public void RequestPreviousView(string battleLog, string battleIdShort, bool fromReplay)
		{
			log.Info("Leaving battle ", battleIdShort, fromReplay ? " (replay)" : string.Empty);
			CombatController combat = CombatControl;
			BaseInCombat = false;
			RequestPreviousView();
			if (combat != null)
			{
				combat.Dispose();
			}
		}

		/// <summary>
		/// The game quits: the view, the HUD and the base's controller go.
		/// </summary>
		public void Dispose()
		{
			DisposeView();
			if (HudController != null)
			{
				UnityEngine.Object.Destroy(HudController.gameObject);
			}
			if (BaseControl != null)
			{
				BaseControl.Dispose();
			}
		}

		public void RequestBaseView()
		{
			RequestView(ViewType.Base, BASE_VIEW_DESCR, () => new BaseView(), BaseControl);
		}

		/// <summary>
		/// Back to the view that was shown before the current one: the base where there was none,
		/// or where the current view is the first.
		/// </summary>
		public void RequestPreviousView()
		{
			Action previous = mPreviousViewRequest;
			if (previous == null)
			{
				RequestBaseView();
				return;
			}
			previous();
		}

		/// <summary>
		/// The battle's view, of the BaseCombat type while the player's base is attacked.
		/// </summary>
		public void RequestCombatView(CombatController combat)
		{
			RequestView(BaseInCombat ? ViewType.BaseCombat : ViewType.Combat, COMBAT_VIEW_DESCR, () => new CombatView(), combat);
		}

		/// <summary>
		/// The sector or planet view of the map, with the map's objects from the data store.
		/// </summary>
		public void RequestMetaView(int mapId)
		{
			SectorController controller = new SectorController(mapId);
			MetaInitParams initParams = new MetaInitParams { Controller = controller, StartCoords = mMetaCoords, HasStartCoords = mapId == mMetaMapId };
			MetaConnectionHandle handle = new MetaConnectionHandle(mapId);
			if (MetaUtils.IsSectorMap(mapId))
			{
				RequestView(ViewType.Sector, SECTOR_VIEW_DESCR, () => new SectorView(handle, initParams), controller);
			}
			else
			{
				RequestView(ViewType.Planet, PLANET_VIEW_DESCR, () => new PlanetView(handle, initParams), controller);
			}
		}

		/// <summary>
		/// The map's view, opening at startCoords where they are given; focusMapId is the map
		/// (such as a planet of the sector) that the request comes from. Nothing is selected or
		/// told on load where select and onLoaded are null, as the HUD asks.
		/// </summary>
		public void RequestMetaView(int mapId, object select, object onLoaded, Vector2 startCoords, int focusMapId)
		{
			log.Info("RequestMetaView ", mapId, " from map ", focusMapId);
			if (startCoords != Vector2.zero)
			{
				mMetaMapId = mapId;
				mMetaCoords = startCoords;
			}
			RequestMetaView(mapId);
		}

		/// <summary>
		/// Makes the view from its descriptor in place of the current one. A request while a view
		/// is loading waits until that one has loaded (the latest request wins); a descriptor that
		/// doesn't load leaves the current view as it is.
		/// </summary>
		private void RequestView(ViewType type, string descrUrl, Func<CommonView> makeView, GameController controller)
		{
			if (mViewLoading)
			{
				log.Warn("View ", type, " requested while ", CurrentViewType, " is loading; it follows once that has loaded");
				mPendingViewRequest = () => RequestView(type, descrUrl, makeView, controller);
				return;
			}

			ViewDescr descr = null;
			DescrManager.Inst.Load(descrUrl, Call<Descr>.Make(d => descr = d as ViewDescr));
			if (descr == null)
			{
				log.Error("No view descriptor at ", descrUrl, "; ", type, " view not made");
				return;
			}

			if (CurrentView != null && CurrentViewType != type)
			{
				mPreviousViewRequest = mCurrentViewRequest;
			}
			mCurrentViewRequest = () => RequestView(type, descrUrl, makeView, controller);
			DisposeView();
			mViewLoading = true;
			mViewRequestFrame = Time.frameCount;
			if (LoadingScreen != null)
			{
				LoadingScreen.Enable(type);
			}
			if (controller is SectorController)
			{
				((SectorController)controller).LoadObjects();
			}
			CombatControl = controller as CombatController;
			CurrentViewType = type;
			CurrentView = makeView();
			CurrentView.Init(descr, controller);
			if (OnViewSwitch != null)
			{
				OnViewSwitch(type);
			}
		}

		/// <summary>
		/// The current view has loaded: the loading screen goes; a view asked for meanwhile is
		/// made on the next update (not inside the loaded view's own update).
		/// </summary>
		public void DisableLoadingScreen()
		{
			if (LoadingScreen != null)
			{
				LoadingScreen.Disable();
			}
			mViewLoading = false;
		}

		public void DisposeView()
		{
			CommonView view = CurrentView;
			CurrentView = null;
			if (view != null)
			{
				view.DestroySelf();
				if (!view.IsDisposed)
				{
					view.Dispose();
				}
			}
		}

		/// <summary>
		/// Each frame: a view request that waited, the battle's controller (in a battle view), then
		/// the view.
		/// </summary>
		public void Update(float dt)
		{
			if (!mViewLoading && mPendingViewRequest != null)
			{
				Action request = mPendingViewRequest;
				mPendingViewRequest = null;
				request();
			}
			if (CombatControl != null && IsCombat())
			{
				CombatControl.Update(dt);
			}
			if (CurrentView != null)
			{
				CurrentView.OnUpdate(dt);
			}
		}

		public void OnGUI()
		{
			if (CurrentView != null)
			{
				CurrentView.OnGUI();
			}
		}

		/// <summary>
		/// Server lines of the base ("s|i|f|b,instance,property,value") and of the base's events.
		/// </summary>
		public void DispatchBase(string[] tokens)
		{
			if (CurrentView != null)
			{
				CurrentView.DispatchBase(tokens);
			}
		}

		public void DispatchEvent(string[] tokens)
		{
			if (CurrentView != null)
			{
				CurrentView.DispatchEvent(tokens);
			}
		}

		/// <summary>
		/// The chat opens with the HUDs.
		/// </summary>
		internal void OnHudsCreated()
		{
			ChatUIController.Open();
			if (OnHudReady != null)
			{
				OnHudReady();
			}
		}
	}
}
