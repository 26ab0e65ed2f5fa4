using System;
using System.Text;

namespace Lib.Engine.Utils
{
	public static class Encode
	{
		/// <summary>The text whose UTF-8 bytes are given in base64 ("aGk=" gives "hi").</summary>
		public static string UTF8(string base64)
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
		}
	}
}
