/*
 * Moves a fixed group of child effects around a parent effect. Init creates one child effect per
 * member through the effect manager. Update works out each member's target from the parent's
 * position and direction, moves the member toward it with one of three movement modes, and copies
 * the result into the member's child effect. Reset disposes the children. Changing the target type
 * starts a blend from each member's current offset to the new target layout, and FireProjectiles
 * lets a randomly chosen member launch a projectile at a point.
 */
namespace Lib.Engine.Graphics.Fx
{
	using Core.Utils;
	using UnityEngine;
	using Game.Params;

	public class FxSwarm
	{
		public SimulationType CurrentSimulationType = SimulationType.Follow;
		public TargetType CurrentTargetType
		{
			get { return mCurrentTargetType; }
			// Setting the type zeroes the switchover factor and records each member's offset from
			// the parent, so Update first aims members where they already are and then blends to
			// the new layout; with TargetSwitchoverSpeed 0.5 the blend takes 2 seconds.
			set { mCurrentTargetType = value; TargetSwitchoverFactor = 0; CaptureOffset(); }
		}

		public Game.Params.FxObjectEventParams Params
		{
			get { return mParams; }
		}

		public class Member
		{
			public Vector3 Position;
			public Vector3 Velocity;
			public Vector3 Target;
			public Vector3 Offset;
			public uint FxId;
			public float Intensity;

			/// <summary>
			/// Random values fall in [0.1, 1.1], so terms such as RandomValue0 - 0.5 range over
			/// [-0.4, 0.6].
			/// </summary>
			public float RandomValue0 = UnityEngine.Random.value + 0.1f;
			public float RandomValue1 = UnityEngine.Random.value + 0.1f;
		}

		private TargetType mCurrentTargetType = TargetType.OrbitParent2D;

		private float SimulationSpeed = 100;
		public float SimulationReactionSpeed = 10;
		public float FollowReactionSpeed = 50;
		private float ParentOffsetRadius = 1;
		private float FollowAngleOffset;
		private float FollowRotationSpeed;
		public Vector2 AverageCenter = Vector2.zero;

		private Member[] mMembers;
		private Game.Params.FxObjectEventParams mParams;
		private FxObject mFxObject;
		public float TargetSwitchoverSpeed = 0.5f;
		/// <summary>
		/// It starts at 1, so a swarm whose target type was never set uses its layout target with
		/// no blend.
		/// </summary>
		private float TargetSwitchoverFactor = 1;

		public enum TargetType
		{
			Parent,
			ParentVariation,
			OrbitParent2D,
		}
		public enum SimulationType
		{
			Follow,
			Simulate,
			StopAtTarget,
		}

		/// <summary>
		/// Used alone, this overload leaves mFxObject null, which Update reads, so a swarm driven
		/// by Update needs the params overload. Child effects are created at the origin and moved
		/// to startPosition by the first Update.
		/// </summary>
		public void Init(int count, Vector3 startPosition, string fxObjName, float simulationSpeed, float simulationReactionSpeed, float followRotationSpeed, float parentOffsetRadius)
		{
			SimulationSpeed = simulationSpeed;
			SimulationReactionSpeed = simulationReactionSpeed;
			FollowRotationSpeed = followRotationSpeed;
			ParentOffsetRadius = parentOffsetRadius;

			var fxManager = Gfx.Inst.FxManager;

			mMembers = new Member[count];
			for (int i = 0; i < count; i++)
			{
				mMembers[i] = new Member();
				mMembers[i].Position = startPosition;
				mMembers[i].FxId = fxManager.CreateFxObjectInternal(fxObjName, 0, 0, FxObject.Flag.None);
				mMembers[i].Intensity = 1;
			}
		}

		public int Count { get { return mMembers.Length; } }

		public Member GetMember(int index)
		{
			// Indices outside the array return null rather than throwing.
			Member ret = null;

			if (index >= 0 && index < mMembers.Length)
			{
				return mMembers[index];
			}

			return ret;
		}

		public void Init(Game.Params.FxObjectEventParams descr, FxObject fxo)
		{
			mParams = descr;
			mFxObject = fxo;

			Init(
				mParams.SwarmData.Count,
				new Vector3(mFxObject.PosX, mFxObject.PosY, mFxObject.PosZ),
				mParams.SwarmData.FxObjectName,
				mParams.SwarmData.SimulationSpeed,
				mParams.SwarmData.SimulationReactionSpeed,
				mParams.SwarmData.FollowRotationSpeed,
				mParams.SwarmData.ParentOffsetRadius
			);
		}

