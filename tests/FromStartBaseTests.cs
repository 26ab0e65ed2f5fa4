extern alias server;
using System.Linq;
using Game;
using Game.Entity;
using Game.UIControllers;
using Game.UIControllers.PersistentBaseHUD;
using Game.UIControllers.PersistentBaseHUD.Components;
using Lib.Engine.Entity.UI.UIManagement;
using UIControllers.PersistentBaseHUD.Components.Desktop;
using UnityEngine;
using Xunit;
using static LibHudTests;

// The player's base in the base view and the desktop HUD on it, from the program's start against
// the server stand-in, on the shipped Resources.
public class FromStartBaseTests : FromTheStart
{
	public FromStartBaseTests(CommsFixture fixture) : base(fixture)
	{
	}

	private static T Bar<T>(BaseHudController.AnchorPoint anchor) where T : BaseHUDComponent
	{
		return RootView.Inst.HudController.GetComponentsByAnchor(anchor).OfType<T>().Single();
	}

	[Fact]
	public void TheHudComesWithTheBaseViewAndItsBarsOpenTheirDialogs()
	{
		StartToBaseView();
		Assert.True(Until(() => RootView.Inst.HudController != null));
		DesktopBottomLeftController bottomLeft = Bar<DesktopBottomLeftController>(BaseHudController.AnchorPoint.BottomLeft);
		Until(() => Field<string>(bottomLeft, "mStoreText").Length > 0);

		bottomLeft.OnMissionButtonPress();
		Assert.True(Until(() => UIManager.Inst.FindOpenDialog(DialogTags.MISSIONS_DIALOG) != null));
		Assert.True(Opened(DialogTags.MISSIONS_DIALOG));
	}
}
