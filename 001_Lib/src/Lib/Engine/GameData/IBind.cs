namespace Lib.Engine.GameData
{
	/// <summary>
	/// A node that holds bindables; RemoveBind lets a bindable go.
	/// </summary>
	public interface IBind
	{
		void RemoveBind(IBindable bindable);
	}
}
