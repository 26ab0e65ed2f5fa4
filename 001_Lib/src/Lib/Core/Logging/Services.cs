using Lib.Core.Utils;
using UnityEngine;

namespace Lib.Core.Logging
{
	/// <summary>
	/// The client's shared services. WebService is a component on an object of its own, made on
	/// first use.
	/// </summary>
	public class Services : Singleton<Services>
	{
		private WebService mWebService;

		public readonly DebugText DebugText = new DebugText();

		public WebService WebService
		{
			get
			{
				if (mWebService == null)
				{
					mWebService = new GameObject("WebService").AddComponent<WebService>();
				}
				return mWebService;
			}
		}
	}
}
