using Lib.Core.Logging;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The loading screen's progress: each finished loading step adds its share; a disconnect
	/// takes some back.
	/// </summary>
	public class LoadingScreen : MonoBehaviour
	{
		private static Logger log = Log.GetLoggerForClass(typeof(LoadingScreen));

		private float mItemsLoaded;

		/// <summary>
		/// Shown from a view's request until the view has loaded; ViewType is the view it shows for.
		/// </summary>
		public bool IsEnabled { get; private set; }
		public Entity.RootView.ViewType ViewType { get; private set; }

		public void Enable(Entity.RootView.ViewType viewType)
		{
			ViewType = viewType;
			IsEnabled = true;
		}

		public void Disable()
		{
			IsEnabled = false;
		}

		private int mLoadingText;

		/// <summary>
		/// The loading screen shows its texts in turn; the game asks for the next every few seconds.
		/// </summary>
		public void NextLoadingText()
		{
			mLoadingText++;
			log.Trace("NextLoadingText ", mLoadingText);
		}

		public void ItemFinishedLoading(float amount)
		{
			lock (this)
			{
				mItemsLoaded += amount;
			}
			log.Trace("ItemFinishedLoading ", amount, " total ", mItemsLoaded);
		}
	}
}
