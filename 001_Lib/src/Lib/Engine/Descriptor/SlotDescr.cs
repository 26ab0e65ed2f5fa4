using Lib.Core.Data;

namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// The damage slots of an object, read from the binary packs as its global settings, frames
	/// and slots. The code reads none of their fields yet, so each reads nothing.
	/// </summary>
	public class SlotDescr : Descr
	{
		public struct Global : ISerializable
		{
			public void Serialize(ISerializer serializer) { }
		}

		public struct Frame : ISerializable
		{
			public void Serialize(ISerializer serializer) { }
		}

		public struct Slot : ISerializable
		{
			public void Serialize(ISerializer serializer) { }
		}
	}
}
