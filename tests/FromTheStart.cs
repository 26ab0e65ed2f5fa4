extern alias server;
using System;
using Game;
using Game.Accounts;
using Game.Comms;
using Game.Entity;
using Game.UIControllers;
using GameHost;
using Lib.Core.Utils;
using Lib.Engine.Entity.UI.UIManagement;
using server::GameServer;
using UnityEngine;
using Xunit;

// The program as host/ starts it (its scene, SetPlayerInfo, StartPreInit, frames), against the
// in-process server stand-in, on what 001_Lib/Resources ships. A test class of jobs from the start
// derives from this: each test has a scene of its own and leaves a new, not yet started Game behind.
[Collection("Engine")]
public abstract class FromTheStart : IClassFixture<CommsFixture>, IDisposable
{
	protected readonly CommsFixture mF;
	private readonly string mOldDataPath = Application.dataPath;
	protected Game.Game mGame;

	protected FromTheStart(CommsFixture fixture)
	{
		mF = fixture;
		Singleton<RootView>.RecreateSingleton();
		Singleton<UIManager>.RecreateSingleton();
		Singleton<GameEventManager>.RecreateSingleton();
		Singleton<UserFacingErrorMessage>.RecreateSingleton();
		Singleton<UserAccountManager>.RecreateSingleton();
		Singleton<GameLoginController>.RecreateSingleton();
		GatewayConnection.ClearGatewayNodeId();
		PlayerPrefs.DeleteKey("game.locale");
	}

	public virtual void Dispose()
	{
		mF.Server.StatusJson = new StandInServer().StatusJson;
		mF.Server.NextAuthentication = null;
		if (mGame != null)
		{
			Engine.Quit();
			Host.RunUntil(() => !mGame.IsDisconnecting, 5);
			UnityEngine.Object.Destroy(mGame.UIRoot);
			UnityEngine.Object.Destroy(mGame.EntityGameObjectRoot);
			UnityEngine.Object.Destroy(mGame.LoadingScreen.gameObject);
			UnityEngine.Object.Destroy(mGame.gameObject);
		}
		Application.dataPath = mOldDataPath;
		Application.quitRequested = false;
		CommsFixture.NewGame();
	}

	/// <summary>Starts the program as host/ does, with a new guest token unless one is given.</summary>
	protected void Start(string statusUrl = null, string guestToken = null)
	{
		mGame = Host.CreateScene(Host.FindDataPath());
		Host.Start(mGame, Host.LaunchParameters(statusUrl ?? mF.Server.StatusUrl, mF.Server.GatewayPort, mF.Server.Combat.Port, guestToken ?? Guid.NewGuid().ToString("N")), mF.Server.GatewayPort, null);
	}

	/// <summary>Starts the program and runs frames until the base view is up.</summary>
	protected void StartToBaseView()
	{
		Start();
		Assert.True(Until(Host.InBaseView));
	}

	/// <summary>Runs frames until done says so; false after 20 seconds.</summary>
	protected static bool Until(Func<bool> done)
	{
		return Host.RunUntil(done, 20);
	}
}
