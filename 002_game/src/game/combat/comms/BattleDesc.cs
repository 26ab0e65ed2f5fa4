/*
 * Describes a battle as a protobuf-net message. It holds an id string, lists of PlayerDesc and
 * FleetDesc entries, an optional nested BaseDesc, two floats named for the first fleet's
 * direction, a float damage limit and a clouds name string, tags 1 to 8. The scalar fields use
 * nullable backing values and are written only when set. The lists are always present and filled
 * in place. The nested base uses null for absent. The three floats are written as fixed four-byte
 * values rather than varints.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleDesc")]
	public class BattleDesc : global::ProtoBuf.IExtensible
	{
		public BattleDesc() {}

		private string _battleID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string battleID
		{
			// An unset battle id reads as an empty string; battleIDSpecified tells whether one was
			// sent.
			get { return _battleID ?? ""; }
			set { _battleID = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool battleIDSpecified
		{
			get { return _battleID != null; }
			set { if (value == (_battleID == null)) _battleID = value ? this.battleID : (string)null; }
		}
		private bool ShouldSerializebattleID() { return battleIDSpecified; }
		private void ResetbattleID() { battleIDSpecified = false; }

		/// <summary>
		/// Players and fleets below are separate lists. Nothing here links an entry in one to an
		/// entry in the other by position or id.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.PlayerDesc> _players = new global::System.Collections.Generic.List<global::game.combat.comms.PlayerDesc>();
		/// <summary>
		/// Each player is its own tag 2 field, and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.PlayerDesc> players
		{
			get { return _players; }
		}

		/// <summary>
		/// Like players, this list is readonly and decoding appends to it; an empty list decodes
		/// the same as one never sent.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.FleetDesc> _fleets = new global::System.Collections.Generic.List<global::game.combat.comms.FleetDesc>();
		[global::ProtoBuf.ProtoMember(3, Name=@"fleets", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.FleetDesc> fleets
		{
			get { return _fleets; }
		}

		/// <summary>
		/// The base is a reference, so null marks it absent with no Specified flag. Setting it to
		/// null drops tag 4 from the output.
		/// </summary>
		private global::game.combat.comms.BaseDesc _base = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"base", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::game.combat.comms.BaseDesc @base
		{
			get { return _base; }
			set { _base = value; }
		}

		private float? _fleet0DirX;
		/// <summary>
		/// FixedSize writes the float as four bytes after its tag, whatever the value, so 0.5 and
		/// 1000 take the same space.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fleet0DirX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fleet0DirX
		{
			// An unset direction reads as 0. A sent 0 looks the same unless fleet0DirXSpecified is
			// checked.
			get { return _fleet0DirX ?? default(float); }
			set { _fleet0DirX = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fleet0DirXSpecified
		{
			get { return _fleet0DirX != null; }
			// Setting the flag to true on an unset value stores 0.0 and sends it as four bytes.
			set { if (value == (_fleet0DirX == null)) _fleet0DirX = value ? this.fleet0DirX : (float?)null; }
		}
		private bool ShouldSerializefleet0DirX() { return fleet0DirXSpecified; }
		private void Resetfleet0DirX() { fleet0DirXSpecified = false; }

		private float? _fleet0DirY;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fleet0DirY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fleet0DirY
		{
			// Unset reads as 0. With fleet0DirX also unset, the direction reads as 0, 0.
			get { return _fleet0DirY ?? default(float); }
			set { _fleet0DirY = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fleet0DirYSpecified
		{
			get { return _fleet0DirY != null; }
			set { if (value == (_fleet0DirY == null)) _fleet0DirY = value ? this.fleet0DirY : (float?)null; }
		}
		private bool ShouldSerializefleet0DirY() { return fleet0DirYSpecified; }
		private void Resetfleet0DirY() { fleet0DirYSpecified = false; }

		private float? _maxDamage;
		/// <summary>
		/// Like the direction fields, this is written as a fixed four-byte float.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"maxDamage", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float maxDamage
		{
			// An unset maxDamage reads as 0, so a caller that treats it as a limit must check
			// maxDamageSpecified first.
			get { return _maxDamage ?? default(float); }
			set { _maxDamage = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxDamageSpecified
		{
			get { return _maxDamage != null; }
			set { if (value == (_maxDamage == null)) _maxDamage = value ? this.maxDamage : (float?)null; }
		}
		private bool ShouldSerializemaxDamage() { return maxDamageSpecified; }
		private void ResetmaxDamage() { maxDamageSpecified = false; }

		private string _cloudsName;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cloudsName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string cloudsName
		{
			// An unset clouds name reads as an empty string; cloudsNameSpecified tells a missing
			// name from an empty one.
			get { return _cloudsName ?? ""; }
			set { _cloudsName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool cloudsNameSpecified
		{
			get { return _cloudsName != null; }
			set { if (value == (_cloudsName == null)) _cloudsName = value ? this.cloudsName : (string)null; }
		}
		private bool ShouldSerializecloudsName() { return cloudsNameSpecified; }
		private void ResetcloudsName() { cloudsNameSpecified = false; }

		/// <summary>
		/// Unknown tags from a newer peer are kept here so they survive a decode and re-encode of
		/// the battle.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
