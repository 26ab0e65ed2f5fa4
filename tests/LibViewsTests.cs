/*
 * Drives RootView the way the game does, with the engine singletons recreated for each test. Base,
 * combat and sector views are requested, advanced with Frames, fed battle states or dispatch
 * messages, and taken down. The constructor resets Context, DescrManager, Gfx, GfxQualitySettings
 * and RootView, gives RootView a loading screen and home sector 100, and copies or writes the
 * descriptor and params files the views load. MakeBase and BaseObject set up base data in Context,
 * and Striking builds battle states for a ship carrying a striker squadron.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using com.belvora.net.proto;
using game.combat.comms;
using Game;
using Game.Comms;
using Game.Comms.Base;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Controllers.Meta;
using Game.Controllers.Meta.Sector;
using Game.Entity;
using Game.Entity.Base;
using Game.Entity.Combat;
using Game.Entity.Meta;
using Game.Visual;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Components.GUI;
using Lib.Engine.Descriptor;
using Lib.Engine.Entity;
using Lib.Engine.GameData;
using Lib.Engine.Graphics;
using UnityEngine;
using Xunit;

// The views through RootView as the program asks for them, on the engine stand-in. Each test
// writes the descriptors and params it needs into a Resources folder of its own.
[Collection("Engine")]
public class LibViewsTests : IClassFixture<CommsFixture>, IDisposable
{
	private readonly CommsFixture mF;
	private readonly TestResources mResources = new TestResources();
	private readonly RootView mRoot;

	/// <summary>
	/// The combat test expects a ship at cell (3, 4) at position (30, 40), which matches TileSize
	/// 10.
	/// </summary>
	private const string GridDescr = "['GameViewDescr', {'TileSize': 10, 'ViewAngle': 90, 'Cells': {'Val': {'x': 20, 'y': 20}}, 'ZoomLevelSettingsPath': 'zoom'}]";
	/// <summary>
	/// The key for the HUD in a view's Huds, and the value written into the anchor's mHudName.
	/// </summary>
	private const string Hud = "UIAssets/Prefabs/HUD/DesktopHUD";

	public LibViewsTests(CommsFixture fixture)
	{
		mF = fixture;
		Context.Init();
		Singleton<DescrManager>.RecreateSingleton();
		Singleton<Gfx>.RecreateSingleton();
		Singleton<GfxQualitySettings>.RecreateSingleton();
		// mRoot holds this new instance, so every test works on a RootView of its own.
		Singleton<RootView>.RecreateSingleton();
		mRoot = RootView.Inst;
		mRoot.LoadingScreen = new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
		// Matches RequestMetaView(100) in the loading test.
		mRoot.HomeSector = 100;
		// Ship copies existing files into this test's folder; Write creates files from inline
		// JSON.
		mResources.Ship("view/base/descriptor.txt", "GameAssets/GameViewParamsPrefab.txt", "UIAssets/Prefabs/HUD/DesktopHUD.prefab", "GameAssets/Background/base_1.txt",
			"GameAssets/Modules/MOD_REB_MIN_01/params.prefab", "GameAssets/Modules/MOD_REB_NOD_01/params.prefab");
		Write("view/combat/descriptor.txt", GridDescr);
		mResources.Ship("view/sector/descriptor.txt", "GameAssets/SectorViewParamsPrefab.txt", "GameAssets/Background/sector_1.txt");
		Write("GameAssets/GlobalParamsPrefab.txt", "{'PlanetDatabase': {'Planets': [{'Name': 'Star01Base', 'MeshSmall': 'planets/sun'}]}}");
	}

	public void Dispose()
	{
		// The view is taken down before its files are deleted.
		mRoot.Dispose();
		mResources.Dispose();
	}

	private void Write(string path, string json)
	{
		mResources.Write(path, json);
	}

	/// <summary>Frames as Game runs them: the engine's components, then the root view.</summary>
	private void Frames(int n, float dt = 0.1f)
	{
		// Each frame runs the engine, then the root view, then the render. Tests count frames on
		// that basis, such as one frame to hide the loading screen.
		for (int i = 0; i < n; i++)
		{
			Engine.RunFrame(dt);
			mRoot.Update(dt);
			Gfx.Inst.Render(dt);
		}
	}

	/// <summary>A base object of the type at the cell, in the base's instance data.</summary>
	private ModuleController BaseObject(BaseController bc, string id, string type, int x, int y)
	{
		// Set before CreateBaseObject so the new module finds its type in the instance data.
		Context.Root["instances.base." + id + ".type"] = ">!/objects." + type;
		ModuleController mc = (ModuleController)bc.CreateBaseObject(id, "Module");
		mc.GridPos = new Vector2(x, y);
		return mc;
	}

	/// <summary>A base with the home planet "terra", its missions, a 2x2 mine at (2,2) and (15,15) and a bonus node at (4,4).</summary>
	private BaseController MakeBase()
	{
		Context.Root["objects.mine.descriptor"] = "module/MOD_REB_MIN_01/descriptor.txt";
		Context.Root["objects.mine.gridSize"] = "2x2";
		Context.Root["objects.node.descriptor"] = "module/MOD_REB_NOD_01/descriptor.txt";
		Context.Root["objects.terra.meshBase"] = "planets/terra";
		BaseController bc = new BaseController();
		// The home planet type is stored under the user's id in the base controller's context.
		bc.CurrentContext[Config.Inst.USER_ID + ".planetType"] = "terra";
		bc.CreateBaseObject("missions", "Missions");
		BaseObject(bc, "far", "mine", 15, 15);
		BaseObject(bc, "near", "mine", 2, 2);
		BaseObject(bc, "node", "node", 4, 4);
		// RequestBaseView takes its base from BaseControl, so this must be set first.
		mRoot.BaseControl = bc;
		return bc;
	}

	[Fact]
	public void TheBaseViewIsBuiltUpdatedToldLoadedFedAndTakenDown()
	{
		MakeBase();
		mRoot.RequestBaseView();

		GameView view = Assert.IsType<BaseView>(mRoot.CurrentView);
		Assert.True(mRoot.IsBase());
		Assert.NotNull(Gfx.Inst.GetViewport("buildings"));
		Assert.NotNull(Gfx.Inst.GetViewport("shieldadd"));
		Assert.NotNull(view.Backgrounds.Backgrounds[0].backgroundInstance);
		// The low-detail planet came first and the full one replaced it.
		Transform planets = Gfx.Inst.GetViewport("backgroundPlanet").Root.transform;
		Assert.Equal(1, planets.childCount);
		Assert.Equal("planets/terra", planets.GetChild(0).gameObject.name);
		// RequestBaseView builds the view at once, but the loading screen stays up until a frame
		// runs.
		Assert.True(mRoot.LoadingScreen.IsEnabled);

		view.DrawGrid = true;
		Frames(1);
		Assert.False(mRoot.LoadingScreen.IsEnabled);
		// The quality settings are expected to be applied exactly once by the first frame.
		Assert.Equal(1, GfxQualitySettings.Inst.TimesApplied);

		// The message splits into "s", "base", "name", "Home" and is expected to set
		// instances.base.name.
		mRoot.DispatchBase("s,base,name,Home".Split(','));
		Assert.Equal("Home", Context.Root["instances.base.name"]);

		mRoot.DisposeView();
		Assert.True(view.IsDisposed);
		Assert.Null(mRoot.CurrentView);
		Assert.Null(Gfx.Inst.GetViewport("buildings"));
	}

	[Fact]
	public void TheCombatViewShowsTheShipsOfItsCombatController()
	{
		Write("GameAssets/ships/frigate/params.txt", "{'Class': 'Ship'}");
		Context.Root["objects.frigate.descriptor"] = "ships/frigate/descriptor.txt";
		Context.Root["objects.frigate.health"] = 400f;
		QueuedStates q = new QueuedStates();
		// The combat controller reads its battle states from q; nothing else is passed in.
		CombatController cc = new CombatController(null, q);
		cc.Init();
		mRoot.RequestCombatView(cc);
		CombatView view = Assert.IsType<CombatView>(mRoot.CurrentView);
		Assert.Same(cc, mRoot.CombatControl);
		Assert.True(mRoot.IsCombat());

		// Only the first, full state carries the ship. The later states hold nothing but time 100.
		BattleState full = new BattleState { time = 0, isfullstate = true };
		PlayerState me = new PlayerState { userid = 1001, fleetstate = new FleetState() };
		// serverInd 1 is the id later looked up with GetShipFromBattleStateId(1).
		me.fleetstate.shipstates.Add(new ShipState { entity = new CombatEntityState { serverInd = 1, typeId = "frigate", health = 1f, shieldHealth = 1f }, x = 3, y = 4, rotation = 0 });
		full.playerstates.Add(me);
		q.States.Enqueue(full);
		// Long enough for the ship to warp in to its place.
		for (int i = 0; i < 60; i++)
		{
			q.States.Enqueue(new BattleState { time = 100 });
			Frames(1);
		}

		Ship ship = Assert.Single(view.Ships);
		Assert.Same(cc.GetShipFromBattleStateId(1), ship.ShipController);
		Assert.Equal(new Vector2(30, 40), ship.Pos);
		Assert.Same(ship, view.GetEntityFromController(ship.ShipController));
	}

	[Fact]
	public void AStrikerSquadronsHealthBarFollowsItsState()
	{
		// The "hive" effect spawns a Swarm of 4 "member" objects, and the wasp striker type uses
		// hive as its visual.
		Write("fxsystem/FxList.txt", "{'FxObjectsParams': ['fxsystem/objects']}");
		Write("fxsystem/objects.txt", "{'FxObjects': [{'Name': 'member', 'EventsTime': 99, 'Events': []}, {'Name': 'hive', 'EventsTime': 99, 'Events': [{'Type': 'Swarm', 'Quality': 'Medium', 'SwarmData': {'FxObjectName': 'member', 'Count': 4, 'SimulationSpeed': 100, 'SimulationReactionSpeed': 10, 'ParentOffsetRadius': 1}}]}]}");
		Write("GameAssets/ships/frigate/params.txt", "{'Class': 'Ship'}");
		Context.Root["objects.frigate.descriptor"] = "ships/frigate/descriptor.txt";
		Context.Root["objects.frigate.health"] = 400f;
		Context.Root["objects.wasp.visual"] = "hive";
		QueuedStates q = new QueuedStates();
		CombatController cc = new CombatController(null, q);
		cc.Init();
		mRoot.RequestCombatView(cc);
		CombatView view = (CombatView)mRoot.CurrentView;

		// A full state first: the launcher is Flying and the squadron has 0.5 health. Three
		// frames, each with an empty state queued.
		q.States.Enqueue(Striking(ComponentState.FireStatus.Flying, 0.5f, true));
		for (int i = 0; i < 3; i++)
		{
			q.States.Enqueue(new BattleState { time = 100 });
			Frames(1);
		}
		Striker striker = Assert.Single(Assert.Single(view.Ships).Strikers);
		// The bar is a private field, read by reflection.
		CombatEntityUI bar = (CombatEntityUI)typeof(Striker).GetField("mHealthProgressBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(striker);
		Assert.True(bar.Visible);
		Assert.Equal(0.5f, bar.Health);
		// The squadron belongs to the player in the state, so the bar is expected to show the
		// Player type.
		Assert.Equal(CombatEntityUI.CombatEntityType.Player, bar.EntityType);

		// Its ship dies: the squadron goes dark and its bar is hidden.
		BattleState death = Striking(ComponentState.FireStatus.Returning, 0.5f, false);
		// PARENT_DEATH marks the squadron's ship as dead.
		death.playerstates[0].strikersstates[0].hit = StrikersState.StrikersHitState.PARENT_DEATH;
		q.States.Enqueue(death);
		Frames(2);
		Assert.False(bar.Visible);
		Assert.Null(striker.GetSwarm());
	}

	/// <summary>My frigate 1 (in full the first time) with striker squadron 7 of its launcher.</summary>
	private static BattleState Striking(ComponentState.FireStatus fire, float health, bool full)
	{
		// A full state has time 0, and only it sets the type id and health. The others have time
		// 100.
		BattleState b = new BattleState { time = full ? 0u : 100u, isfullstate = full };
		PlayerState me = new PlayerState { userid = 1001, fleetstate = new FleetState() };
		ShipState ship = new ShipState { entity = new CombatEntityState { serverInd = 1 }, x = 3, y = 4, rotation = 0 };
		if (full) { ship.entity.typeId = "frigate"; ship.entity.health = 1f; ship.entity.shieldHealth = 1f; }
		// Component index 1 matches the squadron's slotInd, and the ship's serverInd 1 matches its
		// ownerInd.
		ship.entity.components.Add(new ComponentState { index = 1, componentid = "launcher", fire = fire });
		me.fleetstate.shipstates.Add(ship);
		me.strikersstates.Add(new StrikersState { id = 7, strikerstype = "wasp", ownerInd = 1, slotInd = 1, x = 50, y = 60, health = health });
		b.playerstates.Add(me);
		return b;
	}

	[Fact]
	public void ARequestWhileAViewLoadsWaitsAndAnUnknownDescriptorKeepsTheView()
	{
		MakeBase();
		mRoot.RequestBaseView();
		CommonView baseView = mRoot.CurrentView;
		// While the base view is still loading, the meta request is held back and the base view
		// stays current. Two frames later the sector view has replaced it and the base view is
		// disposed.
		Assert.True(mRoot.IsLoadingView);

		mRoot.RequestMetaView(100);
		Assert.Same(baseView, mRoot.CurrentView);
		Frames(2);
		Assert.IsType<SectorView>(mRoot.CurrentView);
		Assert.True(baseView.IsDisposed);

		// With its descriptor file deleted and DescrManager recreated, the base view cannot load,
		// so the request leaves the sector view current and starts no loading.
		mRoot.DisableLoadingScreen();
		File.Delete(mResources.FilePath("view/base/descriptor.txt"));
		Singleton<DescrManager>.RecreateSingleton();
		CommonView sector = mRoot.CurrentView;
		mRoot.RequestBaseView();
		Assert.Same(sector, mRoot.CurrentView);
		Assert.False(mRoot.IsLoadingView);
	}

	[Fact]
	public void AMiningArmDirectionOutsideTheArrayGetsNoShape()
	{
		MakeBase();
		mRoot.RequestBaseView();
		GameView view = (GameView)mRoot.CurrentView;
		// None maps to an index of 8 or more, past the shape array, so no shape is cloned.
		Assert.True(view.GetMiningArmIndex(MiningArmDirection.None, true) >= 8);
		Assert.Null(view.CloneMiningArmShape(MiningArmDirection.None, true));
		// The top arms share one shape for both states.
		Assert.Equal("miningarms/lt", view.CloneMiningArmShape(MiningArmDirection.LeftTop, false).Name);
	}

	[Fact]
	public void AVolumeShadowCoversWhatTheGameCameraSeesOfTheGamePlane()
	{
		Camera game = new GameObject("game").AddComponent<Camera>();
		// An orthographic camera with half-height 100 centred on (50, 20).
		game.orthographicSize = 100f;
		game.transform.position = new Vector3(50, 20, -500);
		VolumeShadow shadow = new VolumeShadow(game);
		shadow.Update();

		// The shadow render texture is a sixth of the screen on each side.
		Assert.Equal(Screen.width / 6, shadow.RT.width);
		Assert.Equal(Screen.height / 6, shadow.RT.height);
		Matrix4x4 m = shadow.GetCameraMatrix();
		// The shadow camera sits over the seen box's centre (50, 20) with half its height (100).
		Vector3 centre = m.MultiplyPoint3x4(new Vector3(50, 20, 0));
		Assert.Equal(0.5f, centre.x, 3);
		Assert.Equal(0.5f, centre.y, 3);
		Vector3 top = m.MultiplyPoint3x4(new Vector3(50, 120, 0));
		Assert.Equal(1f, top.y, 3);
		shadow.Dispose();
		// Dispose releases the texture and clears RT.
		Assert.Null(shadow.RT);
	}

	[Fact]
	public void ABoneAnchorFollowsItsBoneOnceTheHudIsReady()
	{
		// The anchor projects through UICamera.currentCamera, so it is set before anything else.
		UICamera.currentCamera = new GameObject("ui").AddComponent<Camera>();
		GameObject widget = new GameObject("widget");
		BoneAnchorComponent anchor = widget.AddComponent<BoneAnchorComponent>();
		// The HUD and bone names are private fields, set by reflection.
		typeof(BoneAnchorComponent).GetField("mHudName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(anchor, Hud);
		typeof(BoneAnchorComponent).GetField("mBoneName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(anchor, "bone");

		MakeBase();
		mRoot.RequestBaseView();
		Transform bone = new GameObject("bone").transform;
		// The bone is put under the HUD before CreateHuds, so the anchor can find it there.
		bone.SetParent(mRoot.CurrentView.Huds[Hud].transform);
		mRoot.CurrentView.CreateHuds();

		bone.position = new Vector3(40, 60, 0);
		Frames(1);
		// After each frame the widget is expected at the bone's current position.
		Assert.Equal(new Vector3(40, 60, 0), widget.transform.position);
		bone.position = new Vector3(45, 70, 0);
		Frames(1);
		Assert.Equal(new Vector3(45, 70, 0), widget.transform.position);
		Assert.Equal(UICamera.currentCamera.WorldToScreenPoint(bone.position), anchor.CurrentAnchorPosition);
		UnityEngine.Object.Destroy(widget);
	}
}
