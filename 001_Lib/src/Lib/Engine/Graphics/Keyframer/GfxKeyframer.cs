/*
 * Drives keyframe animation of display targets: each Update reads the current GfxKeyframeSet from
 * a realtime parameter source, evaluates every keyframe entry of every target against an
 * interpolator value, and hands the accumulated position, rotation, scale and color to the target.
 * Interpolator inputs live in a float array indexed by InterpolatorType. When the set has targets,
 * Update refreshes the Timer slot with game time; other slots hold whatever the caller writes into
 * the array. One static Result object is reset and reused for every target, so a target sees only
 * the values of its own entries.
 */
using System;
using Lib.Core.Data;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Graphics.Display;
using UnityEngine;

namespace Lib.Engine.Graphics.Keyframer
{
  public class GfxKeyframer : Disposable
  {
    /// <summary>
    /// When interpolators is given, the array itself is kept, so values the caller later writes
    /// into it are read by Update; otherwise a zeroed array with one slot per InterpolatorType name
    /// is created.
    /// </summary>
    public GfxKeyframer(string anim, float[] interpolators = null)
    {
      mKeyframeSet = new RealtimeParameters<GfxKeyframeSet>(anim);

      mHudKeyframeInterpolators = interpolators;
      if (mHudKeyframeInterpolators == null)
      {
        mHudKeyframeInterpolators = new float[Enum.GetNames(typeof(GfxKeyframeData.InterpolatorType)).Length];
      }
    }
 
    public override void Dispose()
    {
      SafeDispose(ref mKeyframeSet);
      base.Dispose();
    }

    /// <summary>
    /// Data is read anew on each call. With no targets nothing happens, not even the timer refresh.
    /// </summary>
    public void Update(IKeyframeTarget target)
    {
      GfxKeyframeSet keyframeSet = mKeyframeSet.Data;
      int numTargets = keyframeSet.Targets.Length;

      if (numTargets > 0)
      {
        mHudKeyframeInterpolators[(int)GfxKeyframeData.InterpolatorType.Timer] = TimeManager.GetGameTimeSeconds();

        for (int targetIndex = 0; targetIndex < numTargets; ++targetIndex)
        {
          GfxKeyframeTarget keyframeTarget = keyframeSet.Targets[targetIndex];
          // Reset before each target so flags and values from the previous target do not leak;
          // entries are applied in array order, so a later entry for the same component overwrites
          // an earlier one.
          mResult.Reset();

          for (int dataIndex = keyframeTarget.Data.Length, index = 0; index < dataIndex; ++index)
          {
            GfxKeyframeData data = keyframeTarget.Data[index];
            // Every entry reads its interpolator even when it uses a fixed Value; only the Curve
            // cases use it as the curve's time.
            float interpolator = mHudKeyframeInterpolators[(int)data.Interpolator];
            switch (data.Component)
            {
              case GfxKeyframeData.ComponentType.PosValueX:
                mResult.Pos.x = data.Value;
                mResult.PosDirty = true;
                break;
              case GfxKeyframeData.ComponentType.PosValueY:
                mResult.Pos.y = data.Value;
                mResult.PosDirty = true;
                break;
              case GfxKeyframeData.ComponentType.PosCurveX:
                mResult.Pos.x = data.Curve.Evaluate(interpolator);
                mResult.PosDirty = true;
                break;
              case GfxKeyframeData.ComponentType.PosCurveY:
                mResult.Pos.y = data.Curve.Evaluate(interpolator);
                mResult.PosDirty = true;
                break;
              case GfxKeyframeData.ComponentType.RotValue:
                mResult.Rot = data.Value;
                mResult.RotDirty = true;
                break;
              case GfxKeyframeData.ComponentType.RotCurve:
                // Curve output is taken as turns: a value of 0.25 becomes 90 degrees, while
                // RotValue is used unscaled.
                mResult.Rot = data.Curve.Evaluate(interpolator) * 360.0f;
                mResult.RotDirty = true;
                break;
              case GfxKeyframeData.ComponentType.ScaleValue:
                mResult.Scale = data.Value;
                mResult.ScaleDirty = true;
                break;
              case GfxKeyframeData.ComponentType.ScaleCurve:
                mResult.Scale = data.Curve.Evaluate(interpolator);
                mResult.ScaleDirty = true;
                break;

              case GfxKeyframeData.ComponentType.ColorValueR:
                // ColorDirty is raised before the channel is written because its setter replaces
                // Color with transparent black the first time; writing the channel first would
                // have it wiped.
                mResult.ColorDirty = true;
                mResult.Color.r = data.Value;
                break;
              case GfxKeyframeData.ComponentType.ColorCurveR:
                mResult.ColorDirty = true;
                mResult.Color.r = data.Curve.Evaluate(interpolator);
                break;

              case GfxKeyframeData.ComponentType.ColorValueG:
                mResult.ColorDirty = true;
                mResult.Color.g = data.Value;
                break;
              case GfxKeyframeData.ComponentType.ColorCurveG:
                mResult.ColorDirty = true;
                mResult.Color.g = data.Curve.Evaluate(interpolator);
                break;

              case GfxKeyframeData.ComponentType.ColorValueB:
                mResult.ColorDirty = true;
                mResult.Color.b = data.Value;
                break;
              case GfxKeyframeData.ComponentType.ColorCurveB:
                mResult.ColorDirty = true;
                mResult.Color.b = data.Curve.Evaluate(interpolator);
                break;

              case GfxKeyframeData.ComponentType.ColorValueA:
                mResult.ColorDirty = true;
                mResult.Color.a = data.Value;
                break;
              case GfxKeyframeData.ComponentType.ColorCurveA:
                mResult.ColorDirty = true;
                mResult.Color.a = data.Curve.Evaluate(interpolator);
                break;

              // Sets r, g and b to one value and leaves alpha as already set.
              case GfxKeyframeData.ComponentType.ColorValueIntensity:
                mResult.ColorDirty = true;
                mResult.Color.r = data.Value;
                mResult.Color.g = data.Value;
                mResult.Color.b = data.Value;
                break;
 
              case GfxKeyframeData.ComponentType.ColorCurveIntensity:
                mResult.ColorDirty = true;
                float colorIntensity = data.Curve.Evaluate(interpolator);
                mResult.Color.r = colorIntensity;
                mResult.Color.g = colorIntensity;
                mResult.Color.b = colorIntensity;
                break;
            }
          }

          // mResult is the same object for every target and every keyframer, so the target has to
          // copy what it needs before the next target is processed.
          target.ApplyKeyframerResult(keyframeTarget, mResult);
        }
      }
    }

