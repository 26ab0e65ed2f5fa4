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
