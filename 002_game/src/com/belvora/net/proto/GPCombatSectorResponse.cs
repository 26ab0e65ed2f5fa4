/*
 * A combat sector response with an optional int, mapId as field 1, and an optional string, payload
 * as field 2. Unset fields read as 0 and an empty string, are flagged by their Specified
 * properties and are left off the wire.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPCombatSectorResponse")]
	public class GPCombatSectorResponse : global::ProtoBuf.IExtensible
	{
		public GPCombatSectorResponse() {}

		/// <summary>
		/// TwosComplement writes mapId as a plain varint, so a negative id costs ten bytes on the
		/// wire.
		/// </summary>
		private int? _mapId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapId
		{
			get { return _mapId ?? default(int); }
			set { _mapId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool mapIdSpecified
		{
			get { return _mapId != null; }
			// Setting true on an unset mapId stores 0, which is then sent as a real map id;
			// setting false clears it.
			set { if (value == (_mapId == null)) _mapId = value ? this.mapId : (int?)null; }
		}
		private bool ShouldSerializemapId() { return mapIdSpecified; }
		private void ResetmapId() { mapIdSpecified = false; }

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
			set { if (value == (_payload == null)) _payload = value ? this.payload : (string)null; }
		}
		private bool ShouldSerializepayload() { return payloadSpecified; }
		private void Resetpayload() { payloadSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
