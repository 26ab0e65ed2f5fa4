namespace Game
{
	/// <summary>
	/// The record of the player's own base object (ClientCfg "player-object", the type the player's
	/// info links to): what a rename costs once the free one is used.
	/// </summary>
	public class PlayerObjectContext : ObjectContext
	{
		public PlayerObjectContext() { }
		public PlayerObjectContext(string n) : base(n) { }

		private static readonly string[] intKeys = new string[]
		{
			"nameChangeCost"
		};

		private static readonly string[] noKeys = new string[0];

		public override string ObjectType { get { return "player-object"; } }
		public override string[] StringKeys { get { return noKeys; } }
		public override string[] IntKeys { get { return intKeys; } }
		public override string[] FloatKeys { get { return noKeys; } }
		public override string[] ContextKeys { get { return noKeys; } }
	}
}