		/// <summary>
		/// CurrentTargetType is set through its setter after mFxObject is cleared, so CaptureOffset
		/// returns early and never reads the nulled member array.
		/// </summary>
		public void Reset()
		{
			if (mMembers != null)
			{
				var fxManager = Gfx.Inst.FxManager;

				for (int i = 0; i < mMembers.Length; i++)
				{
					mMembers[i].Intensity = 1;
					if (mMembers[i].FxId != 0)
						fxManager.DisposeFxObjectInternalId(mMembers[i].FxId);
				}
				mMembers = null;
			}
			mParams = null;
			mFxObject = null;
			CurrentTargetType = TargetType.OrbitParent2D;
			CurrentSimulationType = SimulationType.Follow;
		}

		private void CaptureOffset()
		{
			if (mFxObject != null)
			{
				var pos = new Vector3(mFxObject.PosX, mFxObject.PosY, mFxObject.PosZ);
				for (int i = 0; i < mMembers.Length; i++)
				{
					var m = mMembers[i];
					m.Offset = m.Position - pos;
				}
			}
		}

		/// <summary>
		/// Every member is stacked on pos with zero velocity; targets are recomputed by the next
		/// Update.
		/// </summary>
		public void InitPositions(Vector3 pos)
		{
			var startPosition = new Vector3(mFxObject.PosX, mFxObject.PosY, mFxObject.PosZ);
			for (int i = 0; i < mMembers.Length; i++)
			{
				var m = mMembers[i];

				m.Position = pos;
				m.Velocity = Vector3.zero;
			}
		}

		public FxObject FireProjectiles(Vector3 target, FxObject.Flag flags, float dt)
		{
			if (mParams != null)
			{
				var fxManager = Gfx.Inst.FxManager;

				for (int i = 0; i < mMembers.Length; i++)
				{
					var m = mMembers[i];

					// Members at near-zero intensity never fire. Each call, a member fires with
					// probability FxProjectileFrequency times dt, so a rate of 2 at dt 0.02 gives
					// 0.04. The first member that fires ends the call, so at most one projectile
					// is made per call.
					if (m.Intensity > 0.001f)
					{
						if (Random.value < mParams.SwarmData.FxProjectileFrequency * dt)
						{
							var fxId = fxManager.CreateFxObjectInternal(mParams.SwarmData.FxProjectileName, m.Position.x, m.Position.y, FxObject.Flag.DeathTypeHit | flags);

							var fx = fxManager.GetFxObjectInternalId(fxId);
							// The lifetime is flight distance divided by speed, measured to the
							// aimed point around the given target.
							var aim = new Vector2(
								target.x + (m.RandomValue0 - 0.5f) * mParams.SwarmData.TargetRadius,
								target.y + (m.RandomValue1 - 0.5f) * mParams.SwarmData.TargetRadius);
							fx.TimeToLive = ((Vector2)m.Position - aim).magnitude / mParams.SwarmData.FxProjectileSpeed;
							fx.TotalLiveTime = fx.TimeToLive;
							fx.PosZ = m.Position.z;

							fx.SetTarget(aim.x, aim.y);

							return fx;
						}
					}
				}
			}

			return null;
		}

