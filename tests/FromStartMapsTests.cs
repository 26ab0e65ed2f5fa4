extern alias server;
using System;
using System.Linq;
using Game;
using Game.Controllers.Meta;
using Game.Controllers.Meta.Sector;
using Game.Entity;
using Game.Entity.Meta;
using Game.UIControllers.PersistentBaseHUD;
using Game.Utils;
using Game.Visual;
using GameHost;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using Lib.Engine.Graphics;
using server::GameServer;
using UIControllers.PersistentBaseHUD.Components.Desktop;
using UnityEngine;
using Xunit;

// The sector and planet maps from the program's start against the stand-in, through the HUD's map
// buttons: the home sector's map with the stand-in's fleets (sector 100 holds f8 and f9), the
// planet map, and the way back; and a map opened at given coordinates.
public class FromStartMapsTests : FromTheStart
{
	public FromStartMapsTests(CommsFixture fixture) : base(fixture)
	{
	}

	/// <summary>The base view with the HUD, once the server has told the home planet and sector; the HUD's map buttons.</summary>
	private DesktopBottomRightController StartToBaseViewAtHome()
	{
		StartToBaseView();
		Assert.True(Until(() => RootView.Inst.HudController != null && RootView.Inst.HomePlanet > 0 && RootView.Inst.HomeSector > 0));
		return RootView.Inst.HudController.GetComponentsByAnchor(BaseHudController.AnchorPoint.BottomRight).OfType<DesktopBottomRightController>().Single();
	}

	/// <summary>Presses the button and runs frames until the map view of that type has loaded.</summary>
	private T Open<T>(Action press) where T : MetaView
	{
		press();
		Assert.True(Until(() => RootView.Inst.CurrentView is T && !RootView.Inst.IsLoadingView));
		return (T)RootView.Inst.CurrentView;
	}

	private static MetaObject Shown(MetaView view, string id)
	{
		return view.GetEntityFromController(view.Controller.FindObj<MetaObjectController>(id)) as MetaObject;
	}

	/// <summary>Waits for the popup, presses its OK button and gives the text it showed.</summary>
	private static string ClosePopup(string id)
	{
		Assert.True(Until(() => UIManager.Inst.FindOpenDialog(id) != null));
		GenericPopupDialogController popup = UIManager.Inst.FindOpenDialog(id).GetComponent<GenericPopupDialogController>();
		popup.OnButtonClick("OK");
		return popup.Body;
	}

	private static Vector2 Focus(MetaView view)
	{
		return view.GameCamera.transform.position;
	}

	[Fact]
	public void TheSectorButtonOpensTheHomeSectorWithItsFleetsThatLocateBookmarkAndLeadBack()
	{
		DesktopBottomRightController buttons = StartToBaseViewAtHome();
		SectorView view = Open<SectorView>(buttons.OnSectorButtonPress);
		Assert.Equal(StandInServer.HOME_SECTOR, view.MapId);
		Assert.True(Until(() => Shown(view, "f9") != null));
		MetaObject f8 = Shown(view, "f8");
		Assert.IsType<MetaFleet>(f8);
		Assert.Equal(new Vector2(350, 430), f8.Pos);

		// The star and its two planets have their meshes at their places in the background planet
		// viewport; each turns by its rotation speed, a planet lit from it toward its orbit point.
		SectorStarController star = view.Controller.FindObj<SectorStarController>("s100");
		SectorPlanetController p103 = view.Controller.FindObj<SectorPlanetController>("p103"), p105 = view.Controller.FindObj<SectorPlanetController>("p105");
		Assert.True(Until(() => star.Mesh != null && p103.Mesh != null && p105.Mesh != null));
		PlanetMesh[] meshes = { star.Mesh, p103.Mesh, p105.Mesh };
		MetaObjectController[] objects = { star, p103, p105 };
		for (int frame = 0; frame < 2; frame++)
		{
			Engine.RunFrame(1f);
			for (int i = 0; i < 3; i++)
			{
				Assert.Same(Gfx.Inst.GetViewport("backgroundPlanet").Root.transform, meshes[i].Root.transform.parent);
				Assert.True((Vector3)objects[i].Pos == meshes[i].Root.transform.position);
				Assert.Equal(Quaternion.AngleAxis(Time.time * meshes[i].PlanetParams.SectorRotationSpeed, Vector3.forward), meshes[i].Root.transform.localRotation);
			}
		}
		Assert.NotEqual(meshes[0].PlanetParams.SectorRotationSpeed, meshes[1].PlanetParams.SectorRotationSpeed);
		Assert.True(new Vector3(-0.8f, 0.6f, 0) == p103.Mesh.LightDirection && Vector3.right == p105.Mesh.LightDirection);

		// The map's user coordinates: cells of 10, y from the top.
		Assert.Equal(new Vector2(35, 37), view.ToUserCoords(f8.Pos));
		Assert.Equal(f8.Pos, view.FromUserCoords(new Vector2(35, 37)));

		// The server moves a fleet; the nearest level 2 fleet to the home planet is followed and selected.
		mF.Server.MoveObject(100, "f9", 320, 410);
		Assert.True(Until(() => Shown(view, "f9").Pos == new Vector2(320, 410)));
		view.FindTargetClosestToHome(2, null);
		Assert.Same(Shown(view, "f9").Controller, RootView.Inst.ContextMenu.Target);
		Assert.Equal(new Vector2(320, 410), Focus(view));
		view.FindTargetClosestToHome(7, null);
		Assert.Equal("No level 7 fleet was found in this sector.", ClosePopup("NO_LOCATE"));

		// A bookmark of the home planet is kept by the server; bookmarking it again is a duplicate.
		MetaObject home = Shown(view, "p105");
		view.BookmarkObject(home);
		Assert.True(Until(() => view.BookmarkExists("100,30,40")));
		view.BookmarkObject(home);
		Assert.Equal("A bookmark for 100,30,40 already exists.", ClosePopup("DUPLICATE_BOOKMARK"));

		// The base button leads back, leaving the map; the meshes go with it.
		buttons.OnBaseButtonPress();
		Assert.True(Until(Host.InBaseView));
		Assert.True(mF.Capture.Has("SendSectorMessage[100] x"));
		Assert.True(meshes.All(m => m.IsDisposed && m.Root == null));
	}

