namespace Lib.Core.Process
{
	/// <summary>
	/// A delegate of T kept for later; the HUD only declares one.
	/// </summary>
	public class Delegate<T>
	{
	}
}
