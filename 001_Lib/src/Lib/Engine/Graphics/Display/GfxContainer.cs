/*
 * A display node that owns child displays, builds them from either a descriptor or a parameter
 * object, and passes most changes on to every child: visibility, color, scale, text, size, depth,
 * context and cache events. InitDisplay first creates all children, then sizes and initializes
 * each one, can shrink the container to fit them, and finally positions them at the container's
 * origin. The two constructors set different sources, mDescr or mContainerParams, and InitDisplay
 * branches on whether mContainerParams is null. After Dispose the child list is null, so the
 * container must not be used again.
 */
namespace Lib.Engine.Graphics.Display {
  public class GfxContainer: Lib.Engine.Graphics.Display.GfxDisplay, Lib.Engine.Descriptor.IUEditRegisterable {
    protected string mViewport = null;
    protected System.Collections.Generic.List<GfxDisplay> mElements;
    protected Lib.Engine.Descriptor.ContainerDescr mDescr;
    protected Lib.Engine.Params.ContainerParams mContainerParams;
    /// <summary>
    /// Set by ResizeToChildren so that a later InitDisplay re-measures once the children exist.
    /// </summary>
    protected bool mDoResize = false;
    /// <summary>
    /// -1 means no depth has been set yet; once Depth is assigned, children created afterwards
    /// inherit it as ParentDepth.
    /// </summary>
    private float mDepth;

    public GfxContainer(Lib.Engine.Descriptor.ContainerDescr descr, string viewport = null): base() {
      mViewport = viewport;
      mDescr = descr;
      mArea = new UnityEngine.Rect(mDescr.Area.Val);
      mHotSpot.Set(mDescr.HotSpot.Val.x, mDescr.HotSpot.Val.y);
      mElements = new System.Collections.Generic.List<GfxDisplay>();
      mDepth = -1.0f;
    }

    public GfxContainer(Lib.Engine.Params.ContainerParams containerParams, string viewport = null): base() {
      mViewport = viewport;
      mContainerParams = containerParams;
      mArea = containerParams.Area;
      mHotSpot.Set(containerParams.HotSpot.x, containerParams.HotSpot.y);
      mElements = new System.Collections.Generic.List<GfxDisplay>();
      mDepth = -1.0f;
    }

    public System.Collections.Generic.List<GfxDisplay> Elements  {
      get {
        return mElements;
      }
    }

    public override UnityEngine.Rect Area {
      get {
        // Local bounds: always at 0,0 with the stored width and height, whatever the container's
        // position.
        return new UnityEngine.Rect(0.0f, 0.0f, mArea.width, mArea.height);
      }
    }

    public override bool ForceRefresh {
      set {
        for (int i = 0; i < mElements.Count; ++i) {
          mElements[i].ForceRefresh = value;
        }
      }
    }

    public override void OnLoadedFromCache() {
      base.OnLoadedFromCache();

      for (int i = 0; i < mElements.Count; i++) {
        mElements[i].OnLoadedFromCache();
      }
    }

    public override void OnStoredInCache() {
      base.OnStoredInCache();

      for (int i = 0; i < mElements.Count; i++) {
        mElements[i].OnStoredInCache();
      }
    }

    public override void Dispose() {
      for (int i = 0; i < mElements.Count; i++) {
        mElements[i].Dispose();
      }
      mElements = null;
      base.Dispose();
    }

