// Stands in for UnityEngine.Collider: the shape that takes a GameObject's clicks; it can be turned
// on and off. Nothing is hit-tested.
namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}
}
