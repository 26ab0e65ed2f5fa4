/*
 * Builds a name from the trimmed ScriptIDName, optionally prefixed by the nearest ancestor
 * component's RootName, and registers the GameObject under it in the ScriptIDRegistry singleton.
 * The name is cached and rebuilt lazily through RootName. Renames remove the old entry, clear the
 * cache, add the new entry and raise OnNameChanged, which child instances subscribe to, so renames
 * cascade down. After disposal is enqueued, renames and registration stop.
 */
#region

using System;
using Lib.Core.Process;
using Lib.Core.Utils;
using UnityEngine;

#endregion

namespace Lib.Engine.Script {
  public sealed class ScriptIDRoot : MonoBehaviour,
                                     IReceivesDelayedDisposeEnqueue {
    [SerializeField]
    private bool IncludeParents;

    public event Action OnNameChanged;
    private string mGeneratedName;
    private bool mRegistered;
    private ScriptIDRoot mParent;
    private bool mIsDisposed;
    #region Inspector variables

    [SerializeField]
    private bool ShouldAddToRegistry = true;

    [SerializeField]
    private string ScriptIDName = string.Empty;

    [SerializeField]
    private string DEBUG_FullName = string.Empty;

    #endregion

    public bool IncludesParentsInPath {
      get { return IncludeParents;  }

      set {
        if (IncludeParents == value || mIsDisposed) {
          return;
        }

        IncludeParents = value;
        // Without registration, dropping the cache is enough; RootName rebuilds it on the next
        // read.
        if (!ShouldAddToRegistry) {
          mGeneratedName = null;
        } else {
          RemoveObject();
          GenerateName();
          AddToRegistry();
        }
        if (OnNameChanged != null) {
          OnNameChanged();
        }
      }
    }

    public string RootName {
      get {
        if (mGeneratedName == null) {
          GenerateName();
        }
        return mGeneratedName;
      }

      set {
        if (ScriptIDName == value || mIsDisposed) {
          return;
        }
        // Must run before the cache is cleared, because RemoveObject looks the entry up by the
        // current RootName.
        RemoveObject();
        ScriptIDName = value;
        mGeneratedName = null;
        AddToRegistry();
        if (OnNameChanged != null) {
          OnNameChanged();
        }
      }
    }

    #region Unity lifecycle

    private void Awake() {
      if (!ShouldAddToRegistry) {
        return;
      }

      GenerateName();
      AddToRegistry();
    }

    private void OnDestroy() {
      // Unsubscribes from the parent first so a later parent rename cannot call into this
      // destroyed component.
      ClearParent();
      if (!ShouldAddToRegistry) {
        return;
      }
      RemoveObject();
    }

    #endregion

    [ContextMenu("Regenerate Name")]
    public void ForceRefresh() {
      // Re-adding reads RootName, which regenerates the name after the cache is cleared.
      RemoveObject();
      mGeneratedName = null;
      AddToRegistry();
      if (OnNameChanged != null) {
        OnNameChanged();
      }
    }

    private void ClearParent() {
      if (mParent == null) {
        return;
      }
      mParent.OnNameChanged -= ForceRefresh;
      mParent = null;
    }

    private void GenerateName() {
      if (mIsDisposed) {
        return;
      }
      ClearParent();
      ScriptIDName = ScriptIDName.Trim();
      if (IncludeParents) {
        ScriptIDRoot rootParent = null;
        // Starts at the parent, so this object's own component is skipped, and stops at the first
        // ancestor that has one.
        for (Transform parent = transform.parent;
             parent != null && rootParent == null;
             rootParent = parent.gameObject.GetComponent<ScriptIDRoot>(),
             parent = parent.parent) {
        }

        if (rootParent != null) {
          mGeneratedName = rootParent.RootName;
          // For example, a parent named "Level" and ScriptIDName " Door " give "Level.Door", while
          // an empty parent name gives just "Door".
          if (mGeneratedName.Length == 0) {
            mGeneratedName = ScriptIDName;
          } else {
            mGeneratedName = mGeneratedName + '.' + ScriptIDName;
          }

          mParent = rootParent;
          mParent.OnNameChanged += ForceRefresh;
        } else {
          mGeneratedName = ScriptIDName;
        }
      } else {
        mGeneratedName = ScriptIDName;
      }

      // Mirrors the result into a serialized field so it shows in the inspector.
      DEBUG_FullName = mGeneratedName;
    }

    private void RemoveObject() {
      if (!ShouldAddToRegistry) {
        return;
      }
      string lName = RootName;

      // An unregistered or empty name has no entry to remove.
      if (!mRegistered || String.IsNullOrEmpty(lName)) {
        return;
      }
      mRegistered = false;
      Singleton<ScriptIDRegistry>.Inst.RemoveObject(lName, gameObject);
    }

    private void AddToRegistry() {
      if (!ShouldAddToRegistry || mIsDisposed) {
        return;
      }

      string lName = RootName;

      if (String.IsNullOrEmpty(lName)) {
        return;
      }

      if (mRegistered) {
        RemoveObject();
      }

      Singleton<ScriptIDRegistry>.Inst.AddToRegistry(lName, gameObject);
      mRegistered = true;
    }

    public void OnDelayedDisposeEnqueue() {
      mIsDisposed = true;
      ClearParent();
      RemoveObject();
    }
  }
}
