/*
 * Checks dialogs and panels against the data store and the fixture's StandInServer: What's New
 * images, the player's nemesis, the module upgrade dialog, scrolling card dialogs, a hull
 * selector's prerequisite list and the maintenance-page corner gesture. The constructor recreates
 * Context, RootView, UIManager, GameEventManager and ClientSettingsManager, registers two dialog
 * queues before OnGameReady, installs a BaseController and points Config's gateway at the server's
 * single port. Dispose restores Application.dataPath. Tests set a component's fields on an
 * inactive object through Set and Part, then activate it, and run frames through Until or
 * Engine.RunFrame.
 */
extern alias server;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using com.belvora.net.proto;
using Game;
using Game.Comms;
using Game.Comms.Base;
using Game.Comms.Framework;
using Game.Comms.Sector;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Descriptor.Framework;
using Game.Entity;
using Game.Leaderboard;
using Game.UIControllers;
using Game.UIControllers.Common;
using Game.UIControllers.Common.InstancedItems;
using Game.UIControllers.Common.MultiStateButton;
using Game.UIControllers.Common.ScrollingCardDialog;
using Game.UIControllers.Common.ToggleButton;
using Game.UIControllers.ItemSelector.Components;
using Game.UIControllers.PlayerSettingsDialog.Components;
using Game.UIControllers.PlayerSettingsDialog.Components.Profile;
using Game.UIControllers.Relocation;
using Game.UIControllers.ShipFactory.Components;
using Game.UIControllers.UpgradeModuleDialog;
using Game.UIControllers.UpgradeModuleDialog.Components;
using Game.UIControllers.WhatsNew;
using Game.Utils;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.ClientSettings;
using Lib.Engine.Components;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using Lib.Engine.Utils;
using server::GameServer;
using UnityEngine;
using Xunit;

// The dialogs and panels on the engine and NGUI stand-ins, fed by the data store and the server
// stand-in. A component's serialized fields are set as its prefab does (LibHudTests.Set/Part), on
// an inactive object where its Awake reads them.
[Collection("Engine")]
public class LibDialogsTests : IClassFixture<CommsFixture>, IDisposable
{
	private readonly CommsFixture mF;
	/// <summary>
	/// Field initializers run before the constructor body, so this holds the path as it was before
	/// the constructor replaces it.
	/// </summary>
	private readonly string mOldDataPath = Application.dataPath;

	public LibDialogsTests(CommsFixture fixture)
	{
		mF = fixture;
		// The program's shipped data (the default What's New image).
		Application.dataPath = GameHost.Host.FindDataPath();
		Context.Init();
		RootView.RecreateSingleton();
		UIManager.RecreateSingleton();
		GameEventManager.RecreateSingleton();
		Singleton<ClientSettingsManager>.RecreateSingleton();
		UIManager.Inst.AddQueue(new DialogQueue(40, null, DialogQueue.Settings.UserSpawnedDialogLayer));
		UIManager.Inst.AddQueue(new DialogQueue(50, null, DialogQueue.Settings.UserSpawnedDialogLayer));
		UIManager.Inst.OnGameReady();
		RootView.Inst.BaseControl = new BaseController();
		Config.Inst.SetGatewaySSL_IP_Hostname("127.0.0.1", "localhost");
		Config.Inst.GATEWAY_SERVER_PORTS_SSL = new[] { mF.Server.GatewayPort };
	}

	public void Dispose()
	{
		Application.dataPath = mOldDataPath;
	}

