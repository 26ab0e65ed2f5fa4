extern alias server;
using System;
using System.Linq;
using System.Reflection;
using Game;
using Game.Controllers.Base;
using Game.Entity;
using Game.Entity.Base;
using Game.Params;
using Game.UIControllers;
using Game.UIControllers.Common.MultiStateButton;
using Game.UIControllers.PersistentBaseHUD;
using Game.UIControllers.PersistentBaseHUD.Components;
using Lib.Engine.Components;
using Lib.Engine.Components.GUI;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using Lib.Engine.Graphics;
using server::GameServer;
using UIControllers.PersistentBaseHUD.Components.Desktop;
using UnityEngine;
using Xunit;
using Module = Game.Entity.Base.Module;
using static LibHudTests;

// The player's base in the base view and the desktop HUD on it, from the program's start against
// the server stand-in, on the shipped Resources.
public class FromStartBaseTests : FromTheStart
{
	public FromStartBaseTests(CommsFixture fixture) : base(fixture)
	{
	}

	/// <summary>The base view up, with the HUD's bars started.</summary>
	private GameView BaseView()
	{
		StartToBaseView();
		Assert.True(Until(() => RootView.Inst.HudController != null && Field<string>(Bar<DesktopBottomLeftController>(), "mStoreText").Length > 0));
		return (GameView)RootView.Inst.CurrentView;
	}

	private static T Bar<T>() where T : BaseHUDComponent
	{
		BaseHudController.AnchorPoint anchor = (BaseHudController.AnchorPoint)Enum.Parse(typeof(BaseHudController.AnchorPoint), typeof(T).Name.Substring("Desktop".Length).Replace("Controller", ""));
		return RootView.Inst.HudController.GetComponentsByAnchor(anchor).OfType<T>().Single();
	}

	private static string Id(int n)
	{
		return Config.Inst.USER_ID + n.ToString("00");
	}

	private static string Tooltip(Component bar)
	{
		Engine.RunFrame(1f);
		return Field<TypeWriterTextComponent>(bar, "mTooltipLabel").GetComponent<UILabel>().text;
	}

