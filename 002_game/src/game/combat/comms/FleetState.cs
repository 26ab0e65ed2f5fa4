/*
 * Protocol Buffers message that only wraps a repeated list of ShipState messages. It has no
 * optional scalars, so an empty instance writes no fields of its own.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FleetState")]
	public class FleetState : global::ProtoBuf.IExtensible
	{
		public FleetState() {}

		/// <summary>
		/// Readonly with no setter. protobuf-net appends decoded states to this list, so reusing an
		/// instance for a second decode keeps the earlier entries unless Clear is called.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.ShipState> _shipstates = new global::System.Collections.Generic.List<global::game.combat.comms.ShipState>();
		[global::ProtoBuf.ProtoMember(1, Name=@"shipstates", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.ShipState> shipstates
		{
			get { return _shipstates; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
