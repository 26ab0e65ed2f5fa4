/*
 * A combat request holding two optional strings, battleId as field 1 and payload as field 2. Each
 * is null until set or read; the getters give an empty string for null, the Specified flags report
 * and switch presence, and the serializer writes a field only while its ShouldSerialize method
 * returns true.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPCombatRequest")]
	public class GPCombatRequest : global::ProtoBuf.IExtensible
	{
		public GPCombatRequest() {}

		/// <summary>
		/// An empty battleId here may mean never set; battleIdSpecified is the only way to tell
		/// whether one was sent.
		/// </summary>
		private string _battleId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string battleId
		{
			get { return _battleId ?? ""; }
			set { _battleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool battleIdSpecified
		{
			get { return _battleId != null; }
			set { if (value == (_battleId == null)) _battleId = value ? this.battleId : (string)null; }
		}
		private bool ShouldSerializebattleId() { return battleIdSpecified; }
		private void ResetbattleId() { battleIdSpecified = false; }

		/// <summary>
		/// payload is an opaque string to this type; its layout is up to the code that fills and
		/// reads it.
		/// </summary>
		private string _payload;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string payload
		{
			get { return _payload ?? ""; }
			set { _payload = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool payloadSpecified
		{
			get { return _payload != null; }
			// True on an unset payload stores an empty string, false on a set one clears it to
			// null; any other call changes nothing.
			set { if (value == (_payload == null)) _payload = value ? this.payload : (string)null; }
		}
		private bool ShouldSerializepayload() { return payloadSpecified; }
		private void Resetpayload() { payloadSpecified = false; }

		/// <summary>
		/// Extension storage for fields this contract does not name, made only when protobuf-net
		/// asks for it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
