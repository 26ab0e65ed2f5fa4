/*
 * Holds a list of ModuleState entries, tag 1, for a base in a combat message. The list has no
 * presence flag. It is created with the object and filled in place by protobuf-net, so it is never
 * null.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BaseState")]
	public class BaseState : global::ProtoBuf.IExtensible
	{
		public BaseState() {}

		/// <summary>
		/// The list is readonly and has no setter, so decoded entries are added to this instance
		/// and callers use Add or Clear.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.ModuleState> _modulestates = new global::System.Collections.Generic.List<global::game.combat.comms.ModuleState>();
		/// <summary>
		/// An empty list writes no tag 1 at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"modulestates", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.ModuleState> modulestates
		{
			get { return _modulestates; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
