/*
 * Exposes a List<T> as a context whose keys are a prefix plus a number, so with prefix "item" and
 * start index 1 the entries answer to "item1", "item2" and so on. Lookups strip the prefix, parse
 * the number, subtract the start index and range-check the result before touching the list. Keys
 * starting with '/' go to the root context instead. Typed reads go through three abstract hooks
 * that each subclass implements for its element type, and writes convert values to T with
 * Convert.ChangeType. Subclasses serialize the list after calling this Serialize.
 */
namespace Lib.Engine.GameData {
  public abstract class ContextStaticTypedList<T>: Context, IContextList {
    protected string mPrefix = string.Empty;
    /// <summary>
    /// List position equals key number minus this.
    /// </summary>
    protected int mIndexStart;
    protected System.Collections.Generic.List<T> mData;

    protected abstract bool TryGetKeyAsFloat(int idx, out float value);
    protected abstract bool TryGetKeyAsInt(int idx, out int value);
    protected abstract bool TryGetKeyAsString(int idx, out string value);

    public ContextStaticTypedList() {
      mIndexStart = 0;
      mPrefix = string.Empty;
      mData = new System.Collections.Generic.List<T>();
    }

    public ContextStaticTypedList(string n, string prefix = "", int indexStart = 0): base(n) {
      mIndexStart = indexStart;
      mPrefix = prefix;
      mData = new System.Collections.Generic.List<T>();
    }

    public ContextStaticTypedList(int initialSize, string n, string prefix = "", int indexStart = 0): base(n) {
      mIndexStart = indexStart;
      mPrefix = prefix;
      mData = new System.Collections.Generic.List<T>(initialSize);
    }

    public override System.Collections.Generic.IEnumerable<string> Keys {
      get {
        var builder = new System.Text.StringBuilder(mPrefix);
        var builderLen = builder.Length;
        for (int i = 0; i < mData.Count; i++) {
          builder.Length = builderLen;  // Resetting it to the mPrefix length.
          // Key number is list position plus start index, e.g. position 0 with start 1 gives the
          // prefix followed by "1".
          yield return builder.Append(i + mIndexStart).ToString();
        }
      }
    }

    protected override void RemoveKey(string key) {
      if (key.StartsWith(mPrefix)) {
        var index = 0;
        if (int.TryParse(key.Substring(mPrefix.Length), out index) && (index - mIndexStart) >= 0 && (index - mIndexStart) < mData.Count) {
          // RemoveAt shifts later entries down, so removing "item2" from three entries (start 1)
          // makes the old "item3" answer to "item2".
          mData.RemoveAt(index - mIndexStart);
        } else {
          ContextNode.log.Error("ContextList: Unable to find index: ", key);
        }
      } else {
        ContextNode.log.Error("ContextList: Invalid key '", key, ", key must start with: ", mPrefix);
      }
    }

    public override void Serialize(Lib.Core.Data.ISerializer serializer) {
      base.Serialize(serializer);
      // Base fields, then prefix, then start index; subclasses append the list after this, so
      // reads and writes stay in step only while this order holds.
      mPrefix = serializer.SerializeString(mPrefix);
      mIndexStart = serializer.SerializeInt(mIndexStart);
    }

    public override object GetRawValue(string key) {
      if (key.Length == 0) {   // Special operator that returns this
        return this;
      } else if (key.Length > 0 && key[0] == '/') {
        // The rest of the key is resolved from the root context, not from this list.
        key = key.Substring(1);
        return Context.Root.GetRawValue(key);
      } else if (key.StartsWith(mPrefix)) {
        var index = 0;
        // Non-numeric suffixes and out-of-range positions fall through to null.
        if (int.TryParse(key.Substring(mPrefix.Length), out index) && (index - mIndexStart) >= 0 && (index - mIndexStart) < mData.Count) {
          return mData[index - mIndexStart];
        }
      }
      return null;
    }

