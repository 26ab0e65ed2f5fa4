// Part of the server stand-in (StandInServer.cs): the player's base, kept for the run as the
// property lines of its instances (the lines that the base join "c" sends after "r").
// - A new player's base: the player's info (instance = player id) with its type (PlayerInfo, the
//   record of a rename's cost), the home planet, its type (Terran01, its record of the client's
//   ClientCfg.txt names its mesh), its sector, the base's place on the planet (x, y)
//   and the protection; the Missions object with its first mission active; and modules at grid
//   cells (instance ids <player id>01, 02, ...): the headquarters, a ship factory, a mine and a
//   power node, each with its type (a link to objects.<type> of the client's ClientCfg.txt).
// - AddModule, SetProtection and SetMission change the kept base and send the lines to the player
//   if it is connected; a module's "kind" comes last, once its type and cell are there.
// - StartConstruction builds in a module for a time: its "build.timeLeft" (seconds) and then its
//   "build.queue"; when the time is up (or EndConstruction) "build.timeLeft" 0 and an empty queue.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using com.belvora.net.proto;

namespace GameServer
{
	public partial class StandInServer
	{
		/// <summary>The home planet the stand-in gives out; its sector is the map id of its hundred.</summary>
		public const int HOME_PLANET = 105;
		public const int HOME_SECTOR = HOME_PLANET / 100 * 100;
		/// <summary>The home planet's type: objects.&lt;type&gt; of the client's ClientCfg.txt, with its mesh.</summary>
		public const string HOME_PLANET_TYPE = "Terran01";
		public const string FIRST_MISSION = "MIS_TUT_01";

		private readonly Dictionary<string, int> mModuleCount = new Dictionary<string, int>();
		/// <summary>The constructions running, by module instance id.</summary>
		private readonly Dictionary<string, Construction> mConstructions = new Dictionary<string, Construction>();

		/// <summary>A construction in a module of a player's base: its build queue, its end and the timer that ends it.</summary>
		private class Construction
		{
			public string PlayerId;
			public string Queue;
			public DateTime End;
			public Timer Timer;
		}

		/// <summary>A new player's base, as its property lines by "instance,property".</summary>
		private Dictionary<string, string> NewBase(string playerId)
		{
			Dictionary<string, string> props = new Dictionary<string, string>();
			Set(props, "i", playerId, "homePlanet", HOME_PLANET.ToString());
			Set(props, "i", playerId, "homeSector", HOME_SECTOR.ToString());
			Set(props, "s", playerId, "planetType", HOME_PLANET_TYPE);
			Set(props, "i", playerId, "protection", "24");
			Set(props, "s", playerId, "type", ">!/objects.PlayerInfo");
			// Its place on the home planet (user coordinates: degrees around it, rows from the
			// top), each base of the run 45 degrees on from the one before, a row lower each turn.
			int n = mBaseProperties.Count;
			Set(props, "i", playerId, "x", (n * 45 % 360).ToString(CultureInfo.InvariantCulture));
			Set(props, "i", playerId, "y", (10 + n / 8).ToString(CultureInfo.InvariantCulture));
			mModuleCount[playerId] = 0;
			Set(props, "s", NextId(playerId), "kind", "Missions");
			Set(props, "s", MissionsId(playerId), FIRST_MISSION + ".state", "active");
			AddObject(props, NextId(playerId), "Module", "MOD_REB_HQ_01", 8, 8);
			AddObject(props, NextId(playerId), "ShipFactory", "MOD_REB_FAC_01", 12, 6);
			AddObject(props, NextId(playerId), "Module", "MOD_REB_MIN_01", 5, 11);
			AddObject(props, NextId(playerId), "Module", "MOD_REB_NOD_01", 6, 9);
			return props;
		}

		/// <summary>The place of the player's base on its home planet, in user coordinates (x, y).</summary>
		public int[] BasePosition(string playerId)
		{
			lock (mLock)
			{
				Dictionary<string, string> props = mBaseProperties[playerId];
				return new[] { Prop(props, playerId, "x", 0), Prop(props, playerId, "y", 0) };
			}
		}

		/// <summary>The instance id of the player's Missions object (its first base object).</summary>
		public static string MissionsId(string playerId)
		{
			return playerId + "01";
		}

		/// <summary>Adds a module of the type at the cell to the player's base; its instance id.</summary>
		public string AddModule(string playerId, string kind, string type, int x, int y)
		{
			string id = null;
			Change(playerId, props => AddObject(props, id = NextId(playerId), kind, type, x, y) + ModuleBuilt(props, type));
			return id;
		}

		/// <summary>Sets the hours of protection the player's base has left.</summary>
		public void SetProtection(string playerId, int hours)
		{
			Change(playerId, props => Set(props, "i", playerId, "protection", hours.ToString(CultureInfo.InvariantCulture)));
		}

