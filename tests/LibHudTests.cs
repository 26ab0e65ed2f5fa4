/*
 * Builds a small game state per test and checks the desktop HUD's bars and the missions UI;
 * LibHudRightBarsTests reuses its helpers. The constructor resets Context and the UI singletons,
 * adds three dialog queues and creates a base controller holding a missions object. Views writes
 * view descriptors into a resources folder of its own. Hud instantiates the shipped HUD prefab and
 * returns one of its parts, and Set, Part and Field reach into private fields by reflection.
 * Opened finds a dialog by tag and destroys it so its queue moves on, and Dispose releases the
 * root view, every HUD copy and the resources.
 */
using System.IO;
using System.Reflection;
using Game;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Entity;
using Game.Comms.Platform.Implementation;
using Game.UIControllers;
using Game.UIControllers.Common.MultiStateButton;
using Lib.Core.Utils;
using Lib.Engine.Components;
using Lib.Engine.Descriptor;
using Lib.Engine.Graphics;
using Lib.Engine.Components.GUI;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using UIControllers.Breadcrumb;
using UIControllers.PersistentBaseHUD.Components.Desktop;
using UnityEngine;
using Xunit;

// The desktop HUD's corner bars and the missions button, list and dialog, on the dialog queues:
// a request opens the dialog object named by its tag (a blank placeholder, its prefab being art).
[Collection("Engine")]
public class LibHudTests : System.IDisposable
{
	/// <summary>
	/// The base the HUD reads its objects from; it is also the RootView's BaseControl.
	/// </summary>
	private BaseController mBase;
	/// <summary>
	/// Null until Views runs, so Dispose releases it only in that case.
	/// </summary>
	private TestResources mResources;

	/// <summary>
	/// xUnit makes a new instance for each test, so these resets give every test fresh singletons
	/// and an empty context.
	/// </summary>
	public LibHudTests()
	{
		Context.Init();
		RootView.RecreateSingleton();
		UIManager.RecreateSingleton();
		GameEventManager.RecreateSingleton();
		// The layers as Game.InitUIManager makes them, the HUD's own and two of the dialogs'.
		UIManager.Inst.AddQueue(new DialogQueue(50, null, DialogQueue.Settings.UserSpawnedDialogLayer | DialogQueue.Settings.IsFullscreen));
		// The immune flag keeps this queue's dialogs open across view switches.
		UIManager.Inst.AddQueue(new DialogQueue(1, null, DialogQueue.Settings.IsFullscreen | DialogQueue.Settings.ImmuneToViewSwitchClosure));
		UIManager.Inst.AddQueue(new DialogQueue(100, null, DialogQueue.Settings.HUDLayer));
		// OnGameReady comes after every queue has been added.
		UIManager.Inst.OnGameReady();
		mBase = new BaseController();
		// The base's missions object, which the server always sends (the HUD's missions button takes it up).
		mBase.CreateBaseObject("missions", "Missions");
		RootView.Inst.BaseControl = mBase;
		RootView.Inst.PlatformComms = new WebPlatformComms();
	}

	public void Dispose()
	{
		// The root view is disposed first. Then every HUD copy made by Hud is destroyed, and the
		// static list is emptied.
		RootView.Inst.Dispose();
		foreach (GameObject hud in sHuds)
		{
			Object.Destroy(hud);
		}
		sHuds.Clear();
		if (mResources != null)
		{
			mResources.Dispose();
		}
	}

	// The base, battle, sector and planet views, from descriptors in a Resources folder of the test's own.
	internal void Views()
	{
		// A resources folder of the test's own. DescrManager, Gfx and the quality settings are
		// recreated so they read from it.
		mResources = new TestResources();
		Singleton<DescrManager>.RecreateSingleton();
		Singleton<Gfx>.RecreateSingleton();
		Singleton<GfxQualitySettings>.RecreateSingleton();
		RootView.Inst.HomeSector = 100;
		// The combat view's descriptor: a 20 by 20 grid of size-10 tiles, written inline with
		// single quotes.
		string grid = "['GameViewDescr', {'TileSize': 10, 'ViewAngle': 90, 'Cells': {'Val': {'x': 20, 'y': 20}}, 'ZoomLevelSettingsPath': 'zoom'}]";
		// The base and map views as shipped, with the HUD, and a module's params.
		mResources.Ship("view/base/descriptor.txt", "GameAssets/Background/base_1.txt", "GameAssets/GameViewParamsPrefab.txt", "UIAssets/Prefabs/HUD/DesktopHUD.prefab",
			"GameAssets/Modules/MOD_REB_MIN_01/params.prefab", "view/sector/descriptor.txt", "GameAssets/SectorViewParamsPrefab.txt", "GameAssets/Background/sector_1.txt",
			"view/planet/descriptor.txt", "GameAssets/PlanetViewParamsPrefab.txt");
		// Pairs of path and content; the loop writes each content to its path, stepping by two.
		string[] files =
		{
			"view/combat/descriptor.txt", grid,
			"GameAssets/GlobalParamsPrefab.txt", "{'PlanetDatabase': {'Planets': [{'Name': 'Star01Base', 'MeshSmall': 'planets/sun'}]}}",
		};
		for (int i = 0; i < files.Length; i += 2)
		{
			mResources.Write(files[i], files[i + 1]);
		}
	}

