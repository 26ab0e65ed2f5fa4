/*
 * Describes a broadcast shown to players as a protobuf-net message. It holds an integer type, a
 * default text, a scheduled time kept as a string, and a list of GPPlayerBroadcastLocalisedMessage
 * entries with per-language text. The scalar fields keep their presence in nullable backing values
 * and are written only when set. The list has no presence flag and is written as one repeated
 * field, entry by entry. The type here is a plain int, not the GPServerBroadcastMessageType enum.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPPlayerBroadcastMessage")]
	public class GPPlayerBroadcastMessage : global::ProtoBuf.IExtensible
	{
		public GPPlayerBroadcastMessage() {}

		private int? _type;
		/// <summary>
		/// TwosComplement writes a varint. Small positive values take one byte, but a negative type
		/// such as -1 takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			// An unset type reads as 0, which cannot be told from a sent 0 without typeSpecified.
			get { return _type ?? default(int); }
			set { _type = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool typeSpecified
		{
			get { return _type != null; }
			set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
		}
		private bool ShouldSerializetype() { return typeSpecified; }
		private void Resettype() { typeSpecified = false; }

		private string _text;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string text
		{
			get { return _text ?? ""; }
			set { _text = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool textSpecified
		{
			get { return _text != null; }
			set { if (value == (_text == null)) _text = value ? this.text : (string)null; }
		}
		private bool ShouldSerializetext() { return textSpecified; }
		private void Resettext() { textSpecified = false; }

		private string _scheduledDateTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scheduledDateTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string scheduledDateTime
		{
			// The time is kept as text with no parsing or format check here; a missing time reads
			// as an empty string.
			get { return _scheduledDateTime ?? ""; }
			set { _scheduledDateTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool scheduledDateTimeSpecified
		{
			get { return _scheduledDateTime != null; }
			// Enabling the flag on an unset time stores an empty string, not a time value.
			set { if (value == (_scheduledDateTime == null)) _scheduledDateTime = value ? this.scheduledDateTime : (string)null; }
		}
		private bool ShouldSerializescheduledDateTime() { return scheduledDateTimeSpecified; }
		private void ResetscheduledDateTime() { scheduledDateTimeSpecified = false; }

		/// <summary>
		/// The list is created with the message and cannot be replaced, so protobuf-net adds
		/// decoded entries to it, and callers fill it with Add.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::com.belvora.net.proto.GPPlayerBroadcastLocalisedMessage> _localisation = new global::System.Collections.Generic.List<global::com.belvora.net.proto.GPPlayerBroadcastLocalisedMessage>();
		/// <summary>
		/// Each entry is written as its own tag 4 field. An empty list writes nothing, so a reader
		/// cannot tell an empty list from one that was never sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"localisation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::com.belvora.net.proto.GPPlayerBroadcastLocalisedMessage> localisation
		{
			get { return _localisation; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
