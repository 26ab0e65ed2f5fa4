namespace Game.Controllers.Base
{
	/// <summary>
	/// The copy of a module that the player moves while editing the base; the view shows no
	/// entity for it.
	/// </summary>
	public class EditModuleController : ModuleController
	{
	}
}
