using System.Collections.Generic;
using Game.Controllers;
using Game.Controllers.Combat;
using Game.Params.Combat;
using Game.Utils;
using Game.Visual;
using Lib.Engine.Graphics;
using Lib.Engine.Graphics.Fx;
using UnityEngine;

namespace Game.Entity.Combat
{
	/// <summary>
	/// A ship of a battle: it follows its controller's place, shows a Striker for each striker
	/// squadron its controller launches and keeps the fire arc of each of its weapons. It warps in
	/// with its params' warp effect, and at its death rolls and darkens and then goes. Each beam
	/// attached to its controller is shown from the beam's params.
	/// </summary>
	public class Ship : BattleObject, ICombatEntity
	{
		public static bool sShipDebugging = false;

		private readonly Dictionary<CombatStrickerController, Striker> mStrikers = new Dictionary<CombatStrickerController, Striker>();
		private readonly List<FireArc> mFireArcs = new List<FireArc>();
		private readonly List<Beam> mBeams = new List<Beam>();

		public CombatShipController ShipController { get { return Controller as CombatShipController; } }
		public bool HasEscaped { get { return ShipController != null && ShipController.HasEscaped; } }
		public ICollection<Striker> Strikers { get { return mStrikers.Values; } }

		/// <summary>
		/// The fire arcs of the ship's weapons, in the order of its components, as of the last update.
		/// </summary>
		public List<FireArc> FireArcs { get { return mFireArcs; } }

		/// <summary>
		/// The squadrons launch from the ship; the stand-in ships have no slot offsets.
		/// </summary>
		public Vector3 GetWeaponSlotPosition(string key)
		{
			return new Vector3(Pos.x, Pos.y, 0f);
		}

		public Vector2 GetServerPos() { return ShipController.Position; }
		public float GetServerRotation() { return (float)System.Math.Atan2(ShipController.Rotation.y, ShipController.Rotation.x); }
		public float GetServerRadius() { float r; return ShipController.CurrentContext != null && ShipController.CurrentContext.TryGetValue("type.radius", out r) ? r : 0f; }

		public void Update(float dt)
		{
			UpdatePosition();
			if (ShipController == null || UpdateWarpAndDeath(dt))
			{
				return;
			}
			List<CombatShipComponentController> weapons = ShipController.Components;
			for (int i = 0; weapons != null && i < weapons.Count; i++)
			{
				if (mFireArcs.Count <= i)
				{
					mFireArcs.Add(new FireArc());
				}
				mFireArcs[i].Init(this, weapons[i]);
			}
			foreach (Beam beam in mBeams)
			{
				beam.Update(dt);
			}
			foreach (CombatStrickerController sc in ShipController.Strikers)
			{
				Striker striker;
				if (!mStrikers.TryGetValue(sc, out striker))
				{
					striker = new Striker();
					striker.Init(sc, this);
					mStrikers[sc] = striker;
				}
				striker.Update(dt, 0f);
			}
		}

		public override void Dispose()
		{
			foreach (Striker striker in mStrikers.Values)
			{
				striker.Dispose();
			}
			mStrikers.Clear();
			foreach (Beam beam in mBeams)
			{
				beam.Dispose();
			}
			mBeams.Clear();
			if (ShipController != null)
			{
				ShipController.OnBeamWeaponAttach -= OnBeamWeaponAttach;
			}
			ClearWarpAndDeath();
			base.Dispose();
		}

		private uint mWarpFx;
		private DeathParams mDeath;
		private float mDeathTime;
		private float mDeathRoll;
		private float mRoll;
		private float mDarkening;

		/// <summary>
		/// The ship type's params (null for a params file that names no ShipParams).
		/// </summary>
		public ShipParams ShipParams { get { return Params as ShipParams; } }

		/// <summary>
		/// The warp effect (its FxManager internal id) while the ship warps in, 0 otherwise.
		/// </summary>
		public uint WarpFx { get { return mWarpFx; } }

		/// <summary>
		/// Whether the ship has died, and how far it has rolled (degrees) and darkened since, as of
		/// the last update.
		/// </summary>
		public bool IsDying { get { return mDeath != null; } }
		public float Roll { get { return mRoll; } }
		public float Darkening { get { return mDarkening; } }

		public override void InitController(ObjectController controller)
		{
			base.InitController(controller);
			if (ShipController != null)
			{
				ShipController.OnShipWarpEnd += StopWarpFx;
				ShipController.OnShipDeath += OnDeath;
				ShipController.OnBeamWeaponAttach += OnBeamWeaponAttach;
			}
		}

		private void OnBeamWeaponAttach(CombatBeamWeaponController beam)
		{
			CombatView view = Lib.Core.Utils.Singleton<RootView>.Inst.CurrentView as CombatView;
			mBeams.Add(new Beam(beam, this, view != null ? view.GetBeamParams(beam.CurrentContext["type.type"] as string) : null));
		}

		/// <summary>
		/// Warps the ship in (its controller's default warp: from behind its place after a short
		/// delay), with its warp effect playing at it until the warp ends.
		/// </summary>
		public void WarpIn()
		{
			ShipController.InitWorldWarp();
			UpdatePosition();
			string fx = ShipParams != null ? ShipParams.Warp.FxName : null;
			if (!string.IsNullOrEmpty(fx))
			{
				mWarpFx = Gfx.Inst.FxManager.CreateFxObjectInternal(fx, Pos.x, Pos.y);
			}
		}

		private void StopWarpFx()
		{
			if (mWarpFx != 0)
			{
				Gfx.Inst.FxManager.DisposeFxObjectInternalId(mWarpFx);
				mWarpFx = 0;
			}
		}

		/// <summary>
		/// The dead ship is to roll to a random angle within its RollRange, either way; a warp it
		/// was in stops.
		/// </summary>
		private void OnDeath()
		{
			StopWarpFx();
			mDeath = ShipParams != null ? ShipParams.Death : new DeathParams();
			mDeathRoll = Random.Range(-mDeath.RollRange, mDeath.RollRange);
			mDeathTime = 0f;
		}

		/// <summary>
		/// Keeps the warp effect at the ship. A dead ship rolls and darkens (by its Darkening) over
		/// its ExtraLifeTime and is then disposed, which is told by true.
		/// </summary>
		private bool UpdateWarpAndDeath(float dt)
		{
			FxObject fx = mWarpFx != 0 ? Gfx.Inst.FxManager.GetFxObjectInternalId(mWarpFx) : null;
			if (fx != null)
			{
				fx.PosX = Pos.x;
				fx.PosY = Pos.y;
			}
			if (mDeath == null)
			{
				return false;
			}
			mDeathTime += dt;
			float share = mDeath.ExtraLifeTime > 0f ? Mathf.Clamp01(mDeathTime / mDeath.ExtraLifeTime) : 1f;
			mRoll = mDeathRoll * share;
			mDarkening = mDeath.Darkening * share;
			if (mDeathTime < mDeath.ExtraLifeTime)
			{
				return false;
			}
			Dispose();
			return true;
		}

		private void ClearWarpAndDeath()
		{
			StopWarpFx();
			if (ShipController != null)
			{
				ShipController.OnShipWarpEnd -= StopWarpFx;
				ShipController.OnShipDeath -= OnDeath;
			}
		}
	}
}
