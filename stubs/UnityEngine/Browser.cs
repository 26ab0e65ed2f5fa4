// Not a Unity type: the web page around the player, which Unity has outside the engine.
// Application.ExternalCall and Application.OpenURL land here; the host prints them and tests read
// them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Browser
	{
		public struct PageCall
		{
			public string function;
			public object[] args;
		}

		public static readonly List<PageCall> PageCalls = new List<PageCall>();
		public static readonly List<string> OpenedUrls = new List<string>();
	}
}
