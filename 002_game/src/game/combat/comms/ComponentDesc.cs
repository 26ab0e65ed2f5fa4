/*
 * Protocol Buffers message mapped by protobuf-net. It describes one component through two strings,
 * two unsigned ids and three floats. Every field here is optional and uses the same pattern: a
 * nullable backing field, a property that returns "" or 0 while unset, and a Specified property
 * plus ShouldSerialize method that protobuf-net uses to omit unset fields. Instances travel inside
 * the components list of CombatEntityDesc.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ComponentDesc")]
	public class ComponentDesc : global::ProtoBuf.IExtensible
	{
		public ComponentDesc() {}

		private string _componentID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"componentID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string componentID
		{
			// While unset, this returns "" rather than null, so callers that need presence must
			// check componentIDSpecified.
			get { return _componentID ?? ""; }
			set { _componentID = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool componentIDSpecified
		{
			get { return _componentID != null; }
			// Changes the field only when the requested presence differs from the current one. For
			// example, with _componentID null, setting true stores "", and setting false
			// afterwards restores null.
			set { if (value == (_componentID == null)) _componentID = value ? this.componentID : (string)null; }
		}
		/// <summary>
		/// protobuf-net calls this by naming convention before writing field 1. A false result
		/// omits the field entirely, which keeps unset apart from empty.
		/// </summary>
		private bool ShouldSerializecomponentID() { return componentIDSpecified; }
		/// <summary>
		/// Follows the System.ComponentModel Reset naming convention and clears presence through
		/// the Specified setter.
		/// </summary>
		private void ResetcomponentID() { componentIDSpecified = false; }

		private string _slotID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slotID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string slotID
		{
			get { return _slotID ?? ""; }
			// Setting any string, including "", marks slotID as present. Setting null unsets it.
			set { _slotID = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool slotIDSpecified
		{
			get { return _slotID != null; }
			set { if (value == (_slotID == null)) _slotID = value ? this.slotID : (string)null; }
		}
		private bool ShouldSerializeslotID() { return slotIDSpecified; }
		private void ResetslotID() { slotIDSpecified = false; }

		private uint? _externId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"externId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint externId
		{
			// TwosComplement writes a uint as a plain varint. For example, 300 takes two bytes and
			// values of 2^28 or more take five.
			get { return _externId ?? default(uint); }
			set { _externId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool externIdSpecified
		{
			get { return _externId != null; }
			// With _externId at 7, setting true again leaves 7 in place, because the value equals
			// the current presence. Only setting false clears it.
			set { if (value == (_externId == null)) _externId = value ? this.externId : (uint?)null; }
		}
		private bool ShouldSerializeexternId() { return externIdSpecified; }
		private void ResetexternId() { externIdSpecified = false; }

		private uint? _externBId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"externBId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint externBId
		{
			get { return _externBId ?? default(uint); }
			set { _externBId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool externBIdSpecified
		{
			get { return _externBId != null; }
			set { if (value == (_externBId == null)) _externBId = value ? this.externBId : (uint?)null; }
		}
		private bool ShouldSerializeexternBId() { return externBIdSpecified; }
		private void ResetexternBId() { externBIdSpecified = false; }

		private float? _delayBeforeFire;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"delayBeforeFire", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float delayBeforeFire
		{
			// Reads 0 when unset. A caller that must tell "no delay given" from an explicit 0 has
			// to check delayBeforeFireSpecified.
			get { return _delayBeforeFire ?? default(float); }
			set { _delayBeforeFire = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool delayBeforeFireSpecified
		{
			get { return _delayBeforeFire != null; }
			set { if (value == (_delayBeforeFire == null)) _delayBeforeFire = value ? this.delayBeforeFire : (float?)null; }
		}
		private bool ShouldSerializedelayBeforeFire() { return delayBeforeFireSpecified; }
		private void ResetdelayBeforeFire() { delayBeforeFireSpecified = false; }

		private float? _delayAfterFire;
		/// <summary>
		/// FixedSize writes the float as four raw bytes, whatever its value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"delayAfterFire", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float delayAfterFire
		{
			get { return _delayAfterFire ?? default(float); }
			set { _delayAfterFire = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool delayAfterFireSpecified
		{
			get { return _delayAfterFire != null; }
			set { if (value == (_delayAfterFire == null)) _delayAfterFire = value ? this.delayAfterFire : (float?)null; }
		}
		private bool ShouldSerializedelayAfterFire() { return delayAfterFireSpecified; }
		private void ResetdelayAfterFire() { delayAfterFireSpecified = false; }

		private float? _damageScaler;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"damageScaler", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float damageScaler
		{
			// An unset scaler reads as 0, not 1. Any arithmetic that multiplies by this value
			// without checking damageScalerSpecified sees 0.
			get { return _damageScaler ?? default(float); }
			set { _damageScaler = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool damageScalerSpecified
		{
			get { return _damageScaler != null; }
			set { if (value == (_damageScaler == null)) _damageScaler = value ? this.damageScaler : (float?)null; }
		}
		private bool ShouldSerializedamageScaler() { return damageScalerSpecified; }
		private void ResetdamageScaler() { damageScalerSpecified = false; }

		/// <summary>
		/// Keeps undeclared fields read from the stream so that re-serializing does not lose them.
		/// It is reachable only through an IExtensible cast, because the interface method is
		/// implemented explicitly.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