	internal static void SwitchToCombat()
	{
		// A battle controller built without its arguments and initialised before the combat view
		// is requested.
		CombatController battle = new CombatController(null, null);
		battle.Init();
		RootView.Inst.RequestCombatView(battle);
		RootView.Inst.DisableLoadingScreen();
	}

	internal static void SwitchToBase()
	{
		RootView.Inst.RequestBaseView();
		RootView.Inst.DisableLoadingScreen();
	}

	/// <summary>
	/// Looks for the field on the object's type and then on each base type in turn, with
	/// DeclaredOnly so each level is searched on its own. The field must exist somewhere up the
	/// chain.
	/// </summary>
	internal static void Set(object component, string field, object value)
	{
		FieldInfo f = null;
		for (System.Type t = component.GetType(); f == null; t = t.BaseType)
		{
			f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
		}
		f.SetValue(component, value);
	}

	// A child object with the part, put into the component's field as the prefab does.
	internal static T Part<T>(Component owner, string field) where T : Component
	{
		// The child carries the field's name and sits under the owner, as the part would in a
		// prefab.
		GameObject go = new GameObject(field);
		go.transform.SetParent(owner.transform);
		T part = go.AddComponent<T>();
		Set(owner, field, part);
		return part;
	}

	/// <summary>
	/// Static, so every HUD copy made by Hud is kept until Dispose destroys it.
	/// </summary>
	private static readonly System.Collections.Generic.List<GameObject> sHuds = new System.Collections.Generic.List<GameObject>();

	// A copy of the HUD that the program ships, and the part of it of that class.
	internal static T Hud<T>() where T : Component
	{
		// Resources.Load reads from the data path, so the path is pointed at the host's data for
		// the load and restored at once. The copy is then made at the origin.
		string dataPath = Application.dataPath;
		Application.dataPath = GameHost.Host.FindDataPath();
		Object prefab = Resources.Load("UIAssets/Prefabs/HUD/DesktopHUD", typeof(GameObject));
		Application.dataPath = dataPath;
		GameObject hud = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		sHuds.Add(hud);
		// Takes the first match, inactive objects included; indexing throws when the prefab has no
		// such part.
		return hud.GetComponentsInChildren<T>(true)[0];
	}

	// Whether the dialog is open; it is closed again, so that its queue goes on.
	internal static bool Opened(string tag)
	{
		// Destroying the found dialog lets its queue open the next one. When no dialog with the
		// tag is open, it returns false and changes nothing.
		GameObject dialog = UIManager.Inst.FindOpenDialog(tag);
		if (dialog == null)
		{
			return false;
		}
		Object.Destroy(dialog);
		return true;
	}

	internal static T Field<T>(object owner, string field)
	{
		// Finds only non-public instance fields, so public fields and private fields of base
		// classes are missed, unlike with Set. An unknown name throws.
		return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
	}

	private BaseShipController Hull(string id, string type)
	{
		// A ship of the given type with a maximum of 5, for the factory to choose from.
		BaseShipController hull = (BaseShipController)mBase.CreateBaseObject(id, "Ship");
		hull.CurrentContext["type.type"] = type;
		hull.CurrentContext["type.max"] = 5;
		return hull;
	}

	private static DesktopBottomLeftController BottomLeft()
	{
		DesktopBottomLeftController hud = Hud<DesktopBottomLeftController>();
		Engine.RunFrame(0.02f);
		return hud;
	}

	[Fact]
	public void ShipFactoryOpensTheDefaultHullWithoutALastHull()
	{
		// h2's type is the one the factory opens when there is no last hull, so h2's context path
		// is expected rather than h0's.
		mBase.CreateBaseObject("f1", "ShipFactory");
		Hull("h0", "HUL_OTHER");
		BaseShipController voyager = Hull("h2", "HUL_REB_LBR_MET_02");
		BottomLeft().OnShipFactoryButtonPress();
		Assert.Equal(voyager.FullContextStr, UIManager.Inst.FindOpenDialog("ShipFactory").GetComponent<ContextPathComponent>().FullContextPath);
	}

