/*
 * Describes a texture atlas: the UV rectangle and hotspot of each sprite in each frame, plus the
 * URLs of a main texture and an optional alpha texture. AfterLoad first turns each frame's UVs
 * into pixel sizes using the atlas Size, then starts loading textures; when the full texture is
 * not on disk, a smaller mip texture is requested alongside it as a placeholder. The load
 * callbacks share mLoadStarted, mUnload, mCurrentTextureUrl and mTextureDescr. Unload sets mUnload
 * on low-memory devices, and callbacks that arrive after that release their texture instead of
 * keeping it. Reading Texture or AlphaTexture while it is empty starts ReloadTextures, which
 * fetches raw textures through DataManager and puts them into the existing descriptor.
 */
using System;
using System.ComponentModel;
using Lib.Core;
using Lib.Core.Converter;
using Lib.Core.Data;
using Lib.Core.Math;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Graphics;
using Lib.Engine.Graphics.Display;
using Newtonsoft.Json;
using UnityEngine;

namespace Lib.Engine.Descriptor
{
    public class AtlasDescr : Descr
    {
        /// <summary>
        /// The converter lets a SpriteInfo be built from its comma-separated text form through
        /// FromString.
        /// </summary>
        [TypeConverter(typeof(FromStringOfConverter<SpriteInfo>))]
        public struct SpriteInfo : IFromString, ISerializable
        {
            /// <summary>
            /// UV bounds inside the atlas texture; Frame.Evaluate multiplies their spans by the
            /// texture size to get Width and Height.
            /// </summary>
            public float Umin;
            public float Umax;
            public float Vmin;
            public float Vmax;
            public float HotspotX;
            public float HotspotY;

            //レンダリング時に作られる
            public float X;
            public float Y;
            public float Width;
            public float Height;
            
            #region serialization

            /// <summary>
            /// Each field is passed through the serializer and assigned back, so one method serves
            /// both directions; the field order here fixes the stream layout.
            /// </summary>
            public void Serialize(ISerializer serializer)
            {
                Umin = serializer.SerializeFloat(Umin);
                Umax = serializer.SerializeFloat(Umax);
                Vmin = serializer.SerializeFloat(Vmin);
                Vmax = serializer.SerializeFloat(Vmax);
                HotspotX = serializer.SerializeFloat(HotspotX);
                HotspotY = serializer.SerializeFloat(HotspotY);

                // The fields derived by Frame.Evaluate are stored as well, not only the source
                // UVs.
                X = serializer.SerializeFloat(X);
                Y = serializer.SerializeFloat(Y);
                Width = serializer.SerializeFloat(Width);
                Height = serializer.SerializeFloat(Height);
            }

            #endregion
            /// <summary>
            /// Expects "Umin,Vmin,Umax,Vmax,HotspotX,HotspotY", with U and V interleaved, unlike
            /// the Serialize order; any parts after the sixth are ignored.
            /// </summary>
            public void FromString(string str)
            {
                var strs = str.Split(',');

                // With fewer than six parts the struct is left as it was; a part that is not a
                // number makes Convert.ToSingle throw instead.
                if (strs.Length < 6)
                {
                    return;
                }

                Umin = Convert.ToSingle(strs[0]);
                Vmin = Convert.ToSingle(strs[1]);
                Umax = Convert.ToSingle(strs[2]);
                Vmax = Convert.ToSingle(strs[3]);
                HotspotX = Convert.ToSingle(strs[4]);
                HotspotY = Convert.ToSingle(strs[5]);
            }

            public override string ToString()
            {
                // Writes the same order FromString reads; the trailing comma yields an empty
                // seventh part, which FromString ignores.
                return Umin.ToString() + ','
                       + Vmin + ','
                       + Umax + ','
                       + Vmax + ','
                       + HotspotX + ','
                       + HotspotY + ',';
            }
        }

        public struct Frame : ISerializable
        {
            public string Key;

            [JsonConverter(typeof(SortedArrayOfConverter<SpriteInfo>))]
            public SpriteInfo[] FrameInfo;

            public void Serialize(ISerializer serializer)
            {
                Key = serializer.SerializeString(Key);
                FrameInfo = serializer.SerializeArrayOfStructs(FrameInfo);
            }

            /// <summary>
            /// Example: textureWidth 512, Umin 0.25, Umax 0.5 gives Width 128; Math.Abs keeps the
            /// size positive when Umax &lt; Umin, as with flipped sprites.
            /// </summary>
            public void Evaluate(int textureWidth, int textureHeight)
            {
                for (var i = 0; i < FrameInfo.Length; i++)
                {
                    FrameInfo[i].Width = Math.Abs(textureWidth*(FrameInfo[i].Umax - FrameInfo[i].Umin));
                    FrameInfo[i].Height = Math.Abs(textureHeight*(FrameInfo[i].Vmax - FrameInfo[i].Vmin));
                    FrameInfo[i].X = FrameInfo[i].HotspotX;
                    FrameInfo[i].Y = FrameInfo[i].HotspotY;
                }
            }
        }

