// Stands in for UnityEngine.KeyCode: the keys the code reads, with Unity's values.
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}
}
