/*
 * Tests drive UserAccountManager's login calls and AccountLinkingController against the server
 * that the CommsFixture runs. The constructor rebuilds the manager singleton and points Config at
 * the fixture's gateway port on loopback, so each test starts with no kept logins and no saved
 * guest token. Logins report through Answer into mAnswers. Logins that answer before they return
 * are read with Login, and web logins are driven frame by frame with Frames until an answer
 * arrives. The linking tests open their own GameServiceProvider with SignIn, pump it with Until,
 * and set RootView's FrameworkComms on it before the controller sends anything.
 */
extern alias server;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading;
using com.belvora.net.proto;
using Game;
using Game.Accounts;
using Game.Comms;
using Game.Comms.Framework;
using Game.Entity;
using server::GameServer;
using Lib.Core.Utils;
using UnityEngine;
using Xunit;
using LoginData = Game.Accounts.UserAccountManager.LoginData;
using LoginResult = Game.Accounts.UserAccountManager.LoginResult;
using LoginState = Game.Accounts.UserAccountManager.LoginState;

/// <summary>
/// UserAccountManager as the program has it (one for the run, made anew here for each test as a
/// reload does) and AccountLinkingController against the server stand-in.
/// </summary>
[Collection("Engine")]
public class LibAccountsTests : IClassFixture<CommsFixture>
{
	private readonly CommsFixture mF;
	/// <summary>
	/// Every answer any login or login-changed listener delivers, in arrival order. It is only
	/// appended to, so tests can index the answer a given call produced.
	/// </summary>
	private readonly List<KeyValuePair<LoginData, LoginResult>> mAnswers = new List<KeyValuePair<LoginData, LoginResult>>();

	public LibAccountsTests(CommsFixture fixture)
	{
		mF = fixture;
		// The singleton is rebuilt before the guest token is cleared, so the clear acts on the new
		// manager and removes the "GuestToken" PlayerPrefs key an earlier test may have left.
		Singleton<UserAccountManager>.RecreateSingleton();
		UserAccountManager.Inst.ClearGuestToken();
		// With NONE as the configured network and the default user id, a NONE login signs in with
		// Config.USER_ID, which NoAuthLoginSignsInWithConfigsUserId checks.
		Config.Inst.SetPlayerIdentity(SocialNetwork.NONE, null, Config.USER_ID_LOCAL_DEFAULT);
		Config.Inst.SetGatewaySSL_IP_Hostname("127.0.0.1", "localhost");
		// SignIn reads these hostname, IP and port settings back from Config, so the gateway links
		// it opens reach the fixture's server.
		Config.Inst.GATEWAY_SERVER_PORTS_SSL = new[] { mF.Server.GatewayPort };
	}

	/// <summary>
	/// Has the login callback's shape, so it serves both as a login's callback and as a
	/// login-changed listener.
	/// </summary>
	private void Answer(LoginData data, LoginResult result)
	{
		mAnswers.Add(new KeyValuePair<LoginData, LoginResult>(data, result));
	}

	/// <summary>
	/// Only for logins that answer before returning. The assertion requires exactly one new answer,
	/// so a login that answers later, or answers twice, fails here instead of returning the wrong
	/// entry.
	/// </summary>
	private KeyValuePair<LoginData, LoginResult> Login(SocialNetwork network)
	{
		int before = mAnswers.Count;
		UserAccountManager.Inst.Login(network, Answer);
		Assert.Equal(before + 1, mAnswers.Count);
		return mAnswers[before];
	}

