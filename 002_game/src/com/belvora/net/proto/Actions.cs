/*
 * Wire numbers for the actions a message names, read and written by protobuf-net.
 */
namespace com.belvora.net.proto
{
	[global::ProtoBuf.ProtoContract(Name=@"Actions")]
	public enum Actions
	{
		AUTHENTICATE = 1,
		CLIENT_INIT = 2,
		QUERY_STATE = 3,
		END_SESSION = 4,
		SYNC = 5,
		COMMIT = 6,
		ROLLBACK = 7
	}
}
