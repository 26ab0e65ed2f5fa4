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

		/// <summary>
		/// The filter is its character pattern: there is no word list to load.
		/// </summary>
		public void Init()
		{
		}

		/// <summary>
		/// A base (player) name is acceptable when it has something besides spaces and only the
		/// allowed characters.
		/// </summary>
		public bool IsAcceptableBaseName(string name)
		{
			return !string.IsNullOrEmpty(name) && name.Trim().Length > 0 && !sBookmarkNotAllowed.IsMatch(name);
		}

		/// <summary>
		/// The name input's validator: a character that isn't allowed is dropped ('\0').
		/// </summary>
		public char ValidatePlayerNameCharacter(string text, int charIndex, char addedChar)
		{
			return sBookmarkNotAllowed.IsMatch(addedChar.ToString()) ? '\0' : addedChar;
		}

		public string ReplaceProfaneBookmarkCharacters(string text)
		{
			return text == null ? null : sBookmarkNotAllowed.Replace(text, "*");
		}
	}
}
