using Lib.Core.Utils;

namespace Game.Controllers.Managers
{
	/// <summary>
	/// The player's battle results of the session; a reload replaces it with a new one
	/// (RecreateSingleton).
	/// </summary>
	public class BattleResultManager : Singleton<BattleResultManager>
	{
	}
}
