/*
 * Shape settings that load an atlas like AtlasParams and derive frame timing from a frame rate;
 * ShapesParams initializes every shape in its list.
 */
using Lib.Core.Data;
using Lib.Core.Utils;
using UnityEngine;
using System;
using System.Collections.Generic;
using Lib.Engine.Graphics;

namespace Lib.Engine.Params
{
  [Serializable]
  public class ShapeParams : AtlasParams
  {
    public enum ShapeType
    {
      None,
      Line,
      Arc,
      ArcIso
    }

    public ShapeType Type;
    public float Width;
    public int NumFrames;
    public float FrameSpeed;
    public float YOffset;
    public float FramesPerSecond;
    public float ScrollSpeedU;
    public float ScaleU;
    public Gfx.AlphaBlend AlphaBlendMode;
    public Color32 Color;

    public ShapeParams() { }

    public override void Init()
    {
      base.Init();

      // FramesPerSecond is turned into seconds per frame: 20 gives 0.05, 0 gives 0, and a negative
      // value, such as the -1 from Create, keeps FrameSpeed as set.
      if (FramesPerSecond >= 0)
      {
        if (FramesPerSecond != 0)
        {
          FrameSpeed = 1.0f / FramesPerSecond;
        }
        else
        {
          FrameSpeed = 0;
        }
      }
    }

    public static ShapeParams Create()
    {
      ShapeParams ret = new ShapeParams();
      ret.Type = ShapeType.None;
      ret.Width = 1.0f;
      ret.NumFrames = 1;
      ret.FrameSpeed = 1.0f;
      ret.YOffset = 0.0f;
      // -1 keeps Init from overwriting the FrameSpeed of 1 set above.
      ret.FramesPerSecond = -1;
      ret.ScrollSpeedU = 0.0f;
      ret.ScaleU = 0.0f;

      return ret;
    }
  }

  public class ShapesParams : ParamsBase
  {
    public List<ShapeParams> Shapes;

    public ShapesParams() { }

    public void Init()
    {
      // Shapes must be non-null.
      foreach (ShapeParams shape in Shapes)
      {
        shape.Init();
      }
    }
  }
}