	// The factory opens a hull whose type lists platforms only where the current one (FACEBOOK) is
	// among them, or where the hull's type.cb is 1; else the default hull.
	[Theory]
	[InlineData("IOS,FACEBOOK", 0, "h1")]
	[InlineData("", 0, "h1")]
	[InlineData("IOS", 0, "h2")]
	[InlineData("IOS", 1, "h1")]
	public void ShipFactoryOpensTheLastHullOnlyOnItsPlatforms(string platforms, int cb, string opened)
	{
		// The factory's lastHullId names h1, whose platforms come from objects.RES_HUL_X. An empty
		// list, a list with FACEBOOK, or cb 1 opens h1, while IOS alone with cb 0 falls back to
		// h2.
		ModuleController factory = (ModuleController)mBase.CreateBaseObject("f1", "ShipFactory");
		BaseShipController last = Hull("h1", "HUL_X");
		last.CurrentContext["type.cb"] = cb;
		Hull("h2", "HUL_REB_LBR_MET_02");
		factory.CurrentContext["lastHullId"] = "h1";
		Context.Root["objects.RES_HUL_X.platforms"] = platforms;
		BottomLeft().OnShipFactoryButtonPress();
		Assert.Equal(mBase.FindObj(opened).FullContextStr, UIManager.Inst.FindOpenDialog("ShipFactory").GetComponent<ContextPathComponent>().FullContextPath);
	}

	[Fact]
	public void BottomLeftFollowsViewSwitchesAndBaseCombat()
	{
		Views();
		DesktopBottomLeftController hud = BottomLeft();
		// The buttons are read by their private field names on the bar.
		MultiStateButton store = Field<MultiStateButton>(hud, "mStoreButton");
		MultiStateButton factoryButton = Field<MultiStateButton>(hud, "mShipFactoryButton");
		// The buttons' sprites (art, which doesn't ship).
		store.gameObject.AddComponent<UIWidget>();
		factoryButton.gameObject.AddComponent<UIWidget>();
		ModuleController factory = (ModuleController)mBase.CreateBaseObject("f1", "ShipFactory");
		// The factory starts in its building state, so its button should be disabled once the bar
		// takes the factory up.
		factory.SetContextMenuState("building");

		SwitchToCombat();
		Assert.False(hud.gameObject.activeSelf);
		// Back in the base the bar shows again and takes up the factory, whose state it follows.
		SwitchToBase();
		Assert.True(hud.gameObject.activeSelf);
		Assert.False(factoryButton.ButtonEnabled);
		factory.SetContextMenuState("normal");
		Assert.True(factoryButton.ButtonEnabled);
		// Enabled buttons are fully opaque; in base combat they are disabled and drop to 0.2.
		Assert.Equal(1f, factoryButton.GetComponent<UIWidget>().alpha);

		RootView.Inst.BaseInCombat = true;
		Assert.False(store.ButtonEnabled);
		Assert.False(factoryButton.ButtonEnabled);
		Assert.Equal(0.2f, store.GetComponent<UIWidget>().alpha);
		RootView.Inst.BaseInCombat = false;
		Assert.True(store.ButtonEnabled);
	}

	[Fact]
	public void AViewSwitchClosesTheOpenAndWaitingDialogsButNotTheImmuneOnes()
	{
		Views();
		// The store dialog takes the user-spawned queue, so the missions dialog waits behind it
		// and isn't open yet.
		GameEventManager.Inst.SpawnStoreDialog("modules", string.Empty);
		GameEventManager.Inst.SpawnMissionsDialog(string.Empty);
		Assert.Null(UIManager.Inst.FindOpenDialog(DialogTags.MISSIONS_DIALOG));
		// A popup with the tag SUSPENDED_USER, expected to survive the switch.
		UIManager.Inst.QueuePopup("SUSPENDED_USER", "UIAssets/Prefabs/UI/Popups/GenericPopupDialog.prefab", null, true);

		SwitchToBase();
		Assert.Null(UIManager.Inst.FindOpenDialog(DialogTags.STORE_DIALOG));
		Assert.Null(UIManager.Inst.FindOpenDialog(DialogTags.MISSIONS_DIALOG));
		Assert.NotNull(UIManager.Inst.FindOpenDialog("SUSPENDED_USER"));
		// The queue goes on afresh after the switch.
		GameEventManager.Inst.SpawnMissionsDialog(string.Empty);
		Assert.True(Opened(DialogTags.MISSIONS_DIALOG));
	}

