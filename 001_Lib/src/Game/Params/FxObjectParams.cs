/*
 * Parameter types for effect events: camera shake, time adjust, trails, sprites and child effect
 * objects, plus containers for lists of them. Serialized fields come from data, and NonSerialized
 * fields are filled in at runtime. The Init methods resolve viewports and atlas instances,
 * precompute UVs and turn enums and degree values into flags and radians. Reset drops the runtime
 * references again. FxObjectParams.OnInit passes initialisation on to each described effect
 * object. Most of these are structs, so their methods change only the copy they are called on, and
 * callers must call them on the stored element.
 */
namespace Game.Params
{
    using Lib.Core.Math;
    using Lib.Core.Utils;
    using Lib.Engine.Graphics;
    using Lib.Engine.Graphics.Fx;
    using Lib.Engine.Params;
    using UnityEngine;

    public class FxListParams : ParamsBase
    {
        public string[]             FxObjectsParams;
    }

    [System.Serializable]
    public struct FxObjectEventCameraShakeParams
    {
        public float Intensity;
        public float Decay;

        public static FxObjectEventCameraShakeParams Create()
        {
            return new FxObjectEventCameraShakeParams();
        }
    }

    [System.Serializable]
    public struct FxObjectEventTimeAdjustParams
    {
        public float NewTimeStart;
        public float NewTimeEnd;

        public static FxObjectEventTimeAdjustParams Create()
        {
            return new FxObjectEventTimeAdjustParams();
        }
    }

    [System.Serializable]
    public struct FxObjectEventTrailParams
    {
        [ViewportNameAttribute] public string ViewportName;
        /// <summary>
        /// Resolved from ViewportName by InitTrailAtlasInstance; it is never loaded from data.
        /// </summary>
        [System.NonSerialized] public GfxViewport Viewport;
        [ViewportNameAttribute] public string ViewportName1;
        [System.NonSerialized] public GfxViewport Viewport1;
        public float Width;
        public float FadeInTimeSpeed;           // how fast to move to target color on spawn. 1000 = instant, 0.1 ~ 11 seconds to move white to black

        [System.NonSerialized] public FxTrailAtlasInstance TrailAtlasInstance;
        [System.NonSerialized] public FxTrailAtlasInstance TrailAtlasInstance1;
        [System.NonSerialized] public Vector4 UVDataLeft;       // foramt: tail pos, uRangeMin, uRangeMax, vpos
        [System.NonSerialized] public Vector4 UVDataRight;


        public static FxObjectEventTrailParams Create()
        {
            // Width 1 and FadeInTimeSpeed 1000 are the defaults here, and by the field's own note
            // 1000 means instant.
            return new FxObjectEventTrailParams() { Width = 1, FadeInTimeSpeed = 1000 };
        }

        /// <summary>
        /// Clears the primary atlas instance and viewport so that the next InitTrailAtlasInstance
        /// resolves them again.
        /// </summary>
        public void Reset()
        {
            TrailAtlasInstance = null;
            Viewport = null;
        }

        /// <summary>
        /// The steps run in this order: fetch and reload the atlas, resolve the primary viewport
        /// and its trail instance, optionally resolve a second one, then read UV bounds for
        /// AtlasKey. ViewportName must be set, or the viewport lookup and IndexOf calls cannot
        /// work.
        /// </summary>
        public void InitTrailAtlasInstance(string AtlasUrl, string AtlasKey)
        {
            GfxTextureAtlas atlas = Singleton<Gfx>.Inst.FxManager.GetAtlas(AtlasUrl);
            atlas.Reload();

            Viewport = Singleton<Gfx>.Inst.GetViewport(ViewportName);
            // The blend mode comes from the viewport name. A name containing "add", such as
            // "trail_add", picks Add, and any other name picks Lerp.
            TrailAtlasInstance = Viewport.GetFxTrailAtlasInstance(AtlasUrl, atlas, (ViewportName.IndexOf("add") >= 0) ? Gfx.AlphaBlend.Add : Gfx.AlphaBlend.Lerp);
            if (ViewportName1 != null && ViewportName1 != string.Empty)
            {
                Viewport1 = Singleton<Gfx>.Inst.GetViewport(ViewportName1);
                TrailAtlasInstance1 = Viewport1.GetFxTrailAtlasInstance(AtlasUrl, atlas, (ViewportName1.IndexOf("add") >= 0) ? Gfx.AlphaBlend.Add : Gfx.AlphaBlend.Lerp);
            }
            else
            {
                // With no second viewport configured, the secondary fields alias the primary ones,
                // so callers can always use both pairs.
                Viewport1 = Viewport;
                TrailAtlasInstance1 = TrailAtlasInstance;
            }

            GfxTextureAtlasInfo info = TrailAtlasInstance.TextureAtlas.GetInfo(AtlasKey, false);
            // Only the first sprite frame of the atlas entry is used for the trail.
            SpriteInfoParams sinfo = info.GetInfo(0);
            // Following the format note on UVDataLeft, the tail position takes Vmin on the left
            // side and Vmax on the right. Both sides share the U range and the fixed last value
            // 1.5.
            UVDataLeft  = new Vector4(sinfo.Vmin, sinfo.Umin, sinfo.Umax, 1.5f);
            UVDataRight = new Vector4(sinfo.Vmax, sinfo.Umin, sinfo.Umax, 1.5f);
        }
    }

