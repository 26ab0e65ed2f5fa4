/*
 * Carries a server broadcast's kind and scheduled time as a protobuf-net message, tags 1 and 2.
 * The kind is a GPServerBroadcastMessageType kept in a nullable field, so it is written only when
 * set. The time is an optional string that reads as empty when unset. Neither field is checked
 * against the other here.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPServerBroadcastMessage")]
	public class GPServerBroadcastMessage : global::ProtoBuf.IExtensible
	{
		public GPServerBroadcastMessage() {}

		private global::com.belvora.net.proto.GPServerBroadcastMessageType? _type;
		/// <summary>
		/// The enum is written as its number in a varint, so MAINTENANCE goes out as 1 and
		/// BATTLE_LOG as 8.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::com.belvora.net.proto.GPServerBroadcastMessageType type
		{
			// An unset type returns default of the enum, which is 0. No member of
			// GPServerBroadcastMessageType has the value 0, so check typeSpecified before
			// switching on the type.
			get { return _type ?? default(global::com.belvora.net.proto.GPServerBroadcastMessageType); }
			set { _type = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool typeSpecified
		{
			get { return _type != null; }
			// Enabling the flag on an unset type stores the enum's 0, not any named member.
			set { if (value == (_type == null)) _type = value ? this.type : (global::com.belvora.net.proto.GPServerBroadcastMessageType?)null; }
		}
		private bool ShouldSerializetype() { return typeSpecified; }
		private void Resettype() { typeSpecified = false; }

		private string _scheduledDateTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"scheduledDateTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string scheduledDateTime
		{
			// The time is kept as text with no parsing here.
			get { return _scheduledDateTime ?? ""; }
			set { _scheduledDateTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool scheduledDateTimeSpecified
		{
			get { return _scheduledDateTime != null; }
			set { if (value == (_scheduledDateTime == null)) _scheduledDateTime = value ? this.scheduledDateTime : (string)null; }
		}
		private bool ShouldSerializescheduledDateTime() { return scheduledDateTimeSpecified; }
		private void ResetscheduledDateTime() { scheduledDateTimeSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
