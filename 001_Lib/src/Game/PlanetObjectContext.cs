namespace Game
{
	/// <summary>
	/// The record of a planet type (ClientCfg "planet-object", the type the base's "planetType"
	/// names): the path of the planet's mesh in the base view ("meshBase", its low-detail one with
	/// "_LOD" after it).
	/// </summary>
	public class PlanetObjectContext : ObjectContext
	{
		public PlanetObjectContext() { }
		public PlanetObjectContext(string n) : base(n) { }

		private static readonly string[] stringKeys = new string[]
		{
			"meshBase"
		};

		private static readonly string[] noKeys = new string[0];

		public override string ObjectType { get { return "planet-object"; } }
		public override string[] StringKeys { get { return stringKeys; } }
		public override string[] IntKeys { get { return noKeys; } }
		public override string[] FloatKeys { get { return noKeys; } }
		public override string[] ContextKeys { get { return noKeys; } }
	}
}
