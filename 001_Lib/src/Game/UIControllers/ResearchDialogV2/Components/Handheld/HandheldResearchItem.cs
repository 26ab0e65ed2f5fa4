using Game.UIControllers.ShipFactory.Components;

namespace Game.UIControllers.ResearchDialogV2.Components.Handheld
{
	/// <summary>
	/// The handheld layout's research item; it works as the desktop one.
	/// </summary>
	public class HandheldResearchItem : ResearchItem
	{
	}
}
