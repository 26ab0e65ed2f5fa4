/*
 * Names two kinds of battle; an unset CombatType defaults to Fleet2Fleet, the zero value.
 */
namespace Game.Controllers.Combat
{
	public enum CombatType
	{
		Fleet2Fleet,
		Fleet2Base
	}
}
