using System;
using System.Linq;
using Game;
using Game.Controllers.Base;
using Game.Entity;
using Game.UIControllers;
using Game.UIControllers.Common;
using Game.UIControllers.Common.MultiStateButton;
using Game.UIControllers.ItemSelector;
using Game.UIControllers.ItemSelector.Components;
using Game.UIControllers.PlayerSettingsDialog.Components;
using Game.UIControllers.PlayerSettingsDialog.Components.Profile;
using Game.UIControllers.Relocation;
using Game.UIControllers.ShipFactory.Components;
using Game.UIControllers.UpgradeModuleDialog;
using Game.UIControllers.WhatsNew;
using Game.Utils;
using GameHost;
using Lib.Core.Process;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using UIControllers.PersistentBaseHUD.Components.Desktop;
using UnityEngine;
using Xunit;

// The dialogs opened as the player opens them, from the program's start against the server
// stand-in, on the shipped prefabs and data.
public class FromStartDialogsTests : FromTheStart
{
	public FromStartDialogsTests(CommsFixture fixture) : base(fixture)
	{
	}

	// The dialog open with the tag, once it is.
	private static GameObject Dialog(string tag)
	{
		Assert.True(Until(() => UIManager.Inst.FindOpenDialog(tag) != null), tag + " not open");
		return UIManager.Inst.FindOpenDialog(tag);
	}

	private static T Field<T>(object owner, string field)
	{
		return LibDialogsTests.Field<T>(owner, field);
	}

	// The HUD's bar, once the HUD is up.
	private static T Bar<T>() where T : Component
	{
		Assert.True(Until(() => RootView.Inst.HudController != null));
		return RootView.Inst.HudController.gameObject.GetComponentsInChildren<T>(true)[0];
	}

	// The label of the popup's button.
	private static string Label(GenericPopupDialogController popup, string button)
	{
		return popup.gameObject.GetComponentsInChildren<UILabel>(true).Single(l => l.gameObject.name == button).text;
	}

	// The HUD's avatar pressed.
	private static PlayerProfileContent OpenProfile()
	{
		Bar<DesktopTopLeftController>().OnPlayerAvatarPress();
		PlayerProfileContent profile = Dialog(DialogTags.PLAYER_SETTINGS_DIALOG).GetComponent<PlayerProfileContent>();
		Engine.RunFrame(Host.FRAME_SECONDS);
		return profile;
	}

	// The settings dialog closed, its queue goes on to the dialog the profile asked for.
	private static GameObject NextFromProfile(PlayerProfileContent profile, string tag)
	{
		profile.GetComponent<DialogController>().Close();
		return Dialog(tag);
	}

	[Fact]
	public void WhatsNewFromTheProfilePagesTheNotesOpensTheVideoAndShowsEachNotesImageOrTheDefault()
	{
		StartToBaseView();
		mF.Server.RemoveWhatsNewImage(1);
		PlayerProfileContent profile = OpenProfile();
		profile.OnCommunityUpdatesClick();
		WhatsNewController wn = NextFromProfile(profile, DialogTags.WHATS_NEW_DIALOG).GetComponent<WhatsNewController>();
		Context page = Context.Root.Get("dialog.whatsnew");
		UITexture image = Field<UITexture>(wn, "mImage");
		Assert.Equal("Note 3", page.GetValueOrElse("name", ""));
		Assert.True(Until(() => image.mainTexture != null && image.mainTexture.name.EndsWith("/whatsnew/3.png")));
		Assert.StartsWith("https://", image.mainTexture.name);
		wn.OnImageClick();
		Assert.Contains("https://youtu.be/note3", Browser.OpenedUrls);

		wn.OnNextClick();
		Assert.True(Until(() => image.mainTexture.name.EndsWith("/whatsnew/2.png")));
		Assert.Equal("What is new in 2", page.GetValueOrElse("body", ""));
		wn.OnNextClick();
		Assert.True(Until(() => image.mainTexture.name == "UIComponents/whats_new/default_release_notes.png"));
	}

