/*
 * Runs CombatController with null comms and a QueuedStates listener. Each test queues a full state
 * first and then delta states, and steps the controller with Update. The constructor resets
 * Context, seeds the health and launcher range values the test ship types read, and sets the
 * Config player id to ME, so player states with userid ME are the local player's. Run queues a
 * tick of the frame's own length before each Update, so every frame has server time to consume.
 */
using System.Collections.Generic;
using game.combat.comms;
using Game;
using Game.Comms;
using Game.Controllers;
using Game.Controllers.Combat;
using Game.Controllers.Interfaces;
using Game.Entity;
using Game.Entity.Combat;
using Game.Utils;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.GameData;
using Lib.Engine.Graphics.Fx;
using UnityEngine;
using Xunit;
using CombatState = Game.Controllers.CombatState;

/// <summary>
/// The battle states a test hands the CombatController, in place of the socket.
/// </summary>
public class QueuedStates : IBattleStateListener
{
	public readonly Queue<BattleState> States = new Queue<BattleState>();
	public int NumQueuedStates { get { return States.Count; } }
	/// <summary>
	/// Queue.Dequeue throws when the queue is empty, so reading this with nothing queued fails.
	/// </summary>
	public BattleState NextBattleState { get { return States.Dequeue(); } }
	public uint CalculateQueuedTime()
	{
		uint total = 0;
		// Sums the time of every queued state in ms. Example: a full state of 0 ms plus ten ticks
		// of 200 ms gives 2000.
		foreach (BattleState s in States) total += s.time;
		return total;
	}
}

[Collection("Engine")]
public class LibCombatTests
{
	private const int ME = 1001;
	private const int ENEMY = 2002;

	public LibCombatTests()
	{
		Context.Init();
		// ME has to match this player id, or its ships would not be the local player's.
		Singleton<Config>.Inst.SetPlayerId(ME.ToString());
		Singleton<RootView>.Inst.CurrentView = new CombatView();
		Singleton<RootView>.Inst.CombatParams = new CombatParams();
		// These values are keyed by the typeIds that FullState uses.
		Context.Root["objects.frigate.health"] = 400f;
		Context.Root["objects.cruiser.health"] = 400f;
		Context.Root["objects.launcher.rangeMin"] = 100f;
		Context.Root["objects.launcher.rangeMax"] = 800f;
		Lib.Engine.Graphics.Gfx.Inst.FxManager.SetIso(new IsoCartXForms(1f, 90f));
	}

	private static CombatController NewController(IBattleComms comms, IBattleStateListener states)
	{
		CombatController cc = new CombatController(comms, states);
		// Init runs right after construction, before any Update.
		cc.Init();
		return cc;
	}

	private static PlayerState Player(BattleState state, int userId)
	{
		PlayerState p = new PlayerState { userid = userId, fleetstate = new FleetState() };
		state.playerstates.Add(p);
		return p;
	}

	private static ShipState Ship(PlayerState p, uint id, string type = null)
	{
		// A ship without a type is a delta for an existing ship. Giving a type also sets full
		// health and shield, as a new ship needs.
		ShipState s = new ShipState { entity = new CombatEntityState { serverInd = id }, x = 0, y = 0, rotation = 0 };
		if (type != null)
		{
			s.entity.typeId = type;
			s.entity.health = 1f;
			s.entity.shieldHealth = 1f;
		}
		p.fleetstate.shipstates.Add(s);
		return s;
	}

	/// <summary>A full state with my frigate 1 and the enemy's cruiser 2.</summary>
	private static BattleState FullState(uint countdown = 0)
	{
		// Time 0 means the full state consumes no server time. countdownTime is only set when a
		// countdown is asked for.
		BattleState full = new BattleState { time = 0, isfullstate = true };
		if (countdown > 0) full.countdownTime = countdown;
		Ship(Player(full, ME), 1, "frigate");
		Ship(Player(full, ENEMY), 2, "cruiser");
		return full;
	}

	/// <summary>Runs frames of dt, handing over an empty tick before each.</summary>
	private static void Run(CombatController cc, QueuedStates q, int frames, float dt)
	{
		for (int i = 0; i < frames; i++)
		{
			// The tick's time is the frame's length in ms, so 0.1 s queues 100 ms.
			q.States.Enqueue(new BattleState { time = (uint)(dt * 1000) });
			cc.Update(dt);
		}
	}

