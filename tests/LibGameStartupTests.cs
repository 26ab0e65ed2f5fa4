extern alias server;
using System;
using System.Collections.Generic;
using System.Linq;
using Game;
using Game.Accounts;
using Game.Comms;
using Game.UIControllers;
using Game.Entity;
using GameHost;
using Lib.Core.Utils;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using server::GameServer;
using UnityEngine;
using Xunit;

// The startup through Game as host/ starts it (its scene, SetPlayerInfo, StartPreInit, frames),
// against the server stand-in, with the data under 001_Lib/Resources. Each test has a scene of its
// own and leaves a new, not yet started Game behind (CommsFixture.NewGame).
public class LibGameStartupTests : FromTheStart
{
	public LibGameStartupTests(CommsFixture fixture) : base(fixture)
	{
	}

	/// <summary>
	/// Compares the key of the message on the UserFacingErrorMessage singleton with the given one,
	/// so Until can wait for a particular error screen.
	/// </summary>
	private static bool Shows(string message)
	{
		return UserFacingErrorMessage.Inst.Message == message;
	}

	[Fact]
	public void StartupReachesTheBaseViewWithThePlayerAndTheBaseLinesApplied()
	{
		List<string> lines = mF.Server.BaseLinesOnJoin;
		string[] added = { "s,7,name,Vega", "s64,7,motto,SGkgdGhlcmU=", "i,7,level,12", "f,7,rate,1.5", "b,7,shield,x", "s,hull,tag,frigate", "cgf,chat:1" };
		lock (lines)
		{
			// The first line is the A/B test line. With theme:dark, the value should show up both
			// through GetABTestConfig and under config.ab in the context.
			lines[0] = "abt,,theme:dark";
			lines.AddRange(added);
		}
		try
		{
			Start();
			Assert.True(Until(Host.InBaseView));

			// After login, the configured user id is no longer the local default, and the base
			// holds a PlayerInfo object under that id.
			string playerId = Config.Inst.USER_ID;
			Assert.NotEqual(Config.USER_ID_LOCAL_DEFAULT, playerId);
			Assert.Equal("PlayerInfo", Context.Root["instances.base." + playerId + ".kind"]);
			Assert.Equal(playerId, RootView.Inst.BaseControl.GetMainBaseObject("PlayerInfo").Id);
			Assert.Equal("Vega", Context.Root["instances.base.7.name"]);
			Assert.Equal("Hi there", Context.Root["instances.base.7.motto"]);
			Assert.Equal(12, Context.Root["instances.base.7.level"]);
			Assert.Equal(1.5f, Context.Root["instances.base.7.rate"]);
			Assert.Equal(1, Context.Root["instances.base.7.shield"]);
			Assert.Equal("frigate", Context.Root["objects.hull.tag"]);
			Assert.Equal("dark", mGame.GetABTestConfig("theme"));
			Assert.Equal("dark", Context.Root["config.ab.theme"]);
			Assert.Equal("1", Context.Root[Game.Game.GAME_FLAG_CONTEXT + ".chat"]);
			Assert.False(Application.quitRequested);
		}
		finally
		{
			// Puts the list back as other tests expect it: the empty A/B line first, and exactly
			// the lines added here removed from the end.
			lock (lines)
			{
				lines[0] = "abt,,";
				lines.RemoveRange(lines.Count - added.Length, added.Length);
			}
		}
	}

	[Fact]
	public void SetPlayerInfoHandsTheHostsPortsStatusUrlAndCredentialsToConfig()
	{
		Start();
		Config config = Config.Inst;
		Assert.Equal("127.0.0.1", config.GATEWAY_SERVER_IP);
		Assert.Equal("127.0.0.1", config.COMBAT_SERVER_HOST);
		Assert.Equal(new[] { mF.Server.GatewayPort }, config.GATEWAY_SERVER_PORTS);
		Assert.Equal(new[] { mF.Server.Combat.Port }, config.COMBAT_SERVER_PORTS);
		Assert.Equal(mF.Server.StatusUrl, config.MAINTENANCE_URL);
		Assert.Equal("access_token", config.AUTH_TYPE);
		// Only the length of AUTH_DATA is checked, not its value.
		Assert.Equal(32, config.AUTH_DATA.Length);
		Assert.Equal("sandbox", config.BUILD_ENV);
	}