    public override void InitDisplay() {
      if (mContainerParams != null) {
        var useAnimationCaching = mContainerParams.CacheAnimationTimeline;
        // Only allocated when caching is on; each entry counts how often a hash has been seen.
        var hashCounter = useAnimationCaching ? (new System.Collections.Generic.Dictionary<int, int>()) : null;

        // IMPORTANT create elements before initializing them.
        for (int i = 0; i < mContainerParams.Elements.Count; ++i) {
          var element = mContainerParams.Elements[i];

          // Disambiguate repeated hashes with an occurrence count.
          string cycleCorrectHash = null;
          if (useAnimationCaching && element != null) {
            var hash = element.GetHashCode();
            var count = 0;
            if (hashCounter.TryGetValue(hash, out count)) {
              count++;
            }
            // The first occurrence of a hash stores 0 and later ones 1, 2 and so on, so two
            // elements hashing to 123 get the keys "123_0" and "123_1".
            hashCounter[hash] = count;
            cycleCorrectHash = hash.ToString() + "_" + count.ToString();
          }

          // Params elements pass their own Indent rect; null elements are skipped.
          if (element != null) {
            CreateChildElement(element, element.Indent, element.FrameSpeed, element.Value, element.StartingFrame, element.IsMirrored, cycleCorrectHash);
          }
        }
      } else {
        var useAnimationCaching = mDescr.CacheAnimationTimeline;
        var hashCounter = useAnimationCaching ? (new System.Collections.Generic.Dictionary<int, int>()) : null;

        // IMPORTANT create elements before initializing them.
        for (int i = 0; i < mDescr.Elements.Length; ++i) {
          var element = mDescr.Elements[i];
          var descr = element.Descr;

          // Disambiguate repeated hashes with an occurrence count.
          string cycleCorrectHash = null;
          if (useAnimationCaching && descr != null) {
            var hash = descr.GetHashCode();
            var count = 0;
            if (hashCounter.TryGetValue(hash, out count)) {
              count++;
            }
            hashCounter[hash] = count;
            cycleCorrectHash = hash.ToString() + "_" + count.ToString();
          }

          // Descriptor entries without a Descr create nothing and don't advance the hash count.
          if (descr != null) {
            CreateChildElement(descr, new UnityEngine.Rect(element.Indent.Val), element.FrameSpeed, element.Value, element.StartingFrame, element.IsMirrored, cycleCorrectHash);
          }
        }
      }

      // Each child is sized to the container's current area before its InitDisplay runs.
      for (int i = 0; i < mElements.Count; ++i) {
        InitChildElement(mElements[i]);
      }

      if (mDoResize) {
        ResizeToChildren();
      }

      // Positioning comes last so it uses the final, possibly resized, area.
      UpdateVisualPos();
    }

    public override UnityEngine.Color32 Color {
      set {
        base.Color = value;
        for (int i = 0; i < mElements.Count; i++) {
          mElements[i].Color = value;
        }
      }
    }

    public override bool IsLoaded {
      get {
        // Loaded only when every child is; an empty container counts as loaded.
        for (int i = 0; i < mElements.Count; i++) {
          if (!mElements[i].IsLoaded) {
            return false;
          }
        }
        return true;
      }
    }

    protected override void UpdateVisualPos() {
      base.UpdateVisualPos();

      for (int i = 0; i < mElements.Count; i++) {
        // Every child receives the container's own x and y.
        mElements[i].SetPosition(mArea.x, mArea.y);
      }
    }

    public override bool Visible {
      set {
        base.Visible = value;

        for (int i = 0; i < mElements.Count; i++) {
          mElements[i].Visible = value;
        }
      }
    }

    private void SetArea(float width, float height) {
      mArea.width = width;
      mArea.height = height;
    }

    public override void SetSize(float width, float height) {
      SetArea(width, height);

      for (int i = 0; i < mElements.Count; i++) {
        // All children are stretched to the container's size rather than kept at their own.
        mElements[i].SetSize(mArea.width, mArea.height);
      }
    }

    private void MeasureContainer() {
      float width = 0;
      float height = 0;
      float x = float.MaxValue;
      float y = float.MaxValue;

      // Takes the largest child width and the largest child height separately, e.g. children of
      // 100x20 and 60x40 give 100x40; an empty list gives 0x0.
      foreach (var element in mElements) {
        width = System.Math.Max(element.Area.width, width);
        height = System.Math.Max(element.Area.height, height);
        x = System.Math.Min(x, element.Area.x);
        y = System.Math.Min(y, element.Area.y);
      }

      SetArea(width, height);
    }

    public void ResizeToChildren() {
      mDoResize = true;
      // Nested containers resize first so their sizes are current when this one measures them; the
      // result is then pushed back down to every child through SetSize.
      for (int i = 0; i < mElements.Count; i++) {
        if (mElements[i] is GfxContainer) {
          (mElements[i] as GfxContainer).ResizeToChildren();
        }
      }
      MeasureContainer();
      SetSize(mArea.width, mArea.height);
    }

