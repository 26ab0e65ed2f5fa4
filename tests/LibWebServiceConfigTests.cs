/*
 * Exercises WebService and Config against the fixture's HTTP server. It covers queued loads with
 * success and failure callbacks, GET, POST and host resolution, a screenshot handed to the page
 * through Browser, opening external URLs, and Config reading prefs, status JSON, player info and
 * chat translation choices. Requests finish as engine frames run, so the tests poll with
 * RunFramesUntil.
 */
extern alias server;
using System;
using System.Collections.Generic;
using System.Linq;
using Game;
using server::GameServer;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class LibWebServiceConfigTests : IClassFixture<CommsFixture>
{
	private readonly StandInServer mServer;

	public LibWebServiceConfigTests(CommsFixture fixture)
	{
		mServer = fixture.Server;
	}

	/// <summary>
	/// The condition is checked before each frame, so one that already holds runs no frame.
	/// Otherwise it runs 10 ms frames with 5 ms sleeps, and the assertion fails with "timed out" at
	/// frame 500.
	/// </summary>
	private static void RunFramesUntil(Func<bool> until)
	{
		for (int i = 0; !until(); i++)
		{
			Assert.True(i < 500, "timed out");
			Engine.RunFrame(0.01f);
			System.Threading.Thread.Sleep(5);
		}
	}

	private string Url(string path)
	{
		return "http://127.0.0.1:" + mServer.HttpPort + path;
	}

	[Fact]
	public void QueuedLoadsEndInTheirSuccessOrFailedCallback()
	{
		WebService web = Services.Inst.WebService;
		List<string> done = new List<string>();
		// The callbacks record each request's id, and for successes the body. Going by the
		// assertions, /echo answers with the method and the query.
		WebService.WWWRequestCallback ok = r => done.Add("ok " + r.id + " " + r.www.text);
		WebService.WWWRequestCallback failed = r => done.Add("failed " + r.id);

		web.Load(1, Url("/echo?first"), ok, failed);
		// The server has no /missing path, so this load is expected to reach the failed callback.
		web.Load(2, Url("/missing"), ok, failed);
		web.Load(3, Url("/echo?third"), ok, failed, new Dictionary<string, string> { { "X-Test", "1" } });
		RunFramesUntil(() => done.Count == 3);

		Assert.Contains("ok 1 GET first", done);
		Assert.Contains("failed 2", done);
		Assert.Contains("ok 3 GET third", done);
		// Nothing is called twice once the requests are dropped.
		Engine.RunFrame(0.01f);
		Assert.Equal(3, done.Count);
	}

	[Fact]
	public void GetAndPostReachTheHttpServiceAndLocalhostResolves()
	{
		WebService web = Services.Inst.WebService;

		WWW get = web.Get(Url("/echo?q=1"));
		// "a b" is expected to arrive form-encoded as a%20b.
		WWW post = web.Post(Url("/echo"), new Dictionary<string, string> { { "name", "a b" } });
		RunFramesUntil(() => get.isDone && post.isDone);
		string ip = null;
		// No frames run before ip is checked, so the callback is expected to have run by the
		// assertion.
		web.ResolveHostName("localhost", Call<string>.Make(s => ip = s));

		Assert.Equal("GET q=1", get.text);
		Assert.Equal("POST name=a%20b", post.text);
		Assert.Equal("127.0.0.1", ip);
	}

	[Fact]
	public void AScreenshotGoesToThePageAsBase64PngAndExternalUrlsOpen()
	{
		WebService web = Services.Inst.WebService;
		// The count is taken before the capture so the wait can spot the new page call.
		int calls = Browser.PageCalls.Count;

		web.CaptureScreenshot("onScreenshot");
		RunFramesUntil(() => Browser.PageCalls.Count > calls);
		web.SpawnExternalUrl("http://127.0.0.1/help");

		Browser.PageCall call = Browser.PageCalls.Last();
		Assert.Equal("onScreenshot", call.function);
		byte[] png = Convert.FromBase64String((string)call.args[0]);
		// These four bytes are the start of the PNG signature.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4).ToArray());
		Assert.Equal("http://127.0.0.1/help", Browser.OpenedUrls.Last());
	}

	[Fact]
	public void ConfigReadsItsPrefsAndTakesTheStatusAndPlayerInfoSettings()
	{
		Config config = Singleton<Config>.Inst;
		// Set before Init reads them, and deleted after it so later tests do not see them.
		PlayerPrefs.SetString("SOS_Host", "localhost");
		PlayerPrefs.SetInt("SOS_Enabled", 0);
		config.Init();
		Assert.Equal("localhost", config.SOS_HOST);
		Assert.False(config.SOS_LOG_ENABLED);
		PlayerPrefs.DeleteKey("SOS_Host");
		PlayerPrefs.DeleteKey("SOS_Enabled");

		// The status JSON, read as Game.cs reads it, points the TLS gateway at the stand-in.
		config.SetMaintenanceURL(mServer.StatusUrl);
		Dictionary<string, object> status = null;
		// The status reply is parsed with MiniJSON. No failure callback is given.
		Services.Inst.WebService.Load(0, config.MAINTENANCE_URL + "?timestamp=1", r => status = MiniJSON.Json.Deserialize(r.www.text) as Dictionary<string, object>, null);
		RunFramesUntil(() => status != null);
		config.SetGatewaySSL_IP_Hostname((string)status["gatewaySSL"], (string)status["gatewaySSLHost"]);
		Assert.Equal("127.0.0.1", config.GATEWAY_SERVER_IP_SSL);
		Assert.Equal("localhost", config.GATEWAY_SERVER_HOSTNAME_SSL);

		// SetPlayerInfo's hosts, ports and environment; a redirect replaces both port lists.
		config.SetServerHosts("127.0.0.1", "127.0.0.1", "http://127.0.0.1/cdn/");
		// The comma-separated ports are parsed into ints, and the empty SSL list is left blank.
		config.SetServerPorts("9001,9002", "");
		Assert.Equal(new[] { 9001, 9002 }, config.GATEWAY_SERVER_PORTS);
		// A redirect replaces the plain port list with 9003 and the SSL list with 9004 and 9005.
		config.SetRedirectData("9003", "9004,9005");
		Assert.Equal(new[] { 9003 }, config.GATEWAY_SERVER_PORTS);
		Assert.Equal(new[] { 9004, 9005 }, config.GATEWAY_SERVER_PORTS_SSL);
		config.SetEnvironment("sandbox", "app");
		Assert.Equal("sandbox", config.BUILD_ENV);
		Assert.Equal("127.0.0.1", config.GATEWAY_SERVER_IP);
		Assert.Equal("127.0.0.1", config.COMBAT_SERVER_HOST);
	}

	[Fact]
	public void ChatTranslationChoicesAreKeptPerLanguageAndCounted()
	{
		Config config = Singleton<Config>.Inst;
		string own = config.ChatLanguage;
		// Any listed language other than the user's chat language.
		string other = Config.LanguageList.First(l => l != own);
		try
		{
			config.SetShouldTranslateLanguage(other, false);

			Assert.False(config.ShouldTranslateLanguage(other));
			Assert.False(config.ShouldTranslateLanguage(own));
			Assert.True(config.ShouldTranslateLanguage("xx_XX"));
			Assert.Equal(0, PlayerPrefs.GetInt(Config.SAVED_CHAT_TRANS_PATH + other));
			Assert.Equal(Config.LanguageList.Length + 1, config.TotalNumberOfLanguagesToTranslate());
			Assert.Equal(Config.LanguageList.Length - 1, config.NumberOfLanguagesToTranslate());
		}
		finally
		{
			// Restores the saved choice in PlayerPrefs even if an assertion failed.
			config.SetShouldTranslateLanguage(other, true);
		}
	}
}
