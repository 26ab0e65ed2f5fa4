using System.Collections.Generic;
using Game.UIControllers.PlayerSettingsDialog.Components.Profile;
using Lib.Core.Utils;
using Lib.Engine.GameData;

namespace Game.Controllers.Managers
{
	/// <summary>
	/// The player's battle results of the session; a reload replaces it with a new one
	/// (RecreateSingleton). The results are the battle log in the data store ("battleLog.&lt;battle
	/// id&gt;": attackerId, attackerName, defenderId, defenderName, attackerWon), oldest first. The
	/// nemesis is the opponent who has beaten the player most often, the dominated one the opponent
	/// the player has beaten most often (the first to get there wins a tie).
	/// </summary>
	public class BattleResultManager : Singleton<BattleResultManager>
	{
		public const string BATTLE_LOG_CONTEXT = "battleLog";

		/// <summary>
		/// Records the battle's result under its id, from the two sides' participant data
		/// ("userId", "name").
		/// </summary>
		public void RecordBattle(string battleId, Context attacker, Context defender, bool attackerWon)
		{
			Context b = Context.Root.Get(BATTLE_LOG_CONTEXT + "." + battleId);
			b["attackerId"] = attacker.GetValueOrElse("userId", 0).ToString();
			b["attackerName"] = attacker.GetValueOrElse("name", string.Empty);
			b["defenderId"] = defender.GetValueOrElse("userId", 0).ToString();
			b["defenderName"] = defender.GetValueOrElse("name", string.Empty);
			b["attackerWon"] = attackerWon ? 1 : 0;
		}

		public string GetNemisis()
		{
			return MostWins(false);
		}

		public string GetDominating()
		{
			return MostWins(true);
		}

		public int GetNumOfSucessfullAttacksByOpponentAgainstPlayer(string opponentId)
		{
			return Wins(false, opponentId).Count;
		}

		public int GetNumOfSuccessfulAttacksByPlayerAgainst(string opponentId)
		{
			return Wins(true, opponentId).Count;
		}

		public BattleResultController GetMostRecentSummaryOfAttackByOpponentId(string opponentId)
		{
			return Last(Wins(false, opponentId));
		}

		public BattleResultController GetMostRecentSummaryOfAttackByPlayerAgainst(string opponentId)
		{
			return Last(Wins(true, opponentId));
		}

		private static BattleResultController Last(List<BattleResultController> results)
		{
			return results.Count > 0 ? results[results.Count - 1] : null;
		}

		private string MostWins(bool byPlayer)
		{
			Dictionary<string, int> counts = new Dictionary<string, int>();
			string best = string.Empty;
			foreach (BattleResultController r in Wins(byPlayer, null))
			{
				int count;
				counts.TryGetValue(r.OpponentId, out count);
				counts[r.OpponentId] = ++count;
				if (best.Length == 0 || count > counts[best])
				{
					best = r.OpponentId;
				}
			}
			return best;
		}

		/// <summary>
		/// The battles the player won as attacker (byPlayer) or lost as defender, against the
		/// opponent or any (null).
		/// </summary>
		private List<BattleResultController> Wins(bool byPlayer, string opponentId)
		{
			List<BattleResultController> found = new List<BattleResultController>();
			string player = Config.Inst.USER_ID;
			Context log = Context.Root.Get(BATTLE_LOG_CONTEXT);
			foreach (string battle in log.Keys)
			{
				Context b = log.Get(battle);
				string attacker = b.GetValueOrElse("attackerId", string.Empty);
				string defender = b.GetValueOrElse("defenderId", string.Empty);
				if (b.GetValueOrElse("attackerWon", 0) != 1 || (byPlayer ? attacker : defender) != player)
				{
					continue;
				}
				BattleResultController result = new BattleResultController(byPlayer ? defender : attacker,
					b.GetValueOrElse(byPlayer ? "defenderName" : "attackerName", string.Empty));
				if (opponentId == null || result.OpponentId == opponentId)
				{
					found.Add(result);
				}
			}
			return found;
		}
	}
}
