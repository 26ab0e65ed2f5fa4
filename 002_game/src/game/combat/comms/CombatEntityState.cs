/*
 * Holds one combat entity's state as a protobuf-net message. Each optional scalar sits in a
 * nullable backing field, so an unsent field can be told apart from a sent zero, and its getter
 * falls back to a default when the field is null. The Specified flag and the private
 * ShouldSerialize/Reset pair built on it let the serializer write a field only when it holds a
 * value, and clear it back to absent. The two lists, components and buffs, have no such flag and
 * are filled in place. Fields the contract does not know are kept in the extension object.
 */
namespace game.combat.comms {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombatEntityState")]
	public class CombatEntityState : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null means field 1 was neither set nor read from the wire; that is the only sign of
		/// absence, because the getter hides it.
		/// </summary>
		private uint? _serverInd;
		/// <summary>
		/// TwosComplement writes the uint as a plain varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"serverInd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint serverInd
		{
			// Reads 0 when unset, so callers must check serverIndSpecified to tell "absent" from
			// "zero".
			get { return _serverInd ?? default(uint); }
			set { _serverInd = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool serverIndSpecified
		{
			get { return _serverInd != null; }
			// Acts only when the flag would change. Setting true on a null field stores the
			// getter's fallback, so the field becomes present with value 0. Setting false on a set
			// field nulls it. Setting true on an already set field keeps its value, for example 7
			// stays 7.
			set { if (value == (_serverInd == null)) _serverInd = value ? this.serverInd : (uint?)null; }
		}
		/// <summary>
		/// These private methods are found by their ShouldSerialize/Reset name pattern, so renaming
		/// the property without them breaks that link.
		/// </summary>
		private bool ShouldSerializeserverInd() { return serverIndSpecified; }
		private void ResetserverInd() { serverIndSpecified = false; }

		private float? _health;
		/// <summary>
		/// FixedSize stores the float as four raw bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"health", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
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
			// Same rule as the other Specified setters: turning the flag on for an unset health
			// makes it present as 0f.
			set { if (value == (_health == null)) _health = value ? this.health : (float?)null; }
		}
		private bool ShouldSerializehealth() { return healthSpecified; }
		private void Resethealth() { healthSpecified = false; }

		private float? _shieldHealth;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"shieldHealth", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float shieldHealth
		{
			get { return _shieldHealth ?? default(float); }
			set { _shieldHealth = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool shieldHealthSpecified
		{
			get { return _shieldHealth != null; }
			set { if (value == (_shieldHealth == null)) _shieldHealth = value ? this.shieldHealth : (float?)null; }
		}
		private bool ShouldSerializeshieldHealth() { return shieldHealthSpecified; }
		private void ResetshieldHealth() { shieldHealthSpecified = false; }

		private bool? _shieldOverloaded;
		/// <summary>
		/// Default format encodes the bool as a varint 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"shieldOverloaded", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool shieldOverloaded
		{
			get { return _shieldOverloaded ?? default(bool); }
			set { _shieldOverloaded = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool shieldOverloadedSpecified
		{
			get { return _shieldOverloaded != null; }
			set { if (value == (_shieldOverloaded == null)) _shieldOverloaded = value ? this.shieldOverloaded : (bool?)null; }
		}
		private bool ShouldSerializeshieldOverloaded() { return shieldOverloadedSpecified; }
		private void ResetshieldOverloaded() { shieldOverloadedSpecified = false; }

		/// <summary>
		/// Readonly, so the list instance is never replaced. Reading a message adds entries to this
		/// same list, and an empty list writes nothing for field 5.
		/// </summary>
		private readonly global::System.Collections.Generic.List<game.combat.comms.ComponentState> _components = new global::System.Collections.Generic.List<game.combat.comms.ComponentState>();
		[global::ProtoBuf.ProtoMember(5, Name=@"components", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<game.combat.comms.ComponentState> components
		{
			// There is no setter, so callers add, remove or clear entries through this reference.
			get { return _components; }
		}

		private bool? _hasEscaped;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hasEscaped", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool hasEscaped
		{
			get { return _hasEscaped ?? default(bool); }
			set { _hasEscaped = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool hasEscapedSpecified
		{
			get { return _hasEscaped != null; }
			// Clearing the flag drops a stored true or false back to absent. hasEscaped then reads
			// false again, the same as an explicit false.
			set { if (value == (_hasEscaped == null)) _hasEscaped = value ? this.hasEscaped : (bool?)null; }
		}
		private bool ShouldSerializehasEscaped() { return hasEscapedSpecified; }
		private void ResethasEscaped() { hasEscapedSpecified = false; }

		private uint? _groupIndex;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"groupIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint groupIndex
		{
			get { return _groupIndex ?? default(uint); }
			set { _groupIndex = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool groupIndexSpecified
		{
			get { return _groupIndex != null; }
			set { if (value == (_groupIndex == null)) _groupIndex = value ? this.groupIndex : (uint?)null; }
		}
		private bool ShouldSerializegroupIndex() { return groupIndexSpecified; }
		private void ResetgroupIndex() { groupIndexSpecified = false; }

		/// <summary>
		/// Null means no hit was sent, which differs from an explicit HIT_NONE only through
		/// hitSpecified.
		/// </summary>
		private global::game.combat.comms.CombatEntityState.HitState? _hit;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::game.combat.comms.CombatEntityState.HitState hit
		{
			// HIT_NONE has value 0, so an unset hit reads the same as a sent zero.
			get { return _hit ?? global::game.combat.comms.CombatEntityState.HitState.HIT_NONE; }
			set { _hit = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool hitSpecified
		{
			get { return _hit != null; }
			set { if (value == (_hit == null)) _hit = value ? this.hit : (global::game.combat.comms.CombatEntityState.HitState?)null; }
		}
		private bool ShouldSerializehit() { return hitSpecified; }
		private void Resethit() { hitSpecified = false; }
		/// <summary>
		/// Members carry ProtoEnum attributes that tie each name to its wire number 0 to 3.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"HitState")]
		public enum HitState
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"HIT_NONE", Value=0)]
			HIT_NONE = 0,
			[global::ProtoBuf.ProtoEnum(Name=@"HIT_BY_PROJECTILE", Value=1)]
			HIT_BY_PROJECTILE = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"HIT_FRIENDLY", Value=2)]
			HIT_FRIENDLY = 2,
			[global::ProtoBuf.ProtoEnum(Name=@"HIT_AOE_DAMAGE", Value=3)]
			HIT_AOE_DAMAGE = 3,
			// The serializer's names for the same numbers.
			NONE = 0,
			/// <summary>
			/// These share values with the HIT_ names, so hit == HitState.LIGHT is true exactly
			/// when hit == HitState.HIT_BY_PROJECTILE.
			/// </summary>
			LIGHT = 1,
			MEDIUM = 2,
			BIG = 3
		}

		private float? _weaponsOffTime;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"weaponsOffTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float weaponsOffTime
		{
			get { return _weaponsOffTime ?? default(float); }
			set { _weaponsOffTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool weaponsOffTimeSpecified
		{
			get { return _weaponsOffTime != null; }
			// Like the other float fields, turning the flag on for an unset weaponsOffTime makes
			// it present with 0f.
			set { if (value == (_weaponsOffTime == null)) _weaponsOffTime = value ? this.weaponsOffTime : (float?)null; }
		}
		private bool ShouldSerializeweaponsOffTime() { return weaponsOffTimeSpecified; }
		private void ResetweaponsOffTime() { weaponsOffTimeSpecified = false; }

		private float? _shieldOffTime;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"shieldOffTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float shieldOffTime
		{
			get { return _shieldOffTime ?? default(float); }
			set { _shieldOffTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool shieldOffTimeSpecified
		{
			get { return _shieldOffTime != null; }
			set { if (value == (_shieldOffTime == null)) _shieldOffTime = value ? this.shieldOffTime : (float?)null; }
		}
		private bool ShouldSerializeshieldOffTime() { return shieldOffTimeSpecified; }
		private void ResetshieldOffTime() { shieldOffTimeSpecified = false; }

		private float? _stasisTime;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"stasisTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float stasisTime
		{
			get { return _stasisTime ?? default(float); }
			set { _stasisTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool stasisTimeSpecified
		{
			get { return _stasisTime != null; }
			set { if (value == (_stasisTime == null)) _stasisTime = value ? this.stasisTime : (float?)null; }
		}
		private bool ShouldSerializestasisTime() { return stasisTimeSpecified; }
		private void ResetstasisTime() { stasisTimeSpecified = false; }

		/// <summary>
		/// Read-only list like components. It is filled in place and written as repeated field 12
		/// only when it holds entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<game.combat.comms.BuffSwitch> _buffs = new global::System.Collections.Generic.List<game.combat.comms.BuffSwitch>();
		[global::ProtoBuf.ProtoMember(12, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<game.combat.comms.BuffSwitch> buffs
		{
			get { return _buffs; }
		}

		private string _typeId;
		/// <summary>
		/// The tag is 15 while the previous field is 12. Only these numbers must stay stable for
		/// messages to be read back, not the order of fields in the class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"typeId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string typeId
		{
			// Reads "" when unset, and assigning null clears the field, so typeId = null makes
			// typeIdSpecified false.
			get { return _typeId ?? ""; }
			set { _typeId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool typeIdSpecified
		{
			get { return _typeId != null; }
			// Turning the flag on for an unset typeId stores the fallback "", so the field is then
			// present as an empty string.
			set { if (value == (_typeId == null)) _typeId = value ? this.typeId : (string)null; }
		}
		private bool ShouldSerializetypeId() { return typeIdSpecified; }
		private void ResettypeId() { typeIdSpecified = false; }

		/// <summary>
		/// Starts as null and is created only when the GetExtensionObject below is called with
		/// createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Hands the field by ref, so the helper can store the new extension object it creates back
		/// in this instance.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
