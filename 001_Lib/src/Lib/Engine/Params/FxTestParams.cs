/*
 * Settings for effect tests: an enabled flag and a list of entries, each naming an effect object
 * with a count, plus lifetime and target radius values that each come with a range.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Lib.Core.Utils;

namespace Lib.Engine.Params
{
  public class FxTestParams : ParamsBase
  {
    [Serializable]
    public class Test
    {
      public string FxObjectName;
      public int Count;
      public float LifeTime = 5;
      public float LifeTimeRange = 3;
      public float TargetRadius = 1000;
      public float TargetRadiusRange = 500;
    }

    public bool Enabled = true;
    public List<Test> Tests = new List<Test>();

    public FxTestParams() { }
  }
}
