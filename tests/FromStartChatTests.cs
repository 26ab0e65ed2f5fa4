/*
 * Opens the chat from a fresh start, has the fixture's server join the player to channels and send
 * lines as other players, then reads what the chat dialog shows. It covers tab routing,
 * inactive-tab alerts, the 50-line history, ignore buttons, translations, map links and headers
 * that are refused. StartInChannels is the shared setup; Rows, Part, Body and Shown read the
 * visible widgets by their child objects' names. A sender is written as comma-separated id, tag
 * and name, as the name label checks show.
 */
using System.Collections.Generic;
using System.Linq;
using Game;
using Game.Entity;
using Game.UIControllers.ChatDialog.Components;
using Game.UIControllers.ChatDialog.Data;
using Lib.Engine.Entity.UI.UIManagement;
using UnityEngine;
using Xunit;

// The chat from the start: the chat dialog opens with the HUD; the stand-in puts the player into
// channels and says lines in them as other players; the player sees them in the chat's tabs and rows.
public class FromStartChatTests : FromTheStart
{
	/// <summary>
	/// Channel ids the tests join; the assertions treat the first as the alliance tab's and the
	/// second as the planet tab's.
	/// </summary>
	private const string ALLIANCE = "aln_77";
	private const string PLANET = "map_305";

	public FromStartChatTests(CommsFixture fixture) : base(fixture)
	{
	}

	/// <summary>Starts to the base view, the chat open, the player in the channels.</summary>
	private ChatUIController StartInChannels(params string[] channels)
	{
		StartToBaseView();
		Assert.True(Until(() => UIManager.Inst.FindOpenDialog(ChatUIController.DIALOG_TAG) != null));
		ChatUIController chat = UIManager.Inst.FindOpenDialog(ChatUIController.DIALOG_TAG).GetComponent<ChatUIController>();
		// The chat is ready once it has an active tab; joining before that could be missed.
		Assert.True(Until(() => chat.ActiveTab != null));
		foreach (string channel in channels)
		{
			mF.Server.JoinChannel(Config.Inst.USER_ID, channel);
		}
		// Waits until each joined channel's tab carries that channel id.
		Assert.True(Until(() => channels.All(c => chat.GetTab(new ChatChannelInfo(c).Channel).ChannelInfo.ChId == c)));
		return chat;
	}

	private static List<ChatRowController> Rows(ChatUIController chat)
	{
		List<ChatRowController> rows = new List<ChatRowController>();
		// Only direct children holding a row controller are collected, in sibling order, so index
		// 0 is the oldest shown line.
		for (int i = 0; i < chat.transform.childCount; i++)
		{
			ChatRowController row = chat.transform.GetChild(i).GetComponent<ChatRowController>();
			if (row != null)
			{
				rows.Add(row);
			}
		}
		return rows;
	}

	/// <summary>The widget of the row (or dialog) made for its field of that name.</summary>
	private static T Part<T>(Component owner, string name) where T : Component
	{
		// Inactive widgets are included; First throws if no child has that name.
		return owner.gameObject.GetComponentsInChildren<T>(true).First(c => c.gameObject.name == name);
	}

	private static string Body(ChatRowController row)
	{
		return Part<UILabel>(row, "BodyLabel").text;
	}

	private static bool Shown(ChatRowController row, string button)
	{
		// activeSelf reads the button's own flag, whatever its parents' state.
		return Part<UIWidget>(row, button).gameObject.activeSelf;
	}

	[Fact]
	public void LinesOfOtherPlayersInTheAllianceAndAMapChannelShowInTheirTabs()
	{
		ChatUIController chat = StartInChannels(ALLIANCE, PLANET);
		Assert.Equal(ChatChannelType.Planet, chat.ActiveTab.Channel);

		mF.Server.Say(PLANET, "2001,ABC,Nova", "hello planet");
		mF.Server.Say(ALLIANCE, "2002,XYZ,Vega", "hello alliance");
		// Only the active planet tab's line becomes a row; the alliance line is counted in its
		// tab's messages.
		Assert.True(Until(() => Rows(chat).Count == 1 && chat.GetTab(ChatChannelType.Alliance).Messages.Count() == 1));
		// The label puts a zero-width space after the opening bracket of the tag.
		Assert.Equal("[\u200BABC] Nova", Part<UILabel>(Rows(chat)[0], "NameLabel").text);
		Assert.Equal("hello planet", Body(Rows(chat)[0]));

		// The alliance tab shows its own line, the name without the tag.
		chat.OnTabClicked(ChatChannelType.Alliance);
		Assert.Single(Rows(chat));
		Assert.Equal("Vega", Part<UILabel>(Rows(chat)[0], "NameLabel").text);
		Assert.Equal("hello alliance", Body(Rows(chat)[0]));
	}

	[Fact]
	public void TheInactiveTabsAlertShowsUntilTheTabIsActivated()
	{
		ChatUIController chat = StartInChannels(ALLIANCE, PLANET);
		UISprite alliance = Part<UISprite>(chat, "AllianceTabAlert");
		UISprite planet = Part<UISprite>(chat, "PlanetTabAlert");
		// Alpha 0 means the alert is hidden.
		Assert.Equal(0f, alliance.alpha);

		mF.Server.Say(ALLIANCE, "2002,,Vega", "anyone?");
		mF.Server.Say(PLANET, "2001,,Nova", "here");
		Assert.True(Until(() => alliance.alpha == 1f && Rows(chat).Count == 1));
		// The active tab's line raises no alert.
		Assert.Equal(0f, planet.alpha);

		chat.OnTabClicked(ChatChannelType.Alliance);
		Assert.True(Until(() => alliance.alpha == 0f));
	}

