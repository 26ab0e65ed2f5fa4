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
	}
}
