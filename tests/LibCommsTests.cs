/*
 * Checks the client's gateway comms against an in-process StandInServer: connecting across a port
 * list, authentication, base and sector messages, broadcasts, disconnection reports, frame
 * splitting and string-table tokens. CommsFixture starts the server once, adds its certificate to
 * both client trust lists and registers a LogCapture that tests search for log lines. Each test
 * builds its own GameServiceProvider, drives it through Pump until a condition holds or the time
 * runs out, and ends it with Stop. The LibCommsTests constructor resets Config's gateway so that
 * the port list opens with a FreePort before the server's real gateway port.
 */
extern alias server;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using com.belvora.net.proto;
using Game;
using Game.Comms;
using Game.Comms.Sector;
using server::GameServer;
using Lib.Core.Logging;
using Lib.Core.Logging.Targets;
using Lib.Core.Utils;
using Lib.Engine.Comms;
using UnityEngine;
using Xunit;

/// <summary>
/// The server stand-in, started in-process once for the run on free ports of 127.0.0.1, its
/// certificate given to the client to trust, and the Game object whose disconnection reports the
/// comms call. Shared by the test classes that use it.
/// </summary>
public class CommsFixture
{
	/// <summary>
	/// Static so that every CommsFixture instance shares one server, one capture and one Game;
	/// xUnit builds a fixture per test class that asks for it. A null value means nothing has been
	/// started yet.
	/// </summary>
	private static StandInServer sServer;
	private static LogCapture sCapture;

	public StandInServer Server { get { return sServer; } }
	public LogCapture Capture { get { return sCapture; } }
	/// <summary>The scene's Game (a startup test leaves a new one that hasn't started PreInit).</summary>
	public Game.Game TheGame { get { return Game.Game.Inst; } }

	public CommsFixture()
	{
		// Locking on the type makes fixture construction one at a time, so only the first caller
		// starts the server, and any later caller returns with the shared state already in place.
		lock (typeof(CommsFixture))
		{
			if (sServer != null)
			{
				return;
			}
			sServer = new StandInServer();
			sServer.Start();
			// The client trusts the stand-in's certificate (its public part) for this run.
			ConnectionAsyncEncrypted.TrustedCertificates.Add(X509CertificateLoader.LoadCertificate(sServer.Certificate.RawData));
			// The same certificate also goes to WWW's trust list, which the What's New image
			// download over HTTPS relies on.
			WWW.TrustedCertificates.Add(X509CertificateLoader.LoadCertificate(sServer.Certificate.RawData));
			sCapture = new LogCapture();
			// Registered before NewGame, so log lines written from the Game's creation onward are
			// kept for Has to find.
			Log.AddTarget(sCapture);
			NewGame();
		}
	}

	/// <summary>A Game in the scene, started (its Start makes it Game.Inst) but not PreInit.</summary>
	public static void NewGame()
	{
		Game.Game game = new GameObject("Game").AddComponent<Game.Game>();
		game.LoadingScreen = new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
		// A zero-length frame runs Start without letting game time pass.
		Engine.RunFrame(0f);
	}
}

/// <summary>
/// Keeps every log line in memory and ignores the level. Write and Has lock the same list, so a
/// line cannot be added while Has is enumerating it.
/// </summary>
public class LogCapture : LogTarget
{
	public readonly List<string> Lines = new List<string>();

	public override void Write(LogLevel level, string line)
	{
		lock (Lines)
		{
			Lines.Add(line);
		}
	}

	public bool Has(string text)
	{
		lock (Lines)
		{
			// This is a substring match, so a fragment such as "Message: Authenticate first" is
			// found inside a longer line.
			return Lines.Any(l => l.Contains(text));
		}
	}
}

/// <summary>
/// Putting the class in the "Engine" collection makes xUnit run it one test at a time with the
/// other classes in that collection, because they share the engine and the singletons.
/// </summary>
[Collection("Engine")]
public class LibCommsTests : IClassFixture<CommsFixture>
{
	private readonly CommsFixture mF;