        /// <summary>
        /// Pixel size of the atlas texture, used by Evaluate; it must be deserialized before
        /// AfterLoad runs.
        /// </summary>
        public Size Size;
        public string Url;
        #region alpha
        public string AlphaUrl;

        /// <summary>
        /// Nothing in this class changes this flag, so whether a mip is requested depends only on
        /// whether Url is on disk.
        /// </summary>
        private bool mLoadMips = true;

        /// <summary>
        /// Set in AfterLoad only while the application is playing; otherwise it stays null.
        /// </summary>
        private string mMipUrl;
        #endregion
        private string mParentUrl;
        /// <summary>
        /// URL of the texture now held in mTextureDescr, either Url or mMipUrl; null means there is
        /// nothing to release, and ReloadTextures starts only while it is empty.
        /// </summary>
        private string mCurrentTextureUrl;
        private TextureDescr mTextureDescr;
        private TextureDescr mAlphaTextureDescr;
        private Texture mAlphaTexture;

        public Frame[] Frames;

        /// <summary>
        /// True while a request is pending, so ReloadTextures does not issue duplicate loads; the
        /// main callbacks and the mip callbacks both clear it.
        /// </summary>
        private bool mLoadStarted = false;
        /// <summary>
        /// Set by Unload. While it is set, the callbacks release arriving textures instead of
        /// keeping them; each new load clears it.
        /// </summary>
        private bool mUnload = false;
        
        /// <summary>
        /// Makes Evaluate run once, so UVs are not turned into pixels twice.
        /// </summary>
        protected bool mProcessed = false;

        /// <summary>
        /// Returns null until a texture arrives, and as a side effect may start a reload; callers
        /// must be ready to poll.
        /// </summary>
        public Texture Texture
        {
            get
            {
                if (mTextureDescr != null && mTextureDescr.Texture != null)
                {
                    return mTextureDescr.Texture;
                }

                //バックグラウンドスレッドに移ったテクスチャを読み込み直す
                ReloadTextures();
                
                return null;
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

                //バックグラウンドスレッドに移ったテクスチャを読み込み直す
                ReloadTextures();

                return null;
            }
        }

        public bool TexturesLoaded
        {
            get
            {
                // Alpha counts as present when no AlphaUrl is set, which is always so in play mode
                // because AfterLoad clears it; reading this can start loads through both getters.
                return Texture != null && (string.IsNullOrEmpty(AlphaUrl) || AlphaTexture != null);
            }
        }

        #region serialization

        /// <summary>
        /// Order: base fields, Size, Url, AlphaUrl, Frames.
        /// </summary>
        public override void Serialize(ISerializer serializer)
        {
            base.Serialize(serializer);

            Size.Serialize(serializer);

            Url = serializer.SerializeString(Url);

            AlphaUrl = serializer.SerializeString(AlphaUrl);

            Frames = serializer.SerializeArrayOfStructs(Frames);
        }

        #endregion

        public void Evaluate()
        {
            if (!mProcessed)
            {
                mProcessed = true;

                for (var i = 0; i < Frames.Length; i++)
                {
                    Frames[i].Evaluate(Size.Width, Size.Height);
                }
            }
        }

        public override void AfterLoad(string parentUrl)
        {
            // Evaluate runs before Url is rewritten, and uses only Size and the frame UVs.
            Evaluate();

            base.AfterLoad(parentUrl);

            if (Application.isPlaying)
            {
                // The mip URL is derived from the original Url before it may be swapped for the
                // mid-level texture URL below.
                mMipUrl = DataManager.Inst.GetMipUrl(Url);
                //中画質版テクスチャのURL取得.
                if (DataManager.Inst.LoadMidLevelTextures)
                {
                    Url = DataManager.Inst.GetMidLevelTextureUrl(Url);
                }
                // In play mode no alpha texture is loaded, from here or from ReloadTextures.
                AlphaUrl = null;
            }
            LoadTextures(parentUrl);
        }

        private void LoadTextures(string parentUrl)
        {
            mUnload = false;
            mLoadStarted = true;

            // When the full texture must be fetched, the mip is loaded as a child of the parent
            // while the full texture is loaded directly; the mip is kept only until the full
            // texture arrives.
            if (mLoadMips && !DataManager.Inst.IsFileOnDisk(Url))
            {
                DescrManager.Inst.LoadChild(parentUrl, mMipUrl, Call<Descr>.Make(OnAtlasTextureLoadedMip));
                DescrManager.Inst.Load(Url, Call<Descr>.Make(OnAtlasTextureLoaded));
            }
            else
            {
                DescrManager.Inst.LoadChild(parentUrl, Url, Call<Descr>.Make(OnAtlasTextureLoaded));
            }

            //alpha imageに関しては骨格アニメ用に従来通り非同期読み込みにしておく
            if (!string.IsNullOrEmpty(AlphaUrl))
            {
                DataManager.Inst.Load(AlphaUrl, Call<object>.Make(OnAtlasAlphaTextureLoaded));
            }
        }

