// Stand-in for the game's servers (part of StandInServer): attacks on a player's base. The
// gateway hands the battle to the combat server stand-in first (the raider, a new player id, is
// its first side, the base's defenders its second) and then tells the player's base the line
// "combat.BaseAttacked,<battleId>,<raiderId>", which the client takes to its combat script library.
using com.belvora.net.proto;

namespace GameServer
{
	public partial class StandInServer
	{
		private int mNextBattle = 1;

		/// <summary>
		/// Attacks the player's base with the raider's ships (a comma list of ship types) against
		/// the base's defending ships; returns the battle's id.
		/// </summary>
		public string AttackBase(string playerId, string attackers, string defenders)
		{
			string battleId;
			string raiderId;
			lock (mLock)
			{
				battleId = "b" + mNextBattle++;
				raiderId = (mNextPlayerId++).ToString();
			}
			Combat.CreateBattle(new GPCombatCreateBattleRequest { battleId = battleId, p1 = raiderId, p2 = playerId, f1 = attackers, f2 = defenders });
			foreach (Session s in Sessions())
			{
				if (s.PlayerId == playerId)
				{
					s.Send(ActionHandler.GP_SERVER, GPActions.BASE_RESPONSE, new GPBaseResponse { msg = "combat.BaseAttacked," + battleId + "," + raiderId + "\n" });
				}
			}
			return battleId;
		}
	}
}
