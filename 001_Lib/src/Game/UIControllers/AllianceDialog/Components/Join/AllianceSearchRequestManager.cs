using Lib.Core.Utils;

namespace Game.UIControllers.AllianceDialog.Components.Join
{
	/// <summary>
	/// The alliance searches of the session; a reload replaces it with a new one (RecreateSingleton).
	/// </summary>
	public class AllianceSearchRequestManager : Singleton<AllianceSearchRequestManager>
	{
	}
}
