using System.Net;

namespace Lib.Core.Utils
{
	/// <summary>
	/// The game's additions to NGUI's widgets.
	/// </summary>
	public static class NGUIExtensions
	{
		extension(UILabel)
		{
			/// <summary>
			/// Decodes HTML entities, so text can carry NGUI tags through Context.Process as
			/// "&amp;#91;ff0000&amp;#93;" and show them as "[ff0000]".
			/// </summary>
			public static string ConvertHTMLEncoding(string text)
			{
				return WebUtility.HtmlDecode(text);
			}
		}

		extension(UICamera)
		{
			/// <summary>
			/// Drops the input lock that a component holds (a reload starts with none).
			/// </summary>
			public static void ClearAllLockData()
			{
				InputManager.Inst.SetLocked(null);
			}
		}
	}
}
