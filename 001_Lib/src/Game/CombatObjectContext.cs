namespace Game
{
	/// <summary>
	/// A record of a battle's types (ClientCfg "combat-object"): ships, their weapon components,
	/// striker squadrons and projectiles, with the keys the combat controllers, views and fx read.
	/// </summary>
	public class CombatObjectContext : ObjectContext
	{
		public CombatObjectContext() { }
		public CombatObjectContext(string n) : base(n) { }

		private static readonly string[] stringKeys = new string[]
		{
			"category",
			"descriptor",
			"soundLookup",
			"statusModifier",
			"tag",
			"type",
			"visual",
			"visualFriendly"
		};

		private static readonly string[] intKeys = new string[]
		{
		};

		private static readonly string[] floatKeys = new string[]
		{
			"aoeSize",
			"health",
			"radius",
			"rangeMax",
			"rangeMin"
		};

		private static readonly string[] contextKeys = new string[]
		{
		};

		public override string ObjectType { get { return "combat-object"; } }
		public override string[] StringKeys { get { return stringKeys; } }
		public override string[] IntKeys { get { return intKeys; } }
		public override string[] FloatKeys { get { return floatKeys; } }
		public override string[] ContextKeys { get { return contextKeys; } }
	}
}
