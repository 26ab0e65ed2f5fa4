using System.Text;

namespace Lib.Core.Utils
{
	/// <summary>
	/// String helpers. EmptyStringBuilder hands out the shared builder emptied; SharedStringBuilder
	/// hands it out as it is.
	/// </summary>
	public class StringUtil
	{
		private static readonly StringBuilder mBuilder = new StringBuilder();

		public static StringBuilder EmptyStringBuilder
		{
			get
			{
				mBuilder.Length = 0;
				return mBuilder;
			}
		}

		public static StringBuilder SharedStringBuilder
		{
			get { return mBuilder; }
		}

		/// <summary>
		/// The numbers comma-separated, as StringToIntArray reads them.
		/// </summary>
		/// <summary>
		/// A duration in seconds as its two largest units: 90061 gives "1d 1h", 3720 "1h 2m",
		/// 125 "2m 5s", 42 "42s".
		/// </summary>
		public static string FormatTime(int seconds)
		{
			int d = seconds / 86400, h = seconds % 86400 / 3600, m = seconds % 3600 / 60, s = seconds % 60;
			if (d > 0)
			{
				return d + "d " + h + "h";
			}
			if (h > 0)
			{
				return h + "h " + m + "m";
			}
			return m > 0 ? m + "m " + s + "s" : s + "s";
		}

		public static string IntArrayToString(int[] values)
		{
			return string.Join(",", values);
		}

		/// <summary>
		/// A comma-separated list of numbers, such as a port list "443,8443".
		/// </summary>
		public static int[] StringToIntArray(string value)
		{
			string[] parts = value.Split(',');
			int[] result = new int[parts.Length];
			for (int i = 0; i < parts.Length; ++i)
			{
				result[i] = int.Parse(parts[i].Trim(), System.Globalization.CultureInfo.InvariantCulture);
			}
			return result;
		}

		/// <summary>
		/// The format after ':' in a "[key:format]" placeholder: "U" writes the value in upper
		/// case; any other text is the default that stands where the key is missing.
		/// </summary>
		private const string FORMAT_UPPER = "U";

		/// <summary>
		/// The default that a placeholder's format gives, or null where the format is a format code.
		/// </summary>
		public static string ExtractDefaultValue(string format)
		{
			return format == FORMAT_UPPER ? null : format;
		}

		public static string ProcessTextFormat(string value, string format)
		{
			return format == FORMAT_UPPER ? value.ToUpperInvariant() : value;
		}

		/// <summary>
		/// Text typed by a player, made safe for a label: a zero-width space after each '[' keeps it
		/// from forming an NGUI tag (colour, url, ...), so "[ff0000]" shows as typed. Null stays null.
		/// </summary>
		public static string SanitiseUserStringForDisplay(string value)
		{
			return value == null ? null : value.Replace("[", "[\u200B");
		}

		/// <summary>
		/// Undoes SanitiseUserStringForDisplay.
		/// </summary>
		public static string UnsanitiseString(string value)
		{
			return value == null ? null : value.Replace("[\u200B", "[");
		}
	}
}
