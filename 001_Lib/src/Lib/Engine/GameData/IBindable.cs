namespace Lib.Engine.GameData
{
	/// <summary>
	/// Something that reads values of the data store: told when a bound value changes
	/// (UpdateBind) and when the node it was bound through was replaced (RecreateBinds).
	/// </summary>
	public interface IBindable
	{
		void UpdateBind();
		void RecreateBinds();
	}
}
