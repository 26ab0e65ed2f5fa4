/*
 * Holds an atlas sheet's size, texture location and per-frame sprite rectangles, and streams its
 * texture in. Init computes frame sizes, queues the caller's callback and starts loading. When the
 * mip-level texture is requested, it may arrive first and is replaced once the full texture loads.
 * Queued callbacks run on the first texture to arrive. Unload on low memory devices drops the
 * texture and marks in-flight loads to be discarded until ReloadTextures runs again, which reading
 * Texture or AlphaTexture does while they are null.
 */
using System;
using System.Collections.Generic;
using Lib.Core.Data;
using Lib.Core.Math;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Graphics;
using UnityEngine;

namespace Lib.Engine.Params
{
  /// <summary>
  /// This is our atlas sheet frame parameters, that reference a chunk of texture sheet.
  /// </summary>
  [Serializable]
  public struct FrameParams
  {
    public String Key;
    public SpriteInfoParams[] FrameInfo;

    /// <summary>
    /// Initialize the frame parameters to calculate the width and height
    /// </summary>
    public void Init(int textureWidth, int textureHeight)
    {
      for (int i = 0; i < FrameInfo.Length; ++i)
      {
        // Pixel size is the UV span times the texture size, kept positive even when Umax is below
        // Umin: width 1024 with Umin 0.5 and Umax 0.25 gives 256.
        FrameInfo[i].Width = Math.Abs(textureWidth * (FrameInfo[i].Umax - FrameInfo[i].Umin));
        FrameInfo[i].Height = Math.Abs(textureHeight * (FrameInfo[i].Vmax - FrameInfo[i].Vmin));
        FrameInfo[i].X = FrameInfo[i].HotspotX;
        FrameInfo[i].Y = FrameInfo[i].HotspotY;
      }
    }
  }

  /// <summary>
  /// This is our atlas sheet, but because it stores frame parameters, we use AtlasFrameParams.
  /// </summary>
  [Serializable]
  public class AtlasFrameParams : ScriptableObject
  {
    public Vector2 Size;
    public String Url;
    public String AlphaUrl;
    public FrameParams[] Frames;

    private String mMipUrl = null;
    private String mParentUrl;

    private String mCurrentTextureUrl = null;
    private Texture mTexture;
    private Texture mAlphaTexture;
    private bool mLoadStarted = false;
    private bool mLoadMips = true;
    private bool mUnload = false;

    private List<Call<AtlasFrameParams>> mOnLoaded = new List<Call<AtlasFrameParams>>();

    /// <summary>
    /// Custom accessor to easily access asset in editor and unity instance mode.
    /// </summary>
    public Texture Texture
    {
      get
      {
        // Reading this while no texture is held starts a load and returns null.
        if (mTexture != null)
        {
          return mTexture;
        }
        else
        {
          ReloadTextures();
          return null;
        }
      }
    }

    public Texture AlphaTexture
    {
      get
      {
        if (mAlphaTexture != null)
        {
          return mAlphaTexture;
        }
        else
        {
          ReloadTextures();
          return null;
        }
      }
    }

    public bool TexturesLoaded
    {
      get
      {
        // Init clears AlphaUrl, so after Init only the main texture decides this.
        return Texture != null && (String.IsNullOrEmpty(AlphaUrl) || AlphaTexture != null);
      }
    }

    /// <summary>
    /// Initialize the hand coded frame info
    /// </summary>
    private void InitFrameInfo()
    {
      for (int i = 0; i < Frames.Length; ++i)
      {
        Frames[i].Init((int)Size.x, (int)Size.y);
      }
    }

    public void Init(Call<AtlasFrameParams> onLoaded)
    {
      // Already loaded: the callback runs at once and nothing is reloaded.
      if (mTexture != null)
      {
        onLoaded.Process(this);
      }
      else
      {
        InitFrameInfo();

        mOnLoaded.Add(onLoaded);

        // The mip URL is taken from Url before Url may be swapped for the mid-level texture.
        mMipUrl = DataManager.Inst.GetMipUrl(Url);
        if (DataManager.Inst.LoadMidLevelTextures)
        {
          Url = DataManager.Inst.GetMidLevelTextureUrl(Url);
        }

        AlphaUrl = null;

        ReloadTextures();
      }
    }

    public bool IsAtlasOnDisk
    {
      get
      {
        return (DataManager.Inst.IsFileOnDisk(Url));
      }
    }

    public void ReloadTextures()
    {
      mUnload = false;

      // A load starts only when no texture URL is current and none is in flight; clearing mUnload
      // first lets the results of this load be kept.
      if (String.IsNullOrEmpty(mCurrentTextureUrl) && !mLoadStarted)
      {
        mLoadStarted = true;

        // The mip is requested only when the full texture is not already on disk, so a local full
        // texture is loaded alone.
        if (mLoadMips && !DataManager.Inst.IsFileOnDisk(Url))
        {
          // Start loading the mip first
          DataManager.Inst.Load(mMipUrl, Call<object>.Make(OnAtlasTextureLoadedMipReload));
        }

        DataManager.Inst.Load(Url, Call<object>.Make(OnAtlasTextureLoadedReload));

        if (!String.IsNullOrEmpty(AlphaUrl))
        {
          DataManager.Inst.Load(AlphaUrl, Call<object>.Make(OnAtlasAlphaTextureLoaded));
        }
      }
    }

    public void Unload()
    {
      // On other devices this does nothing.
      if (Gfx.Inst.QualitySettings.IsLowMemoryDevice())
      {
        UnloadCurrentTexture();
        mAlphaTexture = null;

        // Makes pending load callbacks discard what they receive.
        mUnload = true;
      }
    }

    private bool IsTextureLoaded()
    {
      return mTexture != null;
    }

    private void UnloadCurrentTexture()
    {
      if (IsTextureLoaded())
      {
        DataManager.Inst.UnloadTexture(mCurrentTextureUrl, ref mTexture);
      }

      mCurrentTextureUrl = null;
    }

    private void OnAtlasAlphaTextureLoaded(object texture)
    {
      mAlphaTexture = texture as Texture;
    }

    private void SetTexture(Texture texture)
    {
      // Callbacks run on the first texture set, which may be the mip, and are then cleared so each
      // runs once.
      mTexture = texture;

      if (!ReferenceEquals(mOnLoaded, null))
      {
        for (int i = 0; i < mOnLoaded.Count; ++i)
        {
          mOnLoaded[i].Process(this);
        }
        mOnLoaded.Clear();
      }
    }

    private void OnAtlasTextureLoadedReload(object texture)
    {
      mLoadStarted = false;
      // Releases whatever is current, often the mip, before the full texture takes its place.
      UnloadCurrentTexture();
      if (!mUnload)
      {
        SetTexture(texture as Texture);
        mCurrentTextureUrl = Url;
      }
      else
      {
        mTexture = null;
      }
    }

    private void OnAtlasTextureLoadedMipReload(object texture)
    {
      mLoadStarted = false;

      if (mUnload)
      {
        UnloadCurrentTexture();
      }
      else if (!IsTextureLoaded())
      {
        SetTexture(texture as Texture);
        mCurrentTextureUrl = mMipUrl;
      }
    }
  }
}
