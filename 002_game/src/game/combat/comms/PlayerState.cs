/*
 * Describes one player's side of a battle as a protobuf-net message. It holds a user id, optional
 * fleet and base sub-messages, lists of projectile, striker, beam and star states, and scalar
 * fields for outcome, health, levels, names, alliance and avatar. Scalars use nullable backing
 * fields: the getter returns a default when unset, and the Specified and ShouldSerialize members
 * let the serializer write only fields that were set. Sub-messages are absent when null. The lists
 * are created with the object and never replaced.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerState")]
	public class PlayerState : global::ProtoBuf.IExtensible
	{
		public PlayerState() {}

		/// <summary>
		/// Signed here and written as a plain varint, so a negative id costs ten bytes; an unset id
		/// reads as 0.
		/// </summary>
		private int? _userid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int userid
		{
			get { return _userid ?? default(int); }
			set { _userid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool useridSpecified
		{
			get { return _userid != null; }
			set { if (value == (_userid == null)) _userid = value ? this.userid : (int?)null; }
		}
		private bool ShouldSerializeuserid() { return useridSpecified; }
		private void Resetuserid() { useridSpecified = false; }

		/// <summary>
		/// The fleet and base sub-messages are independent, so either, both or neither may be null.
		/// Their getters return null rather than a new instance.
		/// </summary>
		private global::game.combat.comms.FleetState _fleetstate = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fleetstate", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::game.combat.comms.FleetState fleetstate
		{
			get { return _fleetstate; }
			set { _fleetstate = value; }
		}

		private global::game.combat.comms.BaseState _basestate = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"basestate", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::game.combat.comms.BaseState basestate
		{
			get { return _basestate; }
			set { _basestate = value; }
		}

		/// <summary>
		/// Readonly with no setter, so the list is never null. protobuf-net appends decoded items
		/// to it, so reading into an object that already holds items adds to them rather than
		/// replacing them. An empty list writes nothing, so on reading back, an empty list and an
		/// absent field look the same.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.ProjectileState> _projectilestates = new global::System.Collections.Generic.List<global::game.combat.comms.ProjectileState>();
		/// <summary>
		/// There is no IsRequired or Specified pair here, because a repeated field shows presence
		/// only through its item count.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"projectilestates", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.ProjectileState> projectilestates
		{
			get { return _projectilestates; }
		}

		/// <summary>
		/// Same ownership rules as projectilestates: the reference cannot be replaced, so change
		/// the contents through Add, Remove or Clear.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.StrikersState> _strikersstates = new global::System.Collections.Generic.List<global::game.combat.comms.StrikersState>();
		[global::ProtoBuf.ProtoMember(5, Name=@"strikersstates", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.StrikersState> strikersstates
		{
			get { return _strikersstates; }
		}

		private readonly global::System.Collections.Generic.List<global::game.combat.comms.BeamState> _beamstates = new global::System.Collections.Generic.List<global::game.combat.comms.BeamState>();
		[global::ProtoBuf.ProtoMember(6, Name=@"beamstates", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.BeamState> beamstates
		{
			get { return _beamstates; }
		}

		/// <summary>
		/// This list holds Star messages directly rather than a separate state type, unlike the
		/// sibling lists.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.Star> _starstates = new global::System.Collections.Generic.List<global::game.combat.comms.Star>();
		[global::ProtoBuf.ProtoMember(7, Name=@"starstates", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.Star> starstates
		{
			get { return _starstates; }
		}

		/// <summary>
		/// An unset outcome reads as 0. A caller that treats 0 as a meaningful outcome must check
		/// battleOutcomeSpecified first.
		/// </summary>
		private int? _battleOutcome;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"battleOutcome", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int battleOutcome
		{
			get { return _battleOutcome ?? default(int); }
			set { _battleOutcome = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool battleOutcomeSpecified
		{
			get { return _battleOutcome != null; }
			set { if (value == (_battleOutcome == null)) _battleOutcome = value ? this.battleOutcome : (int?)null; }
		}
		private bool ShouldSerializebattleOutcome() { return battleOutcomeSpecified; }
		private void ResetbattleOutcome() { battleOutcomeSpecified = false; }

		/// <summary>
		/// Field 13 follows field 8. Numbers 9 to 12 are not declared in this class, so any such
		/// fields in incoming data go to the extension object rather than to a property.
		/// </summary>
		private float? _maxHealth;
		/// <summary>
		/// FixedSize writes the float as four bytes whatever its value; an unset value reads as
		/// 0.0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"maxHealth", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float maxHealth
		{
			get { return _maxHealth ?? default(float); }
			set { _maxHealth = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxHealthSpecified
		{
			get { return _maxHealth != null; }
			set { if (value == (_maxHealth == null)) _maxHealth = value ? this.maxHealth : (float?)null; }
		}
		private bool ShouldSerializemaxHealth() { return maxHealthSpecified; }
		private void ResetmaxHealth() { maxHealthSpecified = false; }

		private int? _baseLevel;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"baseLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int baseLevel
		{
			get { return _baseLevel ?? default(int); }
			set { _baseLevel = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool baseLevelSpecified
		{
			get { return _baseLevel != null; }
			set { if (value == (_baseLevel == null)) _baseLevel = value ? this.baseLevel : (int?)null; }
		}
		private bool ShouldSerializebaseLevel() { return baseLevelSpecified; }
		private void ResetbaseLevel() { baseLevelSpecified = false; }

		/// <summary>
		/// Returns an empty string when unset; playerNameSpecified tells an explicit empty name
		/// from none.
		/// </summary>
		private string _playerName;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerName
		{
			get { return _playerName ?? ""; }
			set { _playerName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool playerNameSpecified
		{
			get { return _playerName != null; }
			set { if (value == (_playerName == null)) _playerName = value ? this.playerName : (string)null; }
		}
		private bool ShouldSerializeplayerName() { return playerNameSpecified; }
		private void ResetplayerName() { playerNameSpecified = false; }

		/// <summary>
		/// Signed varint like baseLevel. An unset level reads as 0, so check fleetLevelSpecified
		/// before treating 0 as a real level.
		/// </summary>
		private int? _fleetLevel;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"fleetLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fleetLevel
		{
			get { return _fleetLevel ?? default(int); }
			set { _fleetLevel = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fleetLevelSpecified
		{
			get { return _fleetLevel != null; }
			set { if (value == (_fleetLevel == null)) _fleetLevel = value ? this.fleetLevel : (int?)null; }
		}
		private bool ShouldSerializefleetLevel() { return fleetLevelSpecified; }
		private void ResetfleetLevel() { fleetLevelSpecified = false; }

		/// <summary>
		/// The alliance id is carried as text, not a number. allianceId and allianceTag are
		/// separate optional fields, so one can be present without the other.
		/// </summary>
		private string _allianceId;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string allianceId
		{
			get { return _allianceId ?? ""; }
			set { _allianceId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool allianceIdSpecified
		{
			get { return _allianceId != null; }
			set { if (value == (_allianceId == null)) _allianceId = value ? this.allianceId : (string)null; }
		}
		private bool ShouldSerializeallianceId() { return allianceIdSpecified; }
		private void ResetallianceId() { allianceIdSpecified = false; }

		private string _allianceTag;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string allianceTag
		{
			get { return _allianceTag ?? ""; }
			set { _allianceTag = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool allianceTagSpecified
		{
			get { return _allianceTag != null; }
			set { if (value == (_allianceTag == null)) _allianceTag = value ? this.allianceTag : (string)null; }
		}
		private bool ShouldSerializeallianceTag() { return allianceTagSpecified; }
		private void ResetallianceTag() { allianceTagSpecified = false; }

		/// <summary>
		/// Unsigned varint; an avatar id of 0 and no avatar read the same unless avatarIdSpecified
		/// is checked.
		/// </summary>
		private uint? _avatarId;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"avatarId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint avatarId
		{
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
		/// Created lazily on request and holds incoming fields this class does not declare, such as
		/// numbers 9 to 12, so they are written back out unchanged.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
