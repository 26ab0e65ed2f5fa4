namespace Lib.Engine.GameData
{
	/// <summary>
	/// A string value that bindables are bound to; a ValueStringContextNode becomes one on its
	/// first bind.
	/// </summary>
	public class BoundStringContextNode : ValueAnyContextNode
	{
		public BoundStringContextNode(string key, string value) : base(key, value) {}
	}
}
