/*
 * Defines a protobuf-net message with seven optional fields. Each field is backed by a nullable
 * value, so "not set" is kept apart from "set to the default". The getters fall back to 0, false
 * or "" when a field is unset. Each Specified property reports or toggles whether its field is
 * present. The ShouldSerialize/Reset pairs expose that same presence through the naming pattern
 * that protobuf-net and System.ComponentModel look for, so unset fields are left out of the
 * output.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using ProtoBuf.Meta;

namespace game.combat.comms.client
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Connect")]
	public class Connect : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A null backing field means the field is absent. Any assignment through a public property
		/// marks it present, even when the value assigned is 0, false or "".
		/// </summary>
		private int? _userId;
		private string _battleId;
		private string _battleUId;
		private bool? _isSpectator;
		private string _playerName;
		private uint? _clientVersion;
		private uint? _aiMode;

		public Connect(){}

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int userId
		{
			// Unset reads as 0, so callers must check userIdSpecified to tell an absent id from an
			// explicit zero.
			get { return _userId ?? default(int); }
			set { _userId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool userIdSpecified
		{
			get { return _userId != null; }
			// This acts only when the requested state differs from the current one. Passing true
			// on an unset field stores the getter's fallback as an explicit value. For example,
			// when _userId is null, setting this to true makes _userId 0, which then gets
			// serialized. Passing false clears the field back to null.
			set { if (value == (_userId == null)) _userId = value ? this.userId : (int?)null; }
		}
		/// <summary>
		/// Serializers call these by name, so the exact casing of the suffix must match the
		/// property name.
		/// </summary>
		private bool ShouldSerializeuserId() { return userIdSpecified; }
		private void ResetuserId() { userIdSpecified = false; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string battleId
		{
			// Assigning null through this property makes the field absent again, because presence
			// is just a non-null backing value.
			get { return _battleId ?? ""; }
			set { _battleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool battleIdSpecified
		{
			get { return _battleId != null; }
			// Marking an unset string as specified stores "", so an empty string is sent on the
			// wire.
			set { if (value == (_battleId == null)) _battleId = value ? this.battleId : (string)null; }
		}
		private bool ShouldSerializebattleId() { return battleIdSpecified; }
		private void ResetbattleId() { battleIdSpecified = false; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleUId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string battleUId
		{
			get { return _battleUId ?? ""; }
			set { _battleUId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool battleUIdSpecified
		{
			get { return _battleUId != null; }
			set { if (value == (_battleUId == null)) _battleUId = value ? this.battleUId : (string)null; }
		}
		private bool ShouldSerializebattleUId() { return battleUIdSpecified; }
		private void ResetbattleUId() { battleUIdSpecified = false; }

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isSpectator", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isSpectator
		{
			// A field left unset and one explicitly set to false both read as false here. Only
			// isSpectatorSpecified separates them.
			get { return _isSpectator ?? default(bool); }
			set { _isSpectator = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool isSpectatorSpecified
		{
			get { return _isSpectator != null; }
			set { if (value == (_isSpectator == null)) _isSpectator = value ? this.isSpectator : (bool?)null; }
		}
		private bool ShouldSerializeisSpectator() { return isSpectatorSpecified; }
		private void ResetisSpectator() { isSpectatorSpecified = false; }

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"clientVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint clientVersion
		{
			// The unsigned value is written as a plain varint under TwosComplement.
			get { return _clientVersion ?? default(uint); }
			set { _clientVersion = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool clientVersionSpecified
		{
			get { return _clientVersion != null; }
			set { if (value == (_clientVersion == null)) _clientVersion = value ? this.clientVersion : (uint?)null; }
		}
		private bool ShouldSerializeclientVersion() { return clientVersionSpecified; }
		private void ResetclientVersion() { clientVersionSpecified = false; }

		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"aiMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint aiMode
		{
			get { return _aiMode ?? default(uint); }
			set { _aiMode = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool aiModeSpecified
		{
			get { return _aiMode != null; }
			// This follows the same toggle rule as userIdSpecified. Enabling it on an unset field
			// stores 0.
			set { if (value == (_aiMode == null)) _aiMode = value ? this.aiMode : (uint?)null; }
		}
		private bool ShouldSerializeaiMode() { return aiModeSpecified; }
		private void ResetaiMode() { aiModeSpecified = false; }

		/// <summary>
		/// Holds wire fields that this class does not declare, so they survive a read and a later
		/// write. Extensible.GetExtensionObject creates it lazily, and only when createIfMissing is
		/// true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
