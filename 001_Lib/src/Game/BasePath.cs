using UnityEngine;

namespace Game
{
	/// <summary>
	/// Where the client's bundled data lies when no CDN is set: the Resources folder under the
	/// application's data path, as a folder path ending in '/'.
	/// </summary>
	public static class BasePath
	{
		public static string Path
		{
			get { return Application.dataPath + "/Resources/"; }
		}
	}
}