	// Runs frames until done.
	private void Until(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
			Engine.RunFrame(0.02f);
			Thread.Sleep(5);
		}
	}

	private static T Part<T>(Component owner, string field) where T : Component
	{
		// Both helpers defer to LibHudTests, so the two test classes build parts in the same way.
		return LibHudTests.Part<T>(owner, field);
	}

	private static void Set(object owner, string field, object value)
	{
		LibHudTests.Set(owner, field, value);
	}

	private static T Inactive<T>() where T : Component
	{
		// The object starts inactive, so the component's setup has not run yet when its fields are
		// set; activating the object afterwards runs it.
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	// --- What's New -------------------------------------------------------------------------------

	[Fact]
	public void TheImageLoaderDownloadsOverHttpsKeepsTheImageByIdAndFallsBackAfterTwoFailures()
	{
		WhatsNewImageLoader loader = new WhatsNewImageLoader();
		WhatsNewImageLoaderResponse got = default(WhatsNewImageLoaderResponse);
		loader.GetImage(1, "https://" + mF.Server.WhatsNewImageUrl(1), Call<WhatsNewImageLoaderResponse>.Make(r => got = r));
		Until(() => got.Tex != null);
		Assert.Equal(480, got.Tex.width);
		Assert.Equal(300, got.Tex.height);
		// Kept by id: answered at once.
		WhatsNewImageLoaderResponse again = default(WhatsNewImageLoaderResponse);
		// The id is already known, so the cached texture comes back at once and this URL is never
		// fetched.
		loader.GetImage(1, "http://unused", Call<WhatsNewImageLoaderResponse>.Make(r => again = r));
		Assert.Same(got.Tex, again.Tex);

		WhatsNewImageLoaderResponse failed = default(WhatsNewImageLoaderResponse);
		loader.GetImage(2, "https://127.0.0.1:" + mF.Server.WhatsNewPort + "/whatsnew/missing.jpg", Call<WhatsNewImageLoaderResponse>.Make(r => failed = r));
		Until(() => failed.Tex != null);
		// After the failed downloads, the default texture is returned and also kept under id 2.
		Assert.Equal("UIComponents/whats_new/default_release_notes.png", failed.Tex.name);
		Assert.Same(failed.Tex, loader.GetImageForId(2));
		loader.Dispose();
	}

	// --- Player profile -----------------------------------------------------------------------------

	[Fact]
	public void TheNemesisIsTheOpponentWithTheMostWinsAgainstThePlayer()
	{
		Config.Inst.SetPlayerId("1");
		string[][] log =
		{
			new[] { "9", "Zed", "1" }, new[] { "8", "Yan", "1" }, new[] { "8", "Yan", "1" }, new[] { "1", "Ann", "9" },
		};
		// Player "1" lost to "9" once and to "8" twice, and won once against "9" as the attacker.
		for (int i = 0; i < log.Length; i++)
		{
			Context b = Context.Root.Get("battleLog.b" + i);
			b["attackerId"] = log[i][0];
			b["attackerName"] = log[i][1];
			b["defenderId"] = log[i][2];
			b["defenderName"] = "x";
			b["attackerWon"] = 1;
		}
		TotalBattleResult nemesis = Inactive<TotalBattleResult>();
		foreach (string l in new[] { "mOpponentName", "mOpponentId", "mTotalSuccessfulAttacks", "mNoOpponent" })
		{
			// GetField is called without binding flags, so only public fields are assigned here.
			nemesis.GetType().GetField(l).SetValue(nemesis, Part<UILabel>(nemesis, l));
		}
		// "8" has the most wins against the player (2). The player's only win is against "9",
		// which GetDominating returns.
		Assert.Equal("8", Game.Controllers.Managers.BattleResultManager.Inst.GetNemisis());
		Assert.Equal(2, Game.Controllers.Managers.BattleResultManager.Inst.GetNumOfSucessfullAttacksByOpponentAgainstPlayer("8"));
		Assert.Equal("9", Game.Controllers.Managers.BattleResultManager.Inst.GetDominating());
		nemesis.HasOpponent(true);
		Assert.True(nemesis.mOpponentName.gameObject.activeSelf);
		Assert.False(nemesis.mNoOpponent.gameObject.activeSelf);
	}

	// --- Relocation ---------------------------------------------------------------------------------

	// --- Module upgrade -----------------------------------------------------------------------------

	[Fact]
	public void TheUpgradeDialogShowsTheModulesNextLevelStatsRequirementsAndCost()
	{
		// Level 1 of a maximum of 3 means the module can still be upgraded.
		ModuleController module = (ModuleController)RootView.Inst.BaseControl.CreateBaseObject("31", "Module");
		Context m = module.CurrentContext;
		m["level"] = 1;
		m["type.maxLevel"] = 3;
		m["type.upgradeStats"] = "hp";
		m["type.hp"] = 100;
		m["nextLevel.hp"] = 150;
		m["nextLevel.cost"] = 500;
		m["nextLevel.requires"] = "objects.RES_A,objects.RES_B";
		Context.Root["objects.RES_A.name"] = "Armour";
		Context.Root["objects.RES_A.cur"] = 1;
		Context.Root["objects.RES_B.name"] = "Beams";
		UpgradeModuleController dialog = new GameObject("Upgrade").AddComponent<UpgradeModuleController>();
		dialog.CanUpgradeContainer = new GameObject("can");
		dialog.MaxUpgradeContainer = new GameObject("max");
		dialog.mStatsPanel = Part<UpgradeStatsPanel>(dialog, "mStatsPanel");
		dialog.mReqsPanel = Part<UpgradeReqsPanel>(dialog, "mReqsPanel");
		dialog.mCostPanel = Part<UpgradeCostPanel>(dialog, "mCostPanel");
		Part<UILabel>(dialog.mCostPanel, "mCost");
		Part<UILabel>(dialog.mCostPanel, "mTime");
		dialog.mPathComponent = Part<ContextPathComponent>(dialog, "mPathComponent");

		dialog.InitUpgrade(module);
		Assert.True(dialog.CanUpgradeContainer.activeSelf);
		Assert.False(dialog.MaxUpgradeContainer.activeSelf);
		Assert.Equal(module.FullContextStr, dialog.mPathComponent.Path);
		Assert.Equal("500", Field<UILabel>(dialog.mCostPanel, "mCost").text);
		// The stats line pairs type.hp with nextLevel.hp for each name listed in upgradeStats,
		// here just "hp".
		Assert.Equal("hp: 100 > 150", dialog.mStatsPanel.GetComponentsInChildren<UILabel>()[0].text);
		UILabel[] reqs = dialog.mReqsPanel.GetComponentsInChildren<UILabel>();
		Assert.Equal(new[] { "Armour", "Beams" }, Array.ConvertAll(reqs, r => r.text));
		// RES_A has cur set and is shown green; RES_B has none and is shown red.
		Assert.Equal(Color.green, reqs[0].color);
		Assert.Equal(Color.red, reqs[1].color);

		m["level"] = 3;
		// With level equal to maxLevel, the dialog switches to the max container.
		dialog.InitUpgrade(module);
		Assert.True(dialog.MaxUpgradeContainer.activeSelf);
	}

	// --- Card dialogs -----------------------------------------------------------------------------

	private class Cards : ScrollingCardDialogController
	{
		public void Show(string[] items, string key)
		{
			mDialogKeyRef = key;
			InitialiseCardsFromStrings(items);
		}

		public ScrollingCardController Card(int i) { return mCardList[i]; }
		public int Count { get { return mCardList.Count; } }
	}

	private static GameObject CardPrefab<T>() where T : ScrollingCardController
	{
		GameObject prefab = new GameObject(typeof(T).Name);
		prefab.SetActive(false);
		// Each card is 200 wide, and the dialog places consecutive cards 210 apart.
		prefab.AddComponent<UIWidget>().width = 200;
		prefab.AddComponent<T>();
		return prefab;
	}

	private Cards CardDialog(bool loadingCards)
	{
		Cards d = Inactive<Cards>();
		Set(d, "mScrollingCardPrefab", CardPrefab<ScrollingCardController>());
		if (loadingCards)
		{
			Set(d, "mLoadingCardPrefab", CardPrefab<LoadingCardController>());
		}
		Set(d, "mCardTable", new GameObject("table").AddComponent<UITable>());
		UIScrollView view = new GameObject("view").AddComponent<UIScrollView>();
		view.gameObject.AddComponent<UIPanel>().width = 100;
		view.horizontalScrollBar = view.gameObject.AddComponent<UIScrollBar>();
		Set(d, "mScrollView", view);
		Set(d, "mRememberScrollPosition", true);
		d.gameObject.SetActive(true);
		return d;
	}

	[Fact]
	public void TheCardDialogFadesItsCardsInOneAfterAnother()
	{
		Cards d = CardDialog(false);
		d.Show(new[] { "objects.A_01", "objects.B_01" }, null);
		UIWidget first = d.Card(0).GetComponent<UIWidget>(), second = d.Card(1).GetComponent<UIWidget>();
		Assert.Equal(0f, first.alpha);
		Assert.Equal(210f, d.Card(1).transform.localPosition.x);
		// Index 0 waits 0.2s, index 1 0.3s, then each fades over 0.2s.
		for (int i = 0; i < 11; i++) Engine.RunFrame(0.04f);
		Assert.Equal(1f, first.alpha);
		Assert.True(second.alpha < 1f);
		// Four more frames bring the time to 0.6 s, past card 1's 0.5 s.
		for (int i = 0; i < 4; i++) Engine.RunFrame(0.04f);
		Assert.Equal(1f, second.alpha);
	}

	[Fact]
	public void TheCardDialogSnapsToACategoryAndSavesItsRoundedPositionWhenACardIsChosen()
	{
		Cards d = CardDialog(true);
		d.Show(new[] { "objects.A_01", "objects.B_01", "objects.C_01" }, "items");
		d.SnapToCategory("B");
		// With a loading-card prefab, the cards appear over frames, so the check waits until all
		// three are present.
		Until(() => d.Count == 3);
		UIScrollView view = Field<UIScrollView>(d, "mScrollView");
		// Card B at 210 of a list 620 wide, in a view 100 wide: 210 / 520.
		Assert.Equal(210f / 520f, view.horizontalScrollBar.value, 4);
		// A card chosen takes the list down, the position kept to two decimals.
		d.Card(1).OnCardClicked();
		Assert.Equal(0, d.Count);
		float saved;
		Assert.True(ClientSettingsManager.Inst.TryGetSetting("dialog.itemsScrPos", out saved));
		// 0.404 kept to two decimals gives 0.4, stored under a setting name that carries the
		// dialog key "items".
		Assert.Equal(0.4f, saved);
	}

	[Fact]
	public void SnappingToACategoryThatNoCardHasGoesToTheStart()
	{
		Cards d = CardDialog(true);
		d.Show(new[] { "objects.A_01", "objects.B_01", "objects.C_01" }, "items");
		d.SnapToCategory("Z");
		Until(() => d.Count == 3);
		// No item matches "Z", so the scroll bar stays at 0.
		Assert.Equal(0f, Field<UIScrollView>(d, "mScrollView").horizontalScrollBar.value);
	}

	// --- Hull selector panels -----------------------------------------------------------------------

	[Fact]
	public void TheHandheldPanelListsABlueprintHullsPrerequisitesFromTheBlueprintsCounts()
	{
		Context.Root["hulls.H2.type.type"] = "BLU_HULL2";
		Context.Root["hulls.H2.type.dependsOn"] = "objects.BLU_HULL2,objects.RES_SHIELD";
		Context.Root["objects.BLU_HULL2.filter"] = "Blueprint";
		Context.Root["objects.RES_SHIELD.filter"] = "Technology";
		Context.Root["objects.RES_SHIELD.dependsOn"] = "objects.RES_BASIC";
		Context.Root["objects.RES_BASIC.filter"] = "Technology";
		Context.Root["objects.RES_BASIC.name"] = "Basics";
		BlueprintController bp = (BlueprintController)RootView.Inst.BaseControl.CreateBaseObject("42", "Blueprint");
		bp.CurrentContext["type.type"] = "BLU_BLU_HULL2";
		bp.CurrentContext["type.pieces"] = 4;
		bp.CurrentContext["curPieces"] = 4;
		GameObject item = new GameObject("prereq");
		item.SetActive(false);
		item.AddComponent<PrerequisiteItem>();

		HandheldSFHullSelectorStatsPanel p = Inactive<HandheldSFHullSelectorStatsPanel>();
		Part<StatsList>(p, "StatsList");
		Part<ContextPathComponent>(p, "PathComponent");
		Set(p, "mPreReqs", new GameObject("prereqs"));
		Part<Game.UIControllers.ResearchDialogV2.Components.Handheld.HandheldResearchItem>(p, "mResearch");
		Part<BuyBlueprint>(p, "mBlueprint");
		Set(p, "mPrereqItemPrefab", item);
		// The same prefab serves both kinds of prerequisite item.
		Set(p, "mPrereqBlueprintItemPrefab", item);
		UITable table = Part<UITable>(p, "mPreReqTable");
		Part<ContextBindDispatchComponent>(p, "mBindDispatchComp");
		p.gameObject.SetActive(true);
		Field<ContextPathComponent>(p, "PathComponent").Path = "/hulls.H2";
		p.HandleOnResearchCompleted();

		// The blueprint has all its pieces; the research's own prerequisite opens the table.
		Assert.True(Field<GameObject>(p, "mPreReqs").activeSelf);
		PrerequisiteItem[] items = table.gameObject.GetComponentsInChildren<PrerequisiteItem>(true);
		// The blueprint appears as its instance path, and the research prerequisite appears as an
		// object path that Process can read through.
		Assert.Equal(new[] { "/instances.base.42", "/objects.RES_BASIC" }, Array.ConvertAll(items, i => i.Path));
		Assert.Equal("Basics", Context.Root.Process("[" + items[1].Path + ".name]"));

		// One piece short: the blueprint is offered alone.
		bp.DispatchEvent(new[] { "Blueprint", "42", "pieces", "3" });
		p.HandleOnResearchCompleted();
		Assert.True(Field<BuyBlueprint>(p, "mBlueprint").gameObject.activeSelf);
		Assert.False(Field<GameObject>(p, "mPreReqs").activeSelf);
	}

	// --- Maintenance page bypass ---------------------------------------------------------------------

	// The pointer pressed at the first point and dragged through the others, as Game runs the input
	// manager each frame.
	private static void Drag(params float[] xy)
	{
		// The pointer is pressed once, then each (x, y) pair moves the mouse and runs one Update,
		// so the points form a single continuous drag.
		InputManager.Inst.OnPress(true);
		for (int i = 0; i < xy.Length; i += 2)
		{
			Input.mousePosition = new Vector3(xy[i], xy[i + 1], 0f);
			InputManager.Inst.Update();
		}
	}

	private static void Release()
	{
		InputManager.Inst.OnPress(false);
		InputManager.Inst.Update();
	}

	[Fact]
	public void OneDragThroughTheFourCornersInOrderCallsTheBypass()
	{
		InputManager.RecreateSingleton();
		Screen.dpi = 0f;
		int called = 0;
		MaintenancePageBypass bypass = new GameObject("bypass").AddComponent<MaintenancePageBypass>();
		bypass.Init(() => called++);
		float w = Screen.width, h = Screen.height;
		// The tolerance is 50 pixels: 49 off a corner counts, 51 off misses it.
		Drag(20f, h - 20f, 0f, h - 49f, w - 49f, h, w, 0f, 0f, 0f);
		Assert.Equal(1, called);
		Release();
		// After a release, a new drag that touches only two corners does not call it again.
		Drag(0f, 0f, 0f, h);
		Assert.Equal(1, called);
	}

	[Fact]
	public void AMissedCornerAnotherOrderOrALiftedPointerDoNotCallTheBypass()
	{
		InputManager.RecreateSingleton();
		Screen.dpi = 0f;
		int called = 0;
		MaintenancePageBypass bypass = new GameObject("bypass").AddComponent<MaintenancePageBypass>();
		bypass.Init(() => called++);
		float w = Screen.width, h = Screen.height;
		// w − 51 misses the top-right corner, so the path breaks.
		Drag(20f, h - 20f, 0f, h, w - 51f, h, w, 0f, 0f, 0f);
		Release();
		// All four corners are reached, but in the order top-left, bottom-right, top-right, so
		// nothing is called.
		Drag(20f, h - 20f, 0f, h, w, 0f, w, h, 0f, 0f);
		Release();
		// Lifting the pointer starts the path again.
		Drag(20f, h - 20f, 0f, h, w, h);
		Release();
		// This drag finishes the last two corners, but the release before it cleared the earlier
		// three.
		Drag(w - 20f, 20f, w, 0f, 0f, 0f);
		Release();
		Assert.Equal(0, called);

		// The back key quits the game as the page stands.
		Application.quitRequested = false;
		// OnInputChanged reports the back action as handled and sets quitRequested.
		Assert.True(((Lib.Engine.Event.IEvent)bypass).OnInputChanged(InputManager.ACTION_BACK));
		Assert.True(Application.quitRequested);
		Application.quitRequested = false;
	}

	internal static T Field<T>(object owner, string field)
	{
		// The loop walks up the base types with DeclaredOnly, so a private field declared in a
		// base class, such as the card dialog's scroll view, is found. A single GetField call on
		// the derived type does not return private fields declared in its bases.
		for (Type t = owner.GetType(); t != null; t = t.BaseType)
		{
			System.Reflection.FieldInfo f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
			if (f != null)
			{
				return (T)f.GetValue(owner);
			}
		}
		// The ArgumentException carries the name of the field that was not found on any type in
		// the chain.
		throw new ArgumentException(field);
	}
}
