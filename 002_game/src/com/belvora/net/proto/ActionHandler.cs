namespace com.belvora.net.proto
{
	[global::ProtoBuf.ProtoContract(Name=@"ActionHandler")]
	public enum ActionHandler
	{
		AUTHENTICATION = 1,
		RECONNECT = 2,
		QUERY_STATE = 3,
		INIT = 4,
		SYNC = 5,
		END_SESSION = 6,
		NOTIFICATION = 7,
		UPGRADE_AUTHENTICATION = 8,
		GATEWAY_AUTHENTICATION = 9,
		COMMIT = 10,
		ROLLBACK = 11,
		SYNC_LOGIN = 12,
		SYNC_COMPLETE = 13,
		// Names that the client code uses, on numbers of the serializer's table so that they travel.
		GATEWAY = GATEWAY_AUTHENTICATION,
		GP_GATEWAY = END_SESSION,
		GP_SERVER = NOTIFICATION
	}
}