    [System.Serializable]
    public struct FxObjectKeyframeParams
    {
        [Tooltip("Time (seconds)")]
        public float Time;
        [Tooltip("Size - width and height")]
        public Vector2 Size;
        [Tooltip("Rotation Angle (degrees)")]
        public float Angle;
        [Tooltip("Color")]
        public Color32 Color;
        
        public Vector3 Pos;

        public static FxObjectKeyframeParams Create()
        {
            // Only Color gets a value here. A plain default keyframe would have a transparent
            // black Color32, zero size and time zero.
            return new FxObjectKeyframeParams() {Color = Color32Utils.White };
        }
    }
   
    [System.Serializable]
    public struct FxObjectEventSpriteParams
    {
        [System.Flags]
        public enum Flag
        {
            None             = 0,
            Once             = 1 << 0,    // play once and die
            OnceStay         = 1 << 1,
            Loop             = 1 << 2,
            RandomOffset     = 1 << 3,
            RandomScale      = 1 << 4,
            RandomRotation   = 1 << 5,
            RandomLifeTime   = 1 << 6,
            ShieldEffect     = 1 << 7,
            /// <summary>
            /// Reset clears only these three bits. The Once, OnceStay, Loop, RandomOffset and
            /// RandomRotation bits set by InitSpriteAtlasInstance stay after Reset.
            /// </summary>
            FlagsToClearOnReset = (RandomScale | RandomLifeTime | ShieldEffect),
        }

        public enum KeyframeWrapType
        {
            Once = 0,       // Play once
            Loop,           // Loop through
            PingPong,       // Back and forth
            /// <summary>
            /// Disable shares value 0 with Once, so the two cannot be told apart once stored.
            /// </summary>
            Disable = Once, // No wrapping: time runs on past the last key
        }

        /// <summary>
        /// Built at runtime by InitSpriteAtlasInstance from AnimType, the viewport name and the
        /// configured ranges; it is never loaded from data.
        /// </summary>
        [System.NonSerialized] public Flag              Flags;
        public Vector2                                  OffsetRange;
        public float                                    OffsetZ;
        /// <summary>
        /// After InitSpriteAtlasInstance this holds the configured offset per axis, and OffsetRange
        /// holds twice that value.
        /// </summary>
        [System.NonSerialized] public Vector2           OffsetRangeHalf;
        public float                                    ScaleRangeStart;                 // start at this value and add to it based on ScaleRange
        public float                                    ScaleRange;
        public float                                    RotationRange;
        [System.NonSerialized] public float             RotationRangeHalf;
        public int                                      GridX;
        public int                                      GridY;
        public float                                    AnimSpeed;
        public float                                    LifeTime;
        public float                                    LifeTimeRange;
        public bool                                     Mirrored;
        public bool                                     OffsetUVs;                      // 1x1 px offset for UVs 

        /// <summary>
        /// Holds one rectangle per grid cell, stored row by row as (uMin, vMin, uMax, vMax). When
        /// Mirrored is set, it is followed by the same number of U-flipped copies.
        /// </summary>
        [System.NonSerialized] public Vector4[]         UVs;
        public FxObjectKeyframeParams[]                 Keyframes;
        public KeyframeWrapType                         KeyframeWrap;

