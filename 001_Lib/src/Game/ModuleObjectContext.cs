namespace Game
{
	/// <summary>
	/// The record of a kind of base object (a module's type): its descriptor (and the one for its
	/// turned footprint), its footprint per turn ("WxH", comma separated), its tag, its top level
	/// and the direction of its mining arm, if it has one.
	/// </summary>
	public class ModuleObjectContext : ObjectContext
	{
		public ModuleObjectContext() { }
		public ModuleObjectContext(string n) : base(n) { }

		private static readonly string[] stringKeys = new string[]
		{
			"type",
			"tag",
			"name",
			"descriptor",
			"rotateddescriptor",
			"gridSize",
			"miningArm"
		};

		private static readonly string[] intKeys = new string[]
		{
			"maxLevel"
		};

		private static readonly string[] noKeys = new string[0];

		public override string ObjectType { get { return "module-object"; } }
		public override string[] StringKeys { get { return stringKeys; } }
		public override string[] IntKeys { get { return intKeys; } }
		public override string[] FloatKeys { get { return noKeys; } }
		public override string[] ContextKeys { get { return noKeys; } }
	}
}