	private MissionsController Missions()
	{
		// Two missions: MIS_1 with a title, and MIS_2 active.
		MissionsController missions = (MissionsController)mBase.CreateBaseObject("missions", "Missions");
		missions.CurrentContext.Get("MIS_1")["title"] = "first";
		missions.CurrentContext.Get("MIS_2")["state"] = "active";
		return missions;
	}

	[Fact]
	public void MissionsButtonFollowsTheTargetMission()
	{
		MissionsController missions = Missions();
		DesktopMissionsHUDButton button = Hud<DesktopMissionsHUDButton>();
		ContextPathComponent path = button.GetComponent<ContextPathComponent>();
		// The button points at the active mission first. Once MIS_1 is the last selected and its
		// state changes, the button points at MIS_1.
		Assert.Equal(missions.FullContextStr + ".MIS_2", path.FullContextPath);

		Context.Root["hud.lastSelectedMission"] = "MIS_1";
		missions.SetMissionState("MIS_1", "complete");
		Assert.Equal(missions.FullContextStr + ".MIS_1", path.FullContextPath);
	}

	/// <summary>
	/// Builds the row inactive so its fields, parts and tweens are wired before it becomes active
	/// and is initialised. The fade goes from 0 to 1 in half a second and stays off until FadeIn.
	/// </summary>
	private static MissionHHItemController Item(MissionsDialogHH dialog, string id, bool clickable)
	{
		GameObject go = new GameObject(id);
		go.SetActive(false);
		go.transform.SetParent(dialog.transform);
		go.AddComponent<UIWidget>();
		MissionHHItemController item = go.AddComponent<MissionHHItemController>();
		Part<ContextPathComponent>(item, "mContextPath");
		Part<MultiStateButton>(item, "mButton");
		TweenAlpha fade = go.AddComponent<TweenAlpha>();
		fade.from = 0f;
		fade.to = 1f;
		fade.duration = 0.5f;
		fade.enabled = false;
		Set(item, "mTweenAlpha", fade);
		Set(item, "mTweenContainer", go.GetComponent<UIWidget>());
		TweenAlpha sheen = Part<TweenAlpha>(item, "mSheenTween");
		Set(item, "mSheenObject", sheen.gameObject);
		go.SetActive(true);
		item.Init(dialog, "missions." + id, id, clickable);
		return item;
	}

	[Fact]
	public void MissionRowsShowTheirContextSelectFadeAndOpenTheMissionOnClick()
	{
		MissionsDialogHH dialog = new GameObject("Missions").AddComponent<MissionsDialogHH>();
		MissionHHItemController first = Item(dialog, "MIS_1", true);
		MissionHHItemController locked = Item(dialog, "MIS_2", false);
		Assert.Equal("missions.MIS_1", first.ContextPath);
		UIWidget widget = first.GetComponent<UIWidget>();
		// The row is hidden before the fade starts.
		Assert.Equal(0f, widget.alpha);

		first.FadeIn(0f);
		// A quarter second of the half-second fade gives 0.25 / 0.5, an alpha of 0.5, checked to
		// three places.
		Engine.RunFrame(0.25f);
		Assert.Equal(0.5f, widget.alpha, 3);
		Engine.RunFrame(0.25f);
		Assert.Equal(1f, widget.alpha);

		first.OnClick();
		Assert.Equal("selected", Field<MultiStateButton>(first, "mButton").CurrentState);
		Assert.Equal("normal", Field<MultiStateButton>(locked, "mButton").CurrentState);
		Assert.Equal("MIS_1", Context.Root["hud.lastSelectedMission"]);
		// A row that isn't clickable changes neither its own state nor the last selected mission.
		locked.OnClick();
		Assert.Equal("MIS_1", Context.Root["hud.lastSelectedMission"]);

		MissionHHItemController removed = null;
		first.OnRemoved += item => removed = item;
		// Setting Remove fades the row out over 0.5 s, after which the row is reported through
		// OnRemoved.
		first.Remove = true;
		Engine.RunFrame(0.5f);
		Assert.Equal(0f, widget.alpha);
		Assert.Same(first, removed);
	}

	[Fact]
	public void MissionsDialogInitOpensOnTheMission()
	{
		// With empty queues the dialog opens at once, holding the mission id. Calling Init with an
		// empty id keeps it.
		GameEventManager.Inst.SpawnMissionsDialog("MIS_7");
		MissionsDialogController dialog = UIManager.Inst.FindOpenDialog(DialogTags.MISSIONS_DIALOG).GetComponent<MissionsDialogController>();
		Assert.Equal("MIS_7", dialog.StartMissionId);
		dialog.Init(string.Empty);
		Assert.Equal("MIS_7", dialog.StartMissionId);
	}
}
