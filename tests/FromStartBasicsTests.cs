/*
 * Checks the client's shared behaviour from a fresh start against the fixture's server. It covers
 * the broadcast and ban popups, the disconnection and timeout popups that reload to the base view,
 * guest tokens kept in PlayerPrefs across starts, the web login page with the back key, Escape
 * quitting from the maintenance and connection-error screens, a dialog opened by its tag, and
 * Context and ScriptID lookups. Most tests begin with Start or StartToBaseView from FromTheStart
 * and poll with Until for states the client reaches over later frames. The PlayerPrefs keys and
 * Console.In that tests change are reset in finally blocks.
 */
extern alias server;
using System.Collections.Generic;
using System.Linq;
using com.belvora.net.proto;
using Game;
using Game.Accounts;
using Game.Comms;
using Game.Entity;
using Game.UIControllers;
using Game.UIControllers.WhatsNew;
using Game.Utils;
using GameHost;
using Lib.Core.Utils;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using Lib.Engine.Script;
using UnityEngine;
using Xunit;

// The shared pieces from the start, on what 001_Lib/Resources ships: the popups with their texts
// and data, the disconnection popups' reload, the guest token, the web login page, the back key,
// and a dialog's prefab with its widgets.
public class FromStartBasicsTests : FromTheStart
{
	/// <summary>
	/// PlayerPrefs key under which the client keeps the guest token; the guest test deletes it
	/// before and after its runs.
	/// </summary>
	private const string GUEST_TOKEN = "GuestToken";

	public FromStartBasicsTests(CommsFixture fixture) : base(fixture)
	{
	}

	private GenericPopupDialogController Popup(string tag)
	{
		GameObject dialog = null;
		// Assigning inside the lambda keeps the dialog found on the last poll; the assertion fails
		// if Until gives up first.
		Assert.True(Until(() => (dialog = UIManager.Inst.FindOpenDialog(tag)) != null));
		return dialog.GetComponent<GenericPopupDialogController>();
	}

	/// <summary>The host's input: each line is given once its step has run.</summary>
	private class Steps : System.IO.TextReader
	{
		/// <summary>
		/// Each ReadLine dequeues and runs one step, so a step's side effects happen exactly when
		/// the host asks for its next line.
		/// </summary>
		private readonly Queue<System.Func<string>> mSteps;

		public Steps(params System.Func<string>[] steps)
		{
			mSteps = new Queue<System.Func<string>>(steps);
		}

		public override string ReadLine()
		{
			// Null once the queue is empty, which is how a TextReader reports the end of input.
			return mSteps.Count > 0 ? mSteps.Dequeue()() : null;
		}
	}

	[Fact]
	public void TheHostAgainstAServerOnItsOwnTakesItsCertificateFileAndRunsOnUntilAnEmptyLine()
	{
		// The host's --cert argument takes a file path, so the server's certificate is written out
		// as PEM to a temp file.
		string cert = System.IO.Path.GetTempFileName();
		System.IO.File.WriteAllText(cert, mF.Server.Certificate.ExportCertificatePem());
		string battle = null;
		bool recorded = false;
		// Kept so the real console input is put back in the finally block, even if Main throws.
		System.IO.TextReader input = System.Console.In;
		System.Console.SetIn(new Steps(
			() =>
			{
				// The first line the host reads starts a battle and waits up to 20 s for the base
				// to enter combat; the non-empty reply keeps the host running.
				battle = mF.Server.AttackBase(Config.Inst.USER_ID, "raider", "frigate,frigate");
				System.Threading.SpinWait.SpinUntil(() => RootView.Inst.BaseInCombat, 20000);
				return "attacked";
			},
			() =>
			{
				// The second step waits for the battle to end back in the base view, notes whether
				// the battle log was stored, and returns the empty line that stops the host.
				System.Threading.SpinWait.SpinUntil(() => !RootView.Inst.BaseInCombat && Host.InBaseView(), 20000);
				recorded = Context.Root.Exists("battleLog." + battle) != null;
				return "";
			}));
		try
		{
			Assert.Equal(0, Program.Main(new[] { "--status", mF.Server.StatusUrl, "--gateway", mF.Server.GatewayPort.ToString(), "--combat", mF.Server.Combat.Port.ToString(), "--cert", cert }));
		}
		finally
		{
			System.Console.SetIn(input);
			// The test's mGame is set to the current Game.Game.Inst after the host's run, so later
			// calls work on that instance.
			mGame = Game.Game.Inst;
		}
		// The flag set inside the step is checked here, after Main has returned, so the assertion
		// is not raised inside the host's read loop.
		Assert.True(recorded, "the battle played in the running client and it went back to the base");
	}

