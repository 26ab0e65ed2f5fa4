namespace Game.Entity.Base
{
	/// <summary>
	/// A module of the base; it has its display once it is initialised. Its battle UI (health,
	/// range) is shown only in battle.
	/// </summary>
	public class Module : BaseObject
	{
		private bool mHasDisplay;

		public bool HasDisplay { get { return mHasDisplay; } }
		public bool CombatUIVisible { get; private set; }

		/// <summary>
		/// Whether the player is moving the module to another place of the base.
		/// </summary>
		public bool IsMoving { get; set; }

		public override void Init()
		{
			base.Init();
			mHasDisplay = true;
		}

		public void SetCombatUIVisibility(bool visible)
		{
			CombatUIVisible = visible;
		}
	}
}