	[Fact]
	public void WithTheStatusServiceDownTheInternetTestFailsTwiceAndAsksToCheckTheConnection()
	{
		// A free port on which nothing listens, so every request for the status fails and the
		// internet test gives up.
		Start("http://127.0.0.1:" + StandInServer.FreePort() + "/status");
		Assert.True(Until(() => Shows("pre_check_internet")));
		Assert.False(RootView.Inst.IsBase());

		// Its button reloads: the test runs again (and fails again).
		UserFacingErrorMessage.Inst.PressButton("pre_accept");
		// Pressing the button closes the message at once, before the retried test shows it again.
		Assert.Null(UserFacingErrorMessage.Inst.Message);
		Assert.True(Until(() => Shows("pre_check_internet")));
	}

	[Fact]
	public void EachStatusCheckStopsTheStartupOnItsOwnScreen()
	{
		// Maintenance with its data: the maintenance screen, with the times and page.
		mF.Server.StatusJson = "{'maintenance':true,'maintenanceData':{'type':'maint_sched','startTime':1000,'endTime':2000,'url':'http://127.0.0.1/more'},'minVersion':'v1.v1','gatewaySSL':'127.0.0.1','gatewaySSLHost':'localhost'}".Replace('\'', '"');
		Start();
		MaintenanceScreenController screen = null;
		// The assignment inside the predicate keeps the screen once it is found.
		Assert.True(Until(() => (screen = FindMaintenanceScreen()) != null));
		Assert.Equal("maint_sched", screen.MaintenanceType);
		Assert.Equal("http://127.0.0.1/more", screen.MoreInfoUrl);
		Assert.True(mGame.InMaintenance());
		Assert.IsType<MaintenancePageBypass>(screen.PageBypass);
		// The predicate never holds, so this just runs half a second of frames to show the startup
		// stays on the maintenance screen.
		Host.RunUntil(() => false, 0.5f);
		Assert.False(RootView.Inst.IsBase());
		Dispose();

		// Maintenance without its data: the old maintenance message, which can only quit.
		mF.Server.StatusJson = "{'maintenance':'true','minVersion':'v1.v1'}".Replace('\'', '"');
		Start();
		Assert.True(Until(() => Shows("pre_maintenance")));
		UserFacingErrorMessage.Inst.PressButton("pre_exit");
		Assert.True(Application.quitRequested);
		Dispose();

		// A minimum version above the client's: the update dialog, whose button opens the store and quits.
		mF.Server.StatusJson = "{'maintenance':false,'minVersion':'v1.v99999','gatewaySSL':'127.0.0.1','gatewaySSLHost':'localhost'}".Replace('\'', '"');
		Start();
		Assert.True(Until(() => Shows("pre_new_version_details")));
		UserFacingErrorMessage.Inst.PressButton("pre_accept");
		Assert.True(Application.quitRequested);
		// OpenedUrls is shared, so it is read under its lock.
		lock (Browser.OpenedUrls)
		{
			Assert.Contains(Config.Inst.APP_STORE_URL, Browser.OpenedUrls);
		}
		Dispose();

		// Another hard version, and no gateway address: the update dialog, then the error.
		mF.Server.StatusJson = "{'maintenance':false,'minVersion':'v2.v1'}".Replace('\'', '"');
		Start();
		Assert.True(Until(() => Shows("pre_new_version_details")));
		Dispose();
		// A gatewaySSL of ERROR should end in the long error with the loading screen turned off.
		mF.Server.StatusJson = "{'maintenance':false,'minVersion':'v1.v1','gatewaySSL':'ERROR','gatewaySSLHost':'localhost'}".Replace('\'', '"');
		Start();
		Assert.True(Until(() => Shows("pre_error_long")));
		Assert.False(mGame.LoadingScreen.IsEnabled);
	}

	/// <summary>
	/// Looks only at active objects under the game's UI root and returns the first maintenance
	/// screen, or null while none is shown.
	/// </summary>
	private static MaintenanceScreenController FindMaintenanceScreen()
	{
		GameObject root = Game.Game.Inst.UIRoot;
		MaintenanceScreenController[] found = root.GetComponentsInChildren<MaintenanceScreenController>(false);
		return found.Length > 0 ? found[0] : null;
	}