	[Fact]
	public void TheServersBroadcastPopupShowsItsMessage()
	{
		StartToBaseView();
		mF.Server.Broadcast("Servers restart in 5 minutes", new Dictionary<string, string>());
		GenericPopupDialogController popup = null;
		// The broadcast popup is looked up as any active popup controller under UIRoot rather than
		// by a tag.
		Assert.True(Until(() => (popup = mGame.UIRoot.GetComponentsInChildren<GenericPopupDialogController>(false).FirstOrDefault()) != null));
		Assert.Equal("Message from the servers", popup.Title);
		Assert.Equal("Servers restart in 5 minutes", popup.Body);
	}

	[Fact]
	public void ABanShowsItsTitleTextAndTimeLeft()
	{
		// The next sign-in is refused with a SUSPENDED code carrying JSON; timeleft is in seconds,
		// so 3720 s is 62 minutes, shown at the body check as 1h 2m.
		mF.Server.NextAuthentication = new AuthenticationResponse { authenticated = false, code = "SUSPENDED|{\"timeleft\":3720,\"message\":\"cheating\"}" };
		Start();
		GenericPopupDialogController popup = Popup("SUSPENDED_USER");
		Assert.Equal("Account suspended", popup.Title);
		Assert.Equal("Your account has been suspended. Time left: 1h 2m.\n\ncheating", popup.Body);
		// The ban stops the start before the gateway: the popup has no child objects, there is no
		// gateway node, and the base view is never reached.
		Assert.Equal(0, popup.transform.childCount);
		Assert.Null(GatewayConnection.GetGatewayNodeId());
		Assert.False(RootView.Inst.IsBase());
	}

	/// <summary>The disconnection popup of the type shows, and its button reloads to the base view.</summary>
	private void ThePopupReloadsToTheBaseView(string type, string title)
	{
		// Kept to prove the reload builds a new RootView rather than returning to the old one.
		RootView before = RootView.Inst;
		GenericPopupDialogController popup = Popup(type);
		Assert.Equal(title, popup.Title);
		Assert.False(RootView.Inst.IsBase());
		// The click: NGUI sends its press to the generic event handler (the Game), then the button's.
		mGame.OnPress(true);
		mGame.OnPress(false);
		popup.OnButtonClick("ok");
		// The "ok" click reloads; the wait holds until a different RootView is in the base view.
		Assert.True(Until(() => RootView.Inst != before && Host.InBaseView()));
	}

	[Fact]
	public void ADroppedGatewayShowsTheDisconnectionPopupWhoseButtonReloadsToTheBaseView()
	{
		StartToBaseView();
		mF.Server.DropGatewayConnections();
		ThePopupReloadsToTheBaseView(Game.Game.STANDARD_DISCONNECT_MESSAGE, "Disconnected");
	}

	[Fact]
	public void IdlingPastTheTimeoutShowsTheTimeoutPopupWhoseButtonReloadsToTheBaseView()
	{
		StartToBaseView();
		// Frames of a minute each: past GAME_TIMEOUT since start, with no input.
		for (int i = 0; i < 12 && !mGame.IsDisconnecting; i++)
		{
			// At most 12 one-minute frames (12 minutes, past the 10 named in the reason); the loop
			// stops as soon as the game starts disconnecting.
			Engine.RunFrame(60f);
		}
		Assert.Contains(mGame.PreviousDisconnectionReasons, r => r.Contains("User inactive for 10 minutes"));
		ThePopupReloadsToTheBaseView(Game.Game.GAME_TIMEOUT_MESSAGE, "Are you still there?");
	}

