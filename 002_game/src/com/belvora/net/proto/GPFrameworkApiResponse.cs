/*
 * A framework API response with an optional correlationId string (field 1), success flag (field 2)
 * and data string (field 3). Each sits in a nullable backing field: getters give an empty string
 * or false while unset, the Specified flags report presence, and the serializer skips unset
 * fields.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPFrameworkApiResponse")]
	public class GPFrameworkApiResponse : global::ProtoBuf.IExtensible
	{
		public GPFrameworkApiResponse() {}

		/// <summary>
		/// An empty correlationId may mean the reply carried none; check correlationIdSpecified
		/// before matching on it.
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
		/// An unset success reads as false, the same as a sent false; successSpecified is the only
		/// way to tell the two apart.
		/// </summary>
		private bool? _success;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool success
		{
			get { return _success ?? default(bool); }
			set { _success = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool successSpecified
		{
			get { return _success != null; }
			// True on an unset flag stores false, so the response then carries an explicit false;
			// false clears it to null.
			set { if (value == (_success == null)) _success = value ? this.success : (bool?)null; }
		}
		private bool ShouldSerializesuccess() { return successSpecified; }
		private void Resetsuccess() { successSpecified = false; }

		/// <summary>
		/// data may be present whether success is true or false; the two fields are set and read
		/// independently.
		/// </summary>
		private string _data;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

		/// <summary>
		/// Holds any fields read from the wire that are not named here, created only when
		/// protobuf-net asks with createIfMissing.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
