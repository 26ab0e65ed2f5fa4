using System;
using System.IO;

namespace Lib.Engine.Comms
{
	/// <summary>
	/// The framing of Actions on the gateway socket, used by the client and the server alike: each
	/// serialized Action goes out behind a 4-byte big-endian length. Received bytes are appended to
	/// a buffer, and whole frames are taken from its front as they complete.
	/// </summary>
	public static class ActionFraming
	{
		public const int HEADER_SIZE = 4;

		public static byte[] Frame(byte[] body)
		{
			byte[] frame = new byte[HEADER_SIZE + body.Length];
			frame[0] = (byte)(body.Length >> 24);
			frame[1] = (byte)(body.Length >> 16);
			frame[2] = (byte)(body.Length >> 8);
			frame[3] = (byte)body.Length;
			Buffer.BlockCopy(body, 0, frame, HEADER_SIZE, body.Length);
			return frame;
		}

		public static void Append(MemoryStream buffer, byte[] data, int offset, int count)
		{
			buffer.Seek(0, SeekOrigin.End);
			buffer.Write(data, offset, count);
		}

		/// <summary>
		/// Returns the body of the first whole frame and drops it from the buffer, or null while
		/// the first frame is still incomplete.
		/// </summary>
		public static byte[] TakeFrame(MemoryStream buffer)
		{
			byte[] bytes = buffer.GetBuffer();
			int length = (int)buffer.Length;
			int bodyLength = BodyLength(bytes, 0, length);
			if (bodyLength < 0)
			{
				return null;
			}
			byte[] body = new byte[bodyLength];
			Buffer.BlockCopy(bytes, HEADER_SIZE, body, 0, bodyLength);
			int rest = length - HEADER_SIZE - bodyLength;
			Buffer.BlockCopy(bytes, HEADER_SIZE + bodyLength, bytes, 0, rest);
			buffer.SetLength(rest);
			return body;
		}

		public static int CountFrames(MemoryStream buffer)
		{
			byte[] bytes = buffer.GetBuffer();
			int length = (int)buffer.Length;
			int count = 0;
			int at = 0;
			int bodyLength;
			while ((bodyLength = BodyLength(bytes, at, length)) >= 0)
			{
				at += HEADER_SIZE + bodyLength;
				count++;
			}
			return count;
		}

		/// <summary>
		/// The body length of the frame at 'at', or -1 when that frame isn't all in yet.
		/// </summary>
		private static int BodyLength(byte[] bytes, int at, int length)
		{
			if (length - at < HEADER_SIZE)
			{
				return -1;
			}
			int bodyLength = (bytes[at] << 24) | (bytes[at + 1] << 16) | (bytes[at + 2] << 8) | bytes[at + 3];
			return length - at - HEADER_SIZE < bodyLength ? -1 : bodyLength;
		}
	}
}