        /// <summary>
        /// Does nothing while a texture is held or a load is pending; callbacks write into the
        /// existing mTextureDescr rather than adopting a new descriptor.
        /// </summary>
        public void ReloadTextures()
        {
            mUnload = false;

            if (string.IsNullOrEmpty(mCurrentTextureUrl) && !mLoadStarted)
            {
                mLoadStarted = true;
                
                if (mLoadMips && !DataManager.Inst.IsFileOnDisk(Url))
                {
                    DataManager.Inst.Load(mMipUrl, Call<object>.Make(OnAtlasTextureLoadedMipReload));
                }

                DataManager.Inst.Load(Url, Call<object>.Make(OnAtlasTextureLoadedReload));

                if (!string.IsNullOrEmpty(AlphaUrl))
                {
                    DataManager.Inst.Load(AlphaUrl, Call<object>.Make(OnAtlasAlphaTextureLoaded));
                }
            }
        }

        public void Unload()
        {
            // On other devices this is a no-op and textures stay in memory.
            if (Gfx.Inst.QualitySettings.IsLowMemoryDevice())
            {
                UnloadCurrentTexture();
                mAlphaTexture = null;
                mUnload = true;
            }
        }

        private bool IsTextureLoaded()
        {
            return mTextureDescr != null && mTextureDescr.Texture != null; 
        }

        /// <summary>
        /// Passes the descriptor's texture field by ref to DataManager, and clears the current URL
        /// whether or not anything was loaded.
        /// </summary>
        private void UnloadCurrentTexture()
        {
            if (IsTextureLoaded())
            {
                DataManager.Inst.UnloadTexture(mCurrentTextureUrl, ref mTextureDescr.Texture);
            }
            mCurrentTextureUrl = null;
        }

        /// <summary>
        /// Once a descriptor exists, only its texture is swapped, so the same object is kept; the
        /// first time, the loaded descriptor is adopted, or null if it is not a TextureDescr.
        /// </summary>
        private void UpdateTexture(Descr texture)
        {
            var texDescr = texture as TextureDescr;
            if (mTextureDescr != null && texDescr != null)
            {
                //テクスチャDescrだけ存在しない場合があるので作り直さない
                mTextureDescr.Texture = texDescr.Texture;
            }
            else
            {
                mTextureDescr = texDescr;
            }
        }

        private void OnAtlasTextureLoaded(Descr texture)
        {
            mLoadStarted = false;
            // Releases whatever is held, usually the mip placeholder, before the full texture
            // takes its place.
            UnloadCurrentTexture();

            if (!mUnload)
            {
                mCurrentTextureUrl = Url;

                UpdateTexture(texture);
            }
            else if (mTextureDescr == null)
            {
                // Keep the descriptor so a later reload has somewhere to put the texture.
                UpdateTexture(texture);
                // The URL is set only so UnloadCurrentTexture releases this texture while the
                // descriptor object is kept.
                mCurrentTextureUrl = Url;
                UnloadCurrentTexture();
            }
        }

        private void OnAtlasAlphaTextureLoaded(object texture)
        {
            mAlphaTexture = texture as Texture;
        }

        /// <summary>
        /// Never replaces a loaded texture, so a mip that arrives after the full texture is
        /// ignored.
        /// </summary>
        private void OnAtlasTextureLoadedMip(Descr texture)
        {
            mLoadStarted = false;

            if (mUnload)
            {
                if (mTextureDescr == null)
                {
                    UpdateTexture(texture);
                    mCurrentTextureUrl = mMipUrl;
                }
                UnloadCurrentTexture();
            }
            else if (!IsTextureLoaded())
            {
                UpdateTexture(texture);
                mCurrentTextureUrl = mMipUrl;
            }
        }

        // ReloadTextures の際のコールバック

        private void OnAtlasTextureLoadedReload(object texture)
        {
            // Writes straight into mTextureDescr, which ReloadTextures expects an earlier load to
            // have created.
            mLoadStarted = false;
            UnloadCurrentTexture();

            if (!mUnload)
            {
                mTextureDescr.Texture = texture as Texture;
                mCurrentTextureUrl = Url;
            }
            else
            {
                // mUnload が true の場合、ロードしたテクスチャを開放するタイミングが無いので
                // 呼び出し元から渡される参照は null をセットして除去しておく
                mTextureDescr.Texture = null;
            }
        }

        private void OnAtlasTextureLoadedMipReload(object texture)
        {
            // Like OnAtlasTextureLoadedMip, this keeps an already loaded full texture in place of
            // a late mip.
            mLoadStarted = false;

            if (mUnload)
            {
                UnloadCurrentTexture();
            }
            else if (!IsTextureLoaded())
            {
                mTextureDescr.Texture = texture as Texture;
                mCurrentTextureUrl = mMipUrl;
            }
        }
    }
}
