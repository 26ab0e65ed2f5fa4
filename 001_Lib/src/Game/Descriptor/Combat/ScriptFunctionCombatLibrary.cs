using Game.Comms;
using Game.Controllers;
using Game.Controllers.Managers;
using Game.Entity;
using Lib.Core.Logging;
using Lib.Engine.GameData;

namespace Game.Descriptor.Combat
{
	/// <summary>
	/// The script functions for battles, registered with ScriptManager as "combat". The base's
	/// "combat.BaseAttacked,&lt;battleId&gt;,&lt;attackerId&gt;" starts the battle for the player's
	/// base: the CombatController over a BattleSocketConnection to Config's combat host and ports,
	/// the combat view, then the connect. At the battle's end its result is recorded (the battle
	/// log of BattleResultManager) and the view shown before comes back; a link lost before the
	/// end shows the combat-disconnect popup (Game.OnCombatServerFail), which goes back too.
	/// </summary>
	public class ScriptFunctionCombatLibrary
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(ScriptFunctionCombatLibrary));

		public void BaseAttacked(string[] args)
		{
			string battleId = args[0];
			log.Info("Base attacked by ", args[1], ", battle ", battleId);
			RootView root = RootView.Inst;
			root.BaseInCombat = true;
			root.CurrBattleIDShort = battleId;
			root.CombatParams = new CombatParams();

			BattleSocketConnection connection = new BattleSocketConnection();
			CombatController combat = new CombatController(connection, connection);
			combat.Init();
			combat.OnBattleEnded += (battleLog, id) => OnBattleEnded(combat, connection, battleLog, id);
			connection.OnDisconnected += () => ThreadManager.Inst.RunInMainThread(() => OnDisconnected(combat, connection));
			root.RequestCombatView(combat);

			ObjectController info = root.BaseControl != null ? root.BaseControl.GetMainBaseObject("PlayerInfo") : null;
			connection.Connect(Config.Inst.USER_ID_INT, battleId, info != null ? info.CurrentContext.GetValueOrElse("name", string.Empty) : string.Empty, false);
		}

		/// <summary>
		/// The defender is the player in a battle for the base (index 0 of the participants), the
		/// attacker otherwise; the player won with the outcome 1.
		/// </summary>
		private void OnBattleEnded(CombatController combat, BattleSocketConnection connection, string battleLog, string battleId)
		{
			RootView root = RootView.Inst;
			Context participants = Context.Root.Get(CombatController.BATTLE_PARTICIPANT_CONTEXT_STR);
			Context player = participants.Get("0");
			Context opponent = participants.Get("1");
			bool defended = root.BaseInCombat;
			bool won = combat.BattleOutcome == 1;
			BattleResultManager.Inst.RecordBattle(battleId, defended ? opponent : player, defended ? player : opponent, defended != won);
			root.RequestPreviousView(battleLog, battleId, false);
			connection.ForceDispose();
		}

		/// <summary>
		/// A link lost while its battle is still on, with no state left to play.
		/// </summary>
		private void OnDisconnected(CombatController combat, BattleSocketConnection connection)
		{
			if (RootView.Inst.CombatControl == combat && combat.CurrentState != CombatState.End && connection.NumQueuedStates == 0)
			{
				Game.Inst.OnCombatServerFail("Combat server lost in battle " + RootView.Inst.CurrBattleIDShort, Game.COMBAT_DISCONNECT_GENERIC);
			}
		}
	}
}