		/// <summary>
		/// Builds in the module of the player's base for the seconds (one building there starts over):
		/// sends the time left of each of the player's constructions and then the module's build queue,
		/// the first free of queue1, queue2, ...; ends it when the time is up.
		/// </summary>
		public void StartConstruction(string playerId, string moduleId, float seconds)
		{
			Construction c = new Construction { PlayerId = playerId, End = DateTime.UtcNow.AddSeconds(seconds) };
			c.Timer = new Timer(delegate { EndConstruction(playerId, moduleId, c); });
			Change(playerId, props =>
			{
				Construction old;
				if (mConstructions.TryGetValue(moduleId, out old))
				{
					old.Timer.Dispose();
				}
				c.Queue = old != null ? old.Queue : FreeQueue(playerId);
				mConstructions[moduleId] = c;
				c.Timer.Change((int)Math.Ceiling(seconds * 1000), Timeout.Infinite);
				return TimesLeft(props, playerId) + Set(props, "s", moduleId, "build.queue", c.Queue);
			});
		}

		/// <summary>Ends the construction in the module of the player's base now, as when its time is up.</summary>
		public void EndConstruction(string playerId, string moduleId)
		{
			EndConstruction(playerId, moduleId, null);
		}

		/// <summary>
		/// Ends the module's construction (only that one, when given): its time left 0 and an empty
		/// build queue, then the time left of the player's others.
		/// </summary>
		private void EndConstruction(string playerId, string moduleId, Construction only)
		{
			Change(playerId, props =>
			{
				Construction c;
				if (!mConstructions.TryGetValue(moduleId, out c) || (only != null && c != only))
				{
					return string.Empty;
				}
				c.Timer.Dispose();
				mConstructions.Remove(moduleId);
				return Set(props, "i", moduleId, "build.timeLeft", "0") + Set(props, "s", moduleId, "build.queue", "") + TimesLeft(props, playerId);
			});
		}

		/// <summary>The "build.timeLeft" lines of the player's constructions, in whole seconds rounded up.</summary>
		private string TimesLeft(Dictionary<string, string> props, string playerId)
		{
			string lines = string.Empty;
			foreach (KeyValuePair<string, Construction> c in mConstructions)
			{
				if (c.Value.PlayerId == playerId)
				{
					int left = (int)Math.Max(0, Math.Ceiling((c.Value.End - DateTime.UtcNow).TotalSeconds));
					lines += Set(props, "i", c.Key, "build.timeLeft", left.ToString(CultureInfo.InvariantCulture));
				}
			}
			return lines;
		}

		/// <summary>The first build queue of queue1, queue2, ... that none of the player's constructions holds.</summary>
		private string FreeQueue(string playerId)
		{
			for (int n = 1; ; n++)
			{
				string queue = "queue" + n;
				bool held = false;
				foreach (Construction c in mConstructions.Values)
				{
					held |= c.PlayerId == playerId && c.Queue == queue;
				}
				if (!held)
				{
					return queue;
				}
			}
		}

		/// <summary>Sets the state of a mission of the player ("active", "complete", "claim", ...).</summary>
		public void SetMission(string playerId, string missionId, string state)
		{
			Change(playerId, props => Set(props, "s", MissionsId(playerId), missionId + ".state", state));
		}

		/// <summary>Changes the player's kept base and sends the new lines, if any, to the player's sessions.</summary>
		private void Change(string playerId, System.Func<Dictionary<string, string>, string> change)
		{
			string lines;
			lock (mLock)
			{
				lines = change(mBaseProperties[playerId]);
			}
			if (lines.Length == 0)
			{
				return;
			}
			foreach (Session s in Sessions())
			{
				if (s.PlayerId == playerId)
				{
					s.Send(ActionHandler.GP_SERVER, GPActions.BASE_RESPONSE, new GPBaseResponse { msg = lines });
				}
			}
		}

		private string NextId(string playerId)
		{
			return playerId + (++mModuleCount[playerId]).ToString("00");
		}

		/// <summary>The lines of a new module; its kind is the last of them.</summary>
		private static string AddObject(Dictionary<string, string> props, string id, string kind, string type, int x, int y)
		{
			return Set(props, "s", id, "type", ">!/objects." + type) + Set(props, "i", id, "x", x.ToString()) +
				Set(props, "i", id, "y", y.ToString()) + Set(props, "s", id, "kind", kind);
		}

		/// <summary>Keeps the property line and gives it back, with its newline.</summary>
		private static string Set(Dictionary<string, string> props, string form, string id, string property, string value)
		{
			string line = form + "," + id + "," + property + "," + value;
			props[id + "," + property] = line;
			return line + "\n";
		}
	}
}
