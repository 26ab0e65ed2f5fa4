/*
 * Carries a tag string and a data string, tags 1 and 2, as a protobuf-net message. Both fields are
 * free-form text with no format checked here. Each field is written only when set, so a sender can
 * omit either one. Presence comes from a null backing value, which the getters hide by returning
 * an empty string.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPLogGenericEventMessage")]
	public class GPLogGenericEventMessage : global::ProtoBuf.IExtensible
	{
		public GPLogGenericEventMessage() {}

		private string _tag;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string tag
		{
			// Reads as an empty string when no tag was set or received.
			get { return _tag ?? ""; }
			set { _tag = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool tagSpecified
		{
			get { return _tag != null; }
			set { if (value == (_tag == null)) _tag = value ? this.tag : (string)null; }
		}
		private bool ShouldSerializetag() { return tagSpecified; }
		private void Resettag() { tagSpecified = false; }

		private string _data;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string data
		{
			// Any structure inside data is left to the code that fills and reads it; this class
			// only stores the text.
			get { return _data ?? ""; }
			set { _data = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool dataSpecified
		{
			get { return _data != null; }
			// Turning the flag on with no data stores an empty string, so an empty but present
			// field is written.
			set { if (value == (_data == null)) _data = value ? this.data : (string)null; }
		}
		private bool ShouldSerializedata() { return dataSpecified; }
		private void Resetdata() { dataSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
