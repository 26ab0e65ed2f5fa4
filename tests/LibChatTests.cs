using System;
using System.Linq;
using System.Reflection;
using Game;
using Game.Entity;
using Game.UIControllers.ChatDialog.Components;
using Game.UIControllers.ChatDialog.Data;
using UnityEngine;
using Xunit;

// The chat's message and channel parsing, its tabs and its rows. A chat header is
// "msgid@player@attributes:timestamp@sourcelang@targetlang@body", the player field "id,tag,name".
[Collection("Engine")]
public class LibChatTests
{
	private static ChatMessageInfo Chat(string str, int maxCharacters = 200)
	{
		return new ChatMessageInfo(ChatMessageType.Chat, str, maxCharacters);
	}

	// Sets a private inspector field, as the editor does for a prefab.
	private static void SetSerialized(object component, string field, object value)
	{
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}

	private static T Part<T>(GameObject row, string field) where T : Component
	{
		GameObject go = new GameObject(field);
		go.transform.SetParent(row.transform);
		T part = go.AddComponent<T>();
		SetSerialized(row.GetComponent<ChatRowController>(), field, part);
		return part;
	}

	// A row as its prefab makes it, taken into a chat dialog.
	private static ChatRowController MakeRow(ChatUIController controller)
	{
		GameObject go = new GameObject("row");
		ChatRowController row = go.AddComponent<ChatRowController>();
		foreach (string field in new[] { "IgnoreButton", "UnignoreButton", "IgnoreButtonBoarder" })
		{
			Part<UIWidget>(go, field);
		}
		foreach (string field in new[] { "NameLabel", "BodyLabel", "SysMessageLabel", "SysMsgWithButton" })
		{
			Part<UILabel>(go, field);
		}
		Part<Collider>(go, "BodyCollider");
		controller.AddRow(row);
		return row;
	}

	private static UILabel Label(ChatRowController row, string field)
	{
		return (UILabel)row.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(row);
	}

	private static bool Shown(ChatRowController row, string field)
	{
		return ((UIWidget)row.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(row)).gameObject.activeSelf;
	}

	private static ChatUIController MakeController()
	{
		return new GameObject("chat").AddComponent<ChatUIController>();
	}

	// --- The jobs ---

	[Fact]
	public void AMessageHeaderParsesIntoItsPartsAndSetNewBodyReplacesTheBody()
	{
		ChatMessageInfo msg = Chat("m42@1234,ABC,Nova@3:1700000000@en_US@fr_FR@meet me @ home", 12);

		Assert.True(msg.IsValid);
		Assert.Equal("m42", msg.MessageId);
		Assert.Equal("1234", msg.Player.Id);
		Assert.Equal("[ABC] Nova", msg.Player.FullName);
		Assert.Equal("Nova", msg.Player.TaglessName);
		Assert.True(msg.Private);
		Assert.True(msg.Announcement);
		Assert.Equal("1700000000", msg.TimeStamp);
		Assert.Equal("en_US", msg.SourceLanguage);
		Assert.Equal("fr_FR", msg.TargetLanguage);
		Assert.Equal("meet me @ home", msg.UnsanitaryBody);
		Assert.Equal("meet me @ ho", msg.Body);

		msg.SetNewBody("bonjour", 12);
		Assert.Equal("bonjour", msg.Body);
		Assert.Equal("bonjour", msg.UnsanitaryBody);
	}

	[Fact]
	public void ChannelIdsOfEachKindParseIntoTypeIdAndCategory()
	{
		var expected = new (string str, ChatChannelType type, string cat, string id)[]
		{
			("grp_12345", ChatChannelType.Group, "grp", "12345"),
			("map_300", ChatChannelType.Sector, "map", "300"),
			("map_305", ChatChannelType.Planet, "map", "305"),
			("aln_77", ChatChannelType.Alliance, "aln", "77"),
		};
		foreach (var e in expected)
		{
			ChatChannelInfo info = new ChatChannelInfo(e.str);
			Assert.True(info.IsValid, e.str);
			Assert.Equal(e.type, info.Channel);
			Assert.Equal(e.str, info.ChId);
			Assert.Equal(e.cat, info.Category);
			Assert.Equal(e.id, info.Id);
		}

		ChatChannelInfo unknown = new ChatChannelInfo("xyz_1");
		Assert.False(unknown.IsValid);
		Assert.Equal(ChatChannelType.None, unknown.Channel);
	}

