// Part of the server stand-in (StandInServer.cs): what the client's dialogs ask for.
// - The What's New images, over TLS with the gateway's certificate (its own port, WhatsNewPort):
//   GET /whatsnew/<n>.png is note n's own image, a PNG of 480x300 in a colour of its own, made when
//   the note's image is first asked for; a note that doesn't exist or whose image was taken away
//   (RemoveWhatsNewImage) is 404.
// - framework endpoint getReleaseNotes [id]: the release note page with the id, "-1" for the newest;
//   notes 1 to ReleaseNotesCount, each with its image link (without scheme) to /whatsnew/<id>.png
//   and a video code; the page before (previousId) is the newer one, the next the older (0 for none).
//   An unknown id answers error 1.
// - the player info on joining: "xp" and "nextLevelXp" (the ones kept, else 0 and 100) and
//   "isNameChangeFree" (1 until the player's first rename, then 0); and the ship factory's hull
//   (instance <player id>90, type HULL_TYPE, one allowed) that needs its blueprint (objects.BLU_<type>,
//   a piece short of HULL_PIECES; the player's blueprint is instance <player id>91) and its research
//   (objects.RES_<type>, open to research), its "dependsOn" sent as an "s64" line for its comma.
//   AddBlueprintPiece adds a piece (the count and the blueprint's event "Blueprint,<id>,pieces,<n>",
//   a hydra line), CompleteHullResearch does the research; the hull's "cb" is 1 once both are done.
//   A second hull (instance <player id>92, type TURRET_HULL_TYPE) needs a turret module (objects.
//   MOD_REB_TUR_01, "cur" the player's turrets, sent again by AddModule) and its own research.
//   And the items the player has developed (objects.LAS_01 and LAS_02, their research done).
// - base line "research,<type>": researches the type; ResearchSeconds later its "cur" is 1 and the
//   hulls' "cb" are sent again.
// - base line "name,<name>": the player's name; answered (and kept) as the property line
//   "s,<player id>,name,<name>", the player's info being the base instance of the player's id.
// - sector line "lbrd <id>,player,<player id>,<rows>": answered "lbrd,<id>" and, where the player
//   has the map (its id) as home planet or home sector, "<rank>,<player id>" for up to <rows> players
//   from the player's place on, the map's players ranked by xp (most first, then by id).
// - base line "reloc": the relocation's friend list, every other player held, as the script line
//   "base.RelocateFriends" with "<id>,<name>,<level>,<location>" for each.
// AddPlayer makes a player as if it had joined before, with its name, xp and home; SetPlayerXp sets
// a player's XP as the game's rules would, now.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using com.belvora.net.proto;

namespace GameServer
{
	public partial class StandInServer
	{
		public const string WHATS_NEW_PATH = "/whatsnew/";
		/// <summary>The hull that the ship factory opens on (the HUD's default ship), and its blueprint's pieces.</summary>
		public const string HULL_TYPE = "HUL_REB_LBR_MET_02";
		public const int HULL_PIECES = 3;
		/// <summary>The factory's second hull, which needs a turret module and its research.</summary>
		public const string TURRET_HULL_TYPE = "HUL_REB_LBR_MET_03";
		public const string TURRET_TYPE = "MOD_REB_TUR_01";
		/// <summary>Each hull with what it needs (a blueprint complete, a research done, a module built).</summary>
		private static readonly string[][] HULLS = { new[] { HULL_TYPE, "BLU_" + HULL_TYPE, "RES_" + HULL_TYPE }, new[] { TURRET_HULL_TYPE, TURRET_TYPE, "RES_" + TURRET_HULL_TYPE } };
		/// <summary>How long a research asked for by the base line "research" takes.</summary>
		public volatile int ResearchSeconds = 1;
		/// <summary>The items the player has developed, for the ship's item cards: levels 1 to ITEM_LEVELS of the category.</summary>
		public const string ITEM_CATEGORY = "LAS";
		public const int ITEM_LEVELS = 2;

		public volatile int ReleaseNotesCount = 3;
		private readonly Dictionary<int, byte[]> mWhatsNewImages = new Dictionary<int, byte[]>();
		private readonly HashSet<int> mRemovedWhatsNewImages = new HashSet<int>();
		private TcpListener mWhatsNewListener;

		public int WhatsNewPort { get; private set; }

