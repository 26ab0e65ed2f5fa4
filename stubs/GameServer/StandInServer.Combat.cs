// Stand-in for the game's servers (part of StandInServer): attacks on a player's base. The
// gateway hands the battle to the combat server stand-in first (the raider, a new player id, is
// its first side, the base's defenders its second, with the base's minefields: its kept instances
// of kind Minefield, as AddModule places them, and its modules of the types that fight, the
// headquarters, factory, mine and turret: the client's combat makes those tagged Module) and then
// tells the player's base the line
// "combat.BaseAttacked,<battleId>,<raiderId>", which the client takes to its combat script
// library. Once the battle is over, each minefield that went off is gone from the kept base and
// its event "Minefield,<id>,d" goes to the player through the hydra link (a base proxy line).
using System.Collections.Generic;
using com.belvora.net.proto;

namespace GameServer
{
	public partial class StandInServer
	{
		private const string MINEFIELD = "Minefield";
		private int mNextBattle = 1;
		/// <summary>The module types that fight in a battle at the base, with their size in cells.</summary>
		private static readonly Dictionary<string, int> BATTLE_MODULES = new Dictionary<string, int> { { "MOD_REB_HQ_01", 4 }, { "MOD_REB_FAC_01", 3 }, { "MOD_REB_MIN_01", 2 }, { CombatServer.TURRET, 2 } };

		/// <summary>
		/// Attacks the player's base with the raider's ships (a comma list of ship types) against
		/// the base's defending ships; returns the battle's id.
		/// </summary>
		public string AttackBase(string playerId, string attackers, string defenders)
		{
			string battleId;
			string raiderId;
			List<string> minefields = new List<string>();
			List<CombatServer.BaseModule> modules = new List<CombatServer.BaseModule>();
			lock (mLock)
			{
				battleId = "b" + mNextBattle++;
				raiderId = (mNextPlayerId++).ToString();
				Dictionary<string, string> props;
				foreach (string line in mBaseProperties.TryGetValue(playerId, out props) ? props.Values : (IEnumerable<string>)new string[0])
				{
					string[] t = line.Split(',');
					if (t.Length == 4 && t[0] == "s" && t[2] == "kind" && t[3] == MINEFIELD)
					{
						minefields.Add(t[1]);
					}
					int size;
					if (t.Length == 4 && t[2] == "type" && BATTLE_MODULES.TryGetValue(t[3].Substring(t[3].LastIndexOf('.') + 1), out size))
					{
						modules.Add(new CombatServer.BaseModule { Id = uint.Parse(t[1]), TypeId = t[3].Substring(t[3].LastIndexOf('.') + 1), GridX = Prop(props, t[1], "x", 0), GridY = Prop(props, t[1], "y", 0), Size = size });
					}
				}
			}
			GPCombatCreateBattleRequest request = new GPCombatCreateBattleRequest { battleId = battleId, p1 = raiderId, p2 = playerId, f1 = attackers, f2 = defenders };
			Combat.CreateBattle(request, minefields.ToArray(), modules.ToArray(), spent => MinefieldsSpent(playerId, spent));
			SendToPlayer(playerId, GPActions.BASE_RESPONSE, new GPBaseResponse { msg = "combat.BaseAttacked," + battleId + "," + raiderId + "\n" });
			return battleId;
		}

		private void MinefieldsSpent(string playerId, List<string> spent)
		{
			foreach (string id in spent)
			{
				lock (mLock)
				{
					Dictionary<string, string> props = mBaseProperties[playerId];
					foreach (string key in new List<string>(props.Keys))
					{
						if (key.StartsWith(id + ","))
						{
							props.Remove(key);
						}
					}
				}
				SendToPlayer(playerId, GPActions.HYDRA_RESPONSE, new GPHydraResponse { msg = MINEFIELD + "," + id + ",d" });
			}
		}

		private void SendToPlayer(string playerId, GPActions actionId, object payload)
		{
			foreach (Session s in Sessions())
			{
				if (s.PlayerId == playerId)
				{
					s.Send(ActionHandler.GP_SERVER, actionId, payload);
				}
			}
		}
	}
}
