namespace game.combat.comms.client
{
	/// <summary>
	/// Protocol buffer message holding up to two optional sub-messages; null means the field is
	/// absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tutorial")]
	public class Tutorial : global::ProtoBuf.IExtensible
	{
		public Tutorial() {}

		/// <summary>
		/// A WaitTimeOut that is set but empty is still written, as a zero-length field, so its
		/// presence alone is sent.
		/// </summary>
		private global::game.combat.comms.client.WaitTimeOut _waitTimeOut = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"waitTimeOut", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::game.combat.comms.client.WaitTimeOut waitTimeOut
		{
			get { return _waitTimeOut; }
			set { _waitTimeOut = value; }
		}

		private global::game.combat.comms.client.ResumeScript _resumeScript = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resumeScript", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::game.combat.comms.client.ResumeScript resumeScript
		{
			get { return _resumeScript; }
			set { _resumeScript = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
