/*
 * A test connection message with one optional unsigned value, startTestBattleId, as protobuf-net
 * field 1. An unset id reads as 0 and is not written; startTestBattleIdSpecified tells it apart
 * from a sent 0.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPCombatTestConnection")]
	public class GPCombatTestConnection : global::ProtoBuf.IExtensible
	{
		public GPCombatTestConnection() {}

		/// <summary>
		/// As a uint the id covers 0 to 4294967295 and travels as an unsigned varint, at most five
		/// bytes.
		/// </summary>
		private uint? _startTestBattleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"startTestBattleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint startTestBattleId
		{
			get { return _startTestBattleId ?? default(uint); }
			set { _startTestBattleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool startTestBattleIdSpecified
		{
			get { return _startTestBattleId != null; }
			// True on an unset id stores 0; false clears the id to null whatever it held.
			set { if (value == (_startTestBattleId == null)) _startTestBattleId = value ? this.startTestBattleId : (uint?)null; }
		}
		private bool ShouldSerializestartTestBattleId() { return startTestBattleIdSpecified; }
		private void ResetstartTestBattleId() { startTestBattleIdSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