	[Fact]
	public void TheBaseViewShowsTheServersBaseAndAModuleItAddsLater()
	{
		int exceptions = 0;
		Application.LogCallback logged = (text, stack, type) => exceptions += type == LogType.Exception ? 1 : 0;
		Application.logMessageReceived += logged;
		GameView view = BaseView();
		// The home planet's full mesh took the LOD one's place; the sun is in its viewport.
		Transform planet = Gfx.Inst.GetViewport("backgroundPlanet").Root.transform;
		Assert.Equal(1, planet.childCount);
		Assert.Equal("GameAssets/Planets/Terran01", planet.GetChild(0).name);
		Assert.True(planet.GetChild(0).GetChild(0).gameObject.activeSelf);
		Transform sun = Gfx.Inst.GetViewport("bg_smallstars").Root.transform;
		Assert.Equal("GameAssets/Planets/Star01", sun.GetChild(sun.childCount - 1).name);
		Application.logMessageReceived -= logged;
		Assert.Equal(0, exceptions);
		Assert.Equal(new[] { Id(3), Id(2), Id(4) }, view.ModuleEntityLayer.Children.OfType<Module>().Select(m => m.Id).ToArray());
		Assert.Equal(3, view.Modules.Select(m => m.Pos).Distinct().Count());
		Assert.Equal(view.Iso.cartGridToIsoCellCenter(new Vector2(8, 8), 4, 4), view.Modules.Single(m => m.Id == Id(2)).Pos);
		Assert.Equal(Id(5), Assert.Single(view.BonusNodes).Id);
		Assert.Equal(StandInServer.HOME_PLANET, RootView.Inst.HomePlanet);
		Assert.Equal(StandInServer.HOME_SECTOR, RootView.Inst.HomeSector);

		// The node powers the headquarters and the mine, the factory being too far.
		view.DrawGrid = true;
		Assert.True(Until(() => UnityEngine.GL.Vertices.Count > 0));
		Assert.Equal(2 * (41 + 41), UnityEngine.GL.Vertices.Count);
		Assert.Equal(new[] { Id(2), Id(4) }, ((PowerGrid)typeof(GameView).GetField("mPowerGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Lines.Select(l => l.To.Id).OrderBy(i => i).ToArray());
		Assert.Equal("miningarms/lb_green", view.Modules.Single(m => m.Id == Id(4)).MiningArm.Name);
		Assert.Null(view.Modules.Single(m => m.Id == Id(2)).MiningArm);
		BackgroundMeshInstance stars = (BackgroundMeshInstance)view.Backgrounds.Backgrounds[0].backgroundInstance;
		Assert.Equal("atlases/backgrounds", stars.Atlas.Name);
		Assert.Equal(40 * 6, stars.Primitive.Mesh.triangles.Length);

		// The view starts centred on the headquarters (the Outpost); after a scroll away, "locate
		// bridge" scrolls back to it.
		Vector2 hq = view.Modules.Single(m => m.Id == Id(2)).Pos;
		Assert.Equal(hq, (Vector2)view.GameCamera.transform.position);
		view.ScrollToGridCoordinates(new Vector2(30, 30), Vector2.one, 0f);
		Assert.NotEqual(hq, (Vector2)view.GameCamera.transform.position);
		Bar<DesktopBottomRightController>().OnBaseButtonPress();
		Assert.True(Until(() => (Vector2)view.GameCamera.transform.position == hq), "locate bridge");

		view.ScrollToGridCoordinates(new Vector2(10, 10), Vector2.one, 0f);
		Vector3 first = view.GameCamera.transform.position;
		view.ScrollToGridCoordinates(new Vector2(20, 12), Vector2.one, 0f);
		Assert.Equal(view.Iso.cartGridToIsoCellCenter(new Vector2(10, 10), 1, 1), (Vector2)first);
		Assert.Equal(view.Iso.cartGridToIsoCellCenter(new Vector2(20, 12), 1, 1), (Vector2)view.GameCamera.transform.position);

		string turret = mF.Server.AddModule(Config.Inst.USER_ID, "Module", "MOD_REB_TUR_01", 20, 20);
		Assert.True(Until(() => view.Modules.Count == 4));
		Assert.Equal(view.Iso.cartGridToIsoCellCenter(new Vector2(20, 20), 2, 2), view.Modules.Single(m => m.Id == turret).Pos);
		Assert.Equal(turret, view.ModuleEntityLayer.Children.OfType<Module>().Last().Id);
	}

	[Fact]
	public void TheHudsBarsOpenTheirDialogsShowTooltipsAndTheProtection()
	{
		BaseView();
		DesktopBottomLeftController bottomLeft = Bar<DesktopBottomLeftController>();
		DesktopBottomRightController bottomRight = Bar<DesktopBottomRightController>();
		DesktopTopLeftController topLeft = Bar<DesktopTopLeftController>();
		DesktopTopCentreController topCentre = Bar<DesktopTopCentreController>();
		DesktopTopRightController topRight = Bar<DesktopTopRightController>();
		// The bars start in the state of the view that they are made in: no exit-combat button,
		// and the base button the active one.
		Assert.False(Field<MultiStateButton>(topRight, "ExitCombatButton").gameObject.activeSelf);
		Assert.Equal("protected-active", Field<MultiStateButton>(bottomRight, "BaseButton").CurrentState);
		Tuple<System.Action, string>[] presses =
		{
			Tuple.Create<System.Action, string>(bottomLeft.OnStoreButtonPress, DialogTags.STORE_DIALOG),
			Tuple.Create<System.Action, string>(bottomLeft.OnQueueButtonPress, DialogTags.PLAYER_SETTINGS_DIALOG),
			Tuple.Create<System.Action, string>(bottomLeft.OnMissionButtonPress, DialogTags.MISSIONS_DIALOG),
			Tuple.Create<System.Action, string>(bottomRight.OnBookmarkButtonPress, DialogTags.BOOKMARKS_DIALOG),
			Tuple.Create<System.Action, string>(topLeft.OnPlayerAvatarPress, DialogTags.PLAYER_SETTINGS_DIALOG),
			Tuple.Create<System.Action, string>(topLeft.OnMedalsPress, DialogTags.LEADERBOARD_DIALOG),
			Tuple.Create<System.Action, string>(topLeft.OnBloodAmberPress, DialogTags.BLACKMARKET_DIALOG),
			Tuple.Create<System.Action, string>(topCentre.OnResourcesButtonPressed, DialogTags.STORE_DIALOG),
			Tuple.Create<System.Action, string>(topRight.OnQueueButtonPress, DialogTags.PLAYER_SETTINGS_DIALOG),
			Tuple.Create<System.Action, string>(topRight.OnBookmarkButtonPress, DialogTags.BOOKMARKS_DIALOG),
			Tuple.Create<System.Action, string>(topRight.OnMissonsButtionPress, DialogTags.MISSIONS_DIALOG),
			Tuple.Create<System.Action, string>(topRight.OnAllianceButtonPress, DialogTags.ALLIANCE_DIALOG),
		};
		foreach (Tuple<System.Action, string> press in presses)
		{
			press.Item1();
			Assert.True(Until(() => UIManager.Inst.FindOpenDialog(press.Item2) != null), press.Item2);
			Assert.True(Opened(press.Item2));
		}
		// The factory that the server sent enables its button.
		Assert.True(Field<MultiStateButton>(bottomLeft, "mShipFactoryButton").ButtonEnabled);

		bottomLeft.OnStoreButtonHover();
		Assert.Equal("STORE", Tooltip(bottomLeft));
		bottomRight.OnPlanetHover();
		Assert.Equal("PLANET VIEW", Tooltip(bottomRight));
		bottomRight.OnHoverOut();
		Assert.Equal("", Tooltip(bottomRight));

		// The planet and sector buttons open the home planet's and sector's views (FromStartMapsTests);
		// the base button leads back.
		bottomRight.OnPlanetButtonPress();
		Assert.IsType<PlanetView>(RootView.Inst.CurrentView);
		bottomRight.OnSectorButtonPress();
		Assert.True(Until(() => RootView.Inst.CurrentView is SectorView && !RootView.Inst.IsLoadingView));
		// The bars follow the view: only the current view's button is active.
		Assert.Equal("active", Field<MultiStateButton>(bottomRight, "SectorButton").CurrentState);
		Assert.Equal("protected-normal", Field<MultiStateButton>(bottomRight, "BaseButton").CurrentState);
		bottomRight.OnBaseButtonPress();
		Assert.True(Until(GameHost.Host.InBaseView));
		Assert.Equal("normal", Field<MultiStateButton>(bottomRight, "SectorButton").CurrentState);

		// Each coin button opens the store at most once a second.
		foreach (System.Action coins in new System.Action[] { topLeft.OnCoinButtonPress, topCentre.OnCoinsButtonPressed })
		{
			coins();
			Assert.True(Until(() => UIManager.Inst.FindOpenDialog(DialogTags.STORE_DIALOG) != null));
			Assert.True(Opened(DialogTags.STORE_DIALOG));
			coins();
			Engine.RunFrame(0.1f);
			Assert.False(Opened(DialogTags.STORE_DIALOG));
		}
		Engine.RunFrame(1f);
		topLeft.OnCoinButtonPress();
		Assert.True(Until(() => UIManager.Inst.FindOpenDialog(DialogTags.STORE_DIALOG) != null));
		Assert.True(Opened(DialogTags.STORE_DIALOG));

		// The base button shows the stored protection at once and follows the server's.
		MultiStateButton baseButton = Field<MultiStateButton>(bottomRight, "BaseButton");
		Assert.Equal("protected-active", baseButton.CurrentState);
		mF.Server.SetProtection(Config.Inst.USER_ID, 0);
		Assert.True(Until(() => baseButton.CurrentState == "active"));

		// A construction of 90 s in the mine puts the queue timer on the mine's build and brings the
		// top-right queue panel in; one of 30 s in the factory, ending first, moves the timer there
		// (the factory's button off meanwhile). Ended (the factory early, the mine started over for
		// half a second and left to its time), the timer and the panel go.
		ContextPathComponent timer = Field<ContextPathComponent>(bottomLeft, "mQueueTimer");
		ContextPathComponent panelTimer = Field<ContextPathComponent>(topRight, "mQueueTimer");
		TweenPosition panel = Field<TweenPosition>(topRight, "QueueTween");
		MultiStateButton factoryButton = Field<MultiStateButton>(bottomLeft, "mShipFactoryButton");
		string mine = "instances.base." + Id(4) + ".build", factory = "instances.base." + Id(3) + ".build";
		Assert.False(timer.gameObject.activeSelf);
		mF.Server.StartConstruction(Config.Inst.USER_ID, Id(4), 90);
		Assert.True(Until(() => timer.gameObject.activeSelf));
		Assert.Equal(mine, timer.Path);
		Assert.Equal(90, Context.Root.Get(mine).GetValueOrElse("timeLeft", 0));
		Assert.Equal(mine, panelTimer.Path);
		Assert.True(Field<bool>(topRight, "mQueueVisible"));
		Assert.Equal(AnimationOrTween.Direction.Forward, panel.direction);
		mF.Server.StartConstruction(Config.Inst.USER_ID, Id(3), 30);
		Assert.True(Until(() => timer.Path == factory));
		Assert.Equal(30, Context.Root.Get(factory).GetValueOrElse("timeLeft", 0));
		Assert.Equal(factory, panelTimer.Path);
		Assert.False(factoryButton.ButtonEnabled);
		mF.Server.EndConstruction(Config.Inst.USER_ID, Id(3));
		Assert.True(Until(() => timer.Path == mine));
		Assert.True(factoryButton.ButtonEnabled);
		mF.Server.StartConstruction(Config.Inst.USER_ID, Id(4), 0.5f);
		Assert.True(Until(() => !timer.gameObject.activeSelf));
		Assert.False(panelTimer.gameObject.activeSelf);
		Assert.False(Field<bool>(topRight, "mQueueVisible"));
		Assert.Equal(AnimationOrTween.Direction.Reverse, panel.direction);
	}

	// The HUD is made once: a new view (as after a battle) takes up the same one, and it goes when
	// the game quits.
	[Fact]
	public void TheHudOutlivesItsViewAndGoesWithTheGame()
	{
		GameView first = BaseView();
		BaseHudController hud = RootView.Inst.HudController;
		RootView.Inst.RequestBaseView();
		Assert.True(Until(GameHost.Host.InBaseView));
		Assert.True(first.IsDisposed);
		Assert.True(hud);
		Assert.Same(hud, RootView.Inst.HudController);
		Assert.Same(hud.gameObject, RootView.Inst.CurrentView.Huds.Values.Single());

		Engine.Quit();
		Assert.False(hud);
	}

	[Fact]
	public void TheMissionsButtonFollowsTheServersTargetMissionAndOpensTheMissions()
	{
		BaseView();
		DesktopMissionsHUDButton button = RootView.Inst.HudController.gameObject.GetComponentsInChildren<DesktopMissionsHUDButton>(true).Single();
		string missions = RootView.Inst.BaseControl.FindFirstObj<MissionsController>().FullContextStr;
		Assert.Equal(missions + "." + StandInServer.FIRST_MISSION, button.GetComponent<ContextPathComponent>().FullContextPath);

		mF.Server.SetMission(Config.Inst.USER_ID, "MIS_TUT_02", "active");
		mF.Server.SetMission(Config.Inst.USER_ID, StandInServer.FIRST_MISSION, "");
		Assert.True(Until(() => button.GetComponent<ContextPathComponent>().FullContextPath == missions + ".MIS_TUT_02"));

		Bar<DesktopBottomLeftController>().OnMissionButtonPress();
		Assert.True(Until(() => UIManager.Inst.FindOpenDialog(DialogTags.MISSIONS_DIALOG) != null));
	}
}
