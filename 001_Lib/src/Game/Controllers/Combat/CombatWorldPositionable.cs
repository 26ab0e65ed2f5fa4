using Lib.Core.Math;
using UnityEngine;

namespace Game.Controllers.Combat
{
	/// <summary>
	/// A battle object with a place and a facing in server coordinates. The server gives targets
	/// with the time they are to be reached; Interpolate moves the object toward them frame by
	/// frame so that it gets there at that time.
	/// </summary>
	public class CombatWorldPositionable : CombatObjectController, IWorldPositionableController
	{
		public event System.Action<MessageForView, CombatShipController> OnMessageForView;

		protected Vector2 mInitPos;
		protected Vector2 mLastPosition;
		protected Vector2 mLastDirection;
		protected Vector2 mTargetPos;
		protected float mTargetPosTime;
		protected float mTargetRot;
		protected Vector2 mTargetRotVec;
		protected uint mTargetRotTime;

		private Vector2 mPosition;
		private Vector2 mRotation = new Vector2(1f, 0f);
		private float mHeight;

		public Vector2 Position
		{
			get { return mPosition; }
			set { mPosition = value; }
		}

		/// <summary>
		/// The facing as a unit vector.
		/// </summary>
		public Vector2 Rotation
		{
			get { return mRotation; }
			set { mRotation = value; }
		}

		public Vector2 Direction { get { return mRotation; } }
		public float Height { get { return mHeight; } }

		public virtual void InitWorldPositionable(float xPos, float yPos, float rotation, float height = 0, float health = 1, float shieldHealth = 1)
		{
			mInitPos = mLastPosition = mTargetPos = mPosition = new Vector2(xPos, yPos);
			mTargetRot = rotation;
			mTargetRotVec = mLastDirection = mRotation = MathUtils.Vec2FromAngle(rotation);
			mHeight = height;
		}

		public virtual void Update(uint currTime, uint dt)
		{
		}

		/// <summary>
		/// Covers the share dt / (time left + dt) of the way to each target, so that a target is
		/// reached at its time and held from then on.
		/// </summary>
		protected void Interpolate(uint currTime, uint dt)
		{
			mPosition = Toward(mPosition, mTargetPos, currTime, dt, mTargetPosTime);
			Vector2 rot = Toward(mRotation, mTargetRotVec, currTime, dt, mTargetRotTime);
			if (rot.sqrMagnitude > 0f)
			{
				mRotation = rot / rot.magnitude;
			}
		}

		private static Vector2 Toward(Vector2 from, Vector2 to, uint currTime, uint dt, float targetTime)
		{
			if (targetTime <= currTime)
			{
				return to;
			}
			float share = dt / (targetTime - currTime + dt);
			return from + (to - from) * share;
		}

		protected void OnMessageForViewRecieved(MessageForView message, CombatShipController ship)
		{
			if (OnMessageForView != null)
			{
				OnMessageForView(message, ship);
			}
		}
	}
}
