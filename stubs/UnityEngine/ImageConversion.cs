// Stands in for UnityEngine.ImageConversion (EncodeToPNG) and UnityEngine.TextureFormat. Nothing is
// drawn on the engine stand-in, so a texture encodes as a real PNG of its size, all black.
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5
	}

	public static class ImageConversion
	{
		private static uint[] sCrcTable;

		/// <summary>
		/// Always writes an 8-bit RGB image with no alpha channel, whatever the texture's format.
		/// Unity's PNG, by contrast, keeps an alpha channel for RGBA32 and ARGB32 textures.
		/// </summary>
		public static byte[] EncodeToPNG(this Texture2D tex)
		{
			int width = tex.width;
			int height = tex.height;
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);

			MemoryStream header = new MemoryStream();
			WriteInt(header, width);
			WriteInt(header, height);
			header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5); // 8-bit RGB, no interlace
			WriteChunk(png, "IHDR", header.ToArray());

			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 3]; // filter byte 0, then black pixels
				for (int y = 0; y < height; y++)
				{
					z.Write(row, 0, row.Length);
				}
			}
			WriteChunk(png, "IDAT", pixels.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		private static void WriteChunk(MemoryStream png, string type, byte[] data)
		{
			WriteInt(png, data.Length);
			byte[] typeBytes = System.Text.Encoding.ASCII.GetBytes(type);
			png.Write(typeBytes, 0, 4);
			png.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFFu;
			crc = Crc(crc, typeBytes);
			crc = Crc(crc, data);
			WriteInt(png, (int)(crc ^ 0xFFFFFFFFu));
		}

		private static uint Crc(uint crc, byte[] data)
		{
			if (sCrcTable == null)
			{
				uint[] table = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++)
					{
						c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					}
					table[n] = c;
				}
				sCrcTable = table;
			}
			foreach (byte b in data)
			{
				crc = sCrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			}
			return crc;
		}

		private static void WriteInt(MemoryStream s, int value)
		{
			s.WriteByte((byte)(value >> 24));
			s.WriteByte((byte)(value >> 16));
			s.WriteByte((byte)(value >> 8));
			s.WriteByte((byte)value);
		}
	}
}
