/*
 * A message carrying one optional string, msg, as protobuf-net field 1. An unset msg reads as an
 * empty string and is left off the wire; msgSpecified tells it apart from a sent empty string.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPBaseMessage")]
	public class GPBaseMessage : global::ProtoBuf.IExtensible
	{
		public GPBaseMessage() {}

		private string _msg;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string msg
		{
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

		/// <summary>
		/// Keeps fields read from the wire that this contract does not name, so they survive being
		/// written out again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
