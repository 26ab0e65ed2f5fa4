using UnityEngine;
using Lib.Core.Data;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Core.Math;
using Lib.Core;
using Lib.Engine.Graphics;
using Lib.Engine.Params;
using Lib.Engine.Descriptor;

namespace Lib.Engine.Graphics.Display3D {
    /// <summary>
    /// Base for 3D display objects: owns a Unity GameObject shown in a named viewport and releases
    /// both on Dispose.
    /// </summary>
    public class GfxDisplay3D : Lib.Core.Process.Disposable {
        /// <summary>
        /// Game object used to display
        /// </summary>
        public UnityEngine.GameObject Root;

        /// <summary>
        /// Gfx viewport reference
        /// </summary>
        public GfxViewport Viewport;

        /// <summary>
        /// Visual parameters
        /// </summary>
        protected VisualParams mVisualParams;

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="viewportName">Name of the viewport to display the object on</param>
        public void Init(string viewportName) {
            // Missing viewports only trip the assert; Viewport stays null and later use must
            // tolerate that.
            Viewport = Singleton<Gfx>.Inst.GetViewport(viewportName);
            DebugUtils.Assert(Viewport != null, "GfxMesh: viewport " + viewportName + " doesn't exist");
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="visualParams">Parameter to init the object from</param>
        public void Init(VisualParams visualParams) {
            mVisualParams = visualParams;
            Init(mVisualParams.Viewport);
        }

        /// <summary>
        /// The mesh is detached from the viewport before the GameObject is destroyed, and Viewport
        /// is nulled so a second Dispose skips the removal.
        /// </summary>
        public override void Dispose() {
            if (Viewport != null) {
                Viewport.RemoveUnityMesh(Root, true);
                Viewport = null;
            }

            SafeDisposeGameObject(ref Root);

            base.Dispose();
        }

        public void SetPosition(float x, float y) {
        }

        /// <summary>
        /// Is the object visible/active in the game?
        /// </summary>
        public bool Visible {
            get { return mVisible; }
            // Only a real change touches Root; if Root is not loaded yet the flag is kept and
            // applied when it loads.
            set {
                if (value != mVisible) {
                    mVisible = value;
                    if (Root != null) {
                        Root.SetActive(mVisible);
                    }
                }
            }
        }
        private bool mVisible = true;
    }
}