	[Fact]
	public void QueuedStatesAreCaughtUpAndTheClockFollowsTheServer()
	{
		QueuedStates q = new QueuedStates();
		CombatController cc = NewController(null, q);
		q.States.Enqueue(FullState());
		for (int i = 0; i < 10; i++) q.States.Enqueue(new BattleState { time = 200 });

		// 2000 ms queued: one frame of 200 ms takes 1000 ms of them.
		cc.Update(0.2f);
		// Eleven states were queued, and five remain: the full state and five ticks (1000 ms) were
		// consumed.
		Assert.Equal(5, q.NumQueuedStates);
		cc.Update(0.2f);
		// With 1000 ms left, the next 200 ms frame takes only one state.
		Assert.Equal(4, q.NumQueuedStates);
	}

	[Fact]
	public void StatusModifiersAreSetAndRunDown()
	{
		// Gives the shieldboost component the "boost" modifier that its buff is reported under.
		Context.Root["objects.shieldboost.statusModifier"] = "boost";
		QueuedStates q = new QueuedStates();
		CombatController cc = NewController(null, q);
		q.States.Enqueue(FullState());
		cc.Update(0.1f);
		CombatShipController ship = cc.GetShipFromBattleStateId(1);
		Dictionary<string, List<float>> seen = new Dictionary<string, List<float>>();
		// Records every reported time left for each modifier type, in order.
		ship.OnStatusModifiersUpdate += (type, left) =>
		{
			if (!seen.ContainsKey(type)) seen[type] = new List<float>();
			seen[type].Add(left);
		};
		BattleState debuffs = new BattleState { time = 100 };
		ShipState s = Ship(Player(debuffs, ME), 1);
		s.entity.stasisTime = 1f;
		s.entity.weaponsOffTime = 3f;
		s.entity.buffs.Add(new BuffSwitch { equpmentId = "shieldboost", on = true });
		q.States.Enqueue(debuffs);

		// 15 frames of 0.1 s is 1.5 s. The 1 s stasis reaches 0, and the 3 s weapons-off time
		// still has 1.5 s left.
		Run(cc, q, 15, 0.1f);

		string stasis = CombatController.STATUS_MODIFIERS.DEBUFF_STASIS.ToString();
		string weaponsOff = CombatController.STATUS_MODIFIERS.DEBUFF_WEAPONS_OFF.ToString();
		Assert.True(seen[stasis][0] > seen[stasis][3], "the stasis runs down");
		Assert.Equal(0f, seen[stasis][seen[stasis].Count - 1]);
		Assert.True(seen[weaponsOff][seen[weaponsOff].Count - 1] > 0f, "weapons stay off for 3 s");
		// While the buff is on, boost is reported as 1 each time.
		Assert.All(seen["boost"], v => Assert.Equal(1f, v));

		BattleState off = new BattleState { time = 100 };
		Ship(Player(off, ME), 1).entity.buffs.Add(new BuffSwitch { equpmentId = "shieldboost", on = false });
		q.States.Enqueue(off);
		Run(cc, q, 10, 0.1f);
		Assert.Equal(0f, seen["boost"][seen["boost"].Count - 1]);
	}

	/// <summary>My frigate 1 with launcher component 1 and a striker squadron 7 from it attacking ship 2.</summary>
	private static BattleState StrikerState(ComponentState.FireStatus fire, float health, uint owner = 1)
	{
		BattleState b = new BattleState { time = 100 };
		PlayerState me = Player(b, ME);
		ShipState ship = Ship(me, 1);
		ship.entity.components.Add(new ComponentState { index = 1, componentid = "launcher", fire = fire });
		// ownerInd and slotInd tie the squadron to ship 1 and its component index 1. targetId 2 is
		// the enemy cruiser.
		me.strikersstates.Add(new StrikersState { id = 7, strikerstype = "wasp", ownerInd = owner, slotInd = 1, targetId = 2, x = 50, y = 60, health = health });
		return b;
	}

