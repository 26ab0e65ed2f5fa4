/*
 * Atlas reference resolved through the atlas manifest: Init looks up the Url without its
 * extension, loads the atlas frame data and, once it arrives, builds the shared AtlasBaseDescr and
 * runs the StreamedParams callbacks.
 */
using System;
using Lib.Core.Data;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Descriptor;
using UnityEngine;

namespace Lib.Engine.Params
{
  [Serializable]
  public class AtlasParams : StreamedParams<AtlasParams>
  {
    public String Name;
    public String Url;

    /// <summary>
    /// The atlas data shared by all displays
    /// </summary>
    [NonSerialized]
    public AtlasBaseDescr AtlasDescr;

    public string AtlasKey { get { return Url; } }
    public string AtlasUrl { get { return !string.IsNullOrEmpty(Url) ? AtlasManifestLoader.Inst.GetAtlas(MiscUtils.StripExtension(Url)) : null; } }

    public virtual void Init()
    {
      // Returns at once when a descriptor already exists.
      if (AtlasDescr != null) { return;  }

      AtlasDescr = null;

      // With an empty Url or one missing from the manifest no load starts, and registered
      // callbacks never run.
      if (!string.IsNullOrEmpty(Url))
      {
        string relativePath = AtlasManifestLoader.Inst.GetAtlas(MiscUtils.StripExtension(Url));

        if (!string.IsNullOrEmpty(relativePath))
        {
          AtlasLoader.Load(relativePath, Call<AtlasFrameParams>.Make<String>(OnAtlasLoaded, relativePath));
        }
      }
    }

    private void OnAtlasLoaded(AtlasFrameParams descr, String atlasName)
    {
      // A null result leaves the descriptor unset and the callbacks waiting.
      if (descr != null)
      {
        AtlasDescr = new AtlasBaseDescr(descr, atlasName);
        ProcessOnLoaded(this);
      }
    }
  }
}
