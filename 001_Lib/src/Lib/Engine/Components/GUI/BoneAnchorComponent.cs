/*
 * Pins a GameObject to a named HUD bone, which is looked up on the root view's current view
 * whenever the HUD reports ready. Each LateUpdate moves the object to the bone's world position.
 * When the anchor is disconnected or the bone sits at the origin, it falls back to the last cached
 * position. The pixel and tween offsets are then added in local space, and a non-zero
 * mAbsoluteTweenPosition replaces all of this. Screen resizes clear the cached position and
 * reposition at once.
 */
namespace Lib.Engine.Components.GUI
{
	using UnityEngine;
	using Lib.Core.Utils;
	using Lib.Engine.Audio;
	using Lib.Engine.Components;

	public class BoneAnchorComponent : MonoBehaviour
	{
		[SerializeField]
		private string mHudName;

		[SerializeField]
		private string mBoneName;
		
		[SerializeField]
		private Vector3 mPixelOffset;

		private Transform mAnchorBone;

		private bool mCachedPositionSet = false;
		private Vector3 mCachedPosition = Vector3.zero;

		private bool mConnectAnchor = true;

		[HideInInspector]
		public Vector3 mTweenOffset = Vector3.zero;

		[HideInInspector]
		public Vector3 mAbsoluteTweenPosition = Vector3.zero;

		public Vector3 PixelOffset
		{
			get
			{
				return mPixelOffset;
			}
			set
			{
				mPixelOffset = value;
				// Applies the new offset immediately instead of waiting for the next frame.
				LateUpdate();
			}
		}

		public Vector3 CurrentAnchorPosition
		{
			get
			{
				if (mAnchorBone != null)
				{
					// Returns the bone's screen position, or this object's when no bone was found,
					// shifted by the pixel offset.
					var vect = UICamera.currentCamera.WorldToScreenPoint(mAnchorBone.position);
					vect += mPixelOffset;
					return vect;
				}
				else
				{
					var vect = UICamera.currentCamera.WorldToScreenPoint(transform.position);
					vect += mPixelOffset;
					return vect;
				}
			}
		}

		public bool ConnectAnchor
		{
			get
			{
				return mConnectAnchor;
			}
			set
			{
				mConnectAnchor = value;
			}
		}

		void Awake()
		{
			Singleton<Game.Entity.RootView>.Inst.OnHudReady += HandleOnHudReady;
			UICamera.onScreenResize += HandleOnScreenResize;
		}

		void OnDestroy()
		{
			Singleton<Game.Entity.RootView>.Inst.OnHudReady -= HandleOnHudReady;
			UICamera.onScreenResize -= HandleOnScreenResize;
		}

		private void HandleOnScreenResize()
		{
			// The cache is cleared so the bone's position after the resize is recorded again.
			mCachedPositionSet = false;
			LateUpdate();
		}

		private void HandleOnHudReady()
		{
			if (Singleton<Game.Entity.RootView>.Inst.CurrentView != null)
			{
				mAnchorBone = Singleton<Game.Entity.RootView>.Inst.CurrentView.GetBoneFromHud(mHudName, mBoneName);
				mCachedPositionSet = false;
			}
		}

		private void LateUpdate()
		{
			//if our anchor exists, our first frame has generated a real position, and a position hasnt been cached
			if(mAnchorBone != null && mCachedPositionSet == false && mAnchorBone.position != Vector3.zero)
			{
				mCachedPosition = mAnchorBone.position;
				mCachedPositionSet = true;
			}
			// A bone exactly at the origin is treated as not yet placed, and the cached position
			// is used instead.
			if (mAnchorBone != null && mConnectAnchor == true && mAnchorBone.position != Vector3.zero)
			{ 
				gameObject.transform.position = mAnchorBone.position;
			}
			else
			{
				if (mAbsoluteTweenPosition == Vector3.zero)
				{
					gameObject.transform.position = mCachedPosition;
				}
			}
			if (mAbsoluteTweenPosition == Vector3.zero )
			{
				// The position was just reset above, so the offsets are applied fresh each frame
				// rather than piling up.
				gameObject.transform.localPosition += (mPixelOffset + mTweenOffset); ;
			}
			else
			{
				gameObject.transform.localPosition = mAbsoluteTweenPosition;
			}
		}
	}

}
