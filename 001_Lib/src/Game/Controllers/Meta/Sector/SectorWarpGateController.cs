namespace Game.Controllers.Meta.Sector
{
	/// <summary>
	/// A warp gate of a sector; DestId is the sector it leads to, -1 while it is locked.
	/// </summary>
	public class SectorWarpGateController : MetaObjectController
	{
		public int DestId
		{
			get { int id = -1; if (CurrentContext != null) CurrentContext.TryGetValue("destId", out id); return id; }
		}
	}
}
