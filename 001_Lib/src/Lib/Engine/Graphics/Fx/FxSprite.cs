using Game.Params;
using UnityEngine;

namespace Lib.Engine.Graphics.Fx
{
	/// <summary>
	/// One particle of a sprite event: born at the fx clock's time, it lives LifeTime seconds
	/// (the event's, plus a random part of its range) with its random offset, rotation and scale,
	/// and is drawn by its atlas batch at its object's place.
	/// </summary>
	public class FxSprite
	{
		[System.Flags]
		public enum Flag
		{
			None = 0,
			Dead = 1 << 0,
		}

		public Flag Flags;
		public FxObject FxObject;
		public FxObjectEventParams Params;
		public float BirthTime;
		public float LifeTime;
		public float LifeTimeMultiplier = 1f;
		public float OffsetX;
		public float OffsetY;
		public float OffsetZ;
		public float Rotation;
		public float Scale = 1f;

		public void Init(FxObject fxObject, FxObjectEventParams eventParams)
		{
			var data = eventParams.SpriteData;
			Flags = Flag.None;
			FxObject = fxObject;
			Params = eventParams;
			BirthTime = FxManager.Time;
			LifeTimeMultiplier = 1f;
			LifeTime = data.LifeTime;
			if ((data.Flags & FxObjectEventSpriteParams.Flag.RandomLifeTime) != 0)
			{
				LifeTime += Random.value * data.LifeTimeRange;
			}
			OffsetX = OffsetY = 0f;
			if ((data.Flags & FxObjectEventSpriteParams.Flag.RandomOffset) != 0)
			{
				OffsetX = (Random.value - 0.5f) * data.OffsetRange.x;
				OffsetY = (Random.value - 0.5f) * data.OffsetRange.y;
			}
			OffsetZ = data.OffsetZ;
			Rotation = (data.Flags & FxObjectEventSpriteParams.Flag.RandomRotation) != 0 ? (Random.value - 0.5f) * data.RotationRange : 0f;
			Scale = data.ScaleRangeStart;
			if ((data.Flags & FxObjectEventSpriteParams.Flag.RandomScale) != 0)
			{
				Scale += Random.value * data.ScaleRange;
			}
		}

		public void Dispose()
		{
			FxObject = null;
			Params = null;
		}
	}
}
