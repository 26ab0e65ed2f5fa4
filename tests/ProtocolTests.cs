/*
 * Round-trip tests for the wire messages, all encoded and decoded through one shared CalvoLio type
 * model. Trip writes a message to memory and reads it back as the same type, and Encode yields the
 * raw bytes. The tests cover a message nested as bytes inside an Action, a deep battle-state
 * graph, presence flags on optional fields, social-network enum values, and refusal of enum values
 * the model cannot write.
 */
using System;
using System.IO;
using com.belvora.net.proto;
using game.combat.comms;
using ProtoBuf.Meta;
using Xunit;

public class ProtocolTests
{
	/// <summary>
	/// Static, so every test and both helpers use the same model instance.
	/// </summary>
	static readonly TypeModel Model = new CalvoLio();

	static T Trip<T>(T value)
	{
		// A new stream each call, so trips never share leftover bytes.
		var stream = new MemoryStream();
		Model.Serialize(stream, value);
		// Serialize leaves the position at the end; without rewinding, Deserialize would read zero
		// bytes and return an empty message.
		stream.Position = 0;
		// Passing null as the existing value makes the model build a fresh instance of T instead
		// of merging into one.
		return (T)Model.Deserialize(stream, null, typeof(T));
	}

	static byte[] Encode(object value)
	{
		var stream = new MemoryStream();
		Model.Serialize(stream, value);
		return stream.ToArray();
	}

	[Fact]
	public void GatewayActionCarriesABaseMessagePayload()
	{
		// The payload is opaque bytes, so the inner message is encoded first and then decoded
		// separately after the outer trip.
		var action = new com.belvora.net.proto.Action
		{
			handler = ActionHandler.GP_SERVER,
			actionId = (int)GPActions.BASE_MESSAGE,
			payload = Encode(new GPBaseMessage { msg = "base,load\nsector,1" }),
			timestamp = 1234567890123UL
		};

		var back = Trip(action);

		Assert.Equal(ActionHandler.GP_SERVER, back.handler);
		Assert.Equal((int)GPActions.BASE_MESSAGE, back.actionId);
		Assert.Equal(1234567890123UL, back.timestamp);
		// The test picks GPBaseMessage itself, matching the BASE_MESSAGE action id it set.
		var inner = (GPBaseMessage)Model.Deserialize(new MemoryStream(back.payload), null, typeof(GPBaseMessage));
		Assert.Equal("base,load\nsector,1", inner.msg);
	}

	[Fact]
	public void BattleStateWithShipsComponentsAndProjectilesRoundTrips()
	{
		var entity = new CombatEntityState { serverInd = 7, health = 0.75f, hit = CombatEntityState.HitState.HIT_AOE_DAMAGE };
		entity.components.Add(new ComponentState { index = 2, direction = 1.5f, fire = ComponentState.FireStatus.FS_FIRE, componentid = "laser" });
		var ship = new ShipState { entity = entity, x = 10.5f, y = -3f, movement = ShipState.MovementStatus.WARP_ACTION, warpTime = 500 };
		var player = new PlayerState { userid = 42, fleetstate = new FleetState(), playerName = "pilot" };
		player.fleetstate.shipstates.Add(ship);
		player.projectilestates.Add(new ProjectileState { id = 9, targetX = 1f, state = ProjectileState.ExplosionState.PIERCING_HIT, projectiletype = "shell" });
		player.strikersstates.Add(new StrikersState { id = 3, hit = StrikersState.StrikersHitState.PARENT_DEATH });
		var battle = new BattleState { time = 100, isfullstate = true };
		battle.playerstates.Add(player);

		var back = Trip(battle);

		Assert.Equal(100u, back.time);
		var p = Assert.Single(back.playerstates);
		Assert.Equal(42, p.userid);
		Assert.Equal("pilot", p.playerName);
		var s = Assert.Single(p.fleetstate.shipstates);
		Assert.Equal(10.5f, s.x);
		Assert.Equal(-3f, s.y);
		Assert.Equal(ShipState.MovementStatus.WARP_ACTION, s.movement);
		Assert.Equal(500u, s.warpTime);
		Assert.Equal(7u, s.entity.serverInd);
		Assert.Equal(CombatEntityState.HitState.HIT_AOE_DAMAGE, s.entity.hit);
		var c = Assert.Single(s.entity.components);
		Assert.Equal(2u, c.index);
		Assert.Equal(ComponentState.FireStatus.FS_FIRE, c.fire);
		Assert.Equal("laser", c.componentid);
		var pr = Assert.Single(p.projectilestates);
		Assert.Equal(9u, pr.id);
		Assert.Equal(ProjectileState.ExplosionState.PIERCING_HIT, pr.state);
		Assert.Equal("shell", pr.projectiletype);
		Assert.Equal(StrikersState.StrikersHitState.PARENT_DEATH, Assert.Single(p.strikersstates).hit);
	}

	[Fact]
	public void UnsetOptionalFieldsStayUnsetAndAnExplicitZeroTravels()
	{
		// Only x is assigned, and to zero, to show that an assigned default still counts as
		// present while untouched fields and the nested entity do not.
		var back = Trip(new ShipState { x = 0f });

		Assert.True(back.xSpecified);
		Assert.False(back.ySpecified);
		Assert.False(back.movementSpecified);
		Assert.Null(back.entity);
		// An Action built with only actionId must come back with handler reported as absent.
		Assert.False(Trip(new com.belvora.net.proto.Action { actionId = 1 }).handlerSpecified);
	}

	[Fact]
	public void SocialNetworksThatTheClientSendsReadBackAsTheSameNetwork()
	{
		var back = Trip(new UserInfo { socialNetwork = SocialNetwork.FACEBOOK, authPlatform = SocialNetwork.GAMECENTER, devicePlatform = SocialNetwork.GUEST, authData = "token" });

		Assert.Equal(SocialNetwork.FACEBOOK, back.socialNetwork);
		Assert.Equal(SocialNetwork.GAMECENTER, back.authPlatform);
		Assert.Equal(SocialNetwork.GUEST, back.devicePlatform);
		Assert.Equal("token", back.authData);
	}

	[Fact]
	public void AnEnumValueOutsideTheSerializersTableIsRefusedOnWrite()
	{
		// ThrowsAny, because the test requires only that writing fails, not which exception type
		// is thrown.
		Assert.ThrowsAny<Exception>(() => Encode(new ErrorResponse { errorCode = (ErrorCodes)9999 }));
		Assert.ThrowsAny<Exception>(() => Encode(new com.belvora.net.proto.Action { handler = (ActionHandler)99 }));
		// A listed value still round-trips, so the failures above come from the out-of-range
		// values.
		Assert.Equal(ErrorCodes.AUTHORIZATION_REQUIRED, Trip(new ErrorResponse { errorCode = ErrorCodes.AUTHORIZATION_REQUIRED }).errorCode);
	}
}
