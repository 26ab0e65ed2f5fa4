using game.combat.comms;

namespace Game.Controllers.Combat
{
	/// <summary>
	/// A beam fired by a ship or module: made on the first state of its battle state id and
	/// following its target and activity after that.
	/// </summary>
	public class CombatBeamWeaponController : CombatObjectController
	{
		private uint mBattleStateID;
		private CombatObjectController mSource;
		private bool mActive;
		private uint mTargetId;

		public uint BattleStateID { get { return mBattleStateID; } }
		public CombatObjectController Source { get { return mSource; } }
		public bool Active { get { return mActive; } }
		public uint TargetId { get { return mTargetId; } }

		/// <summary>
		/// A beam of a ship is added to the ship's beams.
		/// </summary>
		public void InitBattleState(BeamState state, uint battleStateId, CombatObjectController source)
		{
			mBattleStateID = battleStateId;
			mSource = source;
			if (source is CombatShipController)
			{
				((CombatShipController)source).AddBeamWeapon(this);
			}
		}

		public void ProcessState(BeamState state)
		{
			if (state.activeSpecified)
			{
				mActive = state.active;
			}
			if (state.targetIdSpecified)
			{
				mTargetId = state.targetId;
			}
		}
	}
}