	[Fact]
	public void TheProfileSwitchesTabsShowsRanksAndXpRenamesThroughTheServerAndRefusesAnEmptyName()
	{
		StartToBaseView();
		BasePlayerInfoController info = (BasePlayerInfoController)RootView.Inst.BaseControl.GetMainBaseObject("PlayerInfo");
		mF.Server.SetPlayerXp(Config.Inst.USER_ID, 60);
		mF.Server.AddPlayer("Rival", 2000, RootView.Inst.HomePlanet, RootView.Inst.HomeSector + 1);
		Assert.True(Until(() => info.CurrentContext.GetValueOrElse("xp", 0) == 60));
		PlayerProfileContent profile = OpenProfile();
		// One tab shows at a time: the profile at first, then each one clicked.
		SettingTabGroup tabs = profile.GetComponent<SettingTabGroup>();
		GameObject[] all = { tabs.mProfile, tabs.mFeed, tabs.mMissions, tabs.mSettings };
		Assert.Equal(new[] { tabs.mProfile }, all.Where(t => t.activeSelf));
		tabs.OnTabClicked(SettingTabGroup.Tabs.Settings);
		Assert.Equal(new[] { tabs.mSettings }, all.Where(t => t.activeSelf));
		tabs.OnTabClicked(SettingTabGroup.Tabs.Feed);
		Assert.Equal(new[] { tabs.mFeed }, all.Where(t => t.activeSelf));

		Assert.True(Until(() => Field<UILabel>(profile, "mSectorRank").text.Length > 0 && Field<UILabel>(profile, "mPlanetRank").text.Length > 0));
		// The rival has more XP, on the player's planet only.
		Assert.Equal("#2", Field<UILabel>(profile, "mPlanetRank").text);
		Assert.Equal("#1", Field<UILabel>(profile, "mSectorRank").text);
		Assert.Equal("60 / 100 XP", Field<UILabel>(profile, "mToNextLevelLevelLabel").text);
		TotalBattleResult nemesis = Field<TotalBattleResult>(profile, "mNemesis");
		Assert.True(nemesis.mNoOpponent.gameObject.activeSelf);
		Assert.Equal("NO NEMESIS YET", nemesis.mNoOpponent.text);

		UIInput name = Field<UIInput>(profile, "mNameLabel");
		name.value = "";
		profile.OnNameChangedClicked();
		Assert.NotNull(UIManager.Inst.FindOpenDialog("NAME_CHANGE_ERROR"));
		name.value = "Bea";
		profile.OnNameChangedClicked();
		GenericPopupDialogController popup = Dialog("CHANGE_NAME").GetComponent<GenericPopupDialogController>();
		Assert.Equal("Change your name to Bea? This change is free.", popup.Body);
		Assert.Equal("Free", Label(popup, "change"));
		popup.OnButtonClick("change");
		Assert.True(Until(() => name.defaultText == "Bea"));
		Assert.Equal("Bea", info.CurrentContext.GetValueOrElse("name", ""));
		Assert.Equal(0, info.CurrentContext.GetValueOrElse("isNameChangeFree", -1));

		// The next rename costs the player type's price, in red with no coins counted.
		name.value = "Cleo";
		profile.OnNameChangedClicked();
		popup = Dialog("CHANGE_NAME").GetComponent<GenericPopupDialogController>();
		Assert.Equal("Change your name to Cleo?", popup.Body);
		Assert.Equal("<color=#ff5959>100</color> coins", Label(popup, "change"));
		popup.OnButtonClick("change");
		Assert.True(Until(() => name.defaultText == "Cleo"));
	}

	[Fact]
	public void TheHudsLeaderboardShowsTheServersRanks()
	{
		StartToBaseView();
		string rival = mF.Server.AddPlayer("Rival", 50, RootView.Inst.HomePlanet, 0);
		Bar<DesktopTopLeftController>().OnMedalsPress();
		LeaderboardController board = Dialog(DialogTags.LEADERBOARD_DIALOG).GetComponent<LeaderboardController>();
		UILabel ranks = Field<UILabel>(board, "mRanks");
		Assert.True(Until(() => ranks.text.Length > 0));
		// From the player's place on: the rival, with more XP, is above it.
		Assert.EndsWith(" " + Config.Inst.USER_ID, ranks.text.Split('\n')[0]);
		Assert.NotEqual("#1 " + Config.Inst.USER_ID, ranks.text.Split('\n')[0]);
		Assert.DoesNotContain(rival, ranks.text);
	}

