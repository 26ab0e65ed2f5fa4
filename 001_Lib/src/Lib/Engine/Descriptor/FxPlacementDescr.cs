namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// One effect placed on an object's descriptor (MetaObjectDescr.FxPlacements). The code
	/// reads none of its fields yet.
	/// </summary>
	public class FxPlacementDescr
	{
	}
}
