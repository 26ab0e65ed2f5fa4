/*
 * Wraps a single optional unsigned connection state, tag 1, as a protobuf-net message. The meaning
 * of each number is not defined in this class. An unset state and a sent 0 differ only through
 * connectionStateSpecified.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleConnection")]
	public class BattleConnection : global::ProtoBuf.IExtensible
	{
		public BattleConnection() {}

		private uint? _connectionState;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"connectionState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint connectionState
		{
			// An unset state reads as 0, so check connectionStateSpecified before treating 0 as a
			// real state.
			get { return _connectionState ?? default(uint); }
			set { _connectionState = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool connectionStateSpecified
		{
			get { return _connectionState != null; }
			// Enabling the flag on an unset state stores 0, so the message then sends state 0.
			set { if (value == (_connectionState == null)) _connectionState = value ? this.connectionState : (uint?)null; }
		}
		private bool ShouldSerializeconnectionState() { return connectionStateSpecified; }
		private void ResetconnectionState() { connectionStateSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
