using Game.UIControllers.Common.ScrollingCardDialog;
using Game.UIControllers.ItemSelector.Components;
using Lib.Engine.GameData;

namespace Game.UIControllers.ItemSelector
{
	/// <summary>
	/// The handheld layout's item selector: a scrolling card dialog of items and blueprints, a
	/// HandheldItemSelectCard for each, shown behind loading cards until in view. A card's
	/// quick-equip chooses its item as a click on the card does.
	/// </summary>
	public class HandheldItemSelectorDialog : ScrollingCardDialogController
	{
		/// <summary>
		/// Shows a card for each item ("objects.&lt;id&gt;"), the scroll position kept in the client
		/// settings under the dialog's key.
		/// </summary>
		public void Init(string dialogKey, string[] items)
		{
			mDialogKeyRef = dialogKey;
			InitialiseCardsFromStrings(items);
		}

		/// <summary>
		/// Whether the game data has the blueprint ("objects.&lt;id&gt;").
		/// </summary>
		public bool BlueprintExists(string blueprintId)
		{
			return Context.Root.Exists("objects." + blueprintId) != null;
		}

		protected override void SetupCardData(ScrollingCardController c, string contextStr)
		{
			HandheldItemSelectCard card = c as HandheldItemSelectCard;
			if (card != null)
			{
				card.OnQuickEquipEvent += HandleOnCardSelected;
			}
		}
	}
}
