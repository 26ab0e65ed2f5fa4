using Game.Controllers.Base;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.UpgradeModuleDialog.Components
{
	/// <summary>
	/// What the next level needs ("nextLevel.requires", data store paths, comma separated), a label
	/// each with its name, green when the player has it ("cur" at least 1), else red.
	/// </summary>
	public class UpgradeReqsPanel : MonoBehaviour
	{
		public void InitUpgradeReqsPanel(ModuleController controller)
		{
			string requires = controller.CurrentContext.GetValueOrElse("nextLevel.requires", string.Empty);
			foreach (string path in requires.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				Context req = Context.Root.Get(path);
				GameObject row = new GameObject(path);
				row.transform.SetParent(transform);
				UILabel label = row.AddComponent<UILabel>();
				label.text = req.Process("[name]");
				label.color = req.GetValueOrElse("cur", 0) >= 1 ? Color.green : Color.red;
			}
		}
	}
}