	[Fact]
	public void ATabKeepsItsLastMessagesAndJoinLeaveAndClearActOnTheHistory()
	{
		ChatTab tab = new ChatTab(null, ChatChannelType.Private, null, 0.5f, 3);
		for (int i = 1; i <= 5; ++i)
		{
			tab.AddMessage(Chat("m" + i + "@1,,A@0:1@@@text " + i));
		}
		Assert.Equal(new[] { "m3", "m4", "m5" }, tab.Messages.Select(m => m.MessageId));

		tab.Clear();
		Assert.Empty(tab.Messages);

		tab.AddMessage(Chat("m6@1,,A@0:1@@@six"));
		tab.OnJoinChannel(new ChatChannelInfo("grp_9"));
		Assert.Equal("grp_9", tab.ChannelInfo.ChId);
		Assert.Empty(tab.Messages);

		// Leaving clears the history of a private tab only.
		tab.AddMessage(Chat("m7@1,,A@0:1@@@seven"));
		tab.OnLeaveChannel(tab.ChannelInfo);
		Assert.False(tab.ChannelInfo.IsValid);
		Assert.Empty(tab.Messages);

		ChatTab group = new ChatTab(null, ChatChannelType.Group, null, 0.5f, 3);
		group.AddMessage(Chat("m8@1,,A@0:1@@@eight"));
		group.OnLeaveChannel(new ChatChannelInfo("grp_9"));
		Assert.Single(group.Messages);
	}

	[Fact]
	public void AMessageOnAnInactiveTabShowsTheAlertUntilTheTabIsActivated()
	{
		UISprite alert = new GameObject("alert").AddComponent<UISprite>();
		ChatTab tab = new ChatTab(null, ChatChannelType.Group, alert, 0.5f, 10);
		Assert.Equal(0f, alert.alpha);

		tab.AddMessage(Chat("m1@1,,A@0:1@@@hi"));
		Engine.RunFrame(0.3f);
		Engine.RunFrame(0.3f);
		Engine.RunFrame(0.3f);
		Assert.Equal(1f, alert.alpha);

		tab.OnActivate();
		for (int i = 0; i < 3; ++i)
		{
			Engine.RunFrame(0.3f);
		}
		Assert.Equal(0f, alert.alpha);

		// While active, new messages raise no alert.
		tab.AddMessage(Chat("m2@1,,A@0:1@@@again"));
		Engine.RunFrame(0.3f);
		Assert.Equal(0f, alert.alpha);
	}

	[Fact]
	public void ARowShowsItsMessagesNameAndBody()
	{
		ChatRowController row = MakeRow(MakeController());

		row.SetData(Chat("m1@1234,ABC,Nova@0:1700000000@en_US@@hello [b]all[/b]"), ChatChannelType.Sector);
		Assert.Equal("[\u200BABC] Nova", Label(row, "NameLabel").text);
		Assert.Equal("hello [\u200Bb]all[\u200B/b]", Label(row, "BodyLabel").text);
		Assert.True(Label(row, "BodyLabel").enabled);
		Assert.False(Label(row, "SysMessageLabel").enabled);

		// In the alliance channel the tag is left out.
		row.SetData(Chat("m2@1234,ABC,Nova@0:1700000000@en_US@@hi"), ChatChannelType.Alliance);
		Assert.Equal("Nova", Label(row, "NameLabel").text);
	}

	[Fact]
	public void TheIgnoreAndUnignoreButtonsChangeTheSendersIgnoreState()
	{
		ChatUIController controller = MakeController();
		ChatRowController row = MakeRow(controller);
		ChatRowController other = MakeRow(controller);
		ChatMessageInfo msg = Chat("m1@1234,,Nova@0:1@@@hello");
		row.SetData(msg, ChatChannelType.Sector);
		other.SetData(Chat("m2@1234,,Nova@0:2@@@again"), ChatChannelType.Sector);
		Assert.True(Shown(row, "IgnoreButton"));
		Assert.False(Shown(row, "UnignoreButton"));

		row.OnIgnoreButtonClick();
		Assert.True(controller.IsPlayerIgnored(msg.Player));
		Assert.False(Shown(other, "IgnoreButton"));
		Assert.True(Shown(other, "UnignoreButton"));

		row.OnUnIgnoreButtonClick();
		Assert.False(controller.IsPlayerIgnored(msg.Player));
		Assert.True(Shown(row, "IgnoreButton"));
		Assert.False(Shown(row, "UnignoreButton"));
	}

	[Fact]
	public void AClickOnARowSwitchesBetweenTheOriginalAndTheTranslatedBody()
	{
		ChatRowController row = MakeRow(MakeController());
		ChatMessageInfo original = Chat("m1@1234,,Nova@0:1@fr_FR@@bonjour");
		ChatMessageInfo translated = Chat("m1@1234,,Nova@0:1@fr_FR@en_US@hello");
		row.SetData(original, ChatChannelType.Sector);
		row.TranslatedMessageInfo = translated;

		row.OnRowClicked();
		Assert.Equal("hello", Label(row, "BodyLabel").text);
		row.OnRowClicked();
		Assert.Equal("bonjour", Label(row, "BodyLabel").text);
	}