	[Fact]
	public void ATabKeepsItsHistoryLimitOfMessagesAndRows()
	{
		ChatUIController chat = StartInChannels(PLANET);
		for (int i = 1; i <= 51; i++)
		{
			mF.Server.Say(PLANET, "2001,,Nova", "line " + i);
		}
		Assert.True(Until(() => Rows(chat).Count == 50 && Body(Rows(chat)[49]) == "line 51"));
		Assert.Equal("line 2", Body(Rows(chat)[0]));
		Assert.Equal("line 2", chat.ActiveTab.Messages.First().Body);
	}

	[Fact]
	public void ARowsButtonsIgnoreAndUnignoreItsPlayerButNeverThePlayerItself()
	{
		ChatUIController chat = StartInChannels(PLANET);
		mF.Server.Say(PLANET, "2001,,Nova", "first");
		mF.Server.Say(PLANET, "2001,,Nova", "second");
		// This line is sent under the player's own id, so its row gets neither ignore button.
		mF.Server.Say(PLANET, Config.Inst.USER_ID + ",,Me", "mine");
		Assert.True(Until(() => Rows(chat).Count == 3));
		ChatRowController first = Rows(chat)[0], second = Rows(chat)[1], own = Rows(chat)[2];
		Assert.True(Shown(first, "IgnoreButton"));
		Assert.False(Shown(first, "UnignoreButton"));
		Assert.False(Shown(own, "IgnoreButton"));
		Assert.False(Shown(own, "UnignoreButton"));

		// Ignoring from the first row also changes the second row's buttons, since both lines come
		// from player 2001.
		first.OnIgnoreButtonClick();
		Assert.True(chat.IsPlayerIgnored(first.MessageInfo.Player));
		Assert.False(Shown(second, "IgnoreButton"));
		Assert.True(Shown(second, "UnignoreButton"));

		second.OnUnIgnoreButtonClick();
		Assert.False(chat.IsPlayerIgnored(first.MessageInfo.Player));
		Assert.True(Shown(first, "IgnoreButton"));
		Assert.False(Shown(first, "UnignoreButton"));

		// The player's own row cannot ignore the player.
		own.OnIgnoreButtonClick();
		Assert.False(chat.IsPlayerIgnored(own.MessageInfo.Player));
	}

	[Fact]
	public void ATranslatedLineShowsTheTranslationAndAClickSwitchesToTheOriginalAndBack()
	{
		ChatUIController chat = StartInChannels(PLANET);
		// The row first shows the en_US translation; clicks switch to the original text and back
		// without adding rows.
		mF.Server.Say(PLANET, "2001,,Jacques", "bonjour", "fr_FR", new Dictionary<string, string> { { "en_US", "hello" }, { "de_DE", "hallo" } });
		Assert.True(Until(() => Rows(chat).Count == 1 && Body(Rows(chat)[0]) == "hello"));
		ChatRowController row = Rows(chat)[0];

		row.OnRowClicked();
		Assert.Equal("bonjour", Body(row));
		row.OnRowClicked();
		Assert.Equal("hello", Body(row));
		Assert.Single(Rows(chat));
	}

	[Fact]
	public void AMapLinkInALineOpensThatMapAtItsCoordinates()
	{
		ChatUIController chat = StartInChannels(PLANET);
		mF.Server.Say(PLANET, "2001,,Nova", "meet at 305,12,7 now");
		Assert.True(Until(() => Rows(chat).Count == 1));
		UILabel body = Part<UILabel>(Rows(chat)[0], "BodyLabel");
		// The link markup colours and underlines the coordinates.
		Assert.Equal("meet at [00FFFF][u]305,12,7[/u][-] now", body.text);

		// The mouse over the link's first character (a character is one unit wide from the label's left).
		int link = body.processedText.IndexOf("305");
		// In "meet at 305,12,7 now" the link starts at index 8, so x is the label's centre minus
		// half its width plus 8.5, the middle of that character.
		Input.mousePosition = UICamera.mainCamera.WorldToScreenPoint(body.transform.position + new Vector3(link + 0.5f - body.width / 2f, 0, 0));
		Rows(chat)[0].OnRowClicked();
		Assert.Equal(305, RootView.Inst.MetaMapId);
		Assert.Equal(new Vector2(12, 7), RootView.Inst.MetaCoords);
	}

	[Fact]
	public void ALineWhoseHeaderIsRefusedIsDroppedAndLogged()
	{
		ChatUIController chat = StartInChannels(PLANET);
		// An attribute that is no number or name, and a header short of its fields.
		mF.Server.SendChat(Config.Inst.USER_ID, "msg," + PLANET + ",m900@2001,,Nova@loud:1@en_US@@shout");
		mF.Server.SendChat(Config.Inst.USER_ID, "msg," + PLANET + ",m901@2001,,Nova@0:1@hi");
		mF.Server.Say(PLANET, "2001,,Nova", "after");
		Assert.True(Until(() => Rows(chat).Count == 1));
		Assert.Equal("after", Body(Rows(chat)[0]));
		// Only the valid line reached the tab's messages.
		Assert.Single(chat.ActiveTab.Messages);
		Assert.True(mF.Capture.Has("Chat message with a bad header dropped: m900@2001,,Nova@loud:1@en_US@@shout"));
		Assert.True(mF.Capture.Has("Chat message with a bad header dropped: m901@2001,,Nova@0:1@hi"));
	}
}
