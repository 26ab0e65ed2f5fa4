// Stands in for UnityEngine.WaitForEndOfFrame. The engine stand-in draws nothing, so a coroutine
// that yields it goes on with the next frame's coroutines, after that frame's updates.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
