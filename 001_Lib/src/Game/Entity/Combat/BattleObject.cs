using Game.Controllers.Combat;

namespace Game.Entity.Combat
{
	/// <summary>
	/// An object of a battle placed by its server position: it stands where the view puts its
	/// controller's position.
	/// </summary>
	public class BattleObject : ControlledEntity
	{
		public override void Init()
		{
			UpdatePosition();
		}

		public void UpdatePosition()
		{
			CombatWorldPositionable c = Controller as CombatWorldPositionable;
			GameView view = Lib.Core.Utils.Singleton<RootView>.Inst.CurrentView as GameView;
			if (c != null && view != null && view.Iso != null)
			{
				Pos = view.Iso.serverToIsoCoords(c.Position);
			}
		}
	}
}
