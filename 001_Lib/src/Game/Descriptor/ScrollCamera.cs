using System.Collections.Generic;
using Game.Params;
using UnityEngine;

namespace Game.Descriptor
{
	/// <summary>
	/// Moves a view's camera: jumps or glides (over a given time) to a point of the view, and
	/// zooms between the camera params' sizes (zoom 0 is in, 1 is out).
	/// </summary>
	public class ScrollCamera : MonoBehaviour
	{
		private static readonly List<ScrollCamera> sAll = new List<ScrollCamera>();

		private CommonView mView;
		private Camera mCamera;
		private GameController mController;
		private CameraParams mParams = new CameraParams();
		private float mZoom;
		private float mDistance;
		private bool mFixedCentre;
		private Vector2 mLerpFrom;
		private Vector2 mLerpTo;
		private float mLerpTime;
		private float mLerpElapsed;
		private bool mLerping;

		public static List<ScrollCamera> GetAllScrollCameras()
		{
			return sAll;
		}

		public Camera Camera { get { return mCamera; } }
		public bool IsLerping { get { return mLerping; } }

		/// <summary>
		/// View units per screen pixel at this zoom.
		/// </summary>
		public float CurrentZoomSizeMultiplier
		{
			get { return mCamera.orthographicSize * 2f / Screen.height; }
		}

		void Awake()
		{
			sAll.Add(this);
		}

		void OnDestroy()
		{
			sAll.Remove(this);
		}

		/// <param name="distance">How far back the camera stands from the view's plane.</param>
		/// <param name="fixedCentre">The camera given only zooms (the view aims it at its focus); the
		/// camera this component is on, the view's focus, is what moves.</param>
		public void Init(CommonView view, Camera camera, float xDir, float yDir, GameController controller, float distance, string zoomLevelSettingsPath, bool fixedCentre = false)
		{
			mView = view;
			mCamera = camera;
			mController = controller;
			mDistance = distance;
			mFixedCentre = fixedCentre;
			Vector3 p = mCamera.transform.position;
			mCamera.transform.position = new Vector3(p.x, p.y, -distance);
		}

		public void ApplyParams(CameraParams cameraParams)
		{
			mParams = cameraParams;
			SetZoom(cameraParams.StartZoom);
		}

		public float GetZoom()
		{
			return mZoom;
		}

		public void SetZoom(float zoom)
		{
			mZoom = Mathf.Clamp01(zoom);
			if (mCamera != null)
			{
				mCamera.orthographicSize = Mathf.Lerp(mParams.SizeZoomIn, mParams.SizeZoomOut, mZoom);
			}
		}

		public void JumpTo(Vector2 pos)
		{
			mLerping = false;
			SetPosition(pos);
		}

		/// <summary>
		/// Glides to the point over time seconds; no time jumps there.
		/// </summary>
		public void LerpTo(Vector2 pos, float time)
		{
			if (time <= 0f)
			{
				JumpTo(pos);
				return;
			}
			mLerpFrom = Moved.position;
			mLerpTo = pos;
			mLerpTime = time;
			mLerpElapsed = 0f;
			mLerping = true;
		}

		public void CameraShakeCallback(FxObjectEventParams p)
		{
		}

		public void OnGameReset()
		{
			mLerping = false;
		}

		void Update()
		{
			if (!mLerping)
			{
				return;
			}
			mLerpElapsed += Time.deltaTime;
			float t = Mathf.Clamp01(mLerpElapsed / mLerpTime);
			SetPosition(mLerpFrom + (mLerpTo - mLerpFrom) * t);
			mLerping = t < 1f;
		}

		private Transform Moved
		{
			get { return mFixedCentre ? transform : mCamera.transform; }
		}

		private void SetPosition(Vector2 pos)
		{
			Moved.position = new Vector3(pos.x, pos.y, Moved.position.z);
		}
	}
}
