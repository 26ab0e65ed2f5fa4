/*
 * Display description that builds sprites: DisplayParams extends AtlasParams with a type and
 * per-type settings. Init starts the atlas load and normalizes those settings. CreateDisplay
 * returns a GfxSprite, with an animator for FrameBitmap.
 */
using System;
using Lib.Core.Math;
using Lib.Engine.Graphics.Display;
using UnityEngine;

namespace Lib.Engine.Params
{
  [Serializable]
  public struct BitmapParams
  {
    public string Viewport;
    public Vector2 HotSpot;
    public Rect Area;
    public float Depth;

    public void Init()
    {
      // Keeps depth in [-1, 1]: 1.5 becomes 1 and -3 becomes -1.
      Depth = MathUtils.Clamp(Depth, -1.0f, 1.0f);
    }

    /// <summary>
    /// Defaults used when building settings in code: the topoverlay viewport and depth -1.
    /// </summary>
    public static BitmapParams Create()
    {
      BitmapParams bitmapParams = new BitmapParams();
      bitmapParams.Viewport = "topoverlay";
      bitmapParams.Depth = -1.0f;
      return bitmapParams;
    }
  }

  [Serializable]
  public struct FrameBitmapParams
  {
    public float FrameSpeed;
    public bool FrameRateOverride;
    public int Loops;

    public void Init() { }

    public static FrameBitmapParams Create()
    {
      FrameBitmapParams frameBitmapParams;
      frameBitmapParams = new FrameBitmapParams();
      frameBitmapParams.FrameSpeed = 15.0f;
      frameBitmapParams.FrameRateOverride = false;
      frameBitmapParams.Loops = -1;
      return frameBitmapParams;
    }
  }

  /// <summary>
  /// This structure encapsulates all the display properties.
  /// </summary>
  [Serializable]
  public class DisplayParams : AtlasParams
  {
    public DisplayType Type;
    public BitmapParams BitmapParams;
    public FrameBitmapParams FrameBitmapParams;

    public DisplayParams() { }

    public GfxDisplay CreateDisplay(string viewport = null, bool mirrored = false)
    {
      // Bitmap sprites ignore mirrored and get no animator; any other type is treated as
      // FrameBitmap.
      if (Type == DisplayType.Bitmap)
      {
        GfxSprite sprite = new GfxSprite();
        sprite.Init(viewport, AtlasUrl, AtlasKey, null, this);
        return sprite;
      }
      else
      {
        GfxSprite frameBitmap = new GfxSprite();
        frameBitmap.IsMirrored = mirrored;
        frameBitmap.Init(viewport, AtlasUrl, AtlasKey, null, this);
        frameBitmap.InitAnimator(this);
        return frameBitmap;
      }
    }

    public override void Init()
    {
      base.Init();

      // These are struct fields, so calling Init on them changes the stored values in place.
      BitmapParams.Init();
      FrameBitmapParams.Init();
    }

    public enum DisplayType
    {
      Bitmap,
      FrameBitmap
    }
  }
}
