using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using ProtoBuf;
using ProtoBuf.Serializers;
using ProtoBuf.Meta;


public sealed partial class CalvoLio : TypeModel {
	/// <summary>
	/// Maps each registered type to a fixed index; the capacity of 92 equals the number of entries
	/// (0 through 91), so filling it never triggers a resize. Entries are sorted by full type name
	/// and the numbers are contiguous in that order, so inserting a type mid-list renumbers every
	/// entry after it, and anything holding the old numbers would then point at a different type.
	/// Lookups match the exact Type, so a subclass or nested type not listed here gets no index,
	/// which is why nested types such as HitState have their own entries. The initializer calls
	/// Add, so a duplicate key throws during type initialization, and CalvoLio becomes unusable for
	/// the rest of the process.
	/// </summary>
	private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>(92) {
    		{ typeof(com.belvora.net.proto.Action), 0 },
    		{ typeof(com.belvora.net.proto.ActionHandler), 1 },
    		{ typeof(com.belvora.net.proto.Actions), 2 },
    		{ typeof(com.belvora.net.proto.AuthenticationResponse), 3 },
    		{ typeof(com.belvora.net.proto.ErrorCodes), 4 },
    		{ typeof(com.belvora.net.proto.ErrorResponse), 5 },
    		{ typeof(com.belvora.net.proto.GenericResponse), 6 },
    		{ typeof(com.belvora.net.proto.GPActions), 7 },
    		{ typeof(com.belvora.net.proto.GPBaseMessage), 8 },
    		{ typeof(com.belvora.net.proto.GPBaseResponse), 9 },
    		{ typeof(com.belvora.net.proto.GPCombatBaseResponse), 10 },
    		{ typeof(com.belvora.net.proto.GPCombatCreateBattleRequest), 11 },
    		{ typeof(com.belvora.net.proto.GPCombatCreateTutorialBattleRequest), 12 },
    		{ typeof(com.belvora.net.proto.GPCombatMessage), 13 },
    		{ typeof(com.belvora.net.proto.GPCombatPing), 14 },
    		{ typeof(com.belvora.net.proto.GPCombatPong), 15 },
    		{ typeof(com.belvora.net.proto.GPCombatRequest), 16 },
    		{ typeof(com.belvora.net.proto.GPCombatSectorResponse), 17 },
    		{ typeof(com.belvora.net.proto.GPCombatTestConnection), 18 },
    		{ typeof(com.belvora.net.proto.GPFrameworkApiMessage), 19 },
    		{ typeof(com.belvora.net.proto.GPFrameworkApiResponse), 20 },
    		{ typeof(com.belvora.net.proto.GPGameFlagsStatusResponse), 21 },
    		{ typeof(com.belvora.net.proto.GPGatewayPing), 22 },
    		{ typeof(com.belvora.net.proto.GPGatewayPong), 23 },
    		{ typeof(com.belvora.net.proto.GPGetGameFlagsStatusRequest), 24 },
    		{ typeof(com.belvora.net.proto.GPHelloWorld), 25 },
    		{ typeof(com.belvora.net.proto.GPHydraMessage), 26 },
    		{ typeof(com.belvora.net.proto.GPHydraResponse), 27 },
    		{ typeof(com.belvora.net.proto.GPLogGenericEventMessage), 28 },
    		{ typeof(com.belvora.net.proto.GPPlayerBroadcastLocalisedMessage), 29 },
    		{ typeof(com.belvora.net.proto.GPPlayerBroadcastMessage), 30 },
    		{ typeof(com.belvora.net.proto.GPSectorMessage), 31 },
    		{ typeof(com.belvora.net.proto.GPSectorResponse), 32 },
    		{ typeof(com.belvora.net.proto.GPServerBroadcastMessage), 33 },
    		{ typeof(com.belvora.net.proto.GPServerBroadcastMessageType), 34 },
    		{ typeof(com.belvora.net.proto.SocialNetwork), 35 },
    		{ typeof(com.belvora.net.proto.TimeValue), 36 },
    		{ typeof(com.belvora.net.proto.UserInfo), 37 },
    		{ typeof(game.combat.comms.BaseDesc), 38 },
    		{ typeof(game.combat.comms.BaseState), 39 },
    		{ typeof(game.combat.comms.BattleConnection), 40 },
    		{ typeof(game.combat.comms.BattleDesc), 41 },
    		{ typeof(game.combat.comms.BattleState), 42 },
    		{ typeof(game.combat.comms.BeamState), 43 },
    		{ typeof(game.combat.comms.BuffSwitch), 44 },
    		{ typeof(game.combat.comms.client.AIMode), 45 },
    		{ typeof(game.combat.comms.client.Attack), 46 },
    		{ typeof(game.combat.comms.client.CancelAction), 47 },
    		{ typeof(game.combat.comms.client.ClientReady), 48 },
    		{ typeof(game.combat.comms.client.Command), 49 },
    		{ typeof(game.combat.comms.client.Connect), 50 },
    		{ typeof(game.combat.comms.client.DebugRestart), 51 },
    		{ typeof(game.combat.comms.client.DebugStopBattle), 52 },
    		{ typeof(game.combat.comms.client.FireActiveAbilitiesWeapon), 53 },
    		{ typeof(game.combat.comms.client.FireAtWillActive), 54 },
    		{ typeof(game.combat.comms.client.GroupIndex), 55 },
    		{ typeof(game.combat.comms.client.MaxDamage), 56 },
    		{ typeof(game.combat.comms.client.Move), 57 },
    		{ typeof(game.combat.comms.client.PrimaryTarget), 58 },
    		{ typeof(game.combat.comms.client.ResumeScript), 59 },
    		{ typeof(game.combat.comms.client.SetWaitTime), 60 },
    		{ typeof(game.combat.comms.client.Tutorial), 61 },
    		{ typeof(game.combat.comms.client.UnitCommand), 62 },
    		{ typeof(game.combat.comms.client.WaitTimeOut), 63 },
    		{ typeof(game.combat.comms.CombatEntityDesc), 64 },
    		{ typeof(game.combat.comms.CombatEntityState), 65 },
    		{ typeof(game.combat.comms.CombatEntityState.HitState), 66 },
    		{ typeof(game.combat.comms.CombatState), 67 },
    		{ typeof(game.combat.comms.ComponentDesc), 68 },
    		{ typeof(game.combat.comms.ComponentState), 69 },
    		{ typeof(game.combat.comms.ComponentState.FireStatus), 70 },
    		{ typeof(game.combat.comms.Coord), 71 },
    		{ typeof(game.combat.comms.FinalShipHealth), 72 },
    		{ typeof(game.combat.comms.FleetDesc), 73 },
    		{ typeof(game.combat.comms.FleetState), 74 },
    		{ typeof(game.combat.comms.ModuleDesc), 75 },
    		{ typeof(game.combat.comms.ModuleState), 76 },
    		{ typeof(game.combat.comms.ModuleState.MinefieldStatus), 77 },
    		{ typeof(game.combat.comms.PingPong), 78 },
    		{ typeof(game.combat.comms.PlayerDesc), 79 },
    		{ typeof(game.combat.comms.PlayerState), 80 },
    		{ typeof(game.combat.comms.Polygon2DState), 81 },
    		{ typeof(game.combat.comms.ProjectileState), 82 },
    		{ typeof(game.combat.comms.ProjectileState.ExplosionState), 83 },
    		{ typeof(game.combat.comms.ShipDesc), 84 },
    		{ typeof(game.combat.comms.ShipState), 85 },
    		{ typeof(game.combat.comms.ShipState.MovementStatus), 86 },
    		{ typeof(game.combat.comms.SpectatorState), 87 },
    		{ typeof(game.combat.comms.Star), 88 },
    		{ typeof(game.combat.comms.StrikersState), 89 },
    		{ typeof(game.combat.comms.StrikersState.StrikersHitState), 90 },
    		{ typeof(game.combat.comms.Vec2), 91 }
    };
	/// <summary>
	/// An explicit static constructor, even an empty one, stops the type being marked
	/// beforefieldinit, so knownTypes is built on the first access to CalvoLio and not at an earlier
	/// point the runtime chooses. Removing it would let that timing change.
	/// </summary>
	static CalvoLio() {
	}
}
