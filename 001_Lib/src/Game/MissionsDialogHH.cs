using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;

namespace Game
{
	/// <summary>
	/// The missions dialog of the handheld layouts: a row per mission (MissionHHItemController).
	/// </summary>
	public class MissionsDialogHH : DialogController
	{
		/// <summary>
		/// Opens the mission: its row is selected, the others not, and the HUD's missions button
		/// follows it as the last selected mission.
		/// </summary>
		public void OnTabWithIdClick(string id)
		{
			foreach (MissionHHItemController item in GetComponentsInChildren<MissionHHItemController>())
			{
				item.SetSelected(item.Id == id);
			}
			Context.Root["hud.lastSelectedMission"] = id;
		}
	}
}
