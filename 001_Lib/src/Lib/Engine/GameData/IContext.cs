using System.Collections.Generic;

namespace Lib.Engine.GameData
{
	/// <summary>
	/// What any node of the data store answers: its keys and the raw value under a key.
	/// </summary>
	public interface IContext
	{
		IEnumerable<string> Keys { get; }
		object GetRawValue(string key);
	}
}
