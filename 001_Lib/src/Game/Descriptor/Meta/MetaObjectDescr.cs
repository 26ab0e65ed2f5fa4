using Lib.Engine.Descriptor;

namespace Game.Descriptor.Meta
{
	/// <summary>
	/// A sector (meta) object's descriptor: where its effects are placed.
	/// </summary>
	public class MetaObjectDescr : Descr
	{
		public FxPlacementDescr[] FxPlacements;
	}
}