		public void Update(float dt)
		{
			AverageCenter.Set(0, 0);
			int averageCount = 0;

			// dt is capped at 1/30 second, so one long frame cannot push members far past their
			// targets.
			const float cMaxTimeK = 1 / 30f;
			if (dt > cMaxTimeK)
			{
				dt = cMaxTimeK;
			}

			var forward = new Vector3(mFxObject.DirX, mFxObject.DirY, 0);
			var forwardN = forward.normalized;

			var fxoPosition = new Vector3(mFxObject.PosX, mFxObject.PosY, mFxObject.PosZ);

			// angleStep spreads members evenly around the orbit, so 4 members get 90 degrees each.
			float angleStep = 360f / mMembers.Length;
			TargetSwitchoverFactor = Mathf.Clamp01(TargetSwitchoverFactor + TargetSwitchoverSpeed * dt);

			var fxManager = Gfx.Inst.FxManager;

			for (int i = 0; i < mMembers.Length; i++)
			{
				var m = mMembers[i];

				var parentFwd = forward;
				var targetPosition = Vector3.zero;

				switch (mCurrentTargetType)
				{
					case TargetType.Parent:
						targetPosition = fxoPosition;
						m.Offset.Set(0, 0, 0);
						break;
					case TargetType.ParentVariation:
						var offs = new Vector3(m.RandomValue0 - 0.5f, m.RandomValue1 - 0.5f, 0) * ParentOffsetRadius;
						// ParentVariation aims halfway between the member and a fixed random point
						// near the parent, so the target moves with the member.
						targetPosition = Vector3.Lerp((fxoPosition + offs), m.Position, 0.5f);
						break;
					case TargetType.OrbitParent2D:
						// The orbit direction rotates Vector3.forward around the parent direction,
						// shifted by the member's slot and by FollowAngleOffset; the radius and
						// the forward shift both scale by RandomValue0 - 0.5, so either can be
						// negative.
						var offsetDir = Quaternion.AngleAxis(FollowAngleOffset * m.RandomValue0 + i * angleStep, forward) * Vector3.forward;
						var offsetPos = offsetDir * ParentOffsetRadius * (m.RandomValue0 - 0.5f);
						targetPosition = fxoPosition + offsetPos + forwardN * (m.RandomValue0 - 0.5f) * ParentOffsetRadius;
						break;
				}

				// The target blends from the parent plus the captured offset toward the layout
				// target as TargetSwitchoverFactor rises to 1.
				m.Target = Vector3.Lerp(fxoPosition + m.Offset, targetPosition, TargetSwitchoverFactor);



				switch (CurrentSimulationType)
				{
					case SimulationType.Follow:
						// Lerp clamps its factor to 1, so with the default FollowReactionSpeed of
						// 50, any dt of 0.02 or more snaps the member onto its target.
						m.Position = Vector3.Lerp(m.Position, m.Target, FollowReactionSpeed * dt);
						m.Velocity = parentFwd;
						break;
					case SimulationType.Simulate:
						// define movement speed and direction
						var k1 = (m.Target - m.Position).normalized * SimulationReactionSpeed * 30 * dt;
						m.Velocity = (m.Velocity + k1).normalized * SimulationSpeed;

						// The target is overwritten with the next step's position, and Update
						// recomputes it at the start of the next call.
						m.Target = m.Position + m.Velocity * dt;

						// high-pass filter
						m.Position = Vector3.Lerp(m.Position, m.Target, 0.4f);
						break;
					case SimulationType.StopAtTarget:
					// define movement speed and direction
					var k2 = (m.Target - m.Position).normalized * SimulationReactionSpeed * 30 * dt;
					m.Velocity = (m.Velocity + k2).normalized * SimulationSpeed;

					var pos = m.Position + m.Velocity * dt;

					// high-pass filter
					m.Position = Vector3.Lerp(m.Position, pos, 0.4f);

					// Within 20 units, the member is placed exactly on its target.
					if ((m.Position - m.Target).magnitude < 20)
					{
						m.Position = m.Target;
					}
					break;
				}

				var fx = fxManager.GetFxObjectInternalId(m.FxId);
				if (fx != null)
				{
					fx.PosX = m.Position.x;
					fx.PosY = m.Position.y;
					fx.PosZ = m.Position.z;
					// Velocity is scaled by 0.0001 before it becomes the child's direction, so a
					// speed of 100 gives a direction of length 0.01.
					fx.DirX = m.Velocity.x * 0.0001f;
					fx.DirY = m.Velocity.y * 0.0001f;
					fx.Intensity = mFxObject.Intensity * m.Intensity;
				}

				// Only members with non-negligible intensity count toward AverageCenter, which
				// stays zero when none qualify.
				if (m.Intensity > 0.001f)
				{
					averageCount++;
					AverageCenter.x += m.Position.x;
					AverageCenter.y += m.Position.y;
				}
			}

			if (averageCount > 0) AverageCenter /= averageCount;

			// The orbit angle advances by FollowRotationSpeed per call, not per second.
			FollowAngleOffset += FollowRotationSpeed;
		}
	}
}
