using System.Collections.Generic;
using Game.Params;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Engine.Params;

namespace Lib.Engine.Graphics.Fx
{
	/// <summary>
	/// Loads the fx system: the list params (fxsystem/FxList) name the FxObjectParams files, whose
	/// descriptions are gathered by name, and each event's atlas is loaded once, keyed by its atlas
	/// URL. The callback runs when every atlas is there; an event whose atlas is not in the
	/// manifest is logged and not waited for.
	/// </summary>
	public class FxList
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(FxList));

		public const string ListName = "fxsystem/FxList";

		public Dictionary<string, FxObjectDescrParams> mObjectsDescrDictionary = new Dictionary<string, FxObjectDescrParams>();
		public Dictionary<string, GfxTextureAtlas> mTextureAtlases = new Dictionary<string, GfxTextureAtlas>();

		private Call mOnLoaded;
		private int mPending;

		public void Init(Call onLoaded)
		{
			mOnLoaded = onLoaded;
			var list = new RealtimeParameters<FxListParams>(ListName);
			if (list.Data == null || list.Data.FxObjectsParams == null)
			{
				return;
			}

			// Counted from one, so loads that finish at once cannot end the count early.
			mPending = 1;
			foreach (var name in list.Data.FxObjectsParams)
			{
				var fxParams = new RealtimeParameters<FxObjectParams>(name).Data;
				if (fxParams == null || fxParams.FxObjects == null)
				{
					continue;
				}
				foreach (var descr in fxParams.FxObjects)
				{
					mObjectsDescrDictionary[descr.Name] = descr;
					foreach (var ev in descr.Events)
					{
						if (string.IsNullOrEmpty(ev.Url))
						{
							continue;
						}
						if (ev.AtlasUrl == null)
						{
							log.Error("Fx '", descr.Name, "': atlas not in the manifest: ", ev.Url);
							continue;
						}
						mPending++;
						ev.AddOnLoaded(Call<AtlasParams>.Make(OnAtlasLoaded));
					}
				}
			}
			OnAtlasLoaded(null);
		}

		private void OnAtlasLoaded(AtlasParams atlasParams)
		{
			if (atlasParams != null && !mTextureAtlases.ContainsKey(atlasParams.AtlasUrl))
			{
				mTextureAtlases[atlasParams.AtlasUrl] = new GfxTextureAtlas(atlasParams.AtlasUrl, atlasParams.AtlasDescr);
			}
			if (--mPending == 0 && mOnLoaded != null)
			{
				mOnLoaded.Process();
			}
		}
	}
}