        [ViewportNameAttribute] public string                          ViewportName;
        [ViewportNameAttribute] public string                          ViewportName1;
        public AnimLoopType                                            AnimType;
        public ParametricCurvesParams.CurveName                        FadeCurve;

        [System.NonSerialized] public GfxViewport                       Viewport;
        [System.NonSerialized] public GfxViewport                       Viewport1;
        [System.NonSerialized] public FxSpriteAtlasInstance             SpriteAtlasInstance;
        [System.NonSerialized] public FxSpriteAtlasInstance             SpriteAtlasInstance1;

        /// <summary>
        /// These values equal the bit values of Flag.Once, OnceStay and Loop, but
        /// InitSpriteAtlasInstance still maps them explicitly.
        /// </summary>
        public enum AnimLoopType
        {
            Once = 1,
            OnceStay = 2,
            Loop = 4,
        }

        public static FxObjectEventSpriteParams Create()
        {
            // With these defaults you get a single 1x1 frame that plays once. ScaleRangeStart
            // equals ScaleRange, so random scale stays off until the data widens the range.
            FxObjectEventSpriteParams fxparams = new FxObjectEventSpriteParams();
            fxparams.Flags = Flag.None;
            fxparams.ScaleRangeStart = 1;
            fxparams.OffsetZ = 0;
            fxparams.ScaleRange = 1;
            fxparams.RotationRange = 0;
            fxparams.RotationRangeHalf = 0;
            fxparams.GridX = 1;
            fxparams.GridY = 1;
            fxparams.AnimSpeed = 1;
            fxparams.LifeTime = 1;
            fxparams.LifeTimeRange = 0;
            fxparams.Mirrored = false;
            fxparams.OffsetUVs = true;
            fxparams.AnimType = AnimLoopType.Once;
            fxparams.FadeCurve = ParametricCurvesParams.CurveName.None;
            fxparams.KeyframeWrap = KeyframeWrapType.Once;
            return fxparams;
        }

        /// <summary>
        /// Drops the atlas instances and viewports and clears the data-derived flags in
        /// FlagsToClearOnReset ahead of a fresh InitSpriteAtlasInstance.
        /// </summary>
        public void Reset()
        {
            Flags &= ~Flag.FlagsToClearOnReset;
            SpriteAtlasInstance = null;
            Viewport = null;
            SpriteAtlasInstance1 = null;
            Viewport1 = null;
        }

