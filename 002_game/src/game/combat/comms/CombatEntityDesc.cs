/*
 * Protocol Buffers message mapped by protobuf-net. It describes an entity through a type string,
 * two unsigned ids, a float health and a repeated list of ComponentDesc messages. Each optional
 * scalar keeps a nullable backing field. The public property returns a default while the field is
 * unset, the matching Specified property reports and toggles presence, and ShouldSerialize lets
 * protobuf-net leave unset fields off the wire. ModuleDesc embeds this message as its entity.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombatEntityDesc")]
	public class CombatEntityDesc : global::ProtoBuf.IExtensible
	{
		public CombatEntityDesc() {}

		private string _typeId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string typeId
		{
			// An unset field reads as an empty string, so only typeIdSpecified separates "never
			// set" from "set to empty". Assigning null unsets the field again.
			get { return _typeId ?? ""; }
			set { _typeId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool typeIdSpecified
		{
			get { return _typeId != null; }
			// Acts only when presence changes. Setting true on an unset field stores the getter's
			// default, here "", which is then written. Setting false drops the value. Repeating
			// the current state does nothing.
			set { if (value == (_typeId == null)) _typeId = value ? this.typeId : (string)null; }
		}
		private bool ShouldSerializetypeId() { return typeIdSpecified; }
		private void ResettypeId() { typeIdSpecified = false; }

		private uint? _externId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"externId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint externId
		{
			// Assigning 0 marks the field as set and writes it. Leaving it unset also reads 0 but
			// writes nothing.
			get { return _externId ?? default(uint); }
			set { _externId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool externIdSpecified
		{
			get { return _externId != null; }
			set { if (value == (_externId == null)) _externId = value ? this.externId : (uint?)null; }
		}
		private bool ShouldSerializeexternId() { return externIdSpecified; }
		private void ResetexternId() { externIdSpecified = false; }

		private uint? _externBId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"externBId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

		private float? _health;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"health", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float health
		{
			get { return _health ?? default(float); }
			set { _health = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool healthSpecified
		{
			get { return _health != null; }
			set { if (value == (_health == null)) _health = value ? this.health : (float?)null; }
		}
		private bool ShouldSerializehealth() { return healthSpecified; }
		private void Resethealth() { healthSpecified = false; }

		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net appends decoded elements to this
		/// instance. Callers fill it with Add and empty it with Clear. An empty list writes nothing
		/// and has no Specified flag.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.ComponentDesc> _components = new global::System.Collections.Generic.List<global::game.combat.comms.ComponentDesc>();
		[global::ProtoBuf.ProtoMember(5, Name=@"components", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.ComponentDesc> components
		{
			get { return _components; }
		}

		/// <summary>
		/// Holds fields whose numbers this class does not declare, so they survive a
		/// read-then-write round trip. It is created only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