    protected override void SetLeaf(string key, object value) {
      if (string.IsNullOrEmpty(key)) {  // Add
        // A null or empty key appends; Convert.ChangeType throws when the value can't become T.
        mData.Add((T)System.Convert.ChangeType(value, typeof(T)));
      } else if (key.StartsWith(mPrefix)) {
        // int.Parse throws on a non-numeric suffix, unlike the TryParse used by reads.
        var index = int.Parse(key.Substring(mPrefix.Length)) - mIndexStart;
        // A position equal to Count, or below zero, appends: with start 1 and two entries, "item3"
        // and "item0" both add a third entry. Positions past Count reach the List indexer, which
        // throws.
        if (index < 0 || index == mData.Count) {
          mData.Add((T)System.Convert.ChangeType(value, typeof(T)));
        } else {
          mData[index] = (T)System.Convert.ChangeType(value, typeof(T));
        }
      } else {
        ContextNode.log.Error("ContextList: Failed to set key '", key, "' as key must start with: ", mPrefix);
      }
    }

    public override object this[string key] {
      get {
        if (key.Length > 0 && key[0] == '/') {
          key = key.Substring(1);
          return Context.mRoot[key];
        } else if (key.StartsWith(mPrefix)) {
          var index = 0;
          if (int.TryParse(key.Substring(mPrefix.Length), out index) && (index - mIndexStart) >= 0 && (index - mIndexStart) < mData.Count) {
            return mData[index - mIndexStart];
          }
        }
        return null;
      }
      set {
        if (key.Length > 0 && key[0] == '/') {
          key = key.Substring(1);
          Context.mRoot[key] = value;
        } else {
          // Every non-root key, the empty one included, goes to SetLeaf, so assignment can append
          // as well as replace.
          SetLeaf(key, value);
        }
      }
    }

    public override bool TryGetValue(string key, out float value) {
      if (key.Length > 0 && key[0] == '/') {
        key = key.Substring(1);
        return Context.mRoot.TryGetValue(key, out value);
      } else if (key.StartsWith(mPrefix)) {
        var index = 0;
        if (int.TryParse(key.Substring(mPrefix.Length), out index) && (index - mIndexStart) >= 0 && (index - mIndexStart) < mData.Count) {
          // The subclass hook decides whether and how the stored T becomes a float.
          return TryGetKeyAsFloat(index - mIndexStart, out value);
        }
      }
      value = 0.0f;
      return false;
    }

    public override bool TryGetValue(string key, out int value) {
      if (key.Length > 0 && key[0] == '/') {
        key = key.Substring(1);
        return Context.mRoot.TryGetValue(key, out value);
      } else if (key.StartsWith(mPrefix)) {
        var index = 0;
        if (int.TryParse(key.Substring(mPrefix.Length), out index) && (index - mIndexStart) >= 0 && (index - mIndexStart) < mData.Count) {
          return TryGetKeyAsInt(index - mIndexStart, out value);
        }
      }
      value = 0;
      return false;
    }

    public override bool TryGetValue(string key, out string value) {
      if (key.Length > 0 && key[0] == '/') {
        key = key.Substring(1);
        return Context.mRoot.TryGetValue(key, out value);
      } else if (key.StartsWith(mPrefix)) {
        var index = 0;
        if (int.TryParse(key.Substring(mPrefix.Length), out index) && (index - mIndexStart) >= 0 && (index - mIndexStart) < mData.Count) {
          return TryGetKeyAsString(index - mIndexStart, out value);
        }
      }
      value = string.Empty;
      return false;
    }

    protected override bool TryUpdate(string property, object value) {
      var index = 0;
      // Unlike SetLeaf, this replaces only an existing in-range entry; other keys return false and
      // leave the list untouched.
      if (property.StartsWith(mPrefix) && int.TryParse(property.Substring(mPrefix.Length), out index) && (index - mIndexStart) >= 0 && (index - mIndexStart) < mData.Count) {
        mData[index - mIndexStart] = (T)System.Convert.ChangeType(value, typeof(T));
        return true;
      }
      return false;
    }

    public override void TriggerRebind() {
      // Do nothing
    }

    public void ForEachListValue(System.Action<int, object> func) {
      for (int i = 0; i < mData.Count; i++) {
        // The callback gets the key number, not the list position, so with start 1 the first entry
        // is reported as 1.
        func((i + mIndexStart), mData[i]);
      }
    }

    public System.Collections.Generic.IEnumerable<object> GetValueIterator() {
      for (int i = 0; i < mData.Count; i++) {
        yield return mData[i];
      }
    }
  }
}
