/*
 * Describes one spectator as a protobuf-net message, with an optional signed user id, a connected
 * flag and a player name. Nullable backing fields let the Specified properties tell an unset field
 * from false, 0 or an empty string. The ShouldSerialize methods keep unset fields off the wire.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpectatorState")]
	public class SpectatorState : global::ProtoBuf.IExtensible
	{
		public SpectatorState() {}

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
		/// An unset flag reads as false, so a spectator with no connected field looks disconnected
		/// unless connectedSpecified is checked.
		/// </summary>
		private bool? _connected;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"connected", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool connected
		{
			get { return _connected ?? default(bool); }
			set { _connected = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool connectedSpecified
		{
			get { return _connected != null; }
			set { if (value == (_connected == null)) _connected = value ? this.connected : (bool?)null; }
		}
		private bool ShouldSerializeconnected() { return connectedSpecified; }
		private void Resetconnected() { connectedSpecified = false; }

		/// <summary>
		/// The getter never returns null: an unset name reads as an empty string, and assigning
		/// null makes the field absent again.
		/// </summary>
		private string _playername;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playername
		{
			get { return _playername ?? ""; }
			set { _playername = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool playernameSpecified
		{
			get { return _playername != null; }
			set { if (value == (_playername == null)) _playername = value ? this.playername : (string)null; }
		}
		private bool ShouldSerializeplayername() { return playernameSpecified; }
		private void Resetplayername() { playernameSpecified = false; }

		/// <summary>
		/// Created on first request and holds incoming fields this class does not declare, so they
		/// are written back out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
