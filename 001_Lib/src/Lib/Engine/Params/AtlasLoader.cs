using System.Collections.Generic;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Newtonsoft.Json;
using UnityEngine;

namespace Lib.Engine.Params
{
	/// <summary>
	/// Loads atlas sheets (AtlasFrameParams, a JSON text asset under Resources) once each, and
	/// hands each caller the sheet when its texture is there.
	/// </summary>
	public static class AtlasLoader
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(AtlasLoader));
		private static readonly Dictionary<string, AtlasFrameParams> sAtlases = new Dictionary<string, AtlasFrameParams>();

		public static void Load(string path, Call<AtlasFrameParams> onLoaded)
		{
			AtlasFrameParams atlas;
			if (!sAtlases.TryGetValue(path, out atlas))
			{
				var asset = Resources.Load(path.StripExtension(), typeof(TextAsset)) as TextAsset;
				if (asset == null)
				{
					log.Error("Atlas not found: ", path);
					onLoaded.Process(null);
					return;
				}
				atlas = JsonConvert.DeserializeObject<AtlasFrameParams>(asset.text);
				atlas.name = path;
				sAtlases[path] = atlas;
			}
			atlas.Init(onLoaded);
		}
	}
}