	[Fact]
	public void ANewGuestGetsATokenThatSignsInToTheSamePlayerOnTheNextStart()
	{
		PlayerPrefs.DeleteKey(GUEST_TOKEN);
		try
		{
			// With the key deleted and an empty guest token, the client creates a new guest and
			// stores its token.
			Start(guestToken: string.Empty);
			Assert.True(Until(Host.InBaseView));
			string first = Config.Inst.USER_ID;
			string token = PlayerPrefs.GetString(GUEST_TOKEN);
			// The stored token is 32 lowercase hex characters.
			Assert.Matches("^[0-9a-f]{32}$", token);
			// Ends this run so the next Start is a fresh client that signs in only with the token.
			Dispose();

			Start(guestToken: token);
			Assert.True(Until(Host.InBaseView));
			// The same token gives back the same user id.
			Assert.Equal(first, Config.Inst.USER_ID);
			Dispose();

			// Another guest without a token is another player.
			PlayerPrefs.DeleteKey(GUEST_TOKEN);
			Start(guestToken: string.Empty);
			Assert.True(Until(Host.InBaseView));
			Assert.NotEqual(first, Config.Inst.USER_ID);
			Assert.NotEqual(token, PlayerPrefs.GetString(GUEST_TOKEN));
		}
		finally
		{
			// Cleared here too, so no later test starts with a stored guest token.
			PlayerPrefs.DeleteKey(GUEST_TOKEN);
		}
	}

	[Fact]
	public void ABelvoraLoginSignsInWithTheLoginPagesToken()
	{
		// The player last played with the studio's account: the start logs in with it again.
		PlayerPrefs.SetInt(GameLoginController.PREFS_LOGIN_PREFERENCE, (int)SocialNetwork.BELVORA);
		try
		{
			// A valid-looking guest token is passed so the final check can show the sign-in used
			// the login page's token instead.
			Start(guestToken: "0123456789abcdef0123456789abcdef");
			// While the page waits for the player (no token in its title), the back key reports the
			// close: the login fails, and the handler keeps the view open.
			string page = Config.Inst.SELVAVO_LOGIN_PAGE_URL;
			// The page address is saved and later restored before the retry, so only the first
			// load shows the status page.
			Config.Inst.SetSELVAVOLoginPageUrl(mF.Server.StatusUrl);
			UniWebView view = null;
			// Waits until the web view is attached to the game object and has loaded an address.
			Assert.True(Until(() => (view = mGame.gameObject.GetComponent<UniWebView>()) != null && view.currentUrl != null));
			Engine.PressKey(KeyCode.Escape);
			Assert.True(Until(() => UserFacingErrorMessage.Inst.Message == "accountlink_loginfail"));
			Assert.Contains(mF.Capture.Lines, l => l.Contains("OnWebViewClosed"));
			// After the failed login the same view object stays attached.
			Assert.Same(view, mGame.gameObject.GetComponent<UniWebView>());

			// The message's button tries the same login again: the saved preference, so the open view
			// loads the login page and signs in (a guest retry would not).
			Config.Inst.SetSELVAVOLoginPageUrl(page);
			UserFacingErrorMessage.Inst.PressButton("pre_accept");
			Assert.True(Until(Host.InBaseView));
			Assert.StartsWith(page, view.currentUrl);
			// Once signed in, the web view component is gone from the game object.
			Assert.Null(mGame.gameObject.GetComponent<UniWebView>());
			Assert.Equal(SocialNetwork.BELVORA, Config.Inst.SOCIAL_NETWORK);
			Assert.Equal("access_token", Config.Inst.AUTH_TYPE);
			Assert.Matches("^[0-9a-f]{32}$", Config.Inst.AUTH_DATA);
			Assert.NotEqual("0123456789abcdef0123456789abcdef", Config.Inst.AUTH_DATA);
		}
		finally
		{
			PlayerPrefs.DeleteKey(GameLoginController.PREFS_LOGIN_PREFERENCE);
		}
	}

