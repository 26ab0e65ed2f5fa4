/*
 * Tests four startup pieces: parsing an object list file into typed contexts, the hold counting of
 * MultiStageCallback, the internet connection test against the fixture's status URL, and
 * RepeatingProcess timing driven by engine frames. xUnit builds a new instance for each test, so
 * the constructor gives every test a freshly initialised Context root. Dispose deletes the files
 * the test wrote and puts back the maintenance URL saved at construction, because the internet
 * test changes that global setting.
 */
extern alias server;
using System;
using System.IO;
using System.Threading;
using Game;
using Game.Comms;
using Game.Data;
using Lib.Core.Process;
using Lib.Engine.GameData;
using server::GameServer;
using UnityEngine;
using Xunit;

// The pieces under the startup that Game runs: the object list's parse, the load callbacks, the
// internet test and the scheduler's timing on frames.
[Collection("Engine")]
public class LibStartupPiecesTests : IClassFixture<CommsFixture>, IDisposable
{
	private readonly CommsFixture mComms;
	/// <summary>
	/// Read before any test runs, so Dispose can restore the global Config for later tests in the
	/// "Engine" collection.
	/// </summary>
	private readonly string mOldStatusUrl = Config.Inst.MAINTENANCE_URL;
	private readonly TestResources mResources = new TestResources();

	public LibStartupPiecesTests(CommsFixture comms)
	{
		mComms = comms;
		Context.Init();
	}

	public void Dispose()
	{
		mResources.Dispose();
		Config.Inst.SetMaintenanceURL(mOldStatusUrl);
	}

	private void Write(string path, string json)
	{
		mResources.Write(path, json);
	}

	[Fact]
	public void ObjectListRecordsBecomeTheirKindWithTypedKeysAndCustomParse()
	{
		// Single-quoted JSON with three records: a consumable, a black market pack, and one whose
		// objectType matches no kind.
		Write("config/load/ClientCfg.txt", "{" +
			"'Kit':{'objectType':'consumable-object','objectorder':'3','product':'Hull','filter':'Upgrade','cb':'Shop','ignored':'x'}," +
			"'Pack':{'objectType':'blackmarketpack-object','type':'P','item1':'Hull,2','itemNum1':'4'}," +
			"'Odd':{'objectType':'no-such-object','tag':'t'}}");
		// Giving the linked objects tags lets the assertions tell which object a key resolved to.
		Context.Root["objects.Hull.tag"] = "hull";
		Context.Root["objects.Shop.tag"] = "shop";
		bool loaded = false;
		// Leaving the using block releases the creator's hold, so loaded turns true only once the
		// ClientCfg child has been released as well.
		using (MultiStageCallback msc = MultiStageCallback.Create("load", () => loaded = true))
		{
			new GameState().LoadObjectList("config/load/ClientCfg.txt", msc.CreateChildCall("ClientCfg"));
		}

		Assert.True(loaded);
		Context kit = Context.Root.Get("objects.Kit");
		Assert.IsType<ConsumableObjectContext>(kit);
		// The string '3' is expected back as the int 3, 'filter' under the key "category", and the
		// unmapped 'ignored' not at all.
		Assert.Equal(3, kit["objectorder"]);
		Assert.Equal("Upgrade", kit["category"]);
		Assert.Null(kit.GetRawValue("ignored"));
		// A context key links to the object it names; CustomParse links the product.
		Assert.Equal("shop", kit["cb.tag"]);
		Assert.Equal("hull", kit["productType.tag"]);
		// item1 'Hull,2' and itemNum1 '4' are expected to become entry 0 of items with num 4.
		Context item = Context.Root.Get("objects.Pack.items.0");
		Assert.IsType<BlackMarketItemContext>(item);
		Assert.Equal(4, item["num"]);
		Assert.Null(Context.Root.Exists("objects.Odd"));
	}

	[Fact]
	public void LoadCallbackWaitsForItsOwnHoldAndEveryChildAndDroppedOneNeverRuns()
	{
		int done = 0;
		MultiStageCallback a, b;
		// The callback waits for every hold. Child a is released while master is still held by its
		// creator, so done stays 0. The creator's hold ends with the using block, but b is still
		// open, so done is still 0. Releasing b, the last hold, brings done to 1.
		using (MultiStageCallback master = MultiStageCallback.Create("master", () => done++))
		{
			a = master.CreateChildCall("a");
			a.Dispose();
			Assert.Equal(0, done); // still held by its creator
			b = master.CreateChildCall("b");
		}
		Assert.Equal(0, done);
		b.Dispose();
		Assert.Equal(1, done);
		b.Dispose();
		Assert.Equal(1, done);

		int dropped = 0;
		MultiStageCallback old = MultiStageCallback.Create("old", () => dropped++);
		// DisposeWithoutCalling cancels the callback, so the Dispose that follows runs nothing.
		old.DisposeWithoutCalling();
		old.Dispose();
		Assert.Equal(0, dropped);
	}

	/// <summary>
	/// Polls Update every 10 ms until the state leaves Testing or 10 seconds pass. On timeout it
	/// returns Testing, which matches neither expected result. The test is disposed before the
	/// state is returned.
	/// </summary>
	private static InternetConnectionTest.TestState RunTest()
	{
		InternetConnectionTest test = new InternetConnectionTest();
		test.Init();
		DateTime end = DateTime.Now.AddSeconds(10);
		InternetConnectionTest.TestState state;
		while ((state = test.Update()) == InternetConnectionTest.TestState.Testing && DateTime.Now < end)
		{
			Thread.Sleep(10);
		}
		test.Dispose();
		return state;
	}

	[Fact]
	public void InternetTestPassesWhenTheStatusServiceAnswersAndFailsWhenItIsDownOrUnset()
	{
		Config.Inst.SetMaintenanceURL(mComms.Server.StatusUrl);
		Assert.Equal(InternetConnectionTest.TestState.Successful, RunTest());

		// A port nothing listens on.
		var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Config.Inst.SetMaintenanceURL("http://127.0.0.1:" + port + "/status");
		Assert.Equal(InternetConnectionTest.TestState.Failed, RunTest());

		Config.Inst.SetMaintenanceURL(string.Empty);
		Assert.Equal(InternetConnectionTest.TestState.Failed, RunTest());
	}

	[Fact]
	public void RepeatingProcessRunsEveryIntervalOfGameTimeUntilDisposed()
	{
		// A fresh scheduler, so only this test's process is registered.
		Scheduler.RecreateSingleton();
		int runs = 0;
		RepeatingProcess process = new RepeatingProcess(Call.Make(() => runs++), 1);
		Scheduler.Inst.Register(process);
		// Each frame advances game time before the scheduler update reads it. Four 0.5 s frames
		// reach 2 s, and the interval is 1 s.
		for (int i = 0; i < 4; i++)
		{
			Engine.RunFrame(0.5f);
			Scheduler.Inst.Update();
		}
		Assert.Equal(2, runs); // at 1 and 2 seconds
		process.Dispose();
		Engine.RunFrame(0.5f);
		Scheduler.Inst.Update();
		Assert.Equal(2, runs);
	}
}
