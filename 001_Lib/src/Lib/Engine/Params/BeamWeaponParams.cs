/*
 * Beam weapon settings plus their shapes; a beam reports loaded through StreamedParams only after
 * every one of its shapes has loaded its atlas. BeamWeaponsParams initializes each beam in its
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lib.Core.Utils;
using Lib.Core.Data;
using Lib.Core.Process;

namespace Lib.Engine.Params
{
  [Serializable]
  public class BeamWeaponParams : StreamedParams<BeamWeaponParams>
  {
    public string Name;
    public string Viewport;
    public string TargetFx;
    public string TargetMissFx;
    public string TriggerFx;
    public string ChargeFx;  // Charge FX is played on an LOS before the beam is triggered
    public int ChargeUpDuration;  // How long does the charging FX play? 
    public float SourceOffset;
    public float SourceOffsetY;
    public float SpeedStart;
    public float SpeedEnd;
    public float CutSpeed;
    public float Smooth;
    public float TargetLinePos;
    public float TargetLineLen;
    public ShapeParams[] Shapes;

    public BeamWeaponParams() { }

    /// <summary>
    /// Code-side defaults for a beam built without serialized data; Shapes stays null, so Init
    /// reports loaded at once.
    /// </summary>
    public static BeamWeaponParams Create()
    {
      BeamWeaponParams ret = new BeamWeaponParams();

      ret.Viewport = null;  // Defaults to UI if not set.
      ret.TargetFx = null;
      ret.TargetMissFx = null;
      ret.TriggerFx = null;
      ret.ChargeFx = null;
      ret.ChargeUpDuration = 0;
      ret.SourceOffset = 0.0f;
      ret.SourceOffsetY = 0.0f;
      ret.SpeedStart = 1000.0f;
      ret.SpeedEnd = 1000.0f;
      ret.CutSpeed = 1.0f;
      ret.Smooth = 0.7f;
      ret.TargetLinePos = 0.5f;
      ret.TargetLineLen = 50.0f;
      return ret;
    }

    public void Init()
    {
      // No shapes means nothing to wait for.
      if (Shapes == null || Shapes.Length == 0)
      {
        ProcessOnLoaded(this);
        return;
      }

      // The counter is set before any shape is registered, since a shape whose atlas is already
      // there fires its callback inside AddOnLoaded and decrements at once.
      mPendingLoads = Shapes.Length;
      foreach (ShapeParams shape in Shapes)
      {
        shape.AddOnLoaded(Call<AtlasParams>.Make(OnBeamShapeLoad));
      }

      // Shapes are started only after all callbacks are queued, so a shape that loads during Init
      // still counts toward the total.
      foreach (ShapeParams shape in Shapes)
      {
        shape.Init();
      }
    }

    private void OnBeamShapeLoad(AtlasParams atlasParams)
    {
      // The beam fires when the count reaches zero; a shape that never loads keeps the beam
      // waiting.
      --mPendingLoads;
      if (mPendingLoads == 0)
      {
        ProcessOnLoaded(this);
      }
    }

    private int mPendingLoads;
  }

  public class BeamWeaponsParams : ParamsBase
  {
    public List<BeamWeaponParams> Beams;

    public BeamWeaponsParams() { }

    public void Init()
    {
      // Beams must be non-null; each beam loads independently.
      foreach (BeamWeaponParams beam in Beams)
      {
        beam.Init();
      }
    }
  }
}
