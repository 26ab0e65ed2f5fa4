/*
 * Data classes that describe background meshes, their layers and the elements placed on each
 * layer, together with viewport entries that refer to a mesh by name. BackgroundParams.Init links
 * each viewport entry to its mesh object. A missing mesh is logged, reported and shown as debug
 * text, and linking then carries on with the remaining entries. A viewport's Atlas getter walks
 * the linked mesh, so it only works after Init has set MeshParams.
 */
namespace Game.Params
{
    using System;
    using System.Collections.Generic;
    using Lib.Core.Data;
    using Lib.Core.Logging;
    using Lib.Core.Utils;
    using Lib.Engine.Graphics;
    using Lib.Engine.Params;
    using UnityEngine;

    #region Param classes

    [System.Serializable]
    public class ElementParams
    {
        public string      Url;
        public bool        ScaleToBackgroundSize;
        public float       Width = 25;
        public float       Height = 25;
        public Vector2     UVScaleFactor = new Vector2(1, 1);
    }

    [System.Serializable]
    public class LayerParams
    {
        public float           MinRadius = -1, MaxRadius = -1;
        public float           ZMin, ZMax;
        public float           XOffset = -1, YOffset = -1;
        public bool            Rotate = true;
        public bool            DistanceSpread = true;
        public float           FogZMin = -1, FogZMax = -1;
        public Color32         FogColor = new Color32(255, 255, 255, 255);
        public Texture2D       DistributionMap;
        public int             Count;
        public List<ElementParams> Elements;
    }

    [System.Serializable]
    public class BackgroundMeshParams
    {
        public string                MeshName;
        public float                 DistanceMultiplier = 3.5f;
        public List<LayerParams>     Layers;
        public Vector2               BackgroundSize;
        public Gfx.AlphaBlend        AlphaBlendMode = Gfx.AlphaBlend.Lerp;
        public Color32               Color = new Color32(255, 255, 255, 255);

        /// <summary>
        /// These getters return constants and have no setter, so they ignore the serialized Layers
        /// and cannot be changed per mesh from data.
        /// </summary>
        public float MinRadius { get { return -1; } }
        public float MaxRadius { get { return -1; } }
        public float TotalZMin { get { return 8500; } }
        public float TotalZDistance { get { return 7500; } }
    }

    [System.Serializable]
    public class BackgroundViewportParams
    {
        public string             MeshName;
        public string             Viewport;
        public string             DynamicViewportName;
        public bool               PlanetSpace;
        public int                AnimatedTextureCount;
        public float              AnimatedTextureSpeed;

        /// <summary>
        /// This field is private and not marked for serialization, so it is empty after loading
        /// until BackgroundParams.Init or the MeshParams setter links it.
        /// </summary>
        private BackgroundMeshParams  mBackgroundMeshParams;

        public string Atlas
        {
            get
            {
                // The search runs through layers and then elements in list order and returns the
                // first atlas found. It skips empty URLs and returns null when nothing matches.
                // MeshParams, its Layers and each Elements list must be non-null, or the loop
                // throws.
                foreach (LayerParams layer in mBackgroundMeshParams.Layers)
                    foreach (ElementParams element in layer.Elements)
                        if (!string.IsNullOrEmpty(element.Url))
                        {
                            // The lookup key is the URL passed through StripExtension. A null or
                            // empty answer means this element has no atlas, and the search moves
                            // on to the next element.
                            string atlas = Singleton<AtlasManifestLoader>.Inst.GetAtlas(element.Url.StripExtension());
                            if (!string.IsNullOrEmpty(atlas))
                                return atlas;
                        }
                return null;
            }
        }

        public BackgroundMeshParams MeshParams     { get { return mBackgroundMeshParams; } set { mBackgroundMeshParams = value; } }
    }

    [System.Serializable]
    public class BackgroundViewportsParams
    {
        public string   Name;
        public List<BackgroundViewportParams> BackgroundViewports;
    }

    #endregion

    public class BackgroundParams : ParamsBase
    {
        #region Fields

        private static Logger log = Log.GetLoggerForClass(typeof(BackgroundParams));

        public string                        Name;
        public List<BackgroundMeshParams>    BackgroundMeshes;
        public List<BackgroundViewportsParams>    Backgrounds;

        #endregion

        #region Public methods
        /// <summary>
        /// Returns true only when every viewport entry in every background found its mesh. With
        /// empty lists nothing is checked and the result is true.
        /// </summary>
        public bool Init()
        {
            bool retValue = true;
            foreach (BackgroundViewportsParams backgrounds in Backgrounds)
            {
                foreach (BackgroundViewportParams backgroundParams in backgrounds.BackgroundViewports)
                {
                    // try link background viewport to an traget background viewport
                    backgroundParams.MeshParams = null;

                    // This is a linear search by exact name, and the break makes the first mesh
                    // with a duplicate name win.
                    foreach (BackgroundMeshParams bmeshParams in BackgroundMeshes)
                    {
                        if (backgroundParams.MeshName == bmeshParams.MeshName)
                        {
                            backgroundParams.MeshParams = bmeshParams;
                            break;
                        }
                    }

                    // A failure only clears the result flag instead of returning early, so every
                    // missing mesh in the whole set gets reported in one pass.
                    if (backgroundParams.MeshParams == null)
                    {
                        string msg = "Unable to load background '" + Name + "' - '" + backgroundParams.MeshName + "' mesh not found";
                        log.Error(msg);
                        // Only a generic text goes to the remote error report, while the detailed
                        // message with background and mesh names stays in the local log and
                        // on-screen text.
                        log.RemoteGameError("LOADING", "Unable to load background");

                        Singleton<Services>.Inst.DebugText.Add(msg, 30f);  // Give the message enough time to make sure.

                        retValue = false;
                    }
                }
            }

            return retValue;
        }
        #endregion
    }
}
