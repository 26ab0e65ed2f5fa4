/*
 * Holds a client's version number and technology string as a protobuf-net message with two
 * optional fields, tagged 1 and 2 on the wire. Each field has a nullable backing value, so the
 * message can tell an unset field from one set to 0 or to an empty string. The Specified
 * properties expose that presence, and the ShouldSerialize methods let protobuf-net skip unset
 * fields when writing.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPHelloWorld")]
	public class GPHelloWorld : global::ProtoBuf.IExtensible
	{
		public GPHelloWorld() {}

		private int? _clientVersion;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"clientVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int clientVersion
		{
			// An unset version reads as 0, so check clientVersionSpecified to tell a missing
			// version from a real 0.
			get { return _clientVersion ?? default(int); }
			set { _clientVersion = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool clientVersionSpecified
		{
			get { return _clientVersion != null; }
			// This acts only when the requested state differs from the current one. For example,
			// true on an unset field stores the getter's 0, and false clears the field to null.
			set { if (value == (_clientVersion == null)) _clientVersion = value ? this.clientVersion : (int?)null; }
		}
		private bool ShouldSerializeclientVersion() { return clientVersionSpecified; }
		private void ResetclientVersion() { clientVersionSpecified = false; }

		private string _clientTechnology;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"clientTechnology", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string clientTechnology
		{
			// Assigning null through the setter marks the field unset again; assigning an empty
			// string marks it set.
			get { return _clientTechnology ?? ""; }
			set { _clientTechnology = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool clientTechnologySpecified
		{
			get { return _clientTechnology != null; }
			set { if (value == (_clientTechnology == null)) _clientTechnology = value ? this.clientTechnology : (string)null; }
		}
		private bool ShouldSerializeclientTechnology() { return clientTechnologySpecified; }
		private void ResetclientTechnology() { clientTechnologySpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net keeps fields it does not recognise in this object, so they survive a read
		/// and a later write.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
