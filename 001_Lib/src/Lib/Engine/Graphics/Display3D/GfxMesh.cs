/*
 * Loads an FBX asset asynchronously, clones it into a game object placed on the base class
 * viewport, then streams in higher-resolution textures listed by its LODObjects component and sets
 * them on the mesh material. Init must run before Load, since the load callback reads Viewport,
 * and callbacks that arrive after Dispose are ignored.
 */
using System;
using UnityEngine;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Core.Data;
using Lib.Core;
using Lib.Engine.Graphics.Components;

namespace Lib.Engine.Graphics.Display3D {
    public class GfxMesh : GfxDisplay3D {
        private const bool TintMips = true;  //useful debug option

        public GfxMesh() {
        }

        public override void Dispose() {
            base.Dispose();
        }


        /// <summary>
        /// Load the url (should be an fbx file) and display it
        /// </summary>
        public void Load(string url, Call<GfxDisplay3D> callerOnLoad) {
            Singleton<DataManager>.Inst.Load(url + ".fbx", Call<object>.Make<string, Call<GfxDisplay3D>>(OnLoad, url, callerOnLoad));
        }

        /** Callback function after the final resolution texture is loaded for FBX */
        private void OnTextureHighLoaded(object obj, string texturePropertyName) {
            // Loads complete asynchronously, so Dispose may already have destroyed Root by the
            // time this runs.
            if (IsDisposed) {
                return;
            }

            if (obj != null) {
                Texture2D tex = obj as Texture2D;
                if(tex != null) {
                    MeshRenderer renderer = Root.GetComponent<MeshRenderer>();

                    if (renderer != null) {
                        renderer.material.SetTexture(texturePropertyName, tex);
                    }
                }
            }
        }

        /// <summary>
        /// Callback function after resource is loaded
        /// </summary>
        private void OnLoad(object o, string url, Call<GfxDisplay3D> callerOnLoad) {
            if (IsDisposed) {
                return;
            }

            if (o != null) {
                Root = UnityEngine.Object.Instantiate((GameObject)o, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                Root.layer = Viewport.CullingLayer;
                Root.name = url;
                // Applies any Visible value set before the load finished, because the setter skips
                // a missing Root.
                Root.SetActive(Visible);

                Viewport.AddUnityMesh(Root, true);

                LODObjects lodObjects = Root.GetComponent<LODObjects>();                

                if (lodObjects != null) {
                    foreach (var texProperty in lodObjects.TextureProperties) {
                        // The property name is passed as the extra argument and comes back as
                        // texturePropertyName.
                        Singleton<DataManager>.Inst.Load<string>(texProperty.Url, OnTextureHighLoaded, texProperty.Name);
                    }
                }

                // A null load result skips this, so the caller is never notified of a failed load.
                if (callerOnLoad != null) {
                    callerOnLoad.Process(this);
                }
            }
        }
    }
}
