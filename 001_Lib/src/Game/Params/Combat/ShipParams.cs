using Lib.Engine.Params;

namespace Game.Params.Combat
{
	/// <summary>
	/// A ship's entity params (a ship type's params file that names ShipParams as its
	/// ParamsClass): the entity class, the warp that brings the ship into a battle and how it dies.
	/// </summary>
	public class ShipParams : EntityParams
	{
		public WarpParams Warp = new WarpParams();
		public DeathParams Death = new DeathParams();
	}
}