		public string WhatsNewImageUrl(int noteId)
		{
			return "127.0.0.1:" + WhatsNewPort + WHATS_NEW_PATH + noteId + ".png";
		}

		/// <summary>Takes a note's image away: it is asked for in vain from now on.</summary>
		public void RemoveWhatsNewImage(int noteId)
		{
			lock (mLock)
			{
				mRemovedWhatsNewImages.Add(noteId);
			}
		}

		/// <summary>A player as if it had joined before: its id.</summary>
		public string AddPlayer(string name, int xp, int homePlanet, int homeSector)
		{
			bool isNew;
			string token;
			string id = PlayerFor(new UserInfo { socialNetwork = SocialNetwork.GUEST, authType = "added" }, out isNew, out token);
			lock (mLock)
			{
				Dictionary<string, string> props = mBaseProperties[id];
				props[id + ",name"] = "s," + id + ",name," + name;
				props[id + ",xp"] = "i," + id + ",xp," + xp;
				props[id + ",homePlanet"] = "i," + id + ",homePlanet," + homePlanet;
				props[id + ",homeSector"] = "i," + id + ",homeSector," + homeSector;
			}
			return id;
		}

		/// <summary>Sets the player's XP (as the game's rules would give it) and sends it if the player is connected.</summary>
		public void SetPlayerXp(string playerId, int xp)
		{
			Change(playerId, props => Set(props, "i", playerId, "xp", xp.ToString()));
		}

		private void StartWhatsNew()
		{
			mWhatsNewListener = new TcpListener(IPAddress.Loopback, 0);
			mWhatsNewListener.Start();
			WhatsNewPort = ((IPEndPoint)mWhatsNewListener.LocalEndpoint).Port;
			StartThread(WhatsNewLoop);
		}

		private void StopWhatsNew()
		{
			if (mWhatsNewListener != null)
			{
				mWhatsNewListener.Stop();
			}
		}