	[Fact]
	public void RelocateListsTheServersFriendsSelectsConfirmsAndCancels()
	{
		StartToBaseView();
		string bo = mF.Server.AddPlayer("Bo", 10, 0, 0);
		PlayerProfileContent profile = OpenProfile();
		profile.OnRelocateClick();
		FriendSelectionController picker = NextFromProfile(profile, DialogTags.RELOCATION_FRIEND_SELECTOR).GetComponent<FriendSelectionController>();
		Context reloc = Context.Root.Get("dialog.relocate");
		FriendItem[] friends = picker.mFriendContainer.GetComponentsInChildren<FriendItem>(true);
		FriendItem item = Array.Find(friends, f => f.Id == bo);
		Assert.NotNull(item);
		Assert.False(picker.mConfirmButton.ButtonEnabled);
		item.OnClick();
		Assert.True(picker.mConfirmButton.ButtonEnabled);
		Assert.Equal("Bo", reloc.GetValueOrElse("target.name", ""));
		picker.OnConfirmClick();
		Assert.Null(UIManager.Inst.FindOpenDialog(DialogTags.RELOCATION_FRIEND_SELECTOR));
		Assert.Equal(bo, reloc.GetValueOrElse("target.id", ""));

		GameEventManager.Inst.QueryRelocate();
		Dialog(DialogTags.RELOCATION_FRIEND_SELECTOR).GetComponent<FriendSelectionController>().OnCancelSelectionClick();
		Assert.Equal("-1", reloc.GetValueOrElse("target.id", ""));
	}

	// Starts the program with the base's join also sending the lines (as the server's rules would).
	private void StartToBaseViewWith(params string[] lines)
	{
		mF.Server.BaseLinesOnJoin.AddRange(lines);
		try
		{
			StartToBaseView();
		}
		finally
		{
			mF.Server.BaseLinesOnJoin.RemoveAll(l => Array.IndexOf(lines, l) >= 0);
		}
	}

	[Fact]
	public void TheModuleUpgradeOpensByItsTagOnAModuleOfTheBase()
	{
		StartToBaseViewWith("s,7001,kind,Module", "i,7001,level,1", "i,7001,type.maxLevel,3", "i,7001,nextLevel.cost,500");
		Assert.True(Until(() => RootView.Inst.BaseControl.FindObj("7001") != null));
		ModuleController module = (ModuleController)RootView.Inst.BaseControl.FindObj("7001");
		UIManager.Inst.QueueDialog("UpgradeModule", "UIAssets/Prefabs/UpgradeModule/UpgradeModule.prefab",
			Call<GameObject>.Make(g => g.GetComponent<UpgradeModuleController>().InitUpgrade(module)));
		UpgradeModuleController upgrade = Dialog("UpgradeModule").GetComponent<UpgradeModuleController>();
		Assert.True(upgrade.CanUpgradeContainer.activeSelf);
		Assert.False(upgrade.MaxUpgradeContainer.activeSelf);
		Assert.Equal("500", Field<UILabel>(upgrade.mCostPanel, "mCost").text);
		Assert.Equal(module.FullContextStr, upgrade.mPathComponent.Path);
	}

	[Fact]
	public void TheItemSelectorsCardReplacesItsLoadingCardAndItsQuickEquipChoosesTheItem()
	{
		StartToBaseView();
		UIManager.Inst.QueueDialog("ItemSelector", "UIAssets/Prefabs/ItemSelector/ItemSelector.prefab",
			Call<GameObject>.Make(g => g.GetComponent<HandheldItemSelectorDialog>().Init("items", new[] { "objects.LAS_01", "objects.LAS_02" })));
		GameObject selector = Dialog("ItemSelector");
		// Each card replaces its loading card; the lower level's title names the best one.
		Assert.True(Until(() => selector.GetComponentsInChildren<HandheldItemSelectCard>(true).Length == 2));
		HandheldItemSelectCard card = selector.GetComponentsInChildren<HandheldItemSelectCard>(true)[0];
		Assert.Equal("LAS", card.CategoryName);
		Assert.Equal(new[] { "Laser level 1 (best 2)", "Laser level 2" }, selector.GetComponentsInChildren<HandheldItemSelectCard>(true).Select(c => Field<UILabel>(c, "mTitleLabel").text).OrderBy(t => t));
		Assert.Equal("EQUIP LEVEL 2", Field<SimpleButton>(card, "m_QuickEquipButton").Button.GetComponent<UILabel>().text);
		// The highest level the server says is developed (2) is the one to equip.
		Assert.True(Field<SimpleButton>(card, "m_QuickEquipButton").gameObject.activeSelf);
		Assert.True(Field<GameObject>(card, "m_QuickEquipContainer").activeSelf);
		card.OnQuickEquip();
		Assert.True(Until(() => selector.GetComponentsInChildren<HandheldItemSelectCard>(true).Length == 0));
	}

