using Game.Controllers.Base;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.UpgradeModuleDialog.Components
{
	/// <summary>
	/// The mission the next level unlocks ("nextLevel.mission", a mission's data store path), shown
	/// by its title; hidden when there is none.
	/// </summary>
	public class UpgradeMissionPanel : MonoBehaviour
	{
		[SerializeField]
		private UILabel mTitle = null;

		public void InitUpgradeMissionPanel(ModuleController controller)
		{
			string mission = controller.CurrentContext.GetValueOrElse("nextLevel.mission", string.Empty);
			gameObject.SetActive(mission.Length > 0);
			if (mission.Length > 0)
			{
				mTitle.text = Context.Root.Get(mission).Process("[title]");
			}
		}
	}
}
