extern alias server;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Game;
using Game.Accounts;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Controllers.Combat;
using Game.Controllers.Managers;
using Game.Entity;
using Game.Entity.Combat;
using Game.UIControllers.Common.MultiStateButton;
using Game.UIControllers.PersistentBaseHUD;
using Game.Utils;
using game.combat.comms;
using GameHost;
using Lib.Core.Utils;
using Lib.Engine.Descriptor;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using Lib.Engine.Graphics;
using Lib.Engine.Graphics.Fx;
using server::GameServer;
using UIControllers.PersistentBaseHUD.Components.Desktop;
using UnityEngine;
using Xunit;

// The jobs of battles from the program's start: the stand-in attacks the player's base, the
// battle is fought in the combat view from the combat server stand-in's states and ends back in
// the base view with its result; a combat server that stops answering; what the states drive.
public class FromStartCombatTests : FromTheStart
{
	public FromStartCombatTests(CommsFixture fixture) : base(fixture)
	{
		// A new process's graphics, descriptors, atlas manifest and sign-in, not those other test
		// classes left (loaded from Resources folders of their own, a login still running).
		Singleton<UserAccountManager>.RecreateSingleton();
		Singleton<DescrManager>.RecreateSingleton();
		Singleton<Gfx>.RecreateSingleton();
		Singleton<GfxQualitySettings>.RecreateSingleton();
		Singleton<AtlasManifestLoader>.RecreateSingleton();
		// Battle time as the stand-in keeps it: a state every 200 ms.
		mF.Server.Combat.TickMillis = 200;
	}

	public override void Dispose()
	{
		mF.Server.Combat.Answering = true;
		base.Dispose();
	}

	/// <summary>The stand-in attacks the player's base; runs until the combat view shows its ships.</summary>
	private CombatController Attack(string attackers, string defenders, out string battleId)
	{
		battleId = mF.Server.AttackBase(Config.Inst.USER_ID, attackers, defenders);
		RootView root = RootView.Inst;
		int ships = attackers.Split(',').Length + defenders.Split(',').Length;
		Assert.True(Until(() => root.CurrentView is CombatView && ((CombatView)root.CurrentView).Ships.Count == ships));
		Assert.Equal(RootView.ViewType.BaseCombat, root.CurrentViewType);
		Assert.True(root.BaseInCombat);
		return root.CombatControl;
	}