    /// <summary>
    /// Accumulated output for one target; each Dirty flag tells whether any entry touched that
    /// component.
    /// </summary>
    public class Result
    {
      private static Color AdditiveBlack = new Color(0, 0, 0, 0);
      private static Color AdditiveWhite = new Color(1.0f, 1.0f, 1.0f, 0.0f);

      public bool ColorDirty
      {
        get
        {
          return mColorDirty;
        }

        // While the flag is clear, any set stores the value and clears Color to (0,0,0,0), so
        // channels no entry writes stay zero rather than keeping the white from Reset; once
        // raised, sets are ignored until Reset.
        set
        {
          if (!mColorDirty)
          {
            mColorDirty = value;
            Color = AdditiveBlack;
          }
        }
      }

      public void Reset()
      {
        PosDirty = false;
        RotDirty = false;
        ScaleDirty = false;
        mColorDirty = false;

        Pos = Vector3.zero;
        Rot = 0;
        Scale = 1.0f;
        // Defaults when no entry touches a component: zero position and rotation, scale 1, and
        // white with zero alpha.
        Color = AdditiveWhite;
      }

      public Vector3 Pos = Vector3.zero;
      public bool PosDirty = false;
      public float Rot = 0;
      public bool RotDirty = false;
      public float Scale = 0;
      public bool ScaleDirty = false;
      public Color Color;
      private bool mColorDirty = false;
    }

    private RealtimeParameters<GfxKeyframeSet> mKeyframeSet;
    /// <summary>
    /// Static, so shared by all GfxKeyframer instances.
    /// </summary>
    private static Result mResult = new Result();
    private float[] mHudKeyframeInterpolators;
  }
}