	public LibCommsTests(CommsFixture fixture)
	{
		mF = fixture;
		// The gateway's address as the status JSON names it, and its ports, through Config's setters.
		Singleton<Config>.Inst.SetGatewaySSL_IP_Hostname("127.0.0.1", "localhost");
		// Config is a process-wide singleton, so each test instance sets it again. With ports {
		// free, gateway }, a connect is refused on the first port and then succeeds on the second.
		Singleton<Config>.Inst.GATEWAY_SERVER_PORTS_SSL = new[] { StandInServer.FreePort(), mF.Server.GatewayPort };
	}

	/// <summary>
	/// The condition is checked before each Update, so a condition that is already true returns
	/// without pumping. Otherwise each pass runs Update and sleeps 5 ms, and the assert fails the
	/// test once timeoutMillis has passed.
	/// </summary>
	private static void Pump(GameServiceProvider gsp, Func<bool> until, int timeoutMillis = 5000)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!until())
		{
			Assert.True(watch.ElapsedMilliseconds < timeoutMillis, "timed out");
			gsp.Update();
			Thread.Sleep(5);
		}
	}

	/// <summary>As Game.cs: connect to Config's gateway, authenticate once connected.</summary>
	private static GameServiceProvider Start(string authData, Action<AuthenticationResponse> onAuthenticated = null)
	{
		Config config = Singleton<Config>.Inst;
		config.SetPlayerIdentity(SocialNetwork.GUEST, "guest", authData);
		GameServiceProvider gsp = new GameServiceProvider();
		bool authenticated = false;
		gsp.OnAuthenticated += r => { authenticated = true; if (onAuthenticated != null) onAuthenticated(r); };
		gsp.OnConnectionChanged += connected =>
		{
			if (connected)
			{
				gsp.Authenticate(SocialNetwork.GUEST, config.SOCIAL_NETWORK, config.AUTH_TYPE, config.AUTH_DATA, config.CLIENT_IP);
			}
		};
		gsp.Connect(config.GATEWAY_SERVER_HOSTNAME_SSL, config.GATEWAY_SERVER_IP_SSL, config.GATEWAY_SERVER_PORTS_SSL);
		Pump(gsp, () => authenticated);
		return gsp;
	}

	private static void Stop(GameServiceProvider gsp)
	{
		// The flag is set before Dispose tears the connection down.
		gsp.UserTriggeredDisconnect = true;
		gsp.Dispose();
	}

	/// <summary>
	/// Returns a running count rather than a yes or no. The fixture's Game is shared, so earlier
	/// tests may already have recorded the same reason, and callers compare a count taken before
	/// against one taken after.
	/// </summary>
	private int Reports(string reason)
	{
		// Game notes the reason on the main thread.
		Game.ThreadManager.Inst.UpdateMainThread();
		// The list is locked while it is counted, the same object the comms code locks.
		lock (mF.TheGame.PreviousDisconnectionReasons)
		{
			return mF.TheGame.PreviousDisconnectionReasons.Count(r => r.Contains(reason));
		}
	}

	[Fact]
	public void ConnectSkipsTheRefusedPortAndTheDiscoveryPingMarksTheLinkUp()
	{
		Config config = Singleton<Config>.Inst;
		GameServiceProvider gsp = new GameServiceProvider();
		bool connected = false;
		gsp.OnConnectionChanged += c => connected = c;

		gsp.Connect(config.GATEWAY_SERVER_HOSTNAME_SSL, config.GATEWAY_SERVER_IP_SSL, config.GATEWAY_SERVER_PORTS_SSL);
		Pump(gsp, () => connected);

		Assert.True(gsp.IsConnected);
		Assert.True(gsp.GatewayConnectionStable);
		// Connect alone never authenticates; only Authenticate does, and this test never calls it.
		Assert.False(gsp.IsAuthenticated);
		Stop(gsp);
	}

	[Fact]
	public void AuthenticationGivesThePlayerIdWhichIsNewOnlyOnFirstSight()
	{
		// A fresh GUID token makes the first authentication a new player, so isNew must be true on
		// the first Start and false on the second.
		string token = Guid.NewGuid().ToString("N");
		AuthenticationResponse first = null;
		AuthenticationResponse second = null;

		GameServiceProvider gsp = Start(token, r => first = r);
		Assert.True(first.authenticated);
		Assert.True(first.isNew);
		Assert.Equal(first.playerid, gsp.UserId);
		Assert.True(gsp.IsAuthenticated);
		// The server runs on the same machine, so the measured clock offset should stay within one
		// second either way.
		Assert.InRange(gsp.TimeOffsetMilli, -1000L, 1000L);
		Stop(gsp);

		gsp = Start(token, r => second = r);
		Assert.False(second.isNew);
		Assert.Equal(first.playerid, second.playerid);
		Stop(gsp);
	}

	[Fact]
	public void AnErrorResponseBecomesTheErrorEvent()
	{
		Config config = Singleton<Config>.Inst;
		GameServiceProvider gsp = new GameServiceProvider();
		bool connected = false;
		gsp.OnConnectionChanged += c => connected = c;
		gsp.Connect(config.GATEWAY_SERVER_HOSTNAME_SSL, config.GATEWAY_SERVER_IP_SSL, config.GATEWAY_SERVER_PORTS_SSL);
		Pump(gsp, () => connected);

		// The repeating ping only needs a connection; before authentication the server refuses it.
		RepeatingSendHandle ping = gsp.SendPingRepeating(0.05f);
		Assert.True(ping.IsValid);
		Pump(gsp, () => mF.Capture.Has("onGatewayError: Error code: ") && mF.Capture.Has("Message: Authenticate first"));
		gsp.ClearRepeatingMessage(ping);
		Stop(gsp);
	}

	[Fact]
	public void ABaseMessageGetsItsResponseLines()
	{
		GameServiceProvider gsp = Start(Guid.NewGuid().ToString("N"));
		List<string> received = new List<string>();
		gsp.OnBaseMessage += received.Add;

		gsp.SendBaseMessage("s,base,name,Home\ni,base,level,3");
		Pump(gsp, () => received.Count == 1);
		gsp.SendBaseMessage("c,0");
		Pump(gsp, () => received.Count == 2);

		// The two lines come back as they were sent, with a newline added after the last one.
		Assert.Equal("s,base,name,Home\ni,base,level,3\n", received[0]);
		// The join: "r", the player's info object, the player's base and what was kept, the player
		// info's XP and free rename and the ship factory's hull, the A/B
		// config and game flags.
		Assert.Matches("^r\ns,[0-9]+,kind,PlayerInfo\n(.+\n)+s,base,name,Home\ni,base,level,3\n(.+\n)+abt,,\ncgf\n$", received[1]);
		Stop(gsp);
	}

	/// <summary>
	/// Records each sector message as "mapId:token|token…", so each one can be checked against a
	/// single string. fullMsg is not used.
	/// </summary>
	private class Sector : ISectorMessenger
	{
		public readonly List<string> Lines = new List<string>();

		public void DispatchMeta(string fullMsg, string[] tokens, int mapId)
		{
			Lines.Add(mapId + ":" + string.Join("|", tokens));
		}
	}

	[Fact]
	public void SectorCommandsGetTheSectorResponse()
	{
		// As Game.cs: the sector link is made before the gateway authenticates, so it sees "*".
		Config config = Singleton<Config>.Inst;
		config.SetPlayerIdentity(SocialNetwork.GUEST, "guest", Guid.NewGuid().ToString("N"));
		GameServiceProvider gsp = new GameServiceProvider();
		Sector messenger = new Sector();
		SectorGatewayConnection sector = new SectorGatewayConnection(gsp, messenger);
		// This handler authenticates on any connection change, without checking the flag.
		gsp.OnConnectionChanged += c => gsp.Authenticate(SocialNetwork.GUEST, config.SOCIAL_NETWORK, config.AUTH_TYPE, config.AUTH_DATA, config.CLIENT_IP);
		gsp.Connect(config.GATEWAY_SERVER_HOSTNAME_SSL, config.GATEWAY_SERVER_IP_SSL, config.GATEWAY_SERVER_PORTS_SSL);
		Pump(gsp, () => messenger.Lines.Count == 1);
		Assert.Equal("-1:*", messenger.Lines[0]);

		sector.MoveMeta(7, "fleet1", 10, 20, "7");
		Pump(gsp, () => messenger.Lines.Count == 3);
		sector.Attack(7, "fleet1", "pirate9", "npc");
		Pump(gsp, () => messenger.Lines.Count == 4);
		sector.ConnectToMeta(7);
		// Each command's replies arrive as separate messages: MoveMeta gives two (the x and y
		// lines), Attack gives one, and ConnectToMeta gives three.
		Pump(gsp, () => messenger.Lines.Count == 7);

		Assert.Equal("7:f|fleet1|x|10", messenger.Lines[1]);
		Assert.Equal("7:f|fleet1|y|20", messenger.Lines[2]);
		Assert.Equal("7:a|fleet1|pirate9|npc", messenger.Lines[3]);
		Assert.Equal("7:n|7|3600|1000", messenger.Lines[4]);
		Assert.Equal("7:f|fleet1|x|10", messenger.Lines[5]);

		// A disabled link sends nothing.
		sector.Enable(false);
		sector.Warp(7, "fleet1", 1, 1);
		sector.Enable(true);
		sector.Ping(7, "123");
		// Warp was sent while the link was disabled, so the count reaches 8 only through the reply
		// to Ping.
		Pump(gsp, () => messenger.Lines.Count == 8);
		Assert.Equal("7:cpong|123", messenger.Lines[7]);
		sector.Dispose();
		Stop(gsp);
	}

	[Fact]
	public void APlayerBroadcastPicksTheTextOfTheConfiguredLanguage()
	{
		GameServiceProvider gsp = Start(Guid.NewGuid().ToString("N"));
		List<string> received = new List<string>();
		gsp.OnBroadcastMessage += received.Add;
		string lang = Singleton<Config>.Inst.DEFAULT_LANGUAGE;

		mF.Server.Broadcast("plain", new Dictionary<string, string> { { "fr_FR", "bonjour" }, { lang, "hello" } });
		Pump(gsp, () => received.Count == 1);
		// The first broadcast carries an entry for DEFAULT_LANGUAGE, so "hello" is shown. This one
		// has only fr_FR, so the plain text "plain" is shown instead.
		mF.Server.Broadcast("plain", new Dictionary<string, string> { { "fr_FR", "bonjour" } });
		Pump(gsp, () => received.Count == 2);

		Assert.Equal(new[] { "hello", "plain" }, received);
		Stop(gsp);
	}

	[Fact]
	public void WhenEveryPortIsRefusedTheDisconnectionIsReported()
	{
		int before = Reports("Ran out of ports");
		GameServiceProvider gsp = new GameServiceProvider();

		// Both ports come from FreePort, so every connect attempt is refused.
		gsp.Connect("localhost", "127.0.0.1", new[] { StandInServer.FreePort(), StandInServer.FreePort() });
		Pump(gsp, () => Reports("Ran out of ports") > before);

		Assert.False(gsp.IsConnected);
		Stop(gsp);
	}

	[Fact]
	public void ALinkThatStopsAnsweringIsFoundUnstableThenDroppedAndReported()
	{
		GameServiceProvider gsp = Start(Guid.NewGuid().ToString("N"));
		int before = Reports("GatewayConnection: Disconnected");
		// The try/finally puts answering back on even if an assert fails, because later tests
		// share this server.
		mF.Server.Answering = false;
		try
		{
			Assert.True(gsp.SendPing());
			// Unstable after UNSTABLE_NETWORK_TIMEOUT without an answer, still connected.
			Pump(gsp, () => !gsp.GatewayConnectionStable, 8000);
			Assert.True(gsp.IsConnected);
			// Dropped PING_TIMEOUT after the investigate ping that went out at RESPONSE_TIMEOUT_WARNING.
			Pump(gsp, () => !gsp.IsConnected, 8000);
			Assert.Equal(before + 1, Reports("GatewayConnection: Disconnected"));
		}
		finally
		{
			mF.Server.Answering = true;
		}
		Stop(gsp);
	}

	[Fact]
	public void FramesSplitAcrossReadsComeOutWholeAndInOrder()
	{
		byte[] first = new byte[] { 1, 2, 3, 4, 5 };
		byte[] second = new byte[300];
		// A non-zero last byte means a body that loses or shifts bytes across the split would not
		// compare equal.
		second[299] = 9;
		// The wire holds three framed bodies in a row: 5 bytes, 300 bytes and an empty one.
		byte[] wire = ActionFraming.Frame(first).Concat(ActionFraming.Frame(second)).Concat(ActionFraming.Frame(new byte[0])).ToArray();
		MemoryStream buffer = new MemoryStream();
		List<byte[]> bodies = new List<byte[]>();

		for (int at = 0; at < wire.Length; at += 3)
		{
			// The input arrives 3 bytes at a time; Math.Min cuts the last chunk short when the
			// wire length is not a multiple of 3.
			ActionFraming.Append(buffer, wire, at, Math.Min(3, wire.Length - at));
			// While fewer than HEADER_SIZE + 5 bytes have arrived, not even the first frame is
			// complete, so no frame may be counted.
			if (at + 3 < ActionFraming.HEADER_SIZE + first.Length)
			{
				Assert.Equal(0, ActionFraming.CountFrames(buffer));
			}
			byte[] body;
			// All complete frames are taken after each append. A null return means the buffer
			// holds only part of a frame, or nothing.
			while ((body = ActionFraming.TakeFrame(buffer)) != null)
			{
				bodies.Add(body);
			}
		}

		Assert.Equal(3, bodies.Count);
		Assert.Equal(first, bodies[0]);
		Assert.Equal(second, bodies[1]);
		Assert.Empty(bodies[2]);
		// An empty buffer at the end shows that TakeFrame removes the bytes of each frame it
		// returns.
		Assert.Equal(0, buffer.Length);
	}

	/// <summary>
	/// Exposes the protected GetAsTokens. It is built on a new GameServiceProvider that never
	/// connects.
	/// </summary>
	private class Lines : GameGatewayConnection
	{
		public Lines() : base(new GameServiceProvider())
		{
		}

		public string[] Tokens(string s, bool useStringTable)
		{
			return GetAsTokens(s, useStringTable);
		}
	}

	[Fact]
	public void TheStringTableStoresValueKeyTokensAndFillsKeyTokens()
	{
		Lines lines = new Lines();

		// "Home~b1" stores Home under key b1 and returns Home; "~p2" would then read Alpha back
		// from the table.
		Assert.Equal(new[] { "Home", "Alpha", "3" }, lines.Tokens("Home~b1,Alpha~p2,3", true));
		Assert.Equal(new[] { "Alpha", "Home", null }, lines.Tokens("~p2,~b1,~zz", true));
		// More than one "~" is left as it is; without the table nothing is read.
		Assert.Equal(new[] { "a~b~c" }, lines.Tokens("a~b~c", true));
		// With the table off, the tokens come back raw. The last line shows that this call did not
		// store "New" under b1, because "~b1" still reads Home.
		Assert.Equal(new[] { "New~b1", "~b1" }, lines.Tokens("New~b1,~b1", false));
		Assert.Equal(new[] { "Home" }, lines.Tokens("~b1", true));
	}
}
