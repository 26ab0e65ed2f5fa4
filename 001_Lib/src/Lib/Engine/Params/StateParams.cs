/*
 * One named state whose Type tells whether its Display or its Container parameters apply.
 */
using Lib.Core.Data;
using Lib.Core.Utils;
using Lib.Engine.Graphics.Display;
using UnityEngine;
using System;

namespace Lib.Engine.Params
{
  [Serializable]
  public class StateParams
  {
    public enum StateType
    {
      Container,
      Display
    }
  
    public String Name;
    public StateType Type;
    public DisplayParams Display;
    public ContainerParams Container;
  }
}