	[Fact]
	public void EscapeOnTheMaintenanceScreenQuits()
	{
		// Single quotes are swapped for double quotes so the JSON literal stays readable in C#.
		mF.Server.StatusJson = "{'maintenance':true,'maintenanceData':{'type':'maint_sched','startTime':1000,'endTime':2000,'url':'http://127.0.0.1/more'},'minVersion':'v1.v1','gatewaySSL':'127.0.0.1','gatewaySSLHost':'localhost'}".Replace('\'', '"');
		Start();
		Assert.True(Until(() => mGame.UIRoot.GetComponentsInChildren<MaintenanceScreenController>(false).Length > 0));
		// One frame with no key pressed shows that the maintenance screen alone does not request a
		// quit.
		Engine.RunFrame(Host.FRAME_SECONDS);
		Assert.False(Application.quitRequested);

		Engine.PressKey(KeyCode.Escape);
		Engine.RunFrame(Host.FRAME_SECONDS);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void EscapeOnTheCheckTheConnectionMessageQuits()
	{
		// FreePort gives a port nothing listens on, so the status request fails and the connection
		// message appears.
		Start("http://127.0.0.1:" + server::GameServer.StandInServer.FreePort() + "/status");
		Assert.True(Until(() => UserFacingErrorMessage.Inst.Message == "pre_check_internet"));
		Engine.PressKey(KeyCode.Escape);
		Engine.RunFrame(Host.FRAME_SECONDS);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ADialogOpenedByItsTagHasItsWidgetsAndSetsUp()
	{
		StartToBaseView();
		// Counts the "Setting up dialog" log lines before opening, so the final check shows
		// opening added none.
		int failures = mF.Capture.Lines.Count(l => l.Contains("Setting up dialog"));
		GameEventManager.Inst.SpawnReleaseNotes("-1");
		GameObject dialog = null;
		Assert.True(Until(() => (dialog = UIManager.Inst.FindOpenDialog(DialogTags.WHATS_NEW_DIALOG)) != null));
		Assert.NotNull(dialog.GetComponent<WhatsNewController>());
		// The prefab's widgets include a UITexture named mImage, found even if inactive.
		Assert.Contains(dialog.GetComponentsInChildren<UITexture>(true), t => t.gameObject.name == "mImage");
		// The controller fills the dialog's Context with the note's name.
		Assert.True(Until(() => Context.Root["dialog.whatsnew.name"] as string == "Note 3"));
		Assert.Equal(failures, mF.Capture.Lines.Count(l => l.Contains("Setting up dialog")));
	}

	[Fact]
	public void AStoredValueExistsAndNothingIsFoundBelowIt()
	{
		// Values are set under a scratch path and cleared at the end so other tests do not see
		// them.
		Context player = Context.Root.Get("instances.base.exists_test");
		player["protection"] = 3600;
		Assert.NotNull(player.Exists("protection"));
		Assert.NotNull(Context.Root.Exists("instances.base.exists_test.protection"));
		// A path that goes below a stored value, like one naming an unset key, finds nothing.
		Assert.Null(Context.Root.Exists("instances.base.exists_test.protection.left"));
		Assert.Null(player.Exists("shield"));
		Context.Root.ClearData("instances.base.exists_test");
	}

	[Fact]
	public void ANamedRootThatComesToIncludeItsParentsIsFoundUnderItsNewName()
	{
		// A fresh registry, so the lookups see only the objects made here.
		ScriptIDRegistry.RecreateSingleton();
		GameObject parentObject = new GameObject("hud");
		parentObject.AddComponent<ScriptIDRoot>().RootName = "base";
		GameObject childObject = new GameObject("panel");
		childObject.transform.SetParent(parentObject.transform);
		ScriptIDRoot child = childObject.AddComponent<ScriptIDRoot>();
		child.RootName = "panel";

		// Turned on after the child registered as "panel": it is then found only under
		// "base.panel", the parent root's name joined with a dot.
		child.IncludesParentsInPath = true;
		Assert.Empty(ScriptIDRegistry.Inst.GetObjects("panel"));
		Assert.Contains(childObject, ScriptIDRegistry.Inst.GetObjects("base.panel"));
		// Destroying the parent also removes the child object made for this test.
		UnityEngine.Object.Destroy(parentObject);
	}
}
