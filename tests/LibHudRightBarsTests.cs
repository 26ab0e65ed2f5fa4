/*
 * Tests the desktop HUD's bottom-right and top-right bars on a copy of the shipped HUD prefab,
 * using a LibHudTests instance that resets the singletons and dialog queues for each test. Views
 * and SwitchToMap put a given map in place. BottomRight and TopRight instantiate a bar and run one
 * frame so it is set up. The tests then press its buttons and read the current view, its map id
 * and the buttons' states, and Dispose undoes the full-screen flag and everything LibHudTests
 * made.
 */
using System.IO;
using Game;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Entity;
using Game.UIControllers;
using Game.UIControllers.Common.MultiStateButton;
using Lib.Engine.Components.GUI;
using Lib.Engine.GameData;
using UIControllers.PersistentBaseHUD.Components.Desktop;
using UnityEngine;
using Xunit;
using static LibHudTests;

// The desktop HUD's two right-hand bars, on LibHudTests' dialog queues, views and helpers: their
// buttons switch views (home planet 105, home sector 100) and open dialogs.
[Collection("Engine")]
public class LibHudRightBarsTests : System.IDisposable
{
	/// <summary>
	/// Creating it resets Context, RootView, UIManager and GameEventManager and builds the dialog
	/// queues, so each test starts from the same state.
	/// </summary>
	private readonly LibHudTests mHud = new LibHudTests();

	public void Dispose()
	{
		// The screen's full-screen flag is engine-wide, so it is put back before the next test.
		Screen.fullScreen = false;
		mHud.Dispose();
	}

	// The views of LibHudTests.
	private void Views()
	{
		mHud.Views();
		// LibHudTests sets the home sector; the home planet is set here.
		RootView.Inst.HomePlanet = 105;
	}

	/// <summary>
	/// Requests the view for the map id and disables the loading screen right after, as
	/// SwitchToBase and SwitchToCombat do.
	/// </summary>
	private static void SwitchToMap(int mapId)
	{
		RootView.Inst.RequestMetaView(mapId);
		RootView.Inst.DisableLoadingScreen();
	}

	/// <summary>
	/// Reads the map id of a sector or planet view; any other view type fails the cast.
	/// </summary>
	private static int MapOf(CommonView view)
	{
		RootView.Inst.DisableLoadingScreen();
		return view is SectorView ? ((SectorView)view).MapId : ((PlanetView)view).MapId;
	}

	/// <summary>
	/// One frame lets the bar run its startup before a test presses its buttons.
	/// </summary>
	private static DesktopBottomRightController BottomRight()
	{
		DesktopBottomRightController hud = Hud<DesktopBottomRightController>();
		Engine.RunFrame(0.02f);
		return hud;
	}

	[Fact]
	public void BottomRightButtonsSwitchToTheBasePlanetAndSectorAndOpenTheBookmarks()
	{
		Views();
		SwitchToBase();
		DesktopBottomRightController hud = BottomRight();

		hud.OnBookmarkButtonPress();
		Assert.True(Opened(DialogTags.BOOKMARKS_DIALOG));
		hud.OnPlanetButtonPress();
		Assert.IsType<PlanetView>(RootView.Inst.CurrentView);
		Assert.Equal(105, MapOf(RootView.Inst.CurrentView));
		// The button of the current view is active, and the others fall back to normal.
		Assert.Equal("active", Field<MultiStateButton>(hud, "PlanetButton").CurrentState);
		Assert.Equal("normal", Field<MultiStateButton>(hud, "BaseButton").CurrentState);
		hud.OnSectorButtonPress();
		Assert.IsType<SectorView>(RootView.Inst.CurrentView);
		Assert.Equal(100, MapOf(RootView.Inst.CurrentView));
		hud.OnBaseButtonPress();
		Assert.IsType<BaseView>(RootView.Inst.CurrentView);
		Assert.Equal(RootView.ViewType.Base, RootView.Inst.CurrentViewType);
	}

