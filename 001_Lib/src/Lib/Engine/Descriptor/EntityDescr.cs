using Lib.Engine.Entity;

namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// Descriptor of an entity: the class EntityManager makes for it.
	/// </summary>
	public class EntityDescr : Descr
	{
		public string Class;

		public Lib.Engine.Entity.Entity CreateEntity()
		{
			return EntityManager.Inst.CreateEntity(Class, null);
		}
	}
}
