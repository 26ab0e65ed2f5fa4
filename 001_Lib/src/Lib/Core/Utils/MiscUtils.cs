namespace Lib.Core.Utils
{
	public static class MiscUtils
	{
		/// <summary>
		/// "a/b.png" gives "a/b"; a dot in a folder name is not taken for an extension.
		/// </summary>
		public static string StripExtension(this string path)
		{
			if (path == null)
			{
				return null;
			}
			int dot = path.LastIndexOf('.');
			return dot > path.LastIndexOf('/') ? path.Substring(0, dot) : path;
		}
	}
}