	// The HUD's ship factory button pressed (or the factory opened on the hull of the id): the hull's panel.
	private static SFHullSelectorStatsPanel OpenShipFactory(string hullId = null)
	{
		if (hullId == null)
		{
			Bar<DesktopBottomLeftController>().OnShipFactoryButtonPress();
		}
		else
		{
			GameEventManager.Inst.SpawnShipFactoryForEditController((BaseShipController)RootView.Inst.BaseControl.FindObj(hullId), false);
		}
		SFHullSelectorStatsPanel hull = Dialog("ShipFactory").GetComponent<SFHullSelectorStatsPanel>();
		Engine.RunFrame(Host.FRAME_SECONDS);
		return hull;
	}

	// The paths of the panel's prerequisite rows.
	private static string[] Rows(SFHullSelectorStatsPanel hull)
	{
		return Field<UIGrid>(hull, "mPreReqGrid").gameObject.GetComponentsInChildren<PrerequisiteItem>(true).Select(i => i.Path).ToArray();
	}

	[Fact]
	public void TheShipFactoryFromTheHudOffersTheHullsPrerequisitesRefreshesAsTheyCompleteAndBuilds()
	{
		StartToBaseView();
		SFHullSelectorStatsPanel hull = OpenShipFactory();
		// The blueprint a piece short comes first; the research waits.
		BuyBlueprint blueprint = Field<BuyBlueprint>(hull, "mBlueprint");
		Assert.True(blueprint.gameObject.activeSelf);
		Assert.Equal("2/3", Field<UILabel>(blueprint, "mPieces").text);
		Assert.False(Field<ResearchItem>(hull, "mResearch").gameObject.activeSelf);
		Assert.False(Field<GameObject>(hull, "mCanBuildContainer").activeSelf);

		bool completed = false;
		hull.OnBlueprintCompleted += () => completed = true;
		mF.Server.AddBlueprintPiece(Config.Inst.USER_ID);
		Assert.True(Until(() => completed));
		Assert.False(blueprint.gameObject.activeSelf);

		// Opened again, the research is what the hull still needs; done, the hull can be built.
		hull.GetComponent<DialogController>().Close();
		hull = OpenShipFactory();
		ResearchItem research = Field<ResearchItem>(hull, "mResearch");
		Assert.True(research.gameObject.activeSelf);
		Assert.Equal("Hull research", Field<UILabel>(research, "mName").text);
		// Its button asks the stand-in, which is done after its time; the open panel follows "cb".
		research.OnResearchPressed();
		Assert.False(Field<GameObject>(hull, "mCanBuildContainer").activeSelf);
		Assert.True(Until(() => Field<GameObject>(hull, "mCanBuildContainer").activeSelf));
		Assert.False(research.gameObject.activeSelf);

		hull.OnSelectShipPressed();
		Assert.False(Field<MultiStateButton>(hull, "mBuildButton").ButtonEnabled);

		// The second hull needs a turret and its research: a row each, the same when opened again.
		string[] rows = { "/objects.MOD_REB_TUR_01", "/objects.RES_HUL_REB_LBR_MET_03" };
		for (int open = 0; open < 2; open++)
		{
			hull.GetComponent<DialogController>().Close();
			hull = OpenShipFactory(Config.Inst.USER_ID + "92");
			Assert.Equal(rows, Rows(hull));
			Assert.True(Field<GameObject>(hull, "mPreReqs").activeSelf);
		}
		Assert.Equal("Turret", Field<UILabel>(Field<UIGrid>(hull, "mPreReqGrid").gameObject.GetComponentsInChildren<PrerequisiteItem>(true)[0], "mName").text);
		// With a turret built, its row is gone and the research is what the hull still needs.
		mF.Server.AddModule(Config.Inst.USER_ID, "Module", "MOD_REB_TUR_01", 14, 12);
		Assert.True(Until(() => Context.Root.GetValueOrElse("objects.MOD_REB_TUR_01.cur", 0) == 1));
		hull.GetComponent<DialogController>().Close();
		hull = OpenShipFactory(Config.Inst.USER_ID + "92");
		Assert.Empty(Rows(hull));
		Assert.True(Field<ResearchItem>(hull, "mResearch").gameObject.activeSelf);
	}
}
