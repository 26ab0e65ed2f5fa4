namespace Game.Controllers.Meta
{
	/// <summary>
	/// A fleet on a map: its level and type come from its instance data ("level", "type").
	/// </summary>
	public class MetaFleetController : MetaObjectController
	{
		public int Level
		{
			get { int level = 0; if (CurrentContext != null) CurrentContext.TryGetValue("level", out level); return level; }
		}

		public string FleetType
		{
			get { string type = null; if (CurrentContext != null) CurrentContext.TryGetValue("type", out type); return type; }
		}
	}
}
