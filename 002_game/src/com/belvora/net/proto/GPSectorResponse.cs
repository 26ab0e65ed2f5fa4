/*
 * Shares its field layout with GPSectorMessage: a map id as int tag 1 and a message string as tag
 * 2, each optional. Both classes use the same tags and types for their two fields, so they decode
 * each other's fields, though they are separate types. Presence for both fields is kept in
 * nullable backing values.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPSectorResponse")]
	public class GPSectorResponse : global::ProtoBuf.IExtensible
	{
		public GPSectorResponse() {}

		private int? _mapId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mapId
		{
			// An unset map id reads as 0; mapIdSpecified tells a missing id from a sent 0.
			get { return _mapId ?? default(int); }
			set { _mapId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool mapIdSpecified
		{
			get { return _mapId != null; }
			// This changes the field only when the requested state differs. For example, clearing
			// the flag on an id of 5 nulls it, so tag 1 is skipped on the next write.
			set { if (value == (_mapId == null)) _mapId = value ? this.mapId : (int?)null; }
		}
		private bool ShouldSerializemapId() { return mapIdSpecified; }
		private void ResetmapId() { mapIdSpecified = false; }

		private string _msg;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string msg
		{
			// An unset message and an empty one both read as an empty string.
			get { return _msg ?? ""; }
			set { _msg = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool msgSpecified
		{
			get { return _msg != null; }
			set { if (value == (_msg == null)) _msg = value ? this.msg : (string)null; }
		}
		private bool ShouldSerializemsg() { return msgSpecified; }
		private void Resetmsg() { msgSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
