namespace com.belvora.net.proto
{
	/// <summary>
	/// Lists the kinds of server broadcast, numbered 1 to 8 on the wire, with no member for 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"GPServerBroadcastMessageType")]
	public enum GPServerBroadcastMessageType
	{
		MAINTENANCE = 1,
		INFO = 2,
		PROBLEM = 3,
		FAILURE = 4,
		ALLIANCE_CHAT = 5,
		GLOBAL_CHAT = 6,
		LOOT_ALLIANCE_GIFTS = 7,
		BATTLE_LOG = 8
	}
}
