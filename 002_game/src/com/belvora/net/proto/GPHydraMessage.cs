/*
 * Holds three optional strings, a task type, a task instance id and a message text, as a
 * protobuf-net message tagged 1 to 3. Every field follows the same scheme. A nullable string
 * records presence, the getter turns null into an empty string, and a Specified flag with a
 * ShouldSerialize method lets protobuf-net write only the fields that were set. Nothing in the
 * class links the three values; any pairing of type and instance id is up to the caller.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPHydraMessage")]
	public class GPHydraMessage : global::ProtoBuf.IExtensible
	{
		public GPHydraMessage() {}

		private string _taskType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string taskType
		{
			// A missing and an empty task type both read as an empty string here; only
			// taskTypeSpecified tells them apart.
			get { return _taskType ?? ""; }
			set { _taskType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool taskTypeSpecified
		{
			get { return _taskType != null; }
			// Turning the flag on for an unset field stores an empty string, which is then written
			// as a present, zero-length field.
			set { if (value == (_taskType == null)) _taskType = value ? this.taskType : (string)null; }
		}
		private bool ShouldSerializetaskType() { return taskTypeSpecified; }
		private void ResettaskType() { taskTypeSpecified = false; }

		private string _taskInstanceId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskInstanceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string taskInstanceId
		{
			get { return _taskInstanceId ?? ""; }
			set { _taskInstanceId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool taskInstanceIdSpecified
		{
			get { return _taskInstanceId != null; }
			// Clearing the flag on a set id nulls it, and ShouldSerializetaskInstanceId then keeps
			// tag 2 off the wire.
			set { if (value == (_taskInstanceId == null)) _taskInstanceId = value ? this.taskInstanceId : (string)null; }
		}
		private bool ShouldSerializetaskInstanceId() { return taskInstanceIdSpecified; }
		private void ResettaskInstanceId() { taskInstanceIdSpecified = false; }

		private string _msg;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
			// The flag changes the field only when the request differs from the current state, so
			// setting true on a message that already has text keeps that text.
			set { if (value == (_msg == null)) _msg = value ? this.msg : (string)null; }
		}
		private bool ShouldSerializemsg() { return msgSpecified; }
		private void Resetmsg() { msgSpecified = false; }

		/// <summary>
		/// Holds unknown tags from a newer sender so that re-serialising this message does not drop
		/// them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
