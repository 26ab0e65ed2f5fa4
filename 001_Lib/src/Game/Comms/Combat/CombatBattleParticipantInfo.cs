/*
 * Keeps one side of a battle in sync with the data store for the HUD. The constructor writes the
 * user and avatar ids, and each property setter writes its value under its own key. UpdateHealth
 * averages the side's ships and modules, which it reads from the CombatController.
 */
using Game.Controllers;
using Game.Controllers.Combat;
using Lib.Engine.GameData;

namespace Game.Comms.Combat
{
	/// <summary>
	/// One side of a battle (index 0 is the player's side), kept in the data store at
	/// instances.combat.participants.&lt;index&gt; for the battle's HUD.
	/// </summary>
	public class CombatBattleParticipantInfo
	{
		private readonly CombatController mController;
		private readonly string mContextStr;
		private readonly int mUserId;
		private readonly int mIndex;
		private string mName;
		private int mLevel;
		private float mMaxHealth;
		private string mAllianceId;
		private string mAllianceTag;
		private int mIsBaseDef;

		/// <summary>
		/// Context is looked up only after mContextStr is set, because the Context property
		/// resolves the node from that path.
		/// </summary>
		public CombatBattleParticipantInfo(CombatController controller, string contextStr, int userId, int index, int avatarId)
		{
			mController = controller;
			mContextStr = contextStr;
			mUserId = userId;
			mIndex = index;
			Context ctx = Context;
			ctx["userId"] = userId;
			ctx["avatarId"] = avatarId;
		}

		/// <summary>
		/// Looks the node up from the root on every access instead of caching it.
		/// </summary>
		private Context Context { get { return Context.Root.Get(mContextStr); } }

		public int UserId { get { return mUserId; } }

		public string Name
		{
			get { return mName; }
			set { mName = value; Context["name"] = value; }
		}

		public int Level
		{
			get { return mLevel; }
			set { mLevel = value; Context["level"] = value; }
		}

		public float MaxHealth
		{
			get { return mMaxHealth; }
			set { mMaxHealth = value; Context["maxHealth"] = value; }
		}

		public string AllianceId
		{
			get { return mAllianceId; }
			set { mAllianceId = value; Context["allianceId"] = value; }
		}

		public string AllianceTag
		{
			get { return mAllianceTag; }
			set { mAllianceTag = value; Context["allianceTag"] = value; }
		}

		public int IsBaseDef
		{
			get { return mIsBaseDef; }
			set { mIsBaseDef = value; Context["isBaseDef"] = value; }
		}

		/// <summary>
		/// Writes the side's health: the mean health (0 to 1) of its ships and modules, or 0 when
		/// it has none.
		/// </summary>
		public void UpdateHealth()
		{
			float total = 0;
			int count = 0;
			foreach (CombatShipController ship in mController.Ships)
			{
				if (ship.ParticipantIndex == mIndex)
				{
					// Only ship health is clamped at 0; module health is added as it is. For
					// example, ships at 0.5 and -0.2 and one module at 1.0 give (0.5 + 0 + 1.0) /
					// 3 = 0.5.
					total += ship.Health < 0 ? 0 : ship.Health;
					count++;
				}
			}
			foreach (CombatModuleController module in mController.Modules)
			{
				if (module.ParticipantIndex == mIndex)
				{
					total += module.Health;
					count++;
				}
			}
			// A side with no ships or modules gets 0, so the division never runs with a zero
			// count.
			Context["health"] = count > 0 ? total / count : 0f;
		}
	}
}
