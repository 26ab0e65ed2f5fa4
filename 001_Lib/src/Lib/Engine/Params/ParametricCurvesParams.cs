/*
 * Serialized table of animation curves, each tagged with a curve name and the parameter it is
 * driven by, such as zoom.
 */
using System;
using UnityEngine;
using Lib.Core.Utils;

namespace Lib.Engine.Params
{
  [Serializable]
  public class ParametricCurvesParams
  {
    public enum CurveName
    {
      None,
      DetailTextFade,
    }

    public enum CurveParameter
    {
      Zoom,
    }

    [Serializable]
    public class ParametricCurveParams
    {
      public CurveName Name;
      public CurveParameter Parameter;
      public AnimationCurve Curve;
    }

    public ParametricCurveParams[] Curves;
  }
}
