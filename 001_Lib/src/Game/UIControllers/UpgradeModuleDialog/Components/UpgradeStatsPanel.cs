using Game.Controllers.Base;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.UpgradeModuleDialog.Components
{
	/// <summary>
	/// The stats the upgrade changes (the type's "upgradeStats", comma separated), a label a stat:
	/// "stat: now > next level".
	/// </summary>
	public class UpgradeStatsPanel : MonoBehaviour
	{
		public void InitUpgradeStatsPanel(ModuleController controller)
		{
			Context module = controller.CurrentContext;
			string stats = module.GetValueOrElse("type.upgradeStats", string.Empty);
			foreach (string stat in stats.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				GameObject row = new GameObject(stat);
				row.transform.SetParent(transform);
				row.AddComponent<UILabel>().text = module.Process(stat + ": [type." + stat + "] > [nextLevel." + stat + "]");
			}
		}
	}
}