	// From a planet the sector button opens the sector that holds the planet, not the home sector;
	// in another sector it goes to the home sector.
	[Fact]
	public void SectorButtonOpensTheSectorOfTheCurrentPlanetAndFromAnotherSectorTheHomeOne()
	{
		Views();
		// Starts on planet 205, whose sector the test expects to be 200. A second press from
		// sector 200, which isn't home, goes to sector 100.
		SwitchToMap(205);
		DesktopBottomRightController hud = BottomRight();
		hud.OnSectorButtonPress();
		Assert.Equal(200, MapOf(RootView.Inst.CurrentView));
		hud.OnSectorButtonPress();
		Assert.Equal(100, MapOf(RootView.Inst.CurrentView));
	}

	// Neither map button leaves the base while a module of it is being moved.
	[Fact]
	public void MapButtonsStayInTheBaseWhileAModuleIsMoving()
	{
		Views();
		// A 2x2 module whose type refers to objects.mine, so the base view has one module that can
		// be set moving.
		Context.Root["objects.mine.gridSize"] = "2x2";
		Context.Root["objects.mine.descriptor"] = "module/MOD_REB_MIN_01/descriptor.txt";
		Context.Root["instances.base.m1.type"] = ">!/objects.mine";
		RootView.Inst.BaseControl.CreateBaseObject("m1", "Module");
		SwitchToBase();
		BaseView view = (BaseView)RootView.Inst.CurrentView;
		DesktopBottomRightController hud = BottomRight();

		// While the module moves, both presses are ignored and the same view object stays current.
		view.Modules[0].IsMoving = true;
		hud.OnPlanetButtonPress();
		hud.OnSectorButtonPress();
		Assert.Same(view, RootView.Inst.CurrentView);
		view.Modules[0].IsMoving = false;
		hud.OnSectorButtonPress();
		Assert.Equal(100, MapOf(RootView.Inst.CurrentView));
	}

	[Fact]
	public void APlayerInfoThatComesLaterOrReplacesTheOldIsTakenUp()
	{
		// No views are loaded here; only the base button's state is checked.
		DesktopBottomRightController hud = BottomRight();
		MultiStateButton baseButton = Field<MultiStateButton>(hud, "BaseButton");
		BaseController bc = RootView.Inst.BaseControl;
		BasePlayerInfoController info = (BasePlayerInfoController)bc.CreateBaseObject("info", "PlayerInfo");
		// A protection value of 2 puts the base button into protected-active.
		info.OnBasePropertySet("protection", 2);
		Assert.Equal("protected-active", baseButton.CurrentState);

		// After disposal, the old info's changes no longer reach the button, which keeps its state
		// until a new info object sets protection to 0.
		info.Dispose();
		info.OnBasePropertySet("protection", 0);
		Assert.Equal("protected-active", baseButton.CurrentState);
		BasePlayerInfoController next = (BasePlayerInfoController)bc.CreateBaseObject("next", "PlayerInfo");
		next.OnBasePropertySet("protection", 0);
		Assert.Equal("active", baseButton.CurrentState);
	}

	private static DesktopTopRightController TopRight()
	{
		DesktopTopRightController hud = Hud<DesktopTopRightController>();
		Engine.RunFrame(0.02f);
		return hud;
	}

	[Fact]
	public void ExitCombatGoesBackToThePreviousView()
	{
		Views();
		SwitchToMap(100);
		DesktopTopRightController hud = TopRight();
		// The exit button's object is shown only in combat.
		GameObject exit = Field<MultiStateButton>(hud, "ExitCombatButton").gameObject;

		SwitchToCombat();
		Assert.True(exit.activeSelf);
		hud.OnExitCombatPress();
		Assert.IsType<SectorView>(RootView.Inst.CurrentView);
		Assert.Equal(100, MapOf(RootView.Inst.CurrentView));
		Assert.False(exit.activeSelf);
	}

	[Fact]
	public void FullScreenButtonFollowsTheScreen()
	{
		// Full screen is set before the bar starts, so the button starts in its normal state.
		Screen.fullScreen = true;
		DesktopTopRightController hud = TopRight();
		MultiStateButton button = Field<MultiStateButton>(hud, "FullScreenButton");
		Assert.Equal("normal", button.CurrentState);

		// Leaving full screen needs no focus check.
		hud.OnFullScreenButtonPress();
		Assert.False(Screen.fullScreen);
		Assert.Equal("active", button.CurrentState);
	}
}
