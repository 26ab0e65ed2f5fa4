/*
 * Renders a low-resolution view of the game plane into a temporary render texture for volume
 * shadows. The constructor creates a dedicated camera and render action with one viewport. Update,
 * called each frame, swaps in a new texture at one sixth of the render size and fits the camera
 * over the plane area that the game camera sees. GetCameraMatrix returns the matrix that maps
 * world positions into that texture's 0 to 1 coordinates.
 */
using Lib.Core.Logging;
using Lib.Core.Process;
using UnityEngine;
using Lib.Core.Utils;
using Lib.Engine.Graphics;

namespace Game.Visual
{
    public class VolumeShadow : Disposable
    {
        protected GfxRenderAction mRenderAction;
        protected Camera mCamera;
        protected Camera mGameCamera;
        protected RenderTexture mRT;

        #region Methods

        public VolumeShadow(Camera gameCamera)
        {
            const int VOLUME_SHADOW_LAYER_MASK = 30;
            const int GFX_RENDER_Q = 22;
            CommonView.SetupRenderAction(
                "_VolumeShadowCamera",
                out mCamera,
                out mRenderAction);

            mRenderAction.CreateViewport("volumeshadowadd", GFX_RENDER_Q, 0f, 0f, null, false, VOLUME_SHADOW_LAYER_MASK);
            mGameCamera    = gameCamera;
        }

        /// <summary>
        /// Maps clip space −1..1 to texture space 0..1: x becomes 0.5x + 0.5, so −1 maps to 0 and 1
        /// maps to 1.
        /// </summary>
        private static Matrix4x4 ScaleOffset = Matrix4x4.TRS(new Vector3(0.5f,0.5f,0.5f), Quaternion.identity, new Vector3(0.5f,0.5f,0.5f));
        /// <summary>
        /// Null before the first Update and after Dispose. A new texture is taken on every Update,
        /// so a reference kept from an earlier frame points to a released texture.
        /// </summary>
        public RenderTexture RT { get { return mRT; } }

        public override void Dispose()
        {
            ReleaseRTs();
            mRenderAction.Reset();
            Gfx.Inst.DeRegisterRenderAction(mRenderAction);
            base.Dispose();
        }

        public Matrix4x4 GetCameraMatrix()
        {
            // Applies world-to-camera first, then the projection, then ScaleOffset.
            return ScaleOffset * mCamera.projectionMatrix * mCamera.worldToCameraMatrix;
        }

        private void UpdateCamera()
        {
            Ray ray1       = mGameCamera.ViewportPointToRay(new Vector3(0f, 0f, 0f));
            Ray ray2       = mGameCamera.ViewportPointToRay(new Vector3(1f, 0f, 0f));
            Ray ray3       = mGameCamera.ViewportPointToRay(new Vector3(1f, 1f, 0f));
            Ray ray4       = mGameCamera.ViewportPointToRay(new Vector3(0f, 1f, 0f));
            float distance = 0f;

            // determine the rays intersection points onto our game plane
            // store the minimum bounding box around all those points into b
            SectorView.GamePlane.Raycast(ray1, out distance);
            Bounds b = new Bounds(ray1.GetPoint(distance), Vector3.zero);
            SectorView.GamePlane.Raycast(ray2, out distance);
            b.Encapsulate(ray2.GetPoint(distance));
            SectorView.GamePlane.Raycast(ray3, out distance);
            b.Encapsulate(ray3.GetPoint(distance));
            SectorView.GamePlane.Raycast(ray4, out distance);
            b.Encapsulate(ray4.GetPoint(distance));

            // The shadow camera is centered over the box at z −500. Its orthographic size is half
            // the box height, so the full height of the visible plane fits.
            mCamera.transform.position = new Vector3(b.center.x, b.center.y, -500f);
            mCamera.orthographicSize   = b.size.y * 0.5f;
        }

        public void Update()
        {
            // The previous temporary texture is released before a new one is taken. For example, a
            // 1920×1080 render size gives a 320×180 texture.
            ReleaseRTs();

            int width  = Gfx.Inst.RenderWidth / 6;
            int height = Gfx.Inst.RenderHeight / 6;

            mRT                  = RenderTexture.GetTemporary(width, height, 0, RenderTextureFormat.Default);
            mCamera.targetTexture = mRT;
                
            UpdateCamera();
        }

        private void ReleaseRTs()
        {
            if (mRT)
            {
                RenderTexture.ReleaseTemporary(mRT);
                mRT = null;
            }
        }

        public void DisplayTexture()
        {
        }

        #endregion
    }
}
