// Part of the server stand-in (StandInServer.cs): the sector server's maps.
// - Each map keeps its objects as property lines "s|i|f|b,<id>,<property>,<value>" (an object's kind
//   first). Sector 100 (map ids X00 are sectors, 1000x800) is laid out at start: the star s100, the
//   planets p103 and p105 (planetId 103 and 105, orbiting the star), each naming its entry of the
//   client's planet database (planetParams: Star01Base, Terran01), the warp gate g100 to sector 200,
//   and the pirate fleets f8 (level 1) and f9 (level 2). Planet maps (3600x1000) start empty.
// - Joining ("n|f|f+ <map>") is answered "n,<map>,<width>,<height>" and the map's lines; the session
//   is then sent the map's moves until it leaves ("x", answered "x,<map>").
// - A move ("c <id> m,<x>,<y>,<map>") or warp ("c <id> w,<x>,<y>") places the object; the server's own
//   move is MoveObject. Either sends the object's "f,<id>,x|y,<value>" lines to the map's sessions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using com.belvora.net.proto;

namespace GameServer
{
	public partial class StandInServer
	{
		private const int SECTOR_WIDTH = 1000;
		private const int SECTOR_HEIGHT = 800;
		private const int PLANET_WIDTH = 3600;
		private const int PLANET_HEIGHT = 1000;

		// map -> "id,property" -> line, in the order they were set.
		private readonly Dictionary<int, Dictionary<string, string>> mMapLines = new Dictionary<int, Dictionary<string, string>>();
		private readonly Dictionary<int, List<Session>> mMapSessions = new Dictionary<int, List<Session>>();

		/// <summary>Places an object of the map as the server moves it, telling the map's sessions.</summary>
		public void MoveObject(int mapId, string id, float x, float y)
		{
			lock (mLock)
			{
				Push(mapId, null, Place(mapId, id, x, y));
			}
		}

		/// <summary>The lines of the map, laid out on first use.</summary>
		private Dictionary<string, string> MapLines(int mapId)
		{
			Dictionary<string, string> lines;
			if (!mMapLines.TryGetValue(mapId, out lines))
			{
				lines = new Dictionary<string, string>();
				mMapLines[mapId] = lines;
				if (mapId == 100)
				{
					LayOutSector100(lines);
				}
			}
			return lines;
		}

		private static void LayOutSector100(Dictionary<string, string> lines)
		{
			AddMapObject(lines, "s100", "star", 500, 400, "s,planetParams,Star01Base");
			AddMapObject(lines, "p103", "planet", 700, 250, "i,planetId,103", "f,orbitX,500", "f,orbitY,400", "s,planetParams,Terran01");
			AddMapObject(lines, "p105", "planet", 300, 400, "i,planetId,105", "f,orbitX,500", "f,orbitY,400", "s,planetParams,Terran01");
			AddMapObject(lines, "g100", "warpgate", 900, 700, "i,destId,200");
			AddMapObject(lines, "f8", "fleet", 350, 430, "i,level,1", "s,type,pirate");
			AddMapObject(lines, "f9", "fleet", 650, 300, "i,level,2", "s,type,pirate");
		}

		/// <summary>An object's kind, place and further properties ("s|i|f|b,property,value").</summary>
		private static void AddMapObject(Dictionary<string, string> lines, string id, string kind, float x, float y, params string[] properties)
		{
			SetMapLine(lines, "s," + id + ",kind," + kind);
			SetMapLine(lines, PlaceLine(id, "x", x));
			SetMapLine(lines, PlaceLine(id, "y", y));
			foreach (string p in properties)
			{
				string[] t = p.Split(',');
				SetMapLine(lines, t[0] + "," + id + "," + t[1] + "," + t[2]);
			}
		}

		private static void SetMapLine(Dictionary<string, string> lines, string line)
		{
			string[] t = line.Split(',');
			lines[t[1] + "," + t[2]] = line;
		}

		private static string PlaceLine(string id, string axis, float value)
		{
			return "f," + id + "," + axis + "," + value.ToString(CultureInfo.InvariantCulture);
		}

		private string JoinMap(Session session, int mapId)
		{
			List<Session> sessions;
			if (!mMapSessions.TryGetValue(mapId, out sessions))
			{
				sessions = new List<Session>();
				mMapSessions[mapId] = sessions;
			}
			if (!sessions.Contains(session))
			{
				sessions.Add(session);
			}
			bool sector = mapId % 100 == 0;
			StringBuilder answer = new StringBuilder("n,").Append(mapId).Append(',')
				.Append(sector ? SECTOR_WIDTH : PLANET_WIDTH).Append(',').Append(sector ? SECTOR_HEIGHT : PLANET_HEIGHT).Append('\n');
			foreach (string line in MapLines(mapId).Values)
			{
				answer.Append(line).Append('\n');
			}
			return answer.ToString();
		}

		private string LeaveMap(Session session, int mapId)
		{
			List<Session> sessions;
			if (mMapSessions.TryGetValue(mapId, out sessions))
			{
				sessions.Remove(session);
			}
			return "x," + mapId;
		}

		/// <summary>Places the object; its place lines.</summary>
		private string Place(int mapId, string id, float x, float y)
		{
			Dictionary<string, string> lines = MapLines(mapId);
			string place = PlaceLine(id, "x", x) + "\n" + PlaceLine(id, "y", y) + "\n";
			SetMapLine(lines, PlaceLine(id, "x", x));
			SetMapLine(lines, PlaceLine(id, "y", y));
			return place;
		}

		/// <summary>A move asked by a session: answered with the object's place, told the map's other sessions.</summary>
		private string MoveBy(Session session, int mapId, string id, string x, string y)
		{
			string place = Place(mapId, id, float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture));
			Push(mapId, session, place);
			return place;
		}

		/// <summary>Sends the lines to the map's sessions but one; a session that went away is dropped.</summary>
		private void Push(int mapId, Session except, string lines)
		{
			List<Session> sessions;
			if (!mMapSessions.TryGetValue(mapId, out sessions))
			{
				return;
			}
			foreach (Session s in new List<Session>(sessions))
			{
				if (s == except)
				{
					continue;
				}
				try
				{
					s.Send(ActionHandler.GP_SERVER, GPActions.SECTOR_RESPONSE, new GPSectorMessage { mapId = mapId, msg = lines });
				}
				catch (Exception)
				{
					sessions.Remove(s);
				}
			}
		}
	}
}
