/*
 * Checks parsing and state rules without the engine running. ChatMessageInfo splits a header into
 * its fields and sanitises and cuts its body. ChatChannelInfo splits a channel id into category
 * and number. ChatTab keeps a capped history that joining and leaving a channel act on.
 */
using System;
using System.Linq;
using Game.UIControllers.ChatDialog.Components;
using Game.UIControllers.ChatDialog.Data;
using Xunit;

// The rules of the chat's message and channel parsing and of its tabs' history (the jobs, from the
// start, are in FromStartChatTests). A chat header is
// "msgid@player@attributes:timestamp@sourcelang@targetlang@body", the player field "id,tag,name".
[Collection("Engine")]
public class LibChatTests
{
	/// <summary>
	/// maxCharacters caps Body after sanitising. UnsanitaryBody keeps the whole text.
	/// </summary>
	private static ChatMessageInfo Chat(string str, int maxCharacters = 200)
	{
		return new ChatMessageInfo(ChatMessageType.Chat, str, maxCharacters);
	}

	[Fact]
	public void AMessageHeaderParsesIntoItsPartsAndSetNewBodyReplacesTheBody()
	{
		// Only the first six '@' split the header, so the body keeps its own '@'. Attribute 3 sets
		// both Private and Announcement. The 14-character body is cut to its first 12 characters,
		// giving "meet me @ ho".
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
		// Both map ids have category "map", yet 300 gives Sector and 305 gives Planet, so the type
		// is chosen from the number.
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
		// The last argument caps the history at 3. Traced: after adding m1 to m5, only m3, m4 and
		// m5 are left.
		ChatTab tab = new ChatTab(null, ChatChannelType.Private, null, 0.5f, 3);
		for (int i = 1; i <= 5; ++i)
		{
			tab.AddMessage(Chat("m" + i + "@1,,A@0:1@@@text " + i));
		}
		Assert.Equal(new[] { "m3", "m4", "m5" }, tab.Messages.Select(m => m.MessageId));

		tab.Clear();
		Assert.Empty(tab.Messages);

		tab.AddMessage(Chat("m6@1,,A@0:1@@@six"));
		// Joining a channel replaces ChannelInfo and drops the history.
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
		// A Group tab keeps its message after leaving.
		Assert.Single(group.Messages);
	}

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
		// A ':' in first place also gives a private message.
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
		// Only four '@' separators are present, so the target language field is missing. Body,
		// TimeStamp and the player all stay unset.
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
		// Sanitising puts a zero-width space after '[', and the cut to 5 counts it: "[", U+200B,
		// "ff0".
		Assert.Equal("[\u200Bff0", msg.Body);
		Assert.Equal("[ff0000]red", msg.UnsanitaryBody);

		// This constructor takes the player and body directly, with no header, and still cuts Body
		// to 6 characters.
		ChatMessageInfo system = new ChatMessageInfo(ChatMessageType.SystemInfo, default(ChatPlayerInfo), "server restart soon", 6);
		Assert.True(system.IsValid);
		Assert.Equal("server", system.Body);
		Assert.Equal("server restart soon", system.UnsanitaryBody);
	}

	[Fact]
	public void MapChannelsBelowOneHundredOrNotNumbersAndMisplacedUnderscoresAreInvalid()
	{
		// "map_99" is below 100, "map_abc" is not a number, "_grp" starts with the underscore,
		// "grp" has none, and "map_" has an empty id.
		foreach (string str in new[] { "map_99", "map_abc", "_grp", "grp", "map_" })
		{
			Assert.False(new ChatChannelInfo(str).IsValid, str);
		}
	}
}
