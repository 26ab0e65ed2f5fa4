/*
 * Holds a float in a ValueAnyContextNode; later writes through Value may store any type.
 */
namespace Lib.Engine.GameData
{
	public class ValueFloatContextNode : ValueAnyContextNode
	{
		public ValueFloatContextNode(string key, float value) : base(key, value) {}
	}
}
