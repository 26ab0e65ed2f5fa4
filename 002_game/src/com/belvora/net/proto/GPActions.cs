/*
 * Action ids carried as protobuf-net enum values. The lower-case names hold 1 to 15; the
 * upper-case ones either alias those (PING is 1, PING_RESPONSE 2, PLAYER_BROADCAST_MESSAGE 12) or
 * take the new numbers 16 to 25, so two spellings of one id compare equal.
 */
namespace com.belvora.net.proto
{
	[global::ProtoBuf.ProtoContract(Name=@"GPActions")]
	public enum GPActions
	{
		ping = 1,
		pong = 2,
		createBattleReq = 3,
		attackerJoinReq = 4,
		attackResult = 5,
		endBattle = 6,
		createBattleRes = 7,
		errorRes = 8,
		attackerJoinRes = 9,
		attackFailReason = 10,
		attackerEnabledProperties = 11,
		serverBroadcastMessage = 12,
		serverBroadcastError = 13,
		createTutorialBattleReq = 14,
		gameFlagsStatusRequest = 15,
		// The action ids that the client sends and switches on; they travel as Action.actionId.
		PING = ping,
		PING_RESPONSE = pong,
		PLAYER_BROADCAST_MESSAGE = serverBroadcastMessage,
		BASE_MESSAGE = 16,
		BASE_RESPONSE = 17,
		SECTOR_MESSAGE = 18,
		SECTOR_RESPONSE = 19,
		HYDRA_MESSAGE = 20,
		HYDRA_RESPONSE = 21,
		FRAMEWORK_MESSAGE = 22,
		FRAMEWORK_RESPONSE = 23,
		LOG_GENERIC_EVENT = 24,
		DISCONNECT = 25
	}
}
