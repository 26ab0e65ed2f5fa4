using Lib.Core.Data;

namespace Game
{
	/// <summary>
	/// The player levels, from Min to Max, that a fleet is matched against.
	/// </summary>
	public struct FleetLevelRange : ISerializable
	{
		public int Min;
		public int Max;

		public void Serialize(ISerializer serializer)
		{
			Min = serializer.SerializeInt(Min);
			Max = serializer.SerializeInt(Max);
		}
	}
}
