using System.Collections.Generic;
using Game.Controllers;
using Game.Entity.Combat;
using Lib.Engine;
using Lib.Engine.Params;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The battle's view: a game view of the CombatController's objects, which shows each object
	/// the controller makes as it makes it and moves the ships each frame, and the home planet in a
	/// battle at the base. It also holds what the controller tells it: the stars won (kept by its
	/// CombatStarsGroup), the spectators and how intense the battle is. It is loaded once the
	/// battle's full state (which makes its ships) has come; then its ships warp in.
	/// </summary>
	public class CombatView : GameView
	{
		private readonly CombatStarsGroup mStars;
		private readonly Dictionary<int, string> mSpectators = new Dictionary<int, string>();
		private int mBattleIntensity;
		private RealtimeParameters<BeamWeaponsParams> mBeamParams;
		public const string BEAM_PARAMS = "GameAssets/BeamWeaponsParamsPrefab";

		public CombatView()
		{
			mStars = new GameObject("CombatStarsGroup").AddComponent<CombatStarsGroup>();
			mStars.Reset();
		}

		public CombatController CombatControl { get { return mController as CombatController; } }
		public Dictionary<int, string> Spectators { get { return mSpectators; } }
		public int BattleIntensity { get { return mBattleIntensity; } }

		protected override void RegisterForControllerEvents()
		{
			if (CombatControl != null)
			{
				CombatControl.OnNewObject += OnCreateControllerObject;
				CombatControl.OnReceivedFullState += OnReceivedFullState;
			}
		}

		/// <summary>
		/// The full state tells whether the battle is at a base: its home planet shows then.
		/// </summary>
		private void OnReceivedFullState()
		{
			if (mReadyForPlanetMesh)
			{
				SetHomePlanetContext(mRootView.HomePlanetTypeContext);
			}
		}

		protected override void ClearControllerEvents()
		{
			if (CombatControl != null)
			{
				CombatControl.OnNewObject -= OnCreateControllerObject;
				CombatControl.OnReceivedFullState -= OnReceivedFullState;
			}
		}

		public override bool IsLoaded
		{
			get { return base.IsLoaded && CombatControl != null && CombatControl.HasReceivedFullState; }
		}

		/// <summary>
		/// Each ship of the battle warps in to its place.
		/// </summary>
		protected override void CallShipWrap()
		{
			foreach (Ship ship in Ships)
			{
				if (!ship.ShipController.IsDead)
				{
					ship.WarpIn();
				}
			}
		}

		public override bool OnUpdate(float dt)
		{
			base.OnUpdate(dt);
			foreach (Ship ship in Ships.ToArray())
			{
				ship.Update(dt);
			}
			return false;
		}

		/// <summary>
		/// The params of the beam of that name (GameAssets/BeamWeaponsParamsPrefab, read on first
		/// use); null for none.
		/// </summary>
		public BeamWeaponParams GetBeamParams(string name)
		{
			if (mBeamParams == null)
			{
				mBeamParams = new RealtimeParameters<BeamWeaponsParams>(BEAM_PARAMS);
				if (mBeamParams.Data != null)
				{
					mBeamParams.Data.Init();
				}
			}
			return mBeamParams.Data == null ? null : mBeamParams.Data.Beams.Find(b => b.Name == name);
		}

		public override void Dispose()
		{
			Lib.Core.Process.Disposable.SafeDispose(ref mBeamParams);
			base.Dispose();
		}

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
