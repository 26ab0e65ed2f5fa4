namespace game.combat.comms.client
{
	/// <summary>
	/// Has no fields of its own; only its presence, or unknown fields kept in the extension, can
	/// carry anything.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WaitTimeOut")]
	public class WaitTimeOut : global::ProtoBuf.IExtensible
	{
		public WaitTimeOut() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