	/// <summary>Whether an effect of that descriptor is live in the FxManager.</summary>
	private static bool Fx(string name)
	{
		List<FxObject> objects = (List<FxObject>)typeof(FxManager).GetField("mObjects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Gfx.Inst.FxManager);
		return objects.Exists(o => o.Params != null && o.Params.Name == name && (o.Flags & FxObject.Flag.Dead) == 0);
	}

	/// <summary>The first of the values that is above the one before it, -1 for none.</summary>
	private static int Rise(List<float> values)
	{
		for (int i = 1; i < values.Count; i++)
		{
			if (values[i] > values[i - 1]) return i;
		}
		return -1;
	}

	[Fact]
	public void AnAttackOnTheBaseIsFoughtInTheCombatViewAndEndsBackInTheBaseWithItsResult()
	{
		List<string> exceptions = new List<string>();
		int thread = Environment.CurrentManagedThreadId;
		Application.LogCallback logged = (text, stack, type) =>
		{
			if (type == LogType.Exception && Environment.CurrentManagedThreadId == thread) exceptions.Add(text + stack);
		};
		Application.logMessageReceived += logged;
		StartToBaseView();
		string me = Config.Inst.USER_ID;

		string first;
		CombatController combat = Attack("raider", "frigate,frigate", out first);
		List<CombatShipController> ships = combat.Ships;
		CombatView view = (CombatView)RootView.Inst.CurrentView;
		// The protected base's button keeps its protection look, inactive, in the combat view.
		DesktopBottomRightController bottomRight = RootView.Inst.HudController.GetComponentsByAnchor(BaseHudController.AnchorPoint.BottomRight).OfType<DesktopBottomRightController>().Single();
		Assert.Equal("protected-normal", LibHudTests.Field<MultiStateButton>(bottomRight, "BaseButton").CurrentState);
		// Each ship warps in from 5000 behind its place (the raider faces +x, the frigates -x) with
		// its warp effect, and ends its warp at its place, a second (30 frames) after it first moves.
		Dictionary<CombatShipController, Vector2> warpedTo = new Dictionary<CombatShipController, Vector2>();
		Dictionary<CombatShipController, int> moved = new Dictionary<CombatShipController, int>(), warpFrames = new Dictionary<CombatShipController, int>();
		ships.ForEach(s => s.OnShipWarpEnd += () => { warpedTo[s] = s.Position; warpFrames[s] = Time.frameCount - moved[s]; });
		Assert.True(Until(() => ships.TrueForAll(s => s.IsWrapping)), "the ships warp");
		Assert.Equal(new[] { -5500f, 5500f, 5500f }, ships.Select(s => s.Position.x));
		Assert.All(view.Ships, s => Assert.Equal("warp", Gfx.Inst.FxManager.GetFxObjectInternalId(s.WarpFx).Params.Name));
		uint[] warps = view.Ships.Select(s => s.WarpFx).ToArray();
		Assert.True(Until(() =>
		{
			ships.ForEach(s => { if (!moved.ContainsKey(s) && Math.Abs(s.Position.x) < 5500f) moved[s] = Time.frameCount; });
			return warpedTo.Count == 3 && warps.All(id => Gfx.Inst.FxManager.GetFxObjectInternalId(id) == null);
		}), "the warps end");
		Assert.All(warpFrames.Values, frames => Assert.InRange(frames, 30, 32));
		Assert.Equal(new[] { new Vector2(-500f, 0f), new Vector2(500f, 0f), new Vector2(500f, 100f) }, ships.Select(s => warpedTo[s]));
		// Fought at the base: its headquarters, factory and mine stand at their cells.
		Assert.Equal(CombatType.Fleet2Base, combat.BattleType);
		Assert.Equal(0, Context.Root[CombatController.BATTLE_SETUP_DATA_CONTEXT_STR + ".isFvF"]);
		Assert.Equal(1, Context.Root[CombatController.BATTLE_SETUP_DATA_CONTEXT_STR + ".isBaseDef"]);
		Assert.True(Until(() => view.Modules.Count == 3), "the modules show");
		Assert.Equal("GameAssets/Planets/Terran01", Gfx.Inst.GetViewport("backgroundPlanet").Root.transform.GetChild(0).name);
		Assert.Equal(view.Iso.serverToIsoCoords(10, 10), view.Modules.Find(m => m.Id == me + "02").Pos);
		Assert.True(Until(() => Gfx.Inst.FxManager.GetNumObjects() > 0), "the shots show");
		Assert.True(Until(() => combat.Modules.Exists(m => m.Health < 1f)), "a module's health falls");
		// The raider dies: it rolls and darkens over frames, and then leaves the view's ships.
		Ship destroyed = view.Ships.Find(s => !s.ShipController.IsPlayerOwnShip);
		List<float> darkening = new List<float>();
		Assert.True(Until(() =>
		{
			if (destroyed.IsDying) darkening.Add(destroyed.Darkening);
			return destroyed.IsDisposed;
		}), "the raider goes");
		Assert.DoesNotContain(destroyed, view.Ships);
		Assert.Contains(darkening, d => d < 0f && d > -0.8f);
		Assert.Equal(-0.8f, destroyed.Darkening);
		Assert.InRange(Math.Abs(destroyed.Roll), 0.001f, 80f);
		Assert.True(Until(Host.InBaseView));
		Assert.True(ships.Exists(s => s.IsPlayerOwnShip && s.Health < 1f) && ships.Exists(s => s.IsDead && !s.IsPlayerOwnShip), "health fell");
		Assert.False(RootView.Inst.BaseInCombat);
		// The factory's button, off during the attack, is on again.
		DesktopBottomLeftController bottomLeft = RootView.Inst.HudController.GetComponentsByAnchor(BaseHudController.AnchorPoint.BottomLeft).OfType<DesktopBottomLeftController>().Single();
		Assert.True(LibHudTests.Field<MultiStateButton>(bottomLeft, "mShipFactoryButton").ButtonEnabled);
		Assert.Null(UIManager.Inst.FindOpenDialog(Game.Game.COMBAT_DISCONNECT_GENERIC));
		Assert.Equal(1, combat.BattleOutcome);
		Context log = Context.Root.Get("battleLog." + first);
		Assert.Equal(me, log["defenderId"]);
		Assert.Equal(0, log["attackerWon"]);

		// A carrier, a lancer, a disruptor and three raiders against one frigate and a turret
		// added to the base: the base falls, and the raiders win a star. The lancer's beam charges,
		// fires and hits; the squadron is held at the carrier while launching, flies, fires and
		// comes back, and loses a fighter to the defenders' shots; the turret's cannon fires.
		string turret = mF.Server.AddModule(me, "Module", "MOD_REB_TUR_01", 2, 2);
		Assert.True(Until(() => ((GameView)RootView.Inst.CurrentView).Modules.Exists(m => m.Id == turret)));
		string second;
		combat = Attack("carrier,lancer,disruptor,raider,raider,raider", "frigate", out second);
		Assert.True(Until(() => combat.Modules.Count == 4));
		CombatTurretComponentController cannon = combat.FindObj<CombatTurretComponentController>(combat.GetComponentModuleInstanceId(uint.Parse(turret), 1).ToString());
		view = (CombatView)RootView.Inst.CurrentView;
		Ship carrier = view.Ships.Find(s => s.ShipController.ServerIndex == 1);
		CombatShipController lancer = combat.GetShipFromBattleStateId(2);
		Assert.True(Until(() => lancer.BeamWeapons.Count == 1 && Fx("beam_charge")), "the beam charges");
		Assert.True(Until(() => Fx("beam_trigger") && Fx("beam_hit")), "the beam fires and hits");
		CombatObjectController beamed = combat.FindObj<CombatObjectController>(lancer.BeamWeapons[0].TargetId.ToString());
		Assert.True(Until(() => (float)beamed.CurrentContext["health"] < 1f), "the beam's target's health falls");
		Assert.True(Until(() => carrier.Strikers.Count == 1 && carrier.Strikers.First().GetSwarm() != null), "the squadron's swarm");
		CombatStrickerController wasp = carrier.ShipController.Strikers[0];
		FxSwarm swarm = carrier.Strikers.First().GetSwarm();
		List<ComponentState.FireStatus> statuses = new List<ComponentState.FireStatus>();
		bool heldAtSlot = false, shot = false, exploded = false, turretFired = false;
		Assert.True(Until(() =>
		{
			if (statuses.Count == 0 || statuses.Last() != wasp.Status) statuses.Add(wasp.Status);
			heldAtSlot |= wasp.Status == ComponentState.FireStatus.Launching && (swarm.GetMember(0).Position - carrier.GetWeaponSlotPosition(null)).magnitude < 10f;
			shot |= Fx("wasp_shot");
			exploded |= Fx("wasp_death");
			turretFired |= cannon.FireStatus == ComponentState.FireStatus.firing;
			return statuses.Contains(ComponentState.FireStatus.Returning) && shot && exploded && turretFired;
		}), "the squadron's flight: " + string.Join(",", statuses));
		Assert.True(heldAtSlot, "held at the carrier's slot while launching");
		Assert.InRange(statuses.IndexOf(ComponentState.FireStatus.Launching), 0, statuses.IndexOf(ComponentState.FireStatus.Flying) - 1);
		Assert.InRange(statuses.IndexOf(ComponentState.FireStatus.Flying), 0, statuses.IndexOf(ComponentState.FireStatus.Returning) - 1);
		Assert.True(Until(() => Equals(1, Context.Root[CombatStarsGroup.NumStarsContextString])), "a star");
		Assert.True(Until(Host.InBaseView));
		Assert.Equal(0, combat.BattleOutcome);
		string raider = Context.Root.Get("battleLog." + second)["attackerId"] as string;
		Assert.Equal(1, BattleResultManager.Inst.GetNumOfSucessfullAttacksByOpponentAgainstPlayer(raider));
		Assert.Equal(raider, BattleResultManager.Inst.GetNemisis());

		// Two lancers against the frigate and the base: the battle ends with its outcome.
		string third;
		combat = Attack("lancer,lancer", "frigate", out third);
		Assert.True(Until(Host.InBaseView));
		Assert.Equal(1 - (int)Context.Root.Get("battleLog." + third)["attackerWon"], combat.BattleOutcome);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions.Take(3)));
		Application.logMessageReceived -= logged;
	}

	[Fact]
	public void ACombatServerThatStopsAnsweringShowsTheStallThenTheDisconnectPopupAndGoesBack()
	{
		StartToBaseView();
		string battle;
		Attack("raider", "frigate,frigate", out battle);
		mF.Server.Combat.Answering = false;

		Assert.True(Until(() => InternetStatusComponent.CombatIssue), "the stall warning");
		Assert.True(Until(() => UIManager.Inst.FindOpenDialog(Game.Game.COMBAT_DISCONNECT_GENERIC) != null));
		Assert.True(RootView.Inst.CurrentView is CombatView);
		GenericPopupDialogController popup = UIManager.Inst.FindOpenDialog(Game.Game.COMBAT_DISCONNECT_GENERIC).GetComponent<GenericPopupDialogController>();
		Assert.Equal("Battle connection lost", popup.Title);
		popup.OnButtonClick("ok");
		Assert.True(Until(Host.InBaseView));
		Assert.False(RootView.Inst.BaseInCombat);
		Assert.Null(Context.Root.Exists(BattleResultManager.BATTLE_LOG_CONTEXT + "." + battle));
	}

	[Fact]
	public void TheBattlesStatesDriveStasisStrikersTurretsAndFireArcs()
	{
		StartToBaseView();
		string battle;
		// Carrier 1 and raider 2 against the base's modules and my disruptor 3 (its target is the
		// raider) and frigate 4.
		CombatController combat = Attack("carrier,raider", "disruptor,frigate", out battle);
		CombatView view = (CombatView)RootView.Inst.CurrentView;
		List<float> stasis = new List<float>();
		combat.GetShipFromBattleStateId(2).OnStatusModifiersUpdate += (type, left) =>
		{
			if (type == CombatController.STATUS_MODIFIERS.DEBUFF_STASIS.ToString()) stasis.Add(left);
		};
		CombatShipComponentController cannon = combat.GetShipFromBattleStateId(2).GetShipComponentByServerIndex(1);
		Ship carrier = view.Ships.Find(s => s.ShipController.ServerIndex == 1);
		Ship raider = view.Ships.Find(s => s.ShipController.ServerIndex == 2);

		Assert.True(Until(() => cannon.FireStatus == ComponentState.FireStatus.firing), "the raider's cannon fires");
		Assert.Equal(CombatServer.RANGE, cannon.RangeMax);
		FireArc arc = raider.FireArcs[0];
		Assert.Equal(-1f, arc.cosa);
		Assert.Equal(CombatServer.RANGE, arc.maxRange);
		Assert.Equal(25f, arc.ownerRadius);
		Assert.Equal(raider.GetServerPos().x, arc.x);

		// The disruptor's hits renew the stasis before it runs out: its time left rises again.
		Assert.True(Until(() => Rise(stasis) > 0), "the stasis is renewed");
		Assert.DoesNotContain(0f, stasis.GetRange(0, Rise(stasis)));

		Assert.True(Until(() => carrier.Strikers.Count == 1), "the carrier's squadron shows");
		CombatStrickerController wasp = Assert.Single(carrier.ShipController.Strikers);
		Assert.Contains(combat.Modules, m => m.Id == wasp.AttackingId.ToString());
		Assert.True(Until(() => wasp.Status == ComponentState.FireStatus.Flying));
		Assert.True(Until(Host.InBaseView));
	}

	[Fact]
	public void TheBasesMinefieldGoesOffUnderTheRaiderAndIsGoneFromTheBaseAfterTheBattle()
	{
		StartToBaseView();
		BaseView view = (BaseView)RootView.Inst.CurrentView;
		string minefield = mF.Server.AddModule(Config.Inst.USER_ID, "Minefield", "MOD_REB_MNF_01", 14, 14);
		Assert.True(Until(() => view.Modules.Exists(m => m.Id == minefield)));
		MinefieldController mines = Assert.IsType<MinefieldController>(RootView.Inst.BaseControl.FindObj(minefield));
		string battle;
		CombatShipController raider = Attack("raider", "frigate,frigate", out battle).GetShipFromBattleStateId(1);

		Assert.True(Until(() => raider.Health == 1f - CombatServer.MINE_DAMAGE / 400f), "the blast hits the raider");
		Assert.True(Until(Host.InBaseView));
		view = (BaseView)RootView.Inst.CurrentView;
		Assert.True(Until(() => mines.IsDisposed), "the minefield is gone");
		Assert.True(Until(() => !view.Modules.Exists(m => m.Id == minefield)), "its module is gone from the view");
	}
}
