using System.Collections.Generic;

namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// The platform's data overrides (platformoverrides/DataManagerOverrides.txt): data URLs that
	/// DataManager loads from another URL instead.
	/// </summary>
	public class DataManagerOverridesDescr : Descr
	{
		public Dictionary<string, string> Overrides = new Dictionary<string, string>();

		public Dictionary<string, string> GetOverrides()
		{
			return Overrides;
		}
	}
}
