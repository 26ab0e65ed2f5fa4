using System;
using System.Collections.Generic;

namespace Game.Data
{
	/// <summary>
	/// The game's loaded state.
	/// </summary>
	public class GameState
	{
		/// <summary>
		/// A record that finishes its own parse from the raw loaded entry, with the A/B test
		/// modifiers keyed by raw value.
		/// </summary>
		public interface IParseCustom
		{
			void CustomParse(Dictionary<string, object> data, Dictionary<string, Func<object, object>> modifiers);
		}
	}
}
