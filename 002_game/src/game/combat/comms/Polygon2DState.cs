/*
 * Holds a polygon as an ordered list of Vec2 points in a protobuf-net message. The list is created
 * with the object, has no setter and is filled by appending. Decoding into a reused instance
 * therefore adds to its existing points instead of replacing them.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Polygon2DState")]
	public class Polygon2DState : global::ProtoBuf.IExtensible
	{
		public Polygon2DState() {}

		private readonly global::System.Collections.Generic.List<global::game.combat.comms.Vec2> _points = new global::System.Collections.Generic.List<global::game.combat.comms.Vec2>();
		[global::ProtoBuf.ProtoMember(1, Name=@"points", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.Vec2> points
		{
			get { return _points; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
