using Game.UIControllers.Common.ScrollingCardDialog;
using Lib.Engine.GameData;

namespace Game.UIControllers.ItemSelector
{
	/// <summary>
	/// The handheld layout's item selector: a scrolling card dialog of items and blueprints.
	/// </summary>
	public class HandheldItemSelectorDialog : ScrollingCardDialogController
	{
		/// <summary>
		/// Whether the game data has the blueprint ("objects.&lt;id&gt;").
		/// </summary>
		public bool BlueprintExists(string blueprintId)
		{
			return Context.Root.Exists("objects." + blueprintId) != null;
		}
	}
}