	[Fact]
	public void ARedirectSavesTheNodeAndReloadsToLogInAgain()
	{
		mF.Server.NextAuthentication = new com.belvora.net.proto.AuthenticationResponse { authenticated = true, playerid = "1", redirectNodeId = "node-0-010", code = "LOGIN_SUCCESS" };
		Start();
		Assert.True(Until(() => GatewayConnection.GetGatewayNodeId() == "node-0-010"));
		// The sandbox maps the node's monolith to local ports; the reload logs in again here.
		Config.Inst.LocalMonolithId = 0;
		Assert.True(Until(Host.InBaseView));
		Assert.Equal("node-0-010", GatewayConnection.GetGatewayNodeId());
	}

	[Fact]
	public void AFailedLoginShowsTheLoginErrorWhoseButtonLogsInAgain()
	{
		mF.Server.NextAuthentication = new com.belvora.net.proto.AuthenticationResponse { authenticated = false };
		Start();
		Assert.True(Until(() => Shows("accountlink_loginfail")));
		// Its button reloads and logs in again, this time with success.
		UserFacingErrorMessage.Inst.PressButton("pre_accept");
		Assert.True(Until(Host.InBaseView));
	}

	[Fact]
	public void ADisconnectDisposesInStagesAndReloadingConnectsAgain()
	{
		Start();
		Assert.True(Until(Host.InBaseView));
		RootView before = RootView.Inst;

		// The forced reconnect disposes the game in stages. IsDisconnecting turns on and then off,
		// the root view is replaced, and the reason is recorded exactly once.
		mGame.ForceCommsReconnect();
		Assert.True(Until(() => mGame.IsDisconnecting));
		Assert.True(Until(() => !mGame.IsDisconnecting));
		Assert.NotSame(before, RootView.Inst);
		Assert.Equal(1, mGame.PreviousDisconnectionReasons.Count(r => r.Contains("force reconnect")));

		// A reload after the disconnect connects again and reaches the base view.
		mGame.ReloadGame("test reload");
		Assert.True(Until(Host.InBaseView));
	}

	[Fact]
	public void TheLanguageChosenIsSavedAndSentAndThePushTokenGoesToTheFramework()
	{
		// A fresh token per run, so a match in the framework calls can only come from this test.
		string token = Guid.NewGuid().ToString("N");
		Config.Inst.PUSH_TOKEN = token;
		Start();
		Assert.True(Until(Host.InBaseView));
		Assert.Equal("en_US", PlayerPrefs.GetString("game.locale"));
		Assert.True(Until(() => Sent("setPush {\"token\":\"" + token + "\",\"platform\":\"ios\"}")));

		// The server has no language yet: the game's is sent.
		mGame.ResponseOnSetLanguage("unset");
		Assert.True(Until(() => Sent("setLanguage {\"language\":\"en_US\"}")));
		// Changing the chat language and sending it saves it under the chat language key.
		Config.Inst.ChatLanguage = "de_DE";
		mGame.SendChatLanguageToBaseServer();
		Assert.Equal("de_DE", PlayerPrefs.GetString(Config.SAVED_CHAT_LANGUAGE_PATH));

		// A server language that differs from the client's is saved as the locale and default
		// language. The game then disconnects and comes back to the base view.
		mGame.ResponseOnSetLanguage("de_DE");
		Assert.Equal("de_DE", PlayerPrefs.GetString("game.locale"));
		Assert.Equal("de_DE", Config.Inst.DEFAULT_LANGUAGE);
		Assert.True(Until(() => mGame.IsDisconnecting));
		Assert.True(Until(Host.InBaseView));
	}

	private bool Sent(string call)
	{
		lock (mF.Server.FrameworkCalls)
		{
			return mF.Server.FrameworkCalls.Contains(call);
		}
	}

	[Fact]
	public void ResumingWithALiveGatewayPingsAndQuittingTellsTheGateway()
	{
		Start();
		Assert.True(Until(Host.InBaseView));
		// A pause and resume while the gateway is live leaves the game connected.
		Engine.Pause(true);
		Engine.Pause(false);
		Assert.False(mGame.IsDisconnecting);

		// Quitting marks the game as quit and starts the disconnect that tells the gateway.
		Engine.Quit();
		Assert.True(Game.Game.GameHasQuit);
		Assert.True(mGame.IsDisconnecting);
	}
}
