using System;
using System.IO;
using Lib.Core.Logging;
using Lib.Core.Utils;
using UnityEngine;

namespace Lib.Core.Process
{
	/// <summary>
	/// Loads the client's data files by URL from the Resources folder under Application.dataPath and
	/// hands them to the caller's callback (at once: nothing here is downloaded). Images load as
	/// textures, models (".fbx") and prefabs (".prefab") as game objects, binary packs (".bytes") as their bytes, anything
	/// else as a text asset. A URL set in the data overrides loads from its replacement. This build
	/// ships no art, so a texture is a blank placeholder named after its URL, and a missing model is a
	/// blank object; a missing text file loads as null.
	/// </summary>
	public class DataManager : Singleton<DataManager>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(DataManager));

		private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".pvr", ".ktx" };

		/// <summary>The name of the binary game state pack (with the language after it).</summary>
		public const string GAME_STATE_PACK_FILENAME = "gamestate";

		private readonly System.Collections.Generic.Dictionary<string, string> mOverrides = new System.Collections.Generic.Dictionary<string, string>();

		/// <summary>Raised with the URL of a manifest that failed to download; nothing is downloaded here.</summary>
		public event Action<string> OnManifestDownloadFailed;

		/// <summary>Where bundles would come from (the CDN or the local base path).</summary>
		public string BaseUrl { get; private set; }

		public void Init(string baseUrl)
		{
			BaseUrl = baseUrl;
		}

		/// <summary>The platform's folder name among the CDN's bundles.</summary>
		public string GetPlatformToken()
		{
			return "ios";
		}

		/// <summary>"gamestate_en_US" gives "packs/gamestate_en_US.bytes".</summary>
		public string GetDescriptorPackUrl(string name)
		{
			return "packs/" + name + ".bytes";
		}

		/// <summary>Data URLs to load from another URL instead.</summary>
		public void SetDataOverrides(System.Collections.Generic.Dictionary<string, string> overrides)
		{
			if (overrides == null)
			{
				return;
			}
			foreach (var o in overrides)
			{
				mOverrides[o.Key] = o.Value;
			}
		}

		/// <summary>Loads finish at once, so none is ever pending.</summary>
		public void LogPendingRequests()
		{
			log.Info("No pending requests");
		}

		/// <summary>Nothing loaded is cached here.</summary>
		public void ClearCache()
		{
		}

		/// <summary>
		/// When set, atlases load their mid-level (smaller) texture instead of the full one.
		/// </summary>
		public bool LoadMidLevelTextures;

		/// <summary>
		/// "a/b.png" gives "a/b_mip.png", the small texture drawn while the full one loads.
		/// </summary>
		public string GetMipUrl(string url)
		{
			return InsertSuffix(url, "_mip");
		}

		/// <summary>
		/// "a/b.png" gives "a/b_mid.png".
		/// </summary>
		public string GetMidLevelTextureUrl(string url)
		{
			return InsertSuffix(url, "_mid");
		}

		private static string InsertSuffix(string url, string suffix)
		{
			if (url == null)
			{
				return null;
			}
			string stripped = url.StripExtension();
			return stripped + suffix + url.Substring(stripped.Length);
		}

		public bool IsFileOnDisk(string url)
		{
			return !string.IsNullOrEmpty(url) && File.Exists(Path.Combine(Application.dataPath, "Resources", url));
		}

		public void Load(string url, Call<object> onLoaded)
		{
			object result = LoadNow(url);
			if (onLoaded != null)
			{
				onLoaded.Process(result);
			}
		}

		public void Load(string url, Action<object> onLoaded)
		{
			onLoaded(LoadNow(url));
		}

		public void Load<A>(string url, Action<object, A> onLoaded, A a)
		{
			onLoaded(LoadNow(url), a);
		}

		public void Load<A, B>(string url, Action<object, A, B> onLoaded, A a, B b)
		{
			onLoaded(LoadNow(url), a, b);
		}

		private object LoadNow(string url)
		{
			if (string.IsNullOrEmpty(url))
			{
				return null;
			}
			string redirected;
			if (mOverrides.TryGetValue(url, out redirected))
			{
				url = redirected;
			}
			string ext = Path.GetExtension(url).ToLowerInvariant();
			if (Array.IndexOf(ImageExtensions, ext) >= 0)
			{
				var texture = new Texture2D(1, 1);
				texture.name = url;
				return texture;
			}
			if (ext == ".bytes")
			{
				string path = Path.Combine(Application.dataPath, "Resources", url);
				if (File.Exists(path))
				{
					return File.ReadAllBytes(path);
				}
				log.Warn("File not found: ", url);
				return null;
			}
			if (ext == ".fbx" || ext == ".prefab")
			{
				return Resources.Load(url.StripExtension(), typeof(GameObject));
			}
			var asset = Resources.Load(url.StripExtension(), typeof(TextAsset));
			if (asset == null)
			{
				log.Warn("File not found: ", url);
			}
			return asset;
		}

		public void UnloadTexture(string url, ref Texture texture)
		{
			if (texture != null)
			{
				UnityEngine.Object.Destroy(texture);
			}
			texture = null;
		}

		/// <summary>
		/// This build reads every descriptor as its own file, so there is no pack to drop.
		/// </summary>
		public void RemoveDescriptorPack(string name)
		{
		}
	}
}
