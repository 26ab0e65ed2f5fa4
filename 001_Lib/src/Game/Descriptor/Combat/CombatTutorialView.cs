namespace Game.Descriptor.Combat
{
	/// <summary>
	/// The battle view of the combat tutorial: a battle view led by the tutorial.
	/// </summary>
	public class CombatTutorialView : CombatView
	{
	}
}
