using Game.Controllers.Combat;
using Game.Entity;
using Game.Entity.Combat;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Graphics;
using Lib.Engine.Graphics.Fx;
using Lib.Engine.Params;
using UnityEngine;

namespace Game.Visual
{
	/// <summary>
	/// A ship's beam shown from its params through the FxManager: while the beam is active, its
	/// ChargeFx plays at the ship for ChargeUpDuration ms, then its TriggerFx at the ship with its
	/// TargetFx on a live target, or its TargetMissFx on one that is dead, anew for each target; all
	/// go when the beam stops.
	/// </summary>
	public class Beam : Disposable
	{
		private readonly CombatBeamWeaponController mController;
		private readonly Ship mShip;
		private BeamWeaponParams mParams;
		private bool mPlaying;
		private float mChargeLeft;
		private uint mChargeFx, mTriggerFx, mTargetFx;
		private uint mTargetId;

		public Beam(CombatBeamWeaponController controller, Ship ship, BeamWeaponParams beamParams)
		{
			mController = controller;
			mShip = ship;
			if (beamParams != null)
			{
				beamParams.AddOnLoaded(Call<BeamWeaponParams>.Make(OnParamsLoaded));
			}
		}

		private void OnParamsLoaded(BeamWeaponParams beamParams)
		{
			mParams = beamParams;
		}

		public void Update(float dt)
		{
			if (mParams == null || IsDisposed)
			{
				return;
			}
			if (!mController.Active)
			{
				Stop();
				return;
			}
			if (!mPlaying)
			{
				mPlaying = true;
				mChargeLeft = mParams.ChargeUpDuration / 1000f;
				mChargeFx = Play(mParams.ChargeFx, mShip.Pos);
			}
			if (mChargeLeft > 0f)
			{
				mChargeLeft -= dt;
				if (mChargeLeft > 0f)
				{
					return;
				}
				Dispose(ref mChargeFx);
				mTriggerFx = Play(mParams.TriggerFx, mShip.Pos);
			}
			CombatObjectController target = mController.Controller.FindObj<CombatObjectController>(mController.TargetId.ToString());
			CombatShipController ship = target as CombatShipController;
			Lib.Engine.Entity.Entity entity = target == null ? null : Singleton<RootView>.Inst.CurrentView.GetEntityFromController(target) as Lib.Engine.Entity.Entity;
			bool hit = entity != null && (ship == null || !ship.IsDead);
			if (mTargetId != mController.TargetId)
			{
				Dispose(ref mTargetFx);
				mTargetId = mController.TargetId;
			}
			if (mTargetFx == 0 && entity != null)
			{
				mTargetFx = Play(hit ? mParams.TargetFx : mParams.TargetMissFx, entity.Pos);
			}
			FxObject fx = Gfx.Inst.FxManager.GetFxObjectInternalId(mTargetFx);
			if (fx != null && entity != null)
			{
				fx.PosX = entity.Pos.x;
				fx.PosY = entity.Pos.y;
			}
		}

		private static uint Play(string fxName, Vector2 pos)
		{
			return string.IsNullOrEmpty(fxName) ? 0 : Gfx.Inst.FxManager.CreateFxObjectInternal(fxName, pos.x, pos.y);
		}

		private static void Dispose(ref uint fxId)
		{
			if (fxId != 0)
			{
				Gfx.Inst.FxManager.DisposeFxObjectInternalId(fxId);
				fxId = 0;
			}
		}

		private void Stop()
		{
			mPlaying = false;
			mTargetId = 0;
			Dispose(ref mChargeFx);
			Dispose(ref mTriggerFx);
			Dispose(ref mTargetFx);
		}

		public override void Dispose()
		{
			Stop();
			base.Dispose();
		}
	}
}