		private void WhatsNewLoop()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = mWhatsNewListener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return; // stopped
				}
				StartThread(() => AnswerWhatsNew(client));
			}
		}

		/// <summary>One HTTP/1.1 GET inside TLS, answered and closed.</summary>
		private void AnswerWhatsNew(TcpClient client)
		{
			try
			{
				using (client)
				using (SslStream ssl = new SslStream(client.GetStream(), false))
				{
					ssl.AuthenticateAsServer(Certificate);
					StreamReader reader = new StreamReader(ssl, Encoding.ASCII);
					string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
					while (!string.IsNullOrEmpty(reader.ReadLine()))
					{
					}
					byte[] image = request.Length > 1 ? WhatsNewImage(request[1]) : null;
					byte[] body = image ?? Encoding.ASCII.GetBytes("not found");
					string head = (image != null ? "HTTP/1.1 200 OK\r\nContent-Type: image/png" : "HTTP/1.1 404 Not Found\r\nContent-Type: text/plain") +
						"\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
					ssl.Write(Encoding.ASCII.GetBytes(head));
					ssl.Write(body);
					ssl.Flush();
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("GameServer: What's New request ended: " + e.Message);
			}
		}

		/// <summary>The rows of the map's board from the player's place on, as the answer's "rank,id" pairs.</summary>
		private string AnswerLeaderboard(int mapId, string query)
		{
			string[] q = query.Split(',');
			StringBuilder answer = new StringBuilder("lbrd,").Append(q[0]);
			if (q.Length < 4)
			{
				return answer.ToString();
			}
			lock (mLock)
			{
				List<string> board = new List<string>();
				foreach (KeyValuePair<string, Dictionary<string, string>> p in mBaseProperties)
				{
					if (Prop(p.Value, p.Key, "homePlanet", 0) == mapId || Prop(p.Value, p.Key, "homeSector", 0) == mapId)
					{
						board.Add(p.Key);
					}
				}
				board.Sort((a, b) => Prop(mBaseProperties[b], b, "xp", 0) != Prop(mBaseProperties[a], a, "xp", 0) ?
					Prop(mBaseProperties[b], b, "xp", 0).CompareTo(Prop(mBaseProperties[a], a, "xp", 0)) : string.CompareOrdinal(a, b));
				int at = board.IndexOf(q[2]);
				for (int i = at; at >= 0 && i < board.Count && i < at + int.Parse(q[3]); i++)
				{
					answer.Append(',').Append(i + 1).Append(',').Append(board[i]);
				}
			}
			return answer.ToString();
		}

		/// <summary>A piece more of the player's hull blueprint: its count set (the hull buildable once its research is done too) and the blueprint's event sent.</summary>
		public void AddBlueprintPiece(string playerId)
		{
			int pieces = 0;
			Change(playerId, props =>
			{
				pieces = Prop(props, "BLU_" + HULL_TYPE, "cur", 0) + 1;
				return Set(props, "i", "BLU_" + HULL_TYPE, "cur", pieces.ToString()) + HullBuildable(props);
			});
			foreach (Session s in Sessions())
			{
				if (s.PlayerId == playerId)
				{
					s.Send(ActionHandler.GP_SERVER, GPActions.HYDRA_RESPONSE, new GPHydraResponse { msg = "Blueprint," + playerId + "91,pieces," + pieces });
				}
			}
		}

		/// <summary>The hull's research done (the hull buildable once its blueprint is complete too).</summary>
		public void CompleteHullResearch(string playerId)
		{
			Change(playerId, props => Set(props, "i", "RES_" + HULL_TYPE, "cur", "1") + HullBuildable(props));
		}

		/// <summary>Starts the research of the type if it is open to research; done ResearchSeconds later.</summary>
		private void Research(string playerId, Dictionary<string, string> props, string type)
		{
			if (Prop(props, type, "cb", 0) != 1 || Prop(props, type, "cur", 0) == 1)
			{
				return;
			}
			int seconds = ResearchSeconds;
			StartThread(() =>
			{
				Thread.Sleep(seconds * 1000);
				Change(playerId, p => Set(p, "i", type, "cur", "1") + HullBuildable(p));
			});
		}

		/// <summary>The count of the player's modules of the type as its "cur", and the hulls' "cb".</summary>
		private static string ModuleBuilt(Dictionary<string, string> props, string type)
		{
			int built = 0;
			foreach (string line in props.Values)
			{
				built += line.EndsWith(",type,>!/objects." + type) ? 1 : 0;
			}
			return Set(props, "i", type, "cur", built.ToString()) + HullBuildable(props);
		}

		/// <summary>Each hull's "cb": 1 once its blueprint is complete, its research done and its module built.</summary>
		private static string HullBuildable(Dictionary<string, string> props)
		{
			StringBuilder lines = new StringBuilder();
			foreach (string[] hull in HULLS)
			{
				bool buildable = true;
				for (int i = 1; i < hull.Length; i++)
				{
					buildable &= Prop(props, hull[i], "cur", 0) >= (hull[i].StartsWith("BLU_") ? Prop(props, hull[i], "pieces", 1) : 1);
				}
				lines.Append(Set(props, "i", hull[0], "cb", buildable ? "1" : "0"));
			}
			return lines.ToString();
		}

		/// <summary>
		/// Keeps a hull type that depends on the other type and on its research (RES_&lt;hull&gt;, of
		/// that name, not done yet).
		/// </summary>
		private static void KeepHull(Dictionary<string, string> props, string hull, string dependsOn, string researchName)
		{
			Set(props, "s", hull, "type", hull);
			Set(props, "i", hull, "max", "1");
			Set(props, "s64", hull, "dependsOn", Convert.ToBase64String(Encoding.UTF8.GetBytes(dependsOn + ",objects.RES_" + hull)));
			Set(props, "s", "RES_" + hull, "type", "RES_" + hull);
			Set(props, "s", "RES_" + hull, "filter", "Technology");
			Set(props, "s", "RES_" + hull, "name", researchName);
			Set(props, "i", "RES_" + hull, "cb", "1");
			Set(props, "i", "RES_" + hull, "cur", "0");
		}

		/// <summary>Keeps the player info's defaults, the ship factory's hull and the items developed where not kept yet, for the join to send.</summary>
		private static void KeepJoinDefaults(Dictionary<string, string> props, string playerId)
		{
			if (!props.ContainsKey(playerId + "90,kind"))
			{
				KeepHull(props, HULL_TYPE, "objects.BLU_" + HULL_TYPE, "Hull research");
				Set(props, "s", "BLU_" + HULL_TYPE, "type", "BLU_" + HULL_TYPE);
				Set(props, "s", "BLU_" + HULL_TYPE, "filter", "Blueprint");
				Set(props, "i", "BLU_" + HULL_TYPE, "pieces", HULL_PIECES.ToString());
				Set(props, "i", "BLU_" + HULL_TYPE, "cur", (HULL_PIECES - 1).ToString());
				Set(props, "s", playerId + "90", "type", ">!/objects." + HULL_TYPE);
				Set(props, "s", playerId + "90", "kind", "Ship");
				Set(props, "s", playerId + "91", "type", ">!/objects.BLU_" + HULL_TYPE);
				Set(props, "i", playerId + "91", "curPieces", (HULL_PIECES - 1).ToString());
				Set(props, "s", playerId + "91", "kind", "Blueprint");
				KeepHull(props, TURRET_HULL_TYPE, "objects." + TURRET_TYPE, "Turret hull research");
				Set(props, "s", TURRET_TYPE, "filter", "Module");
				Set(props, "s", TURRET_TYPE, "name", "Turret");
				ModuleBuilt(props, TURRET_TYPE);
				Set(props, "s", playerId + "92", "type", ">!/objects." + TURRET_HULL_TYPE);
				Set(props, "s", playerId + "92", "kind", "Ship");
				for (int level = 1; level <= ITEM_LEVELS; level++)
				{
					Set(props, "s", ITEM_CATEGORY + "_0" + level, "name", "Laser");
					Set(props, "i", ITEM_CATEGORY + "_0" + level, "level", level.ToString());
					Set(props, "i", "RES_" + ITEM_CATEGORY + "_0" + level, "cur", "1");
				}
			}
			string[][] defaults = { new[] { "xp", "0" }, new[] { "nextLevelXp", "100" }, new[] { "isNameChangeFree", "1" } };
			foreach (string[] d in defaults)
			{
				if (!props.ContainsKey(playerId + "," + d[0]))
				{
					Set(props, "i", playerId, d[0], d[1]);
				}
			}
		}

		private static int Prop(Dictionary<string, string> props, string playerId, string name, int orElse)
		{
			string line;
			int value;
			return props.TryGetValue(playerId + "," + name, out line) && int.TryParse(line.Substring(line.LastIndexOf(',') + 1), out value) ? value : orElse;
		}

		private static string AnswerName(Dictionary<string, string> props, string playerId, string name)
		{
			return (Set(props, "s", playerId, "name", name) + Set(props, "i", playerId, "isNameChangeFree", "0")).TrimEnd('\n');
		}

		/// <summary>The relocation's friends: every other player held.</summary>
		private string AnswerRelocate(string playerId)
		{
			StringBuilder answer = new StringBuilder("base.RelocateFriends");
			foreach (KeyValuePair<string, Dictionary<string, string>> p in mBaseProperties)
			{
				if (p.Key != playerId)
				{
					string name;
					p.Value.TryGetValue(p.Key + ",name", out name);
					answer.Append(',').Append(p.Key).Append(',').Append(name == null ? "Player " + p.Key : name.Substring(name.LastIndexOf(',') + 1))
						.Append(',').Append(Prop(p.Value, p.Key, "level", 1)).Append(',').Append(Prop(p.Value, p.Key, "homeSector", 0));
				}
			}
			return answer.ToString();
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
		private byte[] WhatsNewImage(string path)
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
			lock (mLock)
			{
				if (id < 1 || id > ReleaseNotesCount || mRemovedWhatsNewImages.Contains(id))
				{
					return null;
				}
				byte[] png;
				if (!mWhatsNewImages.TryGetValue(id, out png))
				{
					png = Png(480, 300, (byte)(id * 40), (byte)(id * 90), (byte)(id * 150));
					mWhatsNewImages[id] = png;
				}
				return png;
			}
		}

		/// <summary>An RGB image of one colour as PNG.</summary>
		private static byte[] Png(int width, int height, byte r, byte g, byte b)
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			MemoryStream header = new MemoryStream();
			WriteInt(header, width);
			WriteInt(header, height);
			header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", header.ToArray());
			byte[] raw = new byte[height * (1 + width * 3)];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					int at = y * (1 + width * 3) + 1 + x * 3;
					raw[at] = r;
					raw[at + 1] = g;
					raw[at + 2] = b;
				}
			}
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
			{
				z.Write(raw, 0, raw.Length);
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
