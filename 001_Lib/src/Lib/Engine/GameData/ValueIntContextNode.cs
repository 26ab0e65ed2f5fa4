/*
 * Holds an int in a ValueAnyContextNode, so float reads of it succeed too.
 */
namespace Lib.Engine.GameData
{
	public class ValueIntContextNode : ValueAnyContextNode
	{
		public ValueIntContextNode(string key, int value) : base(key, value) {}
	}
}
