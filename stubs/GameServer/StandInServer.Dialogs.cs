// Part of the server stand-in (StandInServer.cs): what the client's dialogs ask for.
// - GET /whatsnew/<n>.png: a release note's image, a black PNG of 480x300; other names are 404.
// - framework endpoint getReleaseNotes [id]: the release note page with the id, "-1" for the newest;
//   notes 1 to ReleaseNotesCount, each with its image link (without scheme) to /whatsnew/<id>.png
//   and a video code; the page before (previousId) is the newer one, the next the older (0 for none).
//   An unknown id answers error 1.
// - base line "name,<name>": the player's name; answered (and kept) as the property line
//   "s,<player id>,name,<name>", the player's info being the base instance of the player's id.
// - sector line "lbrd <id>,player,<player id>,<rows>": answered "lbrd,<id>" and, where the map has
//   a rank for the player (SetRank), ",<rank>,<player id>".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using com.belvora.net.proto;

namespace GameServer
{
	public partial class StandInServer
	{
		public const string WHATS_NEW_PATH = "/whatsnew/";

		public volatile int ReleaseNotesCount = 3;
		private readonly Dictionary<string, int> mRanks = new Dictionary<string, int>();

		public string WhatsNewImageUrl(int noteId)
		{
			return "127.0.0.1:" + HttpPort + WHATS_NEW_PATH + noteId + ".png";
		}

		public void SetRank(int mapId, string playerId, int rank)
		{
			lock (mLock)
			{
				mRanks[mapId + ":" + playerId] = rank;
			}
		}

		private string AnswerLeaderboard(int mapId, string query)
		{
			string[] q = query.Split(',');
			int rank;
			lock (mLock)
			{
				if (q.Length >= 3 && mRanks.TryGetValue(mapId + ":" + q[2], out rank))
				{
					return "lbrd," + q[0] + "," + rank + "," + q[2];
				}
			}
			return "lbrd," + q[0];
		}

		private string AnswerName(Dictionary<string, string> props, string playerId, string name)
		{
			string line = "s," + playerId + ",name," + name;
			props[playerId + ",name"] = line;
			return line;
		}

		/// <summary>The answer of the release notes endpoint; null for other endpoints.</summary>
		private GPFrameworkApiResponse AnswerReleaseNotes(GPFrameworkApiMessage msg)
		{
			if (msg.endpointId != "getReleaseNotes")
			{
				return null;
			}
			int count = ReleaseNotesCount;
			int id = int.Parse(msg.@params[0]);
			if (id == -1)
			{
				id = count;
			}
			GPFrameworkApiResponse response = new GPFrameworkApiResponse();
			response.correlationId = msg.correlationId;
			response.success = true;
			response.data = id < 1 || id > count ? "{\"error\":1}" :
				"{\"error\":0,\"releaseNotes\":{\"noteId\":" + id + ",\"popupTitle\":\"Note " + id + "\",\"body\":\"What is new in " + id +
				"\",\"popupDate\":\"2020-01-0" + id % 10 + "\",\"imageLink\":\"" + WhatsNewImageUrl(id) + "\",\"youtubeCode\":\"https://youtu.be/note" + id +
				"\"},\"paging\":{\"nextId\":" + (id - 1) + ",\"previousId\":" + (id < count ? id + 1 : 0) + "}}";
			return response;
		}

		/// <summary>The PNG of a release note's image, or null when the path names none.</summary>
		private static byte[] WhatsNewImage(string path)
		{
			if (!path.StartsWith(WHATS_NEW_PATH) || !path.EndsWith(".png"))
			{
				return null;
			}
			int id;
			if (!int.TryParse(path.Substring(WHATS_NEW_PATH.Length, path.Length - WHATS_NEW_PATH.Length - 4), out id))
			{
				return null;
			}
			return Png(480, 300);
		}

		/// <summary>A black RGB image as PNG.</summary>
		private static byte[] Png(int width, int height)
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			MemoryStream header = new MemoryStream();
			WriteInt(header, width);
			WriteInt(header, height);
			header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", header.ToArray());
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
			{
				z.Write(new byte[height * (1 + width * 3)], 0, height * (1 + width * 3));
			}
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		private static void Chunk(Stream s, string type, byte[] data)
		{
			WriteInt(s, data.Length);
			byte[] body = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
			Array.Copy(data, 0, body, 4, data.Length);
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
				}
			}
			WriteInt(s, (int)~crc);
		}

		private static void WriteInt(Stream s, int v)
		{
			s.Write(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
		}
	}
}