    public void InitChildElement(GfxDisplay dispElement) {
      dispElement.SetSize(mArea.width, mArea.height);
      dispElement.InitDisplay();
    }

    public GfxDisplay CreateChildElement(Lib.Engine.Descriptor.Descr descr, UnityEngine.Rect indent, float frameSpeed, string value, int startingFrame, bool mirrored, string cacheAnimTimelineKey) {
      var dispElement = descr.CreateDisplay(mViewport, mirrored);
      CreateChildElementBase(indent, dispElement, frameSpeed, value, HotSpot, startingFrame, cacheAnimTimelineKey);
      return dispElement;
    }

    public GfxDisplay CreateChildElement(Lib.Engine.Params.ContainerElementParams element, UnityEngine.Rect indent, float frameSpeed, string value, int startingFrame, bool mirrored, string cacheAnimTimelineKey) {
      var dispElement = element.DisplayParams.CreateDisplay(mViewport, mirrored);
      CreateChildElementBase(indent, dispElement, frameSpeed, value, HotSpot, startingFrame, cacheAnimTimelineKey);
      return dispElement;
    }

    private void CreateChildElementBase(UnityEngine.Rect indent, GfxDisplay dispElement, float frameSpeed, string value, UnityEngine.Vector2 hotSpot, int startingFrame, string cacheAnimTimelineKey) {
      // indent is a copy, so shifting it by the container's hot spot doesn't affect the caller's
      // rect.
      indent.x += hotSpot.x;
      indent.y += hotSpot.y;
      dispElement.SetIndent(indent.x, indent.y, indent.width, indent.height);
      dispElement.SetText(value);
      // A negative starting frame leaves the child's default frame.
      if (startingFrame >= 0) {
        dispElement.StartingFrame = startingFrame;
      }
      if (mDepth != -1.0f) {
        dispElement.ParentDepth = mDepth;
      }
      mElements.Add(dispElement);

      // The timeline key applies only to sprite children that have an animator; other children
      // ignore it.
      if (dispElement is GfxSprite && !string.IsNullOrEmpty(cacheAnimTimelineKey)) {
        var uvSprite = dispElement as GfxSprite;
        if (uvSprite.Animator != null) {
          uvSprite.CacheAnimationTimelineKey = cacheAnimTimelineKey;
        }
      }
    }

    public override void SetText(string value) {
      // Every child gets the same text.
      mElements.ForEach(x => { x.SetText(value); });
    }

    public override void SetScale(float scale) {
      base.SetScale(scale);
      for (int i = 0; i < mElements.Count; i++) {
        mElements[i].SetScale(scale);
      }
    }

    public override void SetInstanceData(UnityEngine.Vector4 id) {
      // Forwarded to children only; the base implementation isn't called.
      for (int i = 0; i < mElements.Count; i++) {
        mElements[i].SetInstanceData(id);
      }
    }

    public override float Depth {
      get {
        // Reports the first sprite child's depth, falling back to the base depth when there is
        // none.
        for (int i = 0; i < mElements.Count; i++) {
          if (mElements[i] is GfxSprite) {
            return (mElements[i] as GfxSprite).Depth;
          }
        }
        return base.Depth;
      }
      set {
        mDepth = value;
        base.Depth = value;
        for (int i = 0; i < mElements.Count; i++) {
          mElements[i].ParentDepth = value;
        }
      }
    }

    public override void SetContext(Lib.Engine.GameData.Context c) {
      for (var i = 0; i < mElements.Count; i++) {
        mElements[i].SetContext(c);
      }
    }

    public override void CreateKeyframerMapping(ref System.Collections.Generic.Dictionary<string,GfxDisplay> mapping) {
      // Only descriptor-built containers register themselves under a keyframer name; children are
      // always visited.
      if (mDescr != null) {
        CreateKeyframerMappingThis(mDescr.KeyframerName, ref mapping);
      }
      for (var i = 0; i < mElements.Count; i++) {
        mElements[i].CreateKeyframerMapping(ref mapping);
      }
    }
  }

}
