namespace game.combat.comms.client
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Attack")]
	public class Attack : global::ProtoBuf.IExtensible
	{
		public Attack() {}

		private int? _target;
		/// <summary>
		/// A plain int varint, so a negative target such as -1 takes ten bytes. An unset target
		/// reads as 0, so check targetSpecified before treating 0 as a target.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target
		{
			get { return _target ?? default(int); }
			set { _target = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool targetSpecified
		{
			get { return _target != null; }
			set { if (value == (_target == null)) _target = value ? this.target : (int?)null; }
		}
		private bool ShouldSerializetarget() { return targetSpecified; }
		private void Resettarget() { targetSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
