using System;
using System.Collections.Generic;
using System.IO;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Descriptor.Detail;
using Newtonsoft.Json;
using UnityEngine;

namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// Loads descriptors by URL from the Resources folder, once each: a descriptor file is a JSON
	/// array of the descriptor's type name and its fields, e.g. ["BitmapDescr", {"Url": ...}], and
	/// an image URL loads as a TextureDescr. AfterLoad runs with the descriptor's own URL, against
	/// which the URLs of its children (names without a folder) are taken. A missing file or an
	/// unknown type loads as null, with an error logged.
	/// </summary>
	public class DescrManager : Singleton<DescrManager>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(DescrManager));

		private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".pvr", ".ktx" };

		private static readonly Dictionary<string, Creator> sCreators = new Dictionary<string, Creator>
		{
			{ "AtlasDescr", Creator<AtlasDescr>.Inst },
			{ "BitmapDescr", Creator<BitmapDescr>.Inst },
			{ "FrameBitmapDescr", Creator<FrameBitmapDescr>.Inst },
			{ "ContainerDescr", Creator<ContainerDescr>.Inst },
			{ "BackgroundDescr", Creator<BackgroundDescr>.Inst },
			{ "InterfaceDescr", Creator<InterfaceDescr>.Inst },
			{ "EntityDescr", Creator<EntityDescr>.Inst },
			{ "ViewDescr", Creator<ViewDescr>.Inst },
			{ "GameViewDescr", Creator<GameViewDescr>.Inst },
		};

		private readonly Dictionary<string, Descr> mLoaded = new Dictionary<string, Descr>();
		private readonly JsonSerializer mSerializer = new JsonSerializer();

		/// <summary>Lets files of the named type load as T.</summary>
		public static void RegisterType<T>(string typeName) where T : Descr
		{
			sCreators[typeName] = Creator<T>.Inst;
		}

		public void Load(string url, Call<Descr> onLoaded)
		{
			LoadChild(null, url, onLoaded);
		}

		public void LoadChild(string parentUrl, string url, Call<Descr> onLoaded)
		{
			if (!string.IsNullOrEmpty(parentUrl) && !string.IsNullOrEmpty(url) && url.IndexOf('/') < 0)
			{
				var dir = Path.GetDirectoryName(parentUrl).Replace('\\', '/');
				url = dir.Length > 0 ? dir + "/" + url : url;
			}

			Descr descr = null;
			if (!string.IsNullOrEmpty(url) && !mLoaded.TryGetValue(url, out descr))
			{
				descr = Read(url);
				if (descr != null)
				{
					// Kept before AfterLoad, so children that name their parent find it loaded.
					mLoaded[url] = descr;
					descr.AfterLoad(url);
				}
			}

			if (onLoaded != null)
			{
				onLoaded.Process(descr);
			}
		}

		private Descr Read(string url)
		{
			if (Array.IndexOf(ImageExtensions, Path.GetExtension(url).ToLowerInvariant()) >= 0)
			{
				Texture texture = null;
				DataManager.Inst.Load(url, Call<object>.Make(o => texture = o as Texture));
				return new TextureDescr { Texture = texture };
			}

			var asset = Resources.Load(url.StripExtension(), typeof(TextAsset)) as TextAsset;
			if (asset == null)
			{
				log.Error("Descriptor not found: ", url);
				return null;
			}

			using (var reader = new JsonTextReader(new StringReader(asset.text)))
			{
				reader.Read();
				reader.Read();
				var type = reader.TokenType == JsonToken.String ? (string)reader.Value : null;
				Creator creator;
				if (type == null || !sCreators.TryGetValue(type, out creator))
				{
					log.Error("Unknown descriptor type '", type, "' in ", url);
					return null;
				}
				reader.Read();
				return creator.New(mSerializer, reader);
			}
		}
	}
}