        /// <summary>
        /// Call this once per load or Reset. It rewrites OffsetRange, ScaleRange, RotationRange and
        /// LifeTime in place, so a second call compounds them. For example, OffsetRange.x of 3
        /// becomes 6 after the first call and 12 after a second.
        /// </summary>
        public void InitSpriteAtlasInstance(string atlasUrl, string atlasKey)
        {
            GfxTextureAtlas atlas = Singleton<Gfx>.Inst.FxManager.GetAtlas(atlasUrl);
            atlas.Reload();

            // Any AnimType other than Loop or OnceStay falls through to Once.
            if (AnimType == AnimLoopType.Loop)
                Flags |= Flag.Loop;
            else if (AnimType == AnimLoopType.OnceStay)
                Flags |= Flag.OnceStay;
            else
                Flags |= Flag.Once;

            Viewport = Singleton<Gfx>.Inst.GetViewport(ViewportName);
            SpriteAtlasInstance = Viewport.GetFxSpriteAtlasInstance(atlasUrl, atlas, Gfx.AlphaBlendFromName(ViewportName));
            // With no second viewport name, the secondary viewport and atlas instance alias the
            // primary ones.
            if (ViewportName1 != null && ViewportName1 != string.Empty)
            {
                Viewport1 = Singleton<Gfx>.Inst.GetViewport(ViewportName1);
                SpriteAtlasInstance1 = Viewport1.GetFxSpriteAtlasInstance(atlasUrl, atlas, Gfx.AlphaBlendFromName(ViewportName1));
            }
            else
            {
                Viewport1 = Viewport;
                SpriteAtlasInstance1 = SpriteAtlasInstance;
            }

            // Only the primary viewport name is checked for the substring "shield".
            if (ViewportName.IndexOf("shield") >= 0)
                Flags |= Flag.ShieldEffect;

            GfxTextureAtlasInfo finfo = atlas.GetInfo(atlasKey, false);
            SpriteInfoParams info = finfo.GetInfo(0);

            // Cell size in UV space. For example, Umin 0.25, Umax 0.75 and GridX 4 give w = 0.125.
            float w = (info.Umax - info.Umin) / GridX;
            float h = (info.Vmax - info.Vmin) / GridY;

            // Mirroring doubles the array so it can hold a flipped copy of every cell.
            int gridArea = GridX * GridY * (Mirrored ? 2 : 1);
            UVs = new Vector4[gridArea];
            int current = 0;
            for (int y = 0; y < GridY; y++)
            {
                for (int x = 0; x < GridX; x++)
                {
                    // For the example above, cell x = 1 spans U from 0.375 to 0.5. Rows advance in
                    // V in the same way.
                    Vector4 uv = new Vector4(info.Umin + x * w, info.Vmin + y * h, info.Umin + (x + 1) * w, info.Vmin + (y + 1) * h);
                    // Each edge is clamped to the range from 1e-06 to 0.99999 so that UVs stay
                    // strictly inside the texture.
                    uv.x = MathUtils.Clamp(uv.x, 1e-06f, 0.99999f);
                    uv.y = MathUtils.Clamp(uv.y, 1e-06f, 0.99999f);
                    uv.z = MathUtils.Clamp(uv.z, 1e-06f, 0.99999f);
                    uv.w = MathUtils.Clamp(uv.w, 1e-06f, 0.99999f);
                    Vector2 atlasResolution = atlas.Atlas.Size;
                    // The inset applies only to sprites larger than 20 in both Width and Height,
                    // and only when OffsetUVs is set. c is computed from the atlas width alone and
                    // is applied to the V edges as well. A 1024-wide atlas gives c of about
                    // 0.00244.
                    if (info.Height > 20 && info.Width > 20 && OffsetUVs)
                    {
                        float ud = 2.5f;  // 2.5, 7.5... (0.5, 1.5...) - center pixel
                        float c = ud / atlasResolution.x;
                        uv.x += c;
                        uv.y += c;
                        uv.z -= c;
                        uv.w -= c;
                    }
                    UVs[current++] = uv;
                }
            }
            // Flipped copies are appended in reverse frame order with uMin and uMax swapped. With
            // three frames, UVs[3] mirrors frame 2, UVs[4] mirrors frame 1 and UVs[5] mirrors
            // frame 0.
            if (Mirrored)
            {
                int total = GridX * GridY;
                int end = total;
                for (int i = total - 1; i >= 0; i--)
                {
                    Vector4 uv = UVs[i];
                    UVs[end] = new Vector4(uv.z, uv.y, uv.x, uv.w);
                    end++;
                }
            }
            // A multi-frame Once animation overrides the serialized LifeTime with frames divided
            // by AnimSpeed. For example, 8 frames at AnimSpeed 16 last 0.5. AnimSpeed 0 gives an
            // infinite float result.
            if ((Flags & Flag.Once) != 0 && UVs.Length > 1)
            {
                LifeTime = UVs.Length / AnimSpeed;
            }
            // ScaleRange becomes the random spread above the start value. Start 1 and range 1.5
            // set RandomScale and leave ScaleRange at 0.5. A difference of 0.05 or less leaves
            // both unchanged.
            if (ScaleRange - ScaleRangeStart > 0.05f)
            {
                Flags |= Flag.RandomScale;
                ScaleRange -= ScaleRangeStart;
            }
            // LifeTimeRange only turns the flag on here and keeps its own value.
            if (LifeTimeRange > 0.05f)
            {
                Flags |= Flag.RandomLifeTime;
            }
            // The serialized offset is treated as a half extent and the full range is stored as
            // double. For example, 3 gives a half of 3 and a range of 6. Values of 0.01 or less,
            // negative ones included, set no flag.
            OffsetRangeHalf.x = OffsetRange.x;
            OffsetRange.x = OffsetRangeHalf.x * 2f;
            if (OffsetRangeHalf.x > 0.01f)
            {
                Flags |= Flag.RandomOffset;
            }

            OffsetRangeHalf.y = OffsetRange.y;
            OffsetRange.y = OffsetRangeHalf.y * 2f;
            if (OffsetRangeHalf.y > 0.01f)
            {
                Flags |= Flag.RandomOffset;
            }

            // The serialized rotation is a half range in degrees, and its sign is ignored. Above 1
            // degree it is converted to radians and doubled, so 30 gives a half of about 0.524 and
            // a full range of about 1.047. At or below 1 degree no flag is set and neither field
            // is converted.
            RotationRangeHalf = System.Math.Abs(RotationRange);
            if (RotationRangeHalf > 1.0f)
            {
                Flags |= Flag.RandomRotation;
                RotationRangeHalf = MathUtils.ToRadians(RotationRangeHalf);
                RotationRange = RotationRangeHalf * 2.0f;
            }
        }

