/*
 * A combat pong with one optional 64-bit value, tm, as protobuf-net field 1, encoded the same way
 * as in the ping.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPCombatPong")]
	public class GPCombatPong : global::ProtoBuf.IExtensible
	{
		public GPCombatPong() {}

		private long? _tm;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long tm
		{
			// An unset tm reads as 0, so check tmSpecified before taking 0 as a received value.
			get { return _tm ?? default(long); }
			set { _tm = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool tmSpecified
		{
			get { return _tm != null; }
			set { if (value == (_tm == null)) _tm = value ? this.tm : (long?)null; }
		}
		private bool ShouldSerializetm() { return tmSpecified; }
		private void Resettm() { tmSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
