using System.Collections.Generic;
using Lib.Core.Logging;
using Newtonsoft.Json;
using UnityEngine;

namespace Lib.Core.Utils
{
	/// <summary>
	/// Maps a sprite or atlas name (without extension) to the atlas file that holds it, read from a
	/// manifest text asset: a JSON object of name to atlas path.
	/// </summary>
	public class AtlasManifestLoader : Singleton<AtlasManifestLoader>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(AtlasManifestLoader));

		private Dictionary<string, string> mAtlases = new Dictionary<string, string>();

		public void Load(string url)
		{
			var asset = Resources.Load(url.StripExtension()) as TextAsset;
			if (asset == null)
			{
				log.Error("Atlas manifest not found: ", url);
				return;
			}
			foreach (var kv in JsonConvert.DeserializeObject<Dictionary<string, string>>(asset.text))
			{
				mAtlases[kv.Key] = kv.Value;
			}
		}

		/// <summary>
		/// Null when the manifest has no entry for the name.
		/// </summary>
		public string GetAtlas(string name)
		{
			string atlas;
			return name != null && mAtlases.TryGetValue(name, out atlas) ? atlas : null;
		}
	}
}
