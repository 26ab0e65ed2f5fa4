namespace Lib.Engine.GameData
{
	/// <summary>
	/// A ">!/path" redirect, as templates and "_inherits" entries are written: stands for the node
	/// at the path from the root.
	/// </summary>
	public class ConstantGlobalRedirectedContextNode : RedirectedContextNode
	{
		public ConstantGlobalRedirectedContextNode(string key, string redir) : base(key, redir) {}

		protected override string Marker
		{
			get { return ">!/"; }
		}
	}
}
