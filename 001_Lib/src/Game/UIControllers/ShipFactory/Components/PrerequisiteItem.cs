using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.ShipFactory.Components
{
	/// <summary>
	/// One prerequisite of a hull in its table: the name of what is needed (from its data store
	/// path) and whether the player has it ("cur" at least 1 in its details).
	/// </summary>
	public class PrerequisiteItem : MonoBehaviour
	{
		[SerializeField]
		private UILabel mName = null;

		public string Path { get; private set; }
		public bool Done { get; private set; }

		public void Init(string path, string detailsPath)
		{
			Path = path;
			string details = string.IsNullOrEmpty(detailsPath) ? path : detailsPath.StartsWith("/") ? detailsPath : path + "." + detailsPath;
			Done = Context.Root.GetValueOrElse(details.TrimStart('/') + ".cur", 0) >= 1;
			if (mName != null)
			{
				mName.text = Context.Root.Process("[" + path + ".name]");
			}
		}
	}
}
