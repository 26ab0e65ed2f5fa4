/*
 * Protocol Buffers message mapped by protobuf-net. It describes a fleet through an owner id, two
 * unsigned ids, a repeated list of ShipDesc messages, health, a base index, an AI flag with
 * template name, a map position and id, an attacker id, two damage floats and an avatar id. Every
 * scalar is optional. It stores a nullable backing field, returns a default (0, false or "") while
 * unset, and exposes a Specified flag. protobuf-net checks that flag through ShouldSerialize so
 * that unset fields never reach the wire. The ships list has no presence flag and is filled in
 * place.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FleetDesc")]
	public class FleetDesc : global::ProtoBuf.IExtensible
	{
		public FleetDesc() {}

		private uint? _ownerID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ownerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ownerID
		{
			// Reads 0 when unset. A real owner id of 0 can only be told apart through
			// ownerIDSpecified.
			get { return _ownerID ?? default(uint); }
			set { _ownerID = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ownerIDSpecified
		{
			get { return _ownerID != null; }
			// The condition value == (_ownerID == null) is true only when presence must change.
			// For example, with _ownerID null, setting true stores 0. With _ownerID 5, setting
			// true leaves 5 and setting false nulls it.
			set { if (value == (_ownerID == null)) _ownerID = value ? this.ownerID : (uint?)null; }
		}
		/// <summary>
		/// Found by protobuf-net through its name. Returning false skips field 1 on write, so a
		/// freshly constructed FleetDesc serializes no owner at all.
		/// </summary>
		private bool ShouldSerializeownerID() { return ownerIDSpecified; }
		private void ResetownerID() { ownerIDSpecified = false; }

		private uint? _externId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"externId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint externId
		{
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
			// Like externId, this unsigned id is written as a plain varint. 127 fits in one byte,
			// and 128 takes two.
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

		/// <summary>
		/// Readonly with no setter. Deserializing into an existing instance appends to whatever
		/// ships it already holds, so a reused object needs Clear first. An empty list adds nothing
		/// to the stream.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.ShipDesc> _ships = new global::System.Collections.Generic.List<global::game.combat.comms.ShipDesc>();
		[global::ProtoBuf.ProtoMember(4, Name=@"ships", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.ShipDesc> ships
		{
			get { return _ships; }
		}

		private float? _health;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"health", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float health
		{
			// An unset health reads as 0, the same as a fleet recorded at 0, unless
			// healthSpecified is checked.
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

		private uint? _baseInd;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"baseInd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint baseInd
		{
			// Unsigned, so it has no negative range. A value decoded past uint range would not fit
			// this property.
			get { return _baseInd ?? default(uint); }
			set { _baseInd = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool baseIndSpecified
		{
			get { return _baseInd != null; }
			set { if (value == (_baseInd == null)) _baseInd = value ? this.baseInd : (uint?)null; }
		}
		private bool ShouldSerializebaseInd() { return baseIndSpecified; }
		private void ResetbaseInd() { baseIndSpecified = false; }

		private bool? _isAI;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isAI", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isAI
		{
			// An unset flag reads as false. Assigning false still marks it present and writes it,
			// whereas leaving it unset writes nothing.
			get { return _isAI ?? default(bool); }
			set { _isAI = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool isAISpecified
		{
			get { return _isAI != null; }
			// For a bool, setting true on an unset field stores false, the default, not true.
			// Presence and value are separate: isAISpecified = true yields isAI == false until
			// isAI is assigned.
			set { if (value == (_isAI == null)) _isAI = value ? this.isAI : (bool?)null; }
		}
		private bool ShouldSerializeisAI() { return isAISpecified; }
		private void ResetisAI() { isAISpecified = false; }

		private uint? _posx;
		/// <summary>
		/// Unlike Coord and ModuleDesc, which use signed ZigZag ints for x and y, this position is
		/// unsigned with TwosComplement, so it cannot hold negative coordinates.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint posx
		{
			get { return _posx ?? default(uint); }
			set { _posx = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posxSpecified
		{
			get { return _posx != null; }
			// Turning presence on stores 0 as the x position, and it is then written. Turning it
			// off removes the position from the next write.
			set { if (value == (_posx == null)) _posx = value ? this.posx : (uint?)null; }
		}
		private bool ShouldSerializeposx() { return posxSpecified; }
		private void Resetposx() { posxSpecified = false; }

		private uint? _posy;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint posy
		{
			get { return _posy ?? default(uint); }
			set { _posy = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posySpecified
		{
			get { return _posy != null; }
			set { if (value == (_posy == null)) _posy = value ? this.posy : (uint?)null; }
		}
		private bool ShouldSerializeposy() { return posySpecified; }
		private void Resetposy() { posySpecified = false; }

		private uint? _mapId;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint mapId
		{
			// Defaults to 0 when unset. Whether 0 names a real map cannot be read from this class,
			// so mapIdSpecified is the only presence signal.
			get { return _mapId ?? default(uint); }
			set { _mapId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool mapIdSpecified
		{
			get { return _mapId != null; }
			set { if (value == (_mapId == null)) _mapId = value ? this.mapId : (uint?)null; }
		}
		private bool ShouldSerializemapId() { return mapIdSpecified; }
		private void ResetmapId() { mapIdSpecified = false; }

		private int? _attackerId;
		/// <summary>
		/// Signed and TwosComplement, so a negative attackerId such as -1 costs ten bytes on the
		/// wire. A positive id below 128 costs one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"attackerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackerId
		{
			// An unset attacker reads as 0, which is indistinguishable from an attacker id of 0
			// without attackerIdSpecified.
			get { return _attackerId ?? default(int); }
			set { _attackerId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackerIdSpecified
		{
			get { return _attackerId != null; }
			set { if (value == (_attackerId == null)) _attackerId = value ? this.attackerId : (int?)null; }
		}
		private bool ShouldSerializeattackerId() { return attackerIdSpecified; }
		private void ResetattackerId() { attackerIdSpecified = false; }

		private string _aiTemplate;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"aiTemplate", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string aiTemplate
		{
			// Returns "" while unset. Assigning null unsets the field, and assigning "" sets it to
			// an empty string that is still written.
			get { return _aiTemplate ?? ""; }
			set { _aiTemplate = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool aiTemplateSpecified
		{
			get { return _aiTemplate != null; }
			set { if (value == (_aiTemplate == null)) _aiTemplate = value ? this.aiTemplate : (string)null; }
		}
		private bool ShouldSerializeaiTemplate() { return aiTemplateSpecified; }
		private void ResetaiTemplate() { aiTemplateSpecified = false; }

		private float? _playerDamage;
		/// <summary>
		/// Written as a fixed four-byte float. An unset value reads 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"playerDamage", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float playerDamage
		{
			get { return _playerDamage ?? default(float); }
			set { _playerDamage = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool playerDamageSpecified
		{
			get { return _playerDamage != null; }
			set { if (value == (_playerDamage == null)) _playerDamage = value ? this.playerDamage : (float?)null; }
		}
		private bool ShouldSerializeplayerDamage() { return playerDamageSpecified; }
		private void ResetplayerDamage() { playerDamageSpecified = false; }

		private float? _aiDamage;
		/// <summary>
		/// Same layout as playerDamage under field 14. The two are tracked independently, so either
		/// can be present without the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"aiDamage", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float aiDamage
		{
			get { return _aiDamage ?? default(float); }
			set { _aiDamage = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool aiDamageSpecified
		{
			get { return _aiDamage != null; }
			set { if (value == (_aiDamage == null)) _aiDamage = value ? this.aiDamage : (float?)null; }
		}
		private bool ShouldSerializeaiDamage() { return aiDamageSpecified; }
		private void ResetaiDamage() { aiDamageSpecified = false; }

		private uint? _avatarId;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"avatarId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint avatarId
		{
			// Reads 0 when unset. Setting avatarIdSpecified true without assigning a value writes
			// 0.
			get { return _avatarId ?? default(uint); }
			set { _avatarId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool avatarIdSpecified
		{
			get { return _avatarId != null; }
			set { if (value == (_avatarId == null)) _avatarId = value ? this.avatarId : (uint?)null; }
		}
		private bool ShouldSerializeavatarId() { return avatarIdSpecified; }
		private void ResetavatarId() { avatarIdSpecified = false; }

		/// <summary>
		/// Holds fields from the stream whose numbers are not declared above, so they are
		/// re-emitted on the next write. GetExtensionObject allocates it only when createIfMissing
		/// is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
