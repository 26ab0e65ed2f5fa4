using System.IO;
using ProtoBuf.Meta;

namespace Game.Comms
{
	/// <summary>
	/// Reads an Action's payload bytes as the message type that its action id names.
	/// </summary>
	public static class ProtoBufferUtils
	{
		public static T Decode<T>(TypeModel model, byte[] payload)
		{
			// An unset payload reads as an empty message.
			using (MemoryStream stream = new MemoryStream(payload ?? new byte[0]))
			{
				return (T)model.Deserialize(stream, null, typeof(T));
			}
		}

		public static byte[] Encode(TypeModel model, object message)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				model.Serialize(stream, message);
				return stream.ToArray();
			}
		}
	}
}
