using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The battle's view. So far it holds what the combat controller tells it: the stars won
	/// (kept by its CombatStarsGroup), the spectators and how intense the battle is.
	/// </summary>
	public class CombatView
	{
		private readonly CombatStarsGroup mStars;
		private readonly Dictionary<int, string> mSpectators = new Dictionary<int, string>();
		private int mBattleIntensity;

		public CombatView()
		{
			mStars = new GameObject("CombatStarsGroup").AddComponent<CombatStarsGroup>();
			mStars.Reset();
		}

		public Dictionary<int, string> Spectators { get { return mSpectators; } }
		public int BattleIntensity { get { return mBattleIntensity; } }

		public void HandleStarState(uint id, bool delayed)
		{
			mStars.HandleStarState(id, delayed);
		}

		public void AddSpectator(int userId, string name)
		{
			mSpectators[userId] = name;
		}

		public void RemoveSpectator(int userId)
		{
			mSpectators.Remove(userId);
		}

		public void AdjustBattleIntensity(int amount)
		{
			mBattleIntensity += amount;
		}
	}
}
