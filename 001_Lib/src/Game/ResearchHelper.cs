using Lib.Core.Utils;

namespace Game
{
	/// <summary>
	/// The research lookups for the session; a reload replaces it with a new one (RecreateSingleton).
	/// </summary>
	public class ResearchHelper : Singleton<ResearchHelper>
	{
	}
}
