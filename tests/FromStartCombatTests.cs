using System.Collections.Generic;
using Game;
using GameHost;
using Game.Controllers;
using Game.Controllers.Combat;
using Game.Controllers.Managers;
using Game.Entity;
using Lib.Engine.GameData;
using Lib.Engine.Graphics;
using Xunit;

// The jobs of battles from the program's start: the stand-in attacks the player's base, the
// battle is fought in the combat view from the combat server stand-in's states and ends back in
// the base view with its result; a combat server that stops answering; what the states drive.
public class FromStartCombatTests : FromTheStart
{
	public FromStartCombatTests(CommsFixture fixture) : base(fixture)
	{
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

	[Fact]
	public void AnAttackOnTheBaseIsFoughtInTheCombatViewAndEndsBackInTheBaseWithItsResult()
	{
		StartToBaseView();
		string me = Config.Inst.USER_ID;

		string first;
		CombatController combat = Attack("raider", "frigate,frigate", out first);
		List<CombatShipController> ships = combat.Ships;
		Assert.True(Until(() => Gfx.Inst.FxManager.GetNumObjects() > 0), "the shots show");
		Assert.True(Until(Host.InBaseView));
		Assert.True(ships.Exists(s => s.IsPlayerOwnShip && s.Health < 1f) && ships.Exists(s => s.IsDead && !s.IsPlayerOwnShip), "health fell");
		Assert.False(RootView.Inst.BaseInCombat);
		Assert.Equal(1, combat.BattleOutcome);
		Context log = Context.Root.Get("battleLog." + first);
		Assert.Equal(me, log["defenderId"]);
		Assert.Equal(0, log["attackerWon"]);

		// Three raiders against one frigate: the base falls, and the raiders win a star.
		string second;
		combat = Attack("raider,raider,raider", "frigate", out second);
		Assert.True(Until(() => Equals(1, Context.Root[CombatStarsGroup.NumStarsContextString])), "a star");
		Assert.True(Until(Host.InBaseView));
		Assert.Equal(0, combat.BattleOutcome);
		string raider = Context.Root.Get("battleLog." + second)["attackerId"] as string;
		Assert.Equal(1, BattleResultManager.Inst.GetNumOfSucessfullAttacksByOpponentAgainstPlayer(raider));
		Assert.Equal(raider, BattleResultManager.Inst.GetNemisis());
	}
}