	/// <summary>
	/// done is checked before each step, so step may never run. A step is followed by a 5 ms sleep,
	/// and the test fails once 5000 ms have passed without done turning true.
	/// </summary>
	private static void Until(Func<bool> done, System.Action step)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
			step();
			Thread.Sleep(5);
		}
	}

	private static void Frames(Func<bool> done)
	{
		// Web logins move on only as engine frames run, so each step is one frame of 0.02 s.
		Until(done, () => Engine.RunFrame(0.02f));
	}

	[Fact]
	public void AGuestLoginCarriesTheSavedGuestTokenUntilItIsCleared()
	{
		KeyValuePair<LoginData, LoginResult> first = Login(SocialNetwork.GUEST);
		Assert.Equal(LoginResult.Success, first.Value);
		// With no saved token the first guest login sends an empty authData with authType
		// "guestid".
		Assert.Equal("", first.Key.authData);
		Assert.Equal("guestid", first.Key.authType);

		UserAccountManager.Inst.SaveGuestToken("5f3a");
		Assert.Equal("5f3a", PlayerPrefs.GetString("GuestToken"));
		// The first guest login is still kept as LoggedIn and would be reused, so a full login is
		// forced for the saved token to be sent.
		UserAccountManager.Inst.ForceFullLoginOnNextAttempt_GUEST();
		Assert.Equal("5f3a", Login(SocialNetwork.GUEST).Key.authData);

		UserAccountManager.Inst.ClearGuestToken();
		Assert.False(PlayerPrefs.HasKey("GuestToken"));
		UserAccountManager.Inst.ForceFullLoginOnNextAttempt_GUEST();
		// Once the key is cleared, a forced full login sends an empty token again.
		Assert.Equal("", Login(SocialNetwork.GUEST).Key.authData);
	}

	[Fact]
	public void NoAuthLoginSignsInWithConfigsUserId()
	{
		KeyValuePair<LoginData, LoginResult> answer = Login(SocialNetwork.NONE);
		Assert.Equal(LoginResult.Success, answer.Value);
		Assert.Equal(Config.Inst.USER_ID, answer.Key.authData);
		Assert.Equal(LoginState.LoggedIn, answer.Key.loginState);
	}

	[Fact]
	public void TheWebLoginTakesItsTokenFromTheLoginPagesTitle()
	{
		Config.Inst.SetSELVAVOLoginPageUrl(mF.Server.LoginPageUrl + "?response_type=token&display=page");
		UserAccountManager.Inst.Login(SocialNetwork.BELVORA, Answer);
		// The login is still busy here because its answer comes only after the page loads over
		// later frames.
		Assert.True(UserAccountManager.Inst.LoginInProcess);
		Frames(() => mAnswers.Count == 1);

		Assert.Equal(LoginResult.Success, mAnswers[0].Value);
		Assert.Equal("access_token", mAnswers[0].Key.authType);
		Assert.Matches("^[0-9a-f]{32}$", mAnswers[0].Key.authData);
		// After a successful web login no UniWebView component is left on the game object.
		Assert.Null(mF.TheGame.gameObject.GetComponent<UniWebView>());
	}

	[Fact]
	public void AWebLoginPageTitleThatIsNotAHexTokenGivesNoToken()
	{
		// CANCEL, as the page shows when the player cancels, fails the login.
		mF.Server.LoginCancelled = true;
		// The fixture's server is shared by the whole class, so LoginCancelled is reset in finally
		// even if the wait times out. Otherwise every later web login would be cancelled.
		try
		{
			Config.Inst.SetSELVAVOLoginPageUrl(mF.Server.LoginPageUrl);
			UserAccountManager.Inst.Login(SocialNetwork.BELVORA, Answer);
			Frames(() => mAnswers.Count == 1);
		}
		finally
		{
			mF.Server.LoginCancelled = false;
		}
		Assert.Equal(LoginResult.Failed, mAnswers[0].Value);
		Assert.NotEqual(LoginState.LoggedIn, mAnswers[0].Key.loginState);

		// Any other title leaves the view open and the login waiting for the page to change.
		UserAccountManager.Inst.LogoutOfAccountType(SocialNetwork.BELVORA);
		Config.Inst.SetSELVAVOLoginPageUrl(mF.Server.StatusUrl);
		UserAccountManager.Inst.Login(SocialNetwork.BELVORA, Answer);
		// The view is read right after Login, so Login adds the UniWebView component before it
		// returns.
		UniWebView view = mF.TheGame.gameObject.GetComponent<UniWebView>();
		// Waits until the page has loaded. Even then there is still only the first test's answer,
		// and the login stays busy.
		Frames(() => view.currentUrl != null);
		Assert.Single(mAnswers);
		Assert.True(UserAccountManager.Inst.LoginInProcess);
		// The waiting login never ends on its own, so the view is destroyed here. The next test
		// rebuilds the manager.
		UnityEngine.Object.Destroy(view);
	}

	[Fact]
	public void FacebookAndGameServiceLoginsFailWhileNobodyIsSignedIn()
	{
		Assert.Equal(LoginResult.Failed, Login(SocialNetwork.FACEBOOK).Value);
		Assert.Equal(LoginResult.Failed, Login(SocialNetwork.GAMECENTER).Value);
		// These failures are answered before Login returns and leave no login busy.
		Assert.False(UserAccountManager.Inst.LoginInProcess);

		// With the game service as the configured network, its failure goes to the login-changed
		// listeners and to the login's caller as Error, and the login ends.
		Config.Inst.SetPlayerIdentity(SocialNetwork.GAMECENTER, null, null);
		UserAccountManager.Inst.SubscribeToLoginChangedEvents(Answer);
		UserAccountManager.Inst.Login(SocialNetwork.GAMECENTER, Answer);
		// Answer receives both the listener's and the caller's Error, so two GAMECENTER Error
		// entries are counted.
		Assert.Equal(2, mAnswers.FindAll(a => a.Value == LoginResult.Error && a.Key.socialNetwork == SocialNetwork.GAMECENTER).Count);
		Assert.False(UserAccountManager.Inst.LoginInProcess);
	}

	[Fact]
	public void LogoutAndDisablingChangeWhatTheNextLoginGives()
	{
		UserAccountManager m = UserAccountManager.Inst;
		m.SaveGuestToken("a1");
		Login(SocialNetwork.GUEST);
		// "b2" is saved while the "a1" login is still kept, so the next login reuses "a1" and does
		// not read the new token.
		m.SaveGuestToken("b2");
		// Still signed in: the login's data is kept.
		Assert.Equal("a1", Login(SocialNetwork.GUEST).Key.authData);

		m.LogoutOfAccountType(SocialNetwork.GUEST);
		Assert.Equal(LoginState.LoggedOut, m.GetLoginData(SocialNetwork.GUEST).loginState);
		// After the logout the kept data is gone, so the login reads the saved "b2".
		Assert.Equal("b2", Login(SocialNetwork.GUEST).Key.authData);

		m.DisableNetwork(SocialNetwork.GUEST);
		Assert.True(m.IsNetworkDisabled(SocialNetwork.GUEST));
		Assert.Equal(LoginResult.Failed, Login(SocialNetwork.GUEST).Value);
		Assert.Equal(LoginState.Disabled, m.GetLoginData(SocialNetwork.GUEST).loginState);
		Assert.False(m.IsNetworkDisabled(SocialNetwork.NONE));
		// GOOGLE is reported disabled even though nothing here disabled it, while NONE is not.
		Assert.True(m.IsNetworkDisabled(SocialNetwork.GOOGLE));

		// Logging out of a network that was never signed in, or one with no logout of its own.
		m.LogoutOfAccountType(SocialNetwork.FACEBOOK);
		m.LogoutOfAccountType(SocialNetwork.NONE);
		Assert.Equal(LoginState.LoggedOut, m.GetLoginData(SocialNetwork.FACEBOOK).loginState);
		// Logging out of a network with no login, or of NONE, still leaves its state as LoggedOut.
		Assert.Equal(LoginState.LoggedOut, m.GetLoginData(SocialNetwork.NONE).loginState);
	}

	[Fact]
	public void ALoginWhileOneIsBusyAnswersBusyToItsOwnCallerAndTheFirstCallerGetsItsResult()
	{
		UserAccountManager m = UserAccountManager.Inst;
		bool firstAnswered = false;
		// Google's login is finished by the platform's callback, so it stays busy until then.
		m.Login(SocialNetwork.GOOGLE, (d, r) => firstAnswered = true);
		// The GOOGLE login stays busy until OnGoogleLogin is called.
		Assert.True(m.LoginInProcess);

		KeyValuePair<LoginData, LoginResult> second = Login(SocialNetwork.GUEST);
		Assert.Equal(LoginResult.Busy, second.Value);
		Assert.Equal(SocialNetwork.GUEST, second.Key.socialNetwork);
		// The GUEST login gets Busy, carrying GUEST data, before Login returns, and the GOOGLE
		// login is still busy afterwards.
		Assert.True(m.LoginInProcess);

		// Delivering the token ends the busy login: the first callback runs and the kept GOOGLE
		// data holds the token with authType "id_token".
		m.OnGoogleLogin("google-token");
		Assert.True(firstAnswered);
		Assert.Equal("google-token", m.GetLoginData(SocialNetwork.GOOGLE).authData);
		Assert.Equal("id_token", m.GetLoginData(SocialNetwork.GOOGLE).authType);

		// A refresh asked for while a login is busy fails that login's caller.
		m.Login(SocialNetwork.STEAM, Answer);
		Assert.True(m.LoginInProcess);
		m.RequestRefreshToken(SocialNetwork.GUEST, (d, r) => Assert.Fail("refresh callback called"));
		// The refresh's own callback never runs. Instead the busy STEAM login's caller (Answer)
		// receives Failed, and the data it carries is for GUEST, the network the refresh asked
		// for.
		Assert.Equal(LoginResult.Failed, mAnswers[mAnswers.Count - 1].Value);
		Assert.Equal(SocialNetwork.GUEST, mAnswers[mAnswers.Count - 1].Key.socialNetwork);
	}

	[Fact]
	public void AKeptLoginIsReusedForHalfAnHourThenLoggedInAgain()
	{
		UserAccountManager m = UserAccountManager.Inst;
		m.SaveGuestToken("fresh");
		// now is in seconds, like lastLoginTime. Each case sets lastLoginTime to now minus its
		// age.
		long now = OSTime.GetUTCTime();
		// Seconds since the kept login, and whether the login runs again.
		long[] ages = { 1790, 1810, -60 };
		// Traced: an age of 1790 s is within the reuse window and returns "kept". An age of 1810 s
		// is past it and logs in again with the saved "fresh". An age of -60 puts lastLoginTime in
		// the future, and that also logs in again.
		bool[] again = { false, true, true };
		for (int i = 0; i < ages.Length; i++)
		{
			LoginData kept = new LoginData();
			kept.socialNetwork = SocialNetwork.GUEST;
			kept.loginState = LoginState.LoggedIn;
			kept.authType = "guestid";
			kept.authData = "kept";
			kept.lastLoginTime = now - ages[i];
			m.SetLoginData(SocialNetwork.GUEST, kept);

			KeyValuePair<LoginData, LoginResult> answer = Login(SocialNetwork.GUEST);
			Assert.Equal(LoginResult.Success, answer.Value);
			Assert.Equal(again[i] ? "fresh" : "kept", answer.Key.authData);
		}
	}

	/// <summary>
	/// The order matches the labels array in TheNameMappingsMapEachNetworkBothWays index by index.
	/// </summary>
	private static readonly SocialNetwork[] sNetworks =
	{
		SocialNetwork.FACEBOOK, SocialNetwork.GOOGLE, SocialNetwork.STEAM, SocialNetwork.GUEST,
		SocialNetwork.GAMECENTER, SocialNetwork.BELVORA, SocialNetwork.NONE, SocialNetwork.MOCK
	};

	[Fact]
	public void TheNameMappingsMapEachNetworkBothWays()
	{
		string[] labels = { "FACEBOOK", "GOOGLE", "STEAM", "GUEST", "GAMECENTER", "BELVORA", "NONE", "MOCK" };
		for (int i = 0; i < sNetworks.Length; i++)
		{
			Assert.Equal(labels[i], UserAccountManager.GetHumanReadableSocialNetwork(sNetworks[i]));
			Assert.Equal(sNetworks[i], UserAccountManager.ReadableStringToSocialNetwork(labels[i]));
		}
		// Only these five networks are given framework strings here. GUEST, NONE and MOCK are not
		// mapped from one.
		string[] framework = { "fbid", "gpid", "stid", "gcid", "kxid" };
		SocialNetwork[] frameworkNetworks = { SocialNetwork.FACEBOOK, SocialNetwork.GOOGLE, SocialNetwork.STEAM, SocialNetwork.GAMECENTER, SocialNetwork.BELVORA };
		for (int i = 0; i < framework.Length; i++)
		{
			Assert.Equal(frameworkNetworks[i], UserAccountManager.FrameworkStringToSocialNetwork(framework[i]));
		}
		Assert.Equal("[/s.FACEBOOK]", UserAccountManager.SocialNetworkToLocalisedKey(SocialNetwork.FACEBOOK));
		Assert.Equal("[/s.GOOGLE]", UserAccountManager.SocialNetworkToLocalisedKey(SocialNetwork.GOOGLE));
	}

	[Fact]
	public void UnknownNetworkNamesMapToNoneAndAnUnknownNetworkHasNoName()
	{
		Assert.Equal(SocialNetwork.NONE, UserAccountManager.ReadableStringToSocialNetwork("TWITTER"));
		Assert.Equal(SocialNetwork.NONE, UserAccountManager.ReadableStringToSocialNetwork(null));
		// Lowercase "facebook" gives NONE, so readable names are matched case-sensitively. A null
		// name also gives NONE without throwing.
		Assert.Equal(SocialNetwork.NONE, UserAccountManager.ReadableStringToSocialNetwork("facebook"));
		Assert.Equal(SocialNetwork.NONE, UserAccountManager.FrameworkStringToSocialNetwork("twid"));
		Assert.Equal(SocialNetwork.NONE, UserAccountManager.FrameworkStringToSocialNetwork("FACEBOOK"));
		Assert.Equal("", UserAccountManager.GetHumanReadableSocialNetwork((SocialNetwork)99));
		// An out-of-range value gives an empty name, and the fixture's capture holds an entry
		// keyed with the method name and the value.
		Assert.True(mF.Capture.Has("GetHumanReadableSocialNetwork.99"));
	}

	/// <summary>As Game.cs: a gateway link signed in with the login, and the framework link on it.</summary>
	private static GameServiceProvider SignIn(SocialNetwork network, string authType, string authData, out string playerId)
	{
		Config config = Config.Inst;
		GameServiceProvider gsp = new GameServiceProvider();
		string id = null;
		// Both handlers are attached before Connect, so the first connection change is not missed.
		// Authenticate is sent on each change, with GUEST first and the requested network second.
		// Until then pumps Update until OnAuthenticated sets the player id.
		gsp.OnAuthenticated += r => id = r.playerid;
		gsp.OnConnectionChanged += c => gsp.Authenticate(SocialNetwork.GUEST, network, authType, authData, config.CLIENT_IP);
		gsp.Connect(config.GATEWAY_SERVER_HOSTNAME_SSL, config.GATEWAY_SERVER_IP_SSL, config.GATEWAY_SERVER_PORTS_SSL);
		Until(() => id != null, gsp.Update);
		playerId = id;
		return gsp;
	}

	private static void SignOut(GameServiceProvider gsp)
	{
		// The flag is set before Dispose, so the disconnect that Dispose causes is marked as the
		// user's own.
		gsp.UserTriggeredDisconnect = true;
		gsp.Dispose();
	}

	[Fact]
	public void AccountLinkingComparesTheSavesThenLinksTheLoginToTheKeptAccount()
	{
		// The same token is used to create the FACEBOOK account, to compare saves, to link, and to
		// sign in again at the end, so each step refers to one account.
		string fbToken = Guid.NewGuid().ToString("N");
		string guestId, facebookId;
		// This first sign-in creates the FACEBOOK account. Only its id is kept, and the link is
		// closed at once.
		SignOut(SignIn(SocialNetwork.FACEBOOK, "access_token", fbToken, out facebookId));
		GameServiceProvider gsp = SignIn(SocialNetwork.GUEST, "guestid", Guid.NewGuid().ToString("N"), out guestId);
		// The player id is set to the guest account, so the comparison marks the guest save as the
		// local account.
		Config.Inst.SetPlayerId(guestId);
		// The controller sends through RootView's FrameworkComms, so it must be set on the
		// signed-in link before any request.
		RootView.Inst.FrameworkComms = new FrameworkGatewayConnection(gsp);

		AccountLinkingController linking = new AccountLinkingController();
		List<AccountLinkingController.AccountBaseData> saves = null;
		linking.OnBaseComparisonReceived = s => saves = s;
		linking.GetBaseComparison("fbid", "access_token", fbToken);
		Until(() => saves != null, gsp.Update);
		Assert.Equal(2, saves.Count);
		AccountLinkingController.AccountBaseData local = saves.Find(s => s.isLocalAccount);
		AccountLinkingController.AccountBaseData other = saves.Find(s => !s.isLocalAccount);
		Assert.Equal(int.Parse(guestId), local.id);
		Assert.Equal(int.Parse(facebookId), other.id);
		// The server names the FACEBOOK account's save "Player " followed by its id.
		Assert.Equal("Player " + facebookId, other.name);

		FrameworkResponse linked = null;
		linking.OnAccountLinkComplete = r => linked = r;
		linking.OnError = (key, text) => Assert.Fail(text);
		// Links the FACEBOOK login to the guest account. After that, signing in with the same
		// token returns guestId.
		linking.StartAccountLinking(guestId, "fbid", "access_token", fbToken);
		Until(() => linked != null, gsp.Update);
		Assert.True(linked.Successful);
		RootView.Inst.FrameworkComms.Dispose();
		SignOut(gsp);

		// The Facebook login now signs in to the kept account.
		string now;
		SignOut(SignIn(SocialNetwork.FACEBOOK, "access_token", fbToken, out now));
		Assert.Equal(guestId, now);
	}

	[Fact]
	public void LinkingToAnAccountThatIsNeitherOfTheTwoGivesTheIdConflictError()
	{
		string guestId;
		GameServiceProvider gsp = SignIn(SocialNetwork.GUEST, "guestid", Guid.NewGuid().ToString("N"), out guestId);
		RootView.Inst.FrameworkComms = new FrameworkGatewayConnection(gsp);
		AccountLinkingController linking = new AccountLinkingController();
		List<string> errors = new List<string>();
		FrameworkResponse linked = null;
		linking.OnError = (key, text) => errors.Add(key + " " + text);
		linking.OnAccountLinkComplete = r => linked = r;

		// The id 999999 matches neither signed-in account.
		linking.StartAccountLinking("999999", "fbid", "access_token", Guid.NewGuid().ToString("N"));
		Until(() => linked != null, gsp.Update);

		Assert.False(linked.Successful);
		// OnError is called exactly once, with key "[/s.accountlink_id_conflict]" and text
		// "Account Link Failed: " followed by the response data, joined here with a space.
		Assert.Equal("[/s.accountlink_id_conflict] Account Link Failed: " + linked.Data, Assert.Single(errors));
		Assert.Contains("999999", linked.Data);
		RootView.Inst.FrameworkComms.Dispose();
		SignOut(gsp);
	}

	[Fact]
	public void ParseBaseDataFromJSONReadsEachSaveWithItsDefaults()
	{
		// Player id 1000 is what makes the first save the local one.
		Config.Inst.SetPlayerId("1000");
		List<AccountLinkingController.AccountBaseData> saves = AccountLinkingController.ParseBaseDataFromJSON(
			"{\"1000\":{\"nickname\":\"PlayerOne\",\"level\":0,\"planetId\":50,\"totalCoins\":50}," +
			"\"10077\":{\"totalCoins\":2790},\"10078\":\"not a save\"}");

		// The "10078" entry has a string value instead of an object, so it is skipped and two
		// saves remain, in the JSON's order.
		Assert.Equal(2, saves.Count);
		Assert.Equal(1000, saves[0].id);
		Assert.Equal("PlayerOne", saves[0].name);
		Assert.Equal(50, saves[0].planetId);
		Assert.False(saves[0].freshAccount);
		Assert.True(saves[0].isLocalAccount);

		Assert.Equal(10077, saves[1].id);
		// A save with only totalCoins gets name "No name received", level -1 and planetId 0, and
		// is marked fresh.
		Assert.Equal("No name received", saves[1].name);
		Assert.Equal(-1, saves[1].level);
		Assert.Equal(0, saves[1].planetId);
		Assert.Equal(2790, saves[1].totalCoins);
		Assert.True(saves[1].freshAccount);
		Assert.False(saves[1].isLocalAccount);

		// A JSON array and text that is not JSON both give an empty list, not an exception.
		Assert.Empty(AccountLinkingController.ParseBaseDataFromJSON("[1,2]"));
		Assert.Empty(AccountLinkingController.ParseBaseDataFromJSON("not json"));
	}
}
