namespace Lib.Core
{
	/// <summary>
	/// The common base of the library's plain (non-engine) objects.
	/// </summary>
	public class TaldevexObject
	{
	}
}
