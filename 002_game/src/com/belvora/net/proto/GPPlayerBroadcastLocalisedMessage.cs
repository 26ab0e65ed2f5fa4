/*
 * Pairs a language string with a text string, tags 1 and 2, as one entry of the localisation list
 * in GPPlayerBroadcastMessage. Both are optional protobuf-net fields that read as an empty string
 * when unset. Neither value is checked against any list of languages here.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPPlayerBroadcastLocalisedMessage")]
	public class GPPlayerBroadcastLocalisedMessage : global::ProtoBuf.IExtensible
	{
		public GPPlayerBroadcastLocalisedMessage() {}

		private string _lang;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lang", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string lang
		{
			// An entry with no language reads as an empty string, so callers matching entries by
			// language should check langSpecified first.
			get { return _lang ?? ""; }
			set { _lang = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool langSpecified
		{
			get { return _lang != null; }
			set { if (value == (_lang == null)) _lang = value ? this.lang : (string)null; }
		}
		private bool ShouldSerializelang() { return langSpecified; }
		private void Resetlang() { langSpecified = false; }

		private string _text;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string text
		{
			// A null assignment marks the text unset rather than empty, and ShouldSerializetext
			// then leaves tag 2 out.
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

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
