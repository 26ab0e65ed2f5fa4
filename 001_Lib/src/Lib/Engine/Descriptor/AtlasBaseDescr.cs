/*
 * Built either empty, for the descriptor loader to fill through Serialize and then AfterLoad, or
 * from AtlasFrameParams, whose frames the constructor copies into a new AtlasDescr. AfterLoad asks
 * DescrManager for the atlas that Url names, and OnAtlasLoaded keeps the result.
 */
using Lib.Core.Data;
using Lib.Core.Process;
using Lib.Engine.Params;
using UnityEngine;

namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// A display that draws from a sprite atlas: Url names the atlas descriptor (loaded after this
	/// one) and Key the atlas entry. It can also stand for an atlas that came as AtlasFrameParams,
	/// whose frames it then holds as an AtlasDescr.
	/// </summary>
	public class AtlasBaseDescr : DisplayDescr
	{
		public string Url;
		public string Key;
		protected string mUrl;

		public AtlasDescr AtlasDescr;
		private AtlasFrameParams mFrameParams;

		public AtlasBaseDescr()
		{
		}

		public AtlasBaseDescr(AtlasFrameParams frameParams, string atlasName)
		{
			mFrameParams = frameParams;
			Url = mUrl = atlasName;

			AtlasDescr = new AtlasDescr();
			AtlasDescr.Url = frameParams.Url;
			// The float size is truncated to whole pixels, so 511.9 by 256.0 becomes 511 by 256.
			AtlasDescr.Size = new Size((int)frameParams.Size.x, (int)frameParams.Size.y);
			AtlasDescr.Frames = new AtlasDescr.Frame[frameParams.Frames.Length];
			for (var i = 0; i < frameParams.Frames.Length; i++)
			{
				var src = frameParams.Frames[i].FrameInfo;
				var infos = new AtlasDescr.SpriteInfo[src.Length];
				for (var j = 0; j < src.Length; j++)
				{
					infos[j] = new AtlasDescr.SpriteInfo { Umin = src[j].Umin, Umax = src[j].Umax, Vmin = src[j].Vmin, Vmax = src[j].Vmax, HotspotX = src[j].HotspotX, HotspotY = src[j].HotspotY, X = src[j].X, Y = src[j].Y, Width = src[j].Width, Height = src[j].Height };
				}
				AtlasDescr.Frames[i] = new AtlasDescr.Frame { Key = frameParams.Frames[i].Key, FrameInfo = infos };
			}
		}

		public AtlasFrameParams FrameParams
		{
			get { return mFrameParams; }
		}

		public Texture Texture
		{
			// Frame params take precedence over a loaded atlas; with neither, the texture is null.
			get { return mFrameParams != null ? mFrameParams.Texture : (AtlasDescr != null ? AtlasDescr.Texture : null); }
		}

		public Texture AlphaTexture
		{
			get { return mFrameParams != null ? mFrameParams.AlphaTexture : (AtlasDescr != null ? AtlasDescr.AlphaTexture : null); }
		}

		public override void Serialize(ISerializer serializer)
		{
			base.Serialize(serializer);

			// Only Url and Key pass through the serializer; the frame params and AtlasDescr are
			// never serialized.
			Url = serializer.SerializeString(Url);
			Key = serializer.SerializeString(Key);
		}

		public override void AfterLoad(string parentUrl)
		{
			base.AfterLoad(parentUrl);

			mUrl = Url;
			if (!string.IsNullOrEmpty(Url))
			{
				// A Url without a folder is resolved against the folder of parentUrl.
				DescrManager.Inst.LoadChild(parentUrl, Url, Call<Descr>.Make(OnAtlasLoaded));
			}
		}

		private void OnAtlasLoaded(Descr descr)
		{
			// Anything other than an AtlasDescr, including null, leaves AtlasDescr null.
			AtlasDescr = descr as AtlasDescr;
		}
	}
}
