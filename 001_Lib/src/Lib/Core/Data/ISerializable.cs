namespace Lib.Core.Data
{
	/// <summary>
	/// An object that reads or writes itself through an ISerializer, with the same calls in both
	/// directions.
	/// </summary>
	public interface ISerializable
	{
		void Serialize(ISerializer serializer);
	}
}
