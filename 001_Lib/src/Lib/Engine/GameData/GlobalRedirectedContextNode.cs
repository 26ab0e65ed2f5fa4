namespace Lib.Engine.GameData
{
	/// <summary>
	/// A ">/path" redirect: stands for the node at the path from the root.
	/// </summary>
	public class GlobalRedirectedContextNode : RedirectedContextNode
	{
		public GlobalRedirectedContextNode(string key, string redir) : base(key, redir) {}

		protected override string Marker
		{
			get { return ">/"; }
		}
	}
}