        public void Init()                          // COMMON GFX API INTERFACE 
        {
            // Converts each keyframe angle from degrees to radians in place, so this must run only
            // once per load. Keyframes must not be null.
            for (int i = 0; i < Keyframes.Length; i++)
            {
                Keyframes[i].Angle = Keyframes[i].Angle * Mathf.Deg2Rad;
            }
        }
    }
    
    [System.Serializable]
    public struct FxObjectEventFxObjectParams
    {
        public enum TargetType
        {
            None = 0,
            TargetParent = 1,                           // target is just parent object (move by hand etc..)
            TargetRandom = 2,                           // move to random position
            TargetFollow = 4,                           // move to Leash target position
        }

        [System.Flags]
        public enum Flag
        {
            None = 0,
            TargetParent = 1 << 0,
            TargetRandom = 1 << 1,
            TargetFollow = 1 << 2,
            /// <summary>
            /// Covers every target bit, so Init can clear the previous target before it sets a new
            /// one.
            /// </summary>
            TargetsMask = (TargetParent | TargetRandom | TargetFollow),
        }

        [System.NonSerialized] public Flag              Flags;

        /// <summary>
        /// This is an alias that reads and writes FxObjectName.
        /// </summary>
        public string FxObject
        {
            get { return FxObjectName; }
            set { FxObjectName = value; }
        }

        [FxObjectNameAttribute] public string FxObjectName;
        public float LifeTime;
        public float LifeTimeRange;
        public int Count;
        public float TargetRadius; // For leash target.
        public float SourceRadius; // Env position picker distance from source leash.
        public TargetType Target;    

        public static FxObjectEventFxObjectParams Create()
        {
            FxObjectEventFxObjectParams fxparams = new FxObjectEventFxObjectParams();
            // Flags already matches Target here, and Init would rebuild the same bit from Target.
            fxparams.Flags = Flag.TargetFollow;
            fxparams.Target = TargetType.TargetFollow;
            fxparams.LifeTime = 1;
            fxparams.LifeTimeRange = 0;
            fxparams.Count = 1;
            fxparams.TargetRadius = 1;
            fxparams.SourceRadius = 0;
            return fxparams;
        }

        public void Init()                          // COMMON GFX API INTERFACE 
        {
            // Clearing first makes this safe to repeat. TargetType.None or any unlisted value ends
            // up as TargetFollow.
            Flags &= ~Flag.TargetsMask;
            if (Target == TargetType.TargetParent)
                Flags |= Flag.TargetParent;
            else if (Target == TargetType.TargetRandom)
                Flags |= Flag.TargetRandom;
            else
                Flags |= Flag.TargetFollow;
        }
    }

    public class FxObjectParams : ParamsBase
    {
        #region Fields

        public System.Collections.Generic.List<FxObjectDescrParams>    FxObjects;

        #endregion

        /// <summary>
        /// Each described effect object initialises itself. FxObjects must be non-null.
        /// </summary>
        public override void OnInit()
        {
            // Init values if needed...
            foreach (var fxObjectDescrParams in FxObjects)
            {
                fxObjectDescrParams.Init();
            }
        }
    }
    
    [System.Serializable]
    public class FxPlacementStatusParam
    {
        public string ActionState;
        public string Fx;
        /// <summary>
        /// This field is never loaded from data and is not set anywhere in these types.
        /// </summary>
        [System.NonSerialized] public bool Is3D;
        public Vector3 Offset = Vector3.zero;
        public Vector2 Dimension = Vector2.zero;
    }
}
