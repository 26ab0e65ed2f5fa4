using System.Text.RegularExpressions;
using Lib.Core.Utils;

namespace Game
{
	/// <summary>
	/// Keeps player texts to the characters the game shows: a bookmark name keeps letters, digits,
	/// spaces and plain punctuation; anything else becomes '*'.
	/// </summary>
	public class ProfanityFilter : Singleton<ProfanityFilter>
	{
		private static readonly Regex sBookmarkNotAllowed = new Regex(@"[^\p{L}\p{N} .,:;'!?()\[\]/_#-]");

		public string ReplaceProfaneBookmarkCharacters(string text)
		{
			return text == null ? null : sBookmarkNotAllowed.Replace(text, "*");
		}
	}
}
