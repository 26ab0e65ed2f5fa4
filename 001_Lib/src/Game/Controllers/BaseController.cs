using Lib.Engine.GameData;

namespace Game.Controllers
{
	/// <summary>
	/// The controller of a player's base. So far it holds what the combat and the components ask
	/// of it: the tags of every kind of base module.
	/// </summary>
	public class BaseController : GameController
	{
		public const string BASE_INSTANCE_CONTEXT_STR = "instances.base";

		public static readonly string[] MODULE_TAGS_ALL = new string[] { "Module", "Outpost" };

		public override Context CurrentContext { get { return Context.Root.Get(BASE_INSTANCE_CONTEXT_STR); } }
		public override string ControllerTypeName { get { return "BaseController"; } }
	}
}
