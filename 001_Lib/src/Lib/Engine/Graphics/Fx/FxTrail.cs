/*
 * Draws one continuous trail behind an effect. It asks a shared trail atlas instance for a quad
 * and, on each update, stretches that quad from the effect's last recorded position to its current
 * one. Init must run before Update. A new quad is allocated when the manager requests one or when
 * the atlas swaps buffers, and the trail fades in from zero intensity.
 */
namespace Lib.Engine.Graphics.Fx
{
	using UnityEngine;
	using Game.Params;

	public class FxTrail
	{
		public Game.Params.FxObjectEventParams Params;

		// Reference to trail atlas instance
		private FxTrailAtlasInstance mFxTrailAtlasInstance;

		private FxObject mFxObject;

		private int mQuadIndex;
		private int mBufferSwapIndex;

		private Vector3 LastPosition;
		private Vector3 LastDirection;

		private float mIntensityMultiplier;

		public FxTrail()
		{
		}

		void InitSpriteAtlasInstance(Game.Params.FxObjectEventParams p)
		{
			// The atlas instance lives on the params and is created only once, so every trail
			// using these params shares it.
			if (p.TrailData.TrailAtlasInstance == null)
			{
				// get atlas, create instance of the atlas
				p.TrailData.InitTrailAtlasInstance(p.AtlasUrl, p.AtlasKey);
			}
		}

		public void Init(Game.Params.FxObjectEventParams p, FxObject fxo)
		{
			Params = p;
			mFxObject = fxo;
			// Setting both fields to -1 makes the first Update allocate a quad.
			mQuadIndex = -1;
			mBufferSwapIndex = -1;
			mIntensityMultiplier = 0;

			InitSpriteAtlasInstance(Params);
			InitFromParams();

			RestartTrail(fxo);
		}

		private void InitFromParams()
		{
			// Effects flagged for viewport 1 use the params' second atlas instance.
			mFxTrailAtlasInstance = (mFxObject.Flags & FxObject.Flag.UseViewport1) == 0 ? Params.TrailData.TrailAtlasInstance : Params.TrailData.TrailAtlasInstance1;
		}

		/// <summary>
		/// The params change without restarting the trail, so the current quad, position and
		/// fade-in carry over.
		/// </summary>
		public void ApplyParamsChanges(Game.Params.FxObjectEventParams newTrailParam)
		{
			InitSpriteAtlasInstance(newTrailParam);

			Params = newTrailParam;
			InitFromParams();
		}

		/// <summary>
		/// After Reset, Update must not be called until Init runs again.
		/// </summary>
		public void Reset()
		{
			mFxTrailAtlasInstance = null;
			Params = null;
			mFxObject = null;
		}

		private void RestartTrail(FxObject fxo)
		{
			LastPosition = new Vector3(fxo.PosX, fxo.PosY, fxo.PosZ);
			LastDirection = new Vector3(fxo.DirX, fxo.DirY, 0);
		}

		public void Update(float dt)
		{
			if (FxManager.ShouldCreateNewTrailQuad) mQuadIndex = -1;

			if (mBufferSwapIndex != mFxTrailAtlasInstance.BufferSwapIndex)
			{
				mBufferSwapIndex = mFxTrailAtlasInstance.BufferSwapIndex;
				mQuadIndex = -1;
			}

			// Intensity ramps up over 1 / FadeInTimeSpeed seconds, so a speed of 2 reaches full
			// intensity after 0.5 seconds.
			mIntensityMultiplier += dt * Params.TrailData.FadeInTimeSpeed;
			if (mIntensityMultiplier > 1) mIntensityMultiplier = 1;

			var intensity = mFxObject.Intensity * mIntensityMultiplier;

			if (mQuadIndex < 0)
			{
				// A new quad starts at the last recorded position and direction.
				mQuadIndex = mFxTrailAtlasInstance.AllocQuad(LastPosition,
													LastDirection,
													Params.TrailData.Width,
													intensity,
													Params.TrailData.UVDataLeft,
													Params.TrailData.UVDataRight);
			}
	
			var prevPos = LastPosition;

			LastPosition = new Vector3(mFxObject.PosX, mFxObject.PosY, mFxObject.PosZ);
			// The direction is the movement since the previous Update, and is zero if the effect
			// did not move.
			LastDirection = LastPosition - prevPos;

			mFxTrailAtlasInstance.SetQuad(mQuadIndex, LastPosition, LastDirection, Params.TrailData.Width, intensity);
		}
	}
}
