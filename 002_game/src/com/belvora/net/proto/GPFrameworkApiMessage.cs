/*
 * A framework API call as protobuf-net sees it: optional correlationId (field 1), endpointId (2)
 * and data (4) strings, plus a repeated string list, params (3). The three strings each sit in a
 * nullable field, read as an empty string while unset, report presence through their Specified
 * flags and are written only when set. The list is always present and is written as one entry per
 * element.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPFrameworkApiMessage")]
	public class GPFrameworkApiMessage : global::ProtoBuf.IExtensible
	{
		public GPFrameworkApiMessage() {}

		/// <summary>
		/// correlationId is sent as given; matching it to the one in a response is up to the
		/// caller.
		/// </summary>
		private string _correlationId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"correlationId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string correlationId
		{
			get { return _correlationId ?? ""; }
			set { _correlationId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool correlationIdSpecified
		{
			get { return _correlationId != null; }
			set { if (value == (_correlationId == null)) _correlationId = value ? this.correlationId : (string)null; }
		}
		private bool ShouldSerializecorrelationId() { return correlationIdSpecified; }
		private void ResetcorrelationId() { correlationIdSpecified = false; }

		/// <summary>
		/// An unset endpointId reads as an empty string, which the getter cannot tell from a sent
		/// empty one; use endpointIdSpecified.
		/// </summary>
		private string _endpointId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endpointId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string endpointId
		{
			get { return _endpointId ?? ""; }
			set { _endpointId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool endpointIdSpecified
		{
			get { return _endpointId != null; }
			set { if (value == (_endpointId == null)) _endpointId = value ? this.endpointId : (string)null; }
		}
		private bool ShouldSerializeendpointId() { return endpointIdSpecified; }
		private void ResetendpointId() { endpointIdSpecified = false; }

		/// <summary>
		/// Readonly and never null, so callers add to it instead of assigning; an empty list writes
		/// nothing, and reading into an existing instance appends to what it holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _params = new global::System.Collections.Generic.List<string>();
		/// <summary>
		/// A repeated field has no Specified flag or IsRequired setting: an empty list and a list
		/// that was not sent look the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> @params
		{
			get { return _params; }
		}

		/// <summary>
		/// data is an optional string like the others; null means unset and keeps field 4 off the
		/// wire.
		/// </summary>
		private string _data;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string data
		{
			get { return _data ?? ""; }
			set { _data = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool dataSpecified
		{
			get { return _data != null; }
			set { if (value == (_data == null)) _data = value ? this.data : (string)null; }
		}
		private bool ShouldSerializedata() { return dataSpecified; }
		private void Resetdata() { dataSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
