using System.Collections.Generic;
using Lib.Core.Process;
using Lib.Engine.Graphics;

namespace Game.Params
{
	/// <summary>
	/// The backdrop layers of one background set: for each of its viewport entries, the mesh built
	/// from its params in the viewport of that name (none when the viewport doesn't exist).
	/// </summary>
	public class BackgroundList : Disposable
	{
		public class BackgroundInfo
		{
			public BackgroundViewportParams ViewportParams;
			public GfxInstanceBase backgroundInstance;
		}

		private readonly List<BackgroundInfo> mBackgrounds = new List<BackgroundInfo>();

		public BackgroundList(BackgroundViewportsParams backgroundParams)
		{
			if (backgroundParams == null || backgroundParams.BackgroundViewports == null)
			{
				return;
			}
			foreach (BackgroundViewportParams vp in backgroundParams.BackgroundViewports)
			{
				BackgroundInfo info = new BackgroundInfo { ViewportParams = vp };
				GfxViewport viewport = Gfx.Inst.GetViewport(vp.Viewport);
				if (viewport != null)
				{
					info.backgroundInstance = new BackgroundMeshInstance(vp, viewport);
				}
				mBackgrounds.Add(info);
			}
		}

		public List<BackgroundInfo> Backgrounds { get { return mBackgrounds; } }

		public override void Dispose()
		{
			foreach (BackgroundInfo info in mBackgrounds)
			{
				Disposable.SafeDispose(ref info.backgroundInstance);
			}
			mBackgrounds.Clear();
			base.Dispose();
		}
	}
}