	[Fact]
	public void ThePlanetButtonOpensThePlanetMapScrollsToTheBaseOnASecondPressAndLeadsBack()
	{
		DesktopBottomRightController buttons = StartToBaseViewAtHome();
		PlanetView view = Open<PlanetView>(buttons.OnPlanetButtonPress);
		Assert.Equal(StandInServer.HOME_PLANET, view.MapId);
		Assert.Equal(Vector2.zero, Focus(view));

		// The second press: the camera glides to the base, at the place on the planet that the
		// server keeps for it (another player's base is elsewhere).
		int[] place = mF.Server.BasePosition(Config.Inst.USER_ID);
		Assert.NotEqual(place, mF.Server.BasePosition(mF.Server.AddPlayer("Vega", 0, StandInServer.HOME_PLANET, StandInServer.HOME_SECTOR)));
		Vector2 baseOnMap = view.FromUserCoords(new Vector2(place[0], place[1]));
		buttons.OnPlanetButtonPress();
		Assert.True(Until(() => !view.ScrollCamera.IsLerping));
		Assert.Equal(baseOnMap, Focus(view));

		buttons.OnBaseButtonPress();
		Assert.True(Until(Host.InBaseView));
	}

	[Fact]
	public void ReopeningTheSectorShowsEachObjectOnceWhereTheServerMovedItMeanwhile()
	{
		DesktopBottomRightController buttons = StartToBaseViewAtHome();
		SectorView view = Open<SectorView>(buttons.OnSectorButtonPress);
		Assert.True(Until(() => Shown(view, "f9") != null));
		buttons.OnBaseButtonPress();
		Assert.True(Until(Host.InBaseView));

		mF.Server.MoveObject(StandInServer.HOME_SECTOR, "f9", 600, 600);
		view = Open<SectorView>(buttons.OnSectorButtonPress);
		Assert.True(Until(() => Shown(view, "f9").Pos == new Vector2(600, 600)));
		Assert.Equal(view.Controller.AllObjects.Count, view.RootEntity.Children.Count);
	}

	[Fact]
	public void NavigatingToAMapsCoordinatesOpensThatMapThere()
	{
		StartToBaseViewAtHome();
		RootView.Inst.NavigateToMetaViewCoords(100, new Vector2(20, 30));
		Assert.True(Until(() => RootView.Inst.CurrentView is SectorView && !RootView.Inst.IsLoadingView));
		SectorView view = (SectorView)RootView.Inst.CurrentView;
		Assert.Equal(new Vector2(200, 500), Focus(view));
	}
}
