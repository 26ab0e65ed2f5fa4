using Game.Controllers.Base;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.UpgradeModuleDialog.Components
{
	/// <summary>
	/// What the module's next level costs ("nextLevel.cost") and how long it takes to build
	/// ("nextLevel.time").
	/// </summary>
	public class UpgradeCostPanel : MonoBehaviour
	{
		[SerializeField]
		private UILabel mCost = null;
		[SerializeField]
		private UILabel mTime = null;

		public void InitUpgradeCostPanel(ModuleController controller)
		{
			Context module = controller.CurrentContext;
			mCost.text = module.Process("[nextLevel.cost]");
			mTime.text = module.Process("[nextLevel.time]");
		}
	}
}
