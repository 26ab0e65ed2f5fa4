using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.ShipFactory.Components
{
	/// <summary>
	/// The one blueprint a hull still needs: its pieces so far of those needed, and a button that
	/// opens the blueprints dialog on it.
	/// </summary>
	public class BuyBlueprint : MonoBehaviour
	{
		[SerializeField]
		private UILabel mPieces = null;

		private string mBlueprintType;

		public void Init(string path, string blueprintType)
		{
			mBlueprintType = blueprintType;
			if (mPieces != null)
			{
				mPieces.text = Context.Root.Process("[" + path + ".cur]/[" + path + ".pieces]");
			}
		}

		public void OnBuyPressed()
		{
			GameEventManager.Inst.SpawnBlueprintsDialog(mBlueprintType);
		}
	}
}
