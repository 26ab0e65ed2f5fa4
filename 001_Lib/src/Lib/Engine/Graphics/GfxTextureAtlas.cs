using Lib.Core.Logging;
using Lib.Engine.Descriptor;
using Lib.Engine.Params;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// A sprite atlas in use: its descriptor (frames and texture), counted references from the
	/// batches that draw from it, and lookup of an entry's sprite frames by key.
	/// </summary>
	public class GfxTextureAtlas
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(GfxTextureAtlas));

		public readonly string Name;
		public readonly AtlasBaseDescr AtlasBase;
		public bool Cached;
		private int mRefCount;

		public GfxTextureAtlas(string name, AtlasBaseDescr atlasBase)
		{
			Name = name;
			AtlasBase = atlasBase;
		}

		/// <summary>
		/// The atlas as params, when it came as AtlasFrameParams; null for a descriptor atlas.
		/// </summary>
		public AtlasFrameParams Atlas
		{
			get { return AtlasBase != null ? AtlasBase.FrameParams : null; }
		}

		public int RefCount { get { return mRefCount; } }

		public void AddRef()
		{
			mRefCount++;
		}

		/// <summary>
		/// The texture is unloaded when the last reference goes, unless the atlas is cached.
		/// </summary>
		public void Release()
		{
			if (mRefCount > 0 && --mRefCount == 0 && !Cached)
			{
				Unload();
			}
		}

		public void Reload()
		{
			if (Atlas != null)
			{
				Atlas.ReloadTextures();
			}
			else if (AtlasBase != null && AtlasBase.AtlasDescr != null)
			{
				AtlasBase.AtlasDescr.ReloadTextures();
			}
		}

		public void Unload()
		{
			if (Atlas != null)
			{
				Atlas.Unload();
			}
			else if (AtlasBase != null && AtlasBase.AtlasDescr != null)
			{
				AtlasBase.AtlasDescr.Unload();
			}
		}

		/// <summary>
		/// The sprite frames of the entry with that key (an extension on either side is ignored).
		/// Null when the atlas has no such entry; logged as an error when the entry is required.
		/// </summary>
		public GfxTextureAtlasInfo GetInfo(string key, bool required)
		{
			var descr = AtlasBase != null ? AtlasBase.AtlasDescr : null;
			if (descr != null && descr.Frames != null && key != null)
			{
				var stripped = Lib.Core.Utils.MiscUtils.StripExtension(key);
				foreach (var frame in descr.Frames)
				{
					if (frame.Key == key || Lib.Core.Utils.MiscUtils.StripExtension(frame.Key) == stripped)
					{
						return new GfxTextureAtlasInfo(frame);
					}
				}
			}
			if (required)
			{
				log.Error("Atlas '", Name, "' has no entry '", key, "'");
			}
			return null;
		}
	}
}
