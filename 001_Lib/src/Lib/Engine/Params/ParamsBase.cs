/*
 * Base component for parameter objects: a MonoBehaviour that receives Unity serialization
 * callbacks through empty virtual hooks subclasses can override, plus a runtime-only reload style.
 */
using System;
using Lib.Core.Data;
using Lib.Core.Process;
using Lib.Core.Utils;
using UnityEngine;

namespace Lib.Engine.Params
{
  /// <summary>
  /// Base class of all Parameter objects.
  /// </summary>
  public class ParamsBase : MonoBehaviour, ISerializationCallbackReceiver
  {
    public enum ReloadStyle
    {
      None,
      Once,
      Often
    }

    /// <summary>
    /// Not serialized, so it starts as None rather than coming from saved data.
    /// </summary>
    [NonSerialized]
    public ReloadStyle Reload = ReloadStyle.None;

    public ParamsBase() { }

    public virtual void OnInit() { }
    public virtual void OnBeforeSerialize() { }
    public virtual void OnAfterDeserialize() { }
  }
}
