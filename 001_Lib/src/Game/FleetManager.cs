using Lib.Core.Utils;

namespace Game
{
	/// <summary>
	/// The player's fleets for the session; a reload replaces it with a new one (RecreateSingleton).
	/// </summary>
	public class FleetManager : Singleton<FleetManager>
	{
	}
}