	[Fact]
	public void AStrikerSquadronFollowsItsTargetAndItsState()
	{
		QueuedStates q = new QueuedStates();
		CombatController cc = NewController(null, q);
		q.States.Enqueue(FullState());
		q.States.Enqueue(StrikerState(ComponentState.FireStatus.Flying, 1f));
		Run(cc, q, 4, 0.1f);

		CombatStrickerController striker = cc.FindObj<CombatStrickerController>("7");
		Assert.Equal(2u, striker.AttackingId);
		Assert.Equal(new Vector2(50, 60), striker.Position);
		Assert.Equal(ComponentState.FireStatus.Flying, striker.Status);
		// The striker's Owner is the same ship controller as ship 1, and it is listed in that
		// ship's Strikers.
		Assert.Same(cc.GetShipFromBattleStateId(1), striker.Owner);
		Assert.Contains(striker, cc.GetShipFromBattleStateId(1).Strikers);

		BattleState hit = StrikerState(ComponentState.FireStatus.Returning, 0.5f);
		hit.playerstates[0].strikersstates[0].hit = StrikersState.StrikersHitState.PARENT_DEATH;
		q.States.Enqueue(hit);
		// A later state updates the existing squadron's health, parent-death flag and status.
		Run(cc, q, 3, 0.1f);
		Assert.Equal(0.5f, striker.Health);
		Assert.True(striker.ParentDeath);
		Assert.Equal(ComponentState.FireStatus.Returning, striker.Status);
	}

	[Fact]
	public void StatesForUnknownIdsMakeNewShipsAndOwnerlessStrikers()
	{
		QueuedStates q = new QueuedStates();
		CombatController cc = NewController(null, q);
		q.States.Enqueue(FullState());
		// Owner 99 has no ship, and ship 5 is new but carries a type, so it is created from a
		// delta state.
		BattleState late = StrikerState(ComponentState.FireStatus.Flying, 1f, 99);
		Ship(late.playerstates[0], 5, "frigate");
		q.States.Enqueue(late);
		Run(cc, q, 3, 0.1f);

		Assert.NotNull(cc.GetShipFromBattleStateId(5));
		Assert.Null(cc.GetShipFromBattleStateId(99));
		CombatStrickerController striker = cc.FindObj<CombatStrickerController>("7");
		Assert.Null(striker.Owner);
		// With no owner the squadron's status is OFF, even though its state says Flying.
		Assert.Equal(ComponentState.FireStatus.OFF, striker.Status);
	}

	[Fact]
	public void ANegativeFrameTimeCountsAsNoTime()
	{
		QueuedStates q = new QueuedStates();
		CombatController cc = NewController(null, q);
		q.States.Enqueue(FullState(600));
		cc.Update(0.2f);
		Assert.Equal(CombatState.CountDown, cc.CurrentState);
		// The countdown is kept in ms: 600 minus 0.2 s (200 ms) gives 400.
		Assert.Equal(400f, cc.BattleStartCountdownTimer);
		cc.Update(-1f);
		// A frame of -1 s leaves 400, and the next frame of 0.1 s takes it to 300.
		Assert.Equal(400f, cc.BattleStartCountdownTimer);
		cc.Update(0.1f);
		Assert.Equal(300f, cc.BattleStartCountdownTimer);
	}

	private class Owner : ICombatEntity
	{
		/// <summary>
		/// Fixed server position (10, 20), rotation 0 and radius 30. FireArc reads its x of 10 from
		/// here.
		/// </summary>
		public Vector2 GetServerPos() { return new Vector2(10, 20); }
		public float GetServerRotation() { return 0f; }
		public float GetServerRadius() { return 30f; }
	}

	[Fact]
	public void ANarrowFireArcFacesItsMountAndSpansHalfTheArcEachSide()
	{
		QueuedStates q = new QueuedStates();
		CombatController cc = NewController(null, q);
		q.States.Enqueue(FullState());
		BattleState b = new BattleState { time = 100 };
		Ship(Player(b, ME), 1).entity.components.Add(new ComponentState { index = 1, componentid = "launcher", fire = ComponentState.FireStatus.CHARGING, modmaxrange = 900f });
		q.States.Enqueue(b);
		Run(cc, q, 3, 0.1f);

		CombatShipComponentController launcher = cc.GetShipFromBattleStateId(1).GetShipComponentByServerIndex(1);
		// A 90 degree arc spans 45 degrees each side. Traced: cosa is cos(pi/4), the edges' y
		// values are -sin(pi/4) and sin(pi/4), and dirx is 1 because the rotation is 0.
		launcher.CurrentContext["arc"] = 90f;
		FireArc narrow = new FireArc();
		narrow.Init(new Owner(), launcher);
		Assert.Equal(Mathf.Cos(Mathf.PI / 4), narrow.cosa, 4);
		Assert.Equal(1f, narrow.dirx, 4);
		Assert.Equal(-Mathf.Sin(Mathf.PI / 4), narrow.leftEdgeY, 4);
		Assert.Equal(Mathf.Sin(Mathf.PI / 4), narrow.rightEdgeY, 4);
		Assert.Equal(10f, narrow.x);
	}
}
