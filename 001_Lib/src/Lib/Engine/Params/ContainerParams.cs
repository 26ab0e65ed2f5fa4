/*
 * Serialized layout of a display container: a list of elements, each optionally holding
 * DisplayParams, plus hotspot, area and viewport. Init passes initialization down to each
 * element's display, and CreateDisplay builds a GfxContainer from these parameters.
 */
using System;
using System.Collections.Generic;
using Lib.Engine.Graphics.Display;
using UnityEngine;

namespace Lib.Engine.Params
{
  [Serializable]
  public class ContainerElementParams
  {
    public string Url;
    public Rect Indent;
    public float FrameSpeed;
    public string Value;
    public bool IsMirrored;
    public bool Ignore;
    public bool DisableOnLowEndDevice;
    public DisplayParams DisplayParams;
    public int StartingFrame = -1;

    public ContainerElementParams() { }

    public void Init()
    {
      if (DisplayParams != null)
      {
        DisplayParams.Init();
      }
    }
  }

  [Serializable]
  public class ContainerParams
  {
    public List<ContainerElementParams> Elements;
    public Vector2 HotSpot;
    public Rect Area;
    public string Viewport;
    public bool CacheAnimationTimeline;

    public ContainerParams() { }

    public GfxDisplay CreateDisplay(string viewport = null, bool mirrored = false)
    {
      // A Viewport set in the data takes precedence over the one passed in.
      GfxContainer container = new GfxContainer(this, Viewport != null ? Viewport : viewport);
      return container;
    }

    public void Init()
    {
      // A null element list is allowed and skipped.
      if (Elements != null)
      {
        foreach (ContainerElementParams element in Elements)
        {
          element.Init();
        }
      }
    }
  }
}
