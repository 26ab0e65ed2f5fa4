using Lib.Engine.GameData;

namespace Game
{
	/// <summary>
	/// A typed record of the game data: a map that names its record kind and which of its keys
	/// are read as text, int, float or linked context.
	/// </summary>
	public abstract class ObjectContext : ContextMap
	{
		public ObjectContext() { }
		public ObjectContext(string n) : base(n) { }

		public abstract string ObjectType { get; }
		public abstract string[] StringKeys { get; }
		public abstract string[] IntKeys { get; }
		public abstract string[] FloatKeys { get; }
		public abstract string[] ContextKeys { get; }

		/// <summary>
		/// The value under the key as text, or orElse where the key is missing.
		/// </summary>
		public string GetValueOrElse(string key, string orElse)
		{
			return ContextUtils.GetValueOrElse(this, key, orElse);
		}
	}
}