	[Fact]
	public void AMapLinkInTheBodyIsShownAsALinkAndOpensThatMapWhenClicked()
	{
		RootView.RecreateSingleton();
		ChatRowController row = MakeRow(MakeController());
		row.SetData(Chat("m1@1234,,Nova@0:1@@@meet at 305,12,7 now"), ChatChannelType.Sector);
		UILabel body = Label(row, "BodyLabel");
		Assert.Equal("meet at [00FFFF][u]305,12,7[/u][-] now", body.text);

		// A UI camera of one world unit a pixel, centred on the row; the label's characters are one
		// unit wide from its left edge, so the mouse goes over the link's first character.
		Camera camera = new GameObject("ui camera").AddComponent<Camera>();
		camera.orthographicSize = Screen.height / 2f;
		camera.aspect = (float)Screen.width / Screen.height;
		UICamera.mainCamera = camera;
		int linkIndex = body.processedText.IndexOf("305");
		Input.mousePosition = new Vector3(Screen.width / 2f - body.width / 2f + linkIndex + 0.5f, Screen.height / 2f, 0);

		row.OnHyperlinkClick();
		Assert.Equal(305, RootView.Inst.MetaMapId);
		Assert.Equal(new Vector2(12, 7), RootView.Inst.MetaCoords);
	}

	// --- The parsing rules ---

	[Theory]
	[InlineData("0", false, false)]
	[InlineData("1", true, false)]
	[InlineData("2", false, true)]
	[InlineData("3", true, true)]
	public void EachAttributeOfTheHeaderIsRead(string attributes, bool isPrivate, bool isAnnouncement)
	{
		ChatMessageInfo msg = Chat("m1@1,,A@" + attributes + ":99@@@body");
		Assert.Equal(isPrivate, msg.Private);
		Assert.Equal(isAnnouncement, msg.Announcement);
		Assert.Equal("99", msg.TimeStamp);
	}

	[Fact]
	public void AnAttributeFieldWithoutItsPartsFallsBackAsTheCodeSays()
	{
		// With no ':' (or ':' first) the message is private, timestamp "0".
		ChatMessageInfo noColon = Chat("m1@1,,A@99@@@body");
		Assert.True(noColon.Private);
		Assert.False(noColon.Announcement);
		Assert.Equal("0", noColon.TimeStamp);
		Assert.True(Chat("m1@1,,A@:99@@@body").Private);

		// Attributes without a timestamp give timestamp "0".
		ChatMessageInfo noTime = Chat("m1@1,,A@2:@@@body");
		Assert.True(noTime.Announcement);
		Assert.Equal("0", noTime.TimeStamp);

		// An attribute that is no number or name fails construction.
		Assert.Throws<ArgumentException>(() => Chat("m1@1,,A@loud:99@@@body"));
	}

	[Fact]
	public void AHeaderWithAMissingFieldIsInvalid()
	{
		ChatMessageInfo msg = Chat("m1@1,,A@0:99@en_US@body");
		Assert.False(msg.IsValid);
		Assert.Null(msg.Body);
		Assert.Null(msg.TimeStamp);
		Assert.False(msg.Player.IsValid);

		// A player field without its name makes the message invalid too.
		Assert.False(Chat("m1@1234@0:99@@@body").IsValid);
	}

	[Fact]
	public void AnOverLongBodyIsCutToTheMaximumAfterSanitisingButKeptWholeUnsanitised()
	{
		ChatMessageInfo msg = Chat("m1@1,,A@0:99@@@[ff0000]red", 5);
		Assert.Equal("[\u200Bff0", msg.Body);
		Assert.Equal("[ff0000]red", msg.UnsanitaryBody);

		ChatMessageInfo system = new ChatMessageInfo(ChatMessageType.SystemInfo, default(ChatPlayerInfo), "server restart soon", 6);
		Assert.True(system.IsValid);
		Assert.Equal("server", system.Body);
		Assert.Equal("server restart soon", system.UnsanitaryBody);
	}

	[Fact]
	public void MapChannelsBelowOneHundredOrNotNumbersAndMisplacedUnderscoresAreInvalid()
	{
		foreach (string str in new[] { "map_99", "map_abc", "_grp", "grp", "map_" })
		{
			Assert.False(new ChatChannelInfo(str).IsValid, str);
		}
	}

	[Fact]
	public void TheLocalPlayersOwnMessagesOfferNoIgnoreButtons()
	{
		ChatUIController controller = MakeController();
		ChatRowController row = MakeRow(controller);
		ChatMessageInfo own = Chat("m1@" + Config.Inst.USER_ID + ",,Me@0:1@@@mine");
		Assert.True(own.Player.IsLocalPlayer);
		row.SetData(own, ChatChannelType.Sector);
		Assert.False(Shown(row, "IgnoreButton"));
		Assert.False(Shown(row, "UnignoreButton"));

		row.OnIgnoreButtonClick();
		Assert.False(controller.IsPlayerIgnored(own.Player));
	}
}
